using System;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PlugIns.Business;
using Calbelia.Pen.HandwrittenData.Persistence;

namespace Calbelia.Pen.Rules
{
    /// <summary>
    /// Defines the 'RulesInterpreter' class.
    /// </summary>
    public class RulesInterpreter
    {
        /// <summary>
        /// Status of the Execute() method << aka application of the rules >>
        /// </summary>
        public enum Status
        {
            Ok,
            ActivityMismatch,
            ActionProcessorNotFound,
            ErrorProcessingAction,
            DocumentNotSinglePage,
            DocumentNotDone
        }


        // Array of Rules
        private Rule[] m_rules;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public RulesInterpreter()
        {
            RulesSerializer rs = new RulesSerializer();
            RuleCollection rc = rs.Load();
            m_rules = rc.Rules;
        }


        /// <summary>
        /// Apply the Rules to the Document.
        /// </summary>
        /// <param name="aDoc">Document</param>
        public Status ApplyRules(Document aDoc)
        {
            // Shortcuts and rules both act only on notes marked done and one page long; other
            // notes are left untouched.
            if (false == aDoc.EditableDocumentInformation.IsDone) return Status.DocumentNotDone;
            if (1 != aDoc.Pages.Length) return Status.DocumentNotSinglePage;

            // Starts as ActivityMismatch so an empty rule list, or one where no rule matches,
            // reports that no rule applied.
            Status status = Status.ActivityMismatch;
            foreach (Rule rule in m_rules)
            {
                status = rule.Execute(aDoc);
                // Only ActivityMismatch lets the loop go on to the next rule; the first rule whose
                // activity matches ends the search, whether it succeeds or fails.
                switch (status)
                {
                    case Status.Ok:
                    case Status.ActionProcessorNotFound:
                    case Status.ErrorProcessingAction:
                        return status;
                }
            }
            // arrive without treatment (in case of array is empty)
            return status;
        }
    }
}
