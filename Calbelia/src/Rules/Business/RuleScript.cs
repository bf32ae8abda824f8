/*
 * Adds an ordered rule table to a script, and Run executes the rules in order until one succeeds.
 */
namespace Calbelia.Rules.Business
{
    using Calbelia.Scripting.Business;

    public class RuleScript : Script
	{
		public RuleScript() : base()
		{
		}
		public new void Clear()
		{
			base.Clear();
			m_rules.Clear();
		}

		public RuleTable Rules
		{
			get { return m_rules; }
		}
		
		public int Run()
		{
			// Stays -1 when no rule fires, for example when the table is empty or every rule is
			// inactive.
			int result = -1;
			int i = 0;
			
			foreach (Rule rule in Rules)
			{
				if (rule.Execute())
				{
					result = i;
					break;
				}
				i++;
			}

			return result;
		}

        private RuleTable m_rules = new RuleTable();
	}
}
