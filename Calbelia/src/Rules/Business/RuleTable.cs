/*
 * Keeps rules in insertion order in an ArrayList. Insert, Append and the indexer setter use
 * Require checks to refuse a rule whose description another rule already has. Index-based access
 * is bounds-checked, and enumeration walks the list directly.
 */
namespace Calbelia.Rules.Business
{
    using System;
    using System.Collections;
	using Require = Calbelia.Diagnostics.DesignByContract.Check.Require;
	/// <summary>
	/// Ordered collection of rules with unique descriptions.
	/// </summary>
	public class RuleTable : IEnumerable
	{
        private ArrayList m_rules = new ArrayList();

		public RuleTable()
		{
		}

		public void Clear()
		{
			m_rules.Clear();
		}

		public void Insert(int index, Rule newRule)
		{
			Require.IsTrue(!Exists(newRule.Description), "Rule with description \"" + newRule.Description +  "\" already exists." );
			// The index must be below Count, so Insert cannot add at the end; on an empty table
			// every index fails, and Append covers that case.
			Require.IsTrue(index < m_rules.Count);

			m_rules.Insert(index, newRule);
		}

		public void Append(Rule newRule)
		{
			Require.IsTrue(!Exists(newRule.Description), "Rule with description \"" + newRule.Description +  "\" already exists." );

			m_rules.Add(newRule);
		}

		public void RemoveAt(int index)
		{
			Require.IsTrue(index < m_rules.Count);

			m_rules.RemoveAt(index);
		}

		public int Count 
		{
			get { return m_rules.Count; }
		}

		public Rule this[int index]
		{
			get 	
			{ 
				Require.IsTrue((index >= 0) && (index < Count));

				return (Rule)m_rules[index];
			}
			set	
			{ 	
				Require.IsTrue((index >= 0) && (index < Count));
				// Uses the exclusion overload, so replacing a rule with one of the same
				// description at the same index passes, while a match at any other index fails.
				Require.IsTrue(!Exists(index, value.Description), "Rule with description \"" + value.Description +  "\" already exists." );

				m_rules[index] = value; 		
			}
		}

		///<summary>
		/// Returns an enumerator on the collection.
		///</summary>
		/// <returns>Enumerator on the collection.</returns>
		public IEnumerator GetEnumerator()
		{
			return m_rules.GetEnumerator();
		}

		/// <summary>
		/// Linear scan comparing descriptions with string equality; stops at the first match.
		/// </summary>
		private bool Exists(string description)
		{
            bool result = false;

			foreach (Rule r in m_rules)
			{
				if (r.Description == description)
				{
					result = true;
					break;
				}
			}
			
			return result;
		}
        /// <summary>
        /// Like Exists(description), but skips the slot at exclusionIndex so the rule being
        /// replaced does not count as a duplicate.
        /// </summary>
        private bool Exists(int exclusionIndex, string description)
        {
            bool result = false;
            int i = 0;

            foreach (Rule r in m_rules)
            {
                if (i != exclusionIndex)
                {
                    if (r.Description == description)
                    {
                        result = true;
                        break;
                    }
                }

                i++;
            }

            return result;
        }
	}
}
