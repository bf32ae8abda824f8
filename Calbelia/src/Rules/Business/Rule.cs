namespace	 Calbelia.Rules.Business
{
	using System;
	using Calbelia.Scripting.Business;


		/// <summary>
		/// Container of scripts associated with a rule, a rule can be actived or not.
		/// It is a 3 part container that consists of a description, the conditional
		/// expression capable of evaluating to either true or false, and a set of
		/// statements that may be executed.
		/// </summary>
		public sealed class Rule : ICloneable
		{
			///<summary>
			/// Constructor for a rule.
			/// Create a rule from parameters.
			///</summary>
			///<param name="description">Description of the rule.</param>
			///<param name="isActive">Active or not.</param>
			///<param name="condition">Conditional expression.</param>
			///<param name="statements">Set of statements.</param>
			public Rule(string description, bool isActive, IVerifiable condition, 
				Statement[] statements)
			{
				// Condition is cloned by its setter, so later changes to the caller's condition do
				// not reach this rule.
				Description = description;
				IsActive = isActive;
				Condition = condition;
				// Statements are added by reference, not copied; a null array throws here.
				foreach(Statement s in statements)
				{
					m_statements.Add(s);
				}
			}

			#region ICloneable Members

			///<summary>
			/// Clone the rule.
			///</summary>
			/// <returns>Cloned rule.</returns>
			object ICloneable.Clone()
			{
				// Condition and each statement must implement ICloneable or the cast throws
				// InvalidCastException.
				IVerifiable clonedCondition = (IVerifiable)((ICloneable)Condition).Clone();
				Statement[] clonedStatements = new Statement[m_statements.Count];
				int i = 0;
				
				foreach(Statement s in m_statements)
				{
					clonedStatements[i] = (Statement)((ICloneable)s).Clone();
					i++;
				}

				return new Rule(Description, IsActive, clonedCondition, clonedStatements);
			}

			#endregion
		
		/// <summary>
		/// Gets or sets conditional expression.
		/// </summary>
		public IVerifiable Condition		{ get { return m_condition; } set { m_condition = (IVerifiable)((ICloneable)value).Clone(); } }

		///<summary>
		/// Gets statement table.
		///</summary>
		public StatementTable Statements { get { return m_statements; } }
		
		/// <summary>
		/// Gets or sets rule description.
		/// </summary>
		public string Description			{ get { return m_description; } set { m_description = value; } }
		
		///<summary>
		/// Modify the description.
		///</summary>
		///<param name="newDescription">New Rule's description.</param>
		internal void SetDescription(string newDescription)
		{
			m_description = newDescription;
		}

		/// <summary>
		/// Gets or sets the indication that a rule is active and should be evaluated.
		/// </summary>
		public bool IsActive				{ get { return m_isActive; } set { m_isActive = value; } }
		
		///<summary>
		/// Execute the rule.
		///</summary>
		///<returns>True if this rule executed successfully.</returns>
		internal bool Execute()
		{
			// False for an inactive rule or an unmet condition, so RuleScript.Run moves on to the
			// next rule.
			bool result = false;
			if(IsActive)
			{
				if(m_condition.IsSatisfied())
				{
					// Statements run in table order. An exception from one stops the rest and
					// propagates, so the rule does not report true.
					foreach(Statement s in m_statements)
					{
						s.Execute();
					}
					result = true;
				}
			}
			return result;
		}

				
		private string			m_description;
		private bool			m_isActive;
		private IVerifiable		m_condition;
		
		//Container of statements to execute if the rule is satisfied.
		private StatementTable	m_statements = new StatementTable();
	}
}
