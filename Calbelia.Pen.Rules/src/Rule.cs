/*
 * Pairs a document activity with an action and carries the action out on a document through the
 * plugin system. RulesInterpreter calls Execute, which returns ActivityMismatch at once unless the
 * document's activity equals the rule's. Otherwise it stores the document, builds a PluginFactory
 * around this rule as its IPenProps, reloads the plugins and dispatches on the action. Email,
 * to-do and calendar actions pick their plugin through a configuration key, the other plugin
 * actions through a fixed AppID, and image saving writes the document itself. GetData and
 * DataAvailable expose the document stored by the latest Execute that passed the activity check.
 */
using System;
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PlugIns.Business;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.HandwrittenData.Persistence;
using System.IO;
using System.Diagnostics;
using Calbelia.Diagnostics.Traces;
using System.Xml.Serialization;

namespace Calbelia.Pen.Rules
{
    /// <summary>
    /// Defines the 'Rule' class.
    /// </summary>
    public class Rule:ICloneable,IPenProps
    {
        public enum OwnerEnum { User, System };

        /// <summary>
        /// Builds a new PluginsData on every call. It wraps the stored document and attaches its
        /// editable information, or is empty while no Execute has passed the activity check; sender
        /// is not consulted.
        /// </summary>
        public PluginsData GetData(object sender)
        {
            PluginsData pd = null;
            if (null != this.m_document)
            {
                pd = new PluginsData(m_document);
                pd.DocInfo = this.m_document.EditableDocumentInformation;
            }
            else
            {
                pd = new PluginsData();
            }
            return pd;
        }

        /// <summary>
        /// XmlIgnore keeps these computed properties out of the serialized rules file.
        /// </summary>
        [XmlIgnore]
        public bool DataAvailable
        {
            // False until an Execute call accepts a document; the document then stays stored after
            // Execute returns.
            get { return (null != m_document) ;}
        }

        [XmlIgnore]
        public IWin32Window ParentWindow
        {
            // Always null, so plugins get no owner window from a rule.
            get { return null; }
        }


        #region ICloneable Members

        /// <summary>
        /// Copies activity, action and owner and gives the clone its own parameters array. CopyTo
        /// copies element references, so the parameter objects themselves are shared. The stored
        /// document and plugin factory are not carried over, so the clone starts with DataAvailable
        /// false.
        /// </summary>
        public object Clone()
        {
            object[] newParam = null;
            if (null != m_parameters)
            {
                newParam = new object[m_parameters.Length];
                m_parameters.CopyTo(newParam,0);
            }

            Rule r = new Rule(m_activity, m_action, newParam, m_owner);
            return r;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Plugin identifiers, cast to int and passed to PluginFactory.ExecutePlugin by the Execute
        /// cases that target one fixed plugin.
        /// </summary>
        public enum AppID
        {
            PostItNote = 64,
            MSWord = 80,
            MSJournalNote = 96,
            MSOneNote = 112,
            VOMyScriptNotes = 144,
        }

        /// <summary>
        /// One trace shared by every Rule, logging at Error level; each failed action writes its
        /// exception message here.
        /// </summary>
        private static LogTrace t = new LogTrace(TraceLevel.Error);

		// Rule's action
        private ActionType m_action;

        public ActionType Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

		// Rule's activity
        private ActivityType m_activity;
        
        public ActivityType Activity
        {
            get { return m_activity; }
            set { m_activity = value; }
        }

		// Parameters for the action
        private object[] m_parameters;
        
        /// <summary>
        /// Read only by SaveContentAsWordDocument, which passes it whole to the plugin, and by
        /// SaveContentAsAImage, which reads element 0 as a target directory path.
        /// </summary>
        public object[] Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }

        // rule's owner : the rule can be the default rule (for user or for system)
        private OwnerEnum m_owner;

        /// <summary>
        /// Read by RulesSerializer's integrity check, which upgrades only System-owned NoAction
        /// rules to a default action.
        /// </summary>
        public OwnerEnum Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        // plugin factory used to execute the action
        private PluginFactory m_pf;

        // document being processed
        private Document m_document;

        #endregion

        #region Constructeur

        /// <summary>
        /// The parameters array is kept by reference, so later changes to the caller's array show
        /// through Parameters.
        /// </summary>
        public Rule(ActivityType activity, ActionType action, object[] parameters, OwnerEnum owner)
        {
            m_action = action;
            m_activity = activity;
            m_parameters = parameters;
            m_owner = owner;
        }


        /// <summary>
        /// Empty constructor for serialization.
        /// </summary>
        public Rule()
        { }

        #endregion


        /// <summary>
        /// Apply the Rule to the Document.
        /// </summary>
        /// <param name="aDoc">Document</param>
        public RulesInterpreter.Status Execute(Document aDoc)
        {
            // to be processed, the document must fulfill the activity
            if (aDoc.EditableDocumentInformation.Activity != m_activity)
                return RulesInterpreter.Status.ActivityMismatch;
            
            // allow IPenProps to access the ducment (plugins data)
            m_document = aDoc;

            // init the plugin factory
            m_pf = new PluginFactory(this);
            // A fresh factory is made and its plugins reloaded on every Execute, before any action
            // runs.
            m_pf.ReLoadAllPlugins();
    
            // In every plugin case a PluginNotFound result becomes ActionProcessorNotFound and a
            // throw becomes ErrorProcessingAction. Any other ExecutionStatus counts as success and
            // falls through to Ok.
            switch (m_action)
            {
                case ActionType.OpenAsANewEmail:
                case ActionType.OpenAsANewCalendarEntry:
                case ActionType.OpenAsANewToDoEntry:
                    string key = null;

                    // Picks the configuration entry naming the plugin for this kind of item; Parse
                    // turns it into the argument ExecutePlugin takes.
                    switch (m_action)
                    {
                        case ActionType.OpenAsANewEmail:
                            key = Configuration.ForEmailUse;
                            break;
                        case ActionType.OpenAsANewToDoEntry:
                            key = Configuration.ForToDoUse;
                            break;
                        case ActionType.OpenAsANewCalendarEntry:
                            key = Configuration.ForCalendarEntriesUse;
                            break;
                    }
                    try
                    {
                        // A PluginNotFound result means no plugin could handle the action and is
                        // reported apart from an exception thrown while running it.
                        if (ExecutionStatus.PluginNotFound == m_pf.ExecutePlugin(m_pf.Parse(key)))
                        {
                            return RulesInterpreter.Status.ActionProcessorNotFound;
                        }
                    }
                    catch (Exception e)
                    {
                        // Only the exception message is logged; the exception is swallowed and
                        // reported through the returned status.
                        t.Error("Rule execution impossible: {0}", e.Message);
                        return RulesInterpreter.Status.ErrorProcessingAction;
                    }
                    break;
                case ActionType.OpenAsANewWordDocument:
                    try
                    {
                        // OpenAsANewWordDocument and SaveContentAsWordDocument use the same Word plugin;
                        // only SaveContentAsWordDocument passes the rule parameters on.
                        if (ExecutionStatus.PluginNotFound == m_pf.ExecutePlugin((int)AppID.MSWord, (object[])null))
                        {
                            return RulesInterpreter.Status.ActionProcessorNotFound;
                        }
                    }
                    catch (Exception e)
                    {
                        t.Error("Rule execution impossible: {0}", e.Message);
                        return RulesInterpreter.Status.ErrorProcessingAction;
                    }
                    break;
                case ActionType.OpenAsANewPostItNote:
                    try
                    {
                        if (ExecutionStatus.PluginNotFound == m_pf.ExecutePlugin((int)AppID.PostItNote, (object[])null))
                        {
                            return RulesInterpreter.Status.ActionProcessorNotFound;
                        }
                    }
                    catch (Exception e)
                    {
                        t.Error("Rule execution impossible: {0}", e.Message);
                        return RulesInterpreter.Status.ErrorProcessingAction;
                    }
                    break;
                case ActionType.OpenAsANewJournalDocument:
                    try
                    {
                        if (ExecutionStatus.PluginNotFound == m_pf.ExecutePlugin((int)AppID.MSJournalNote, (object[])null))
                        {
                            return RulesInterpreter.Status.ActionProcessorNotFound;
                        }
                    }
                    catch (Exception e)
                    {
                        t.Error("Rule execution impossible: {0}", e.Message);
                        return RulesInterpreter.Status.ErrorProcessingAction;
                    }
                    break;
                case ActionType.OpenAsANewOneNoteDocument:
                    try
                    {
                        if (ExecutionStatus.PluginNotFound == m_pf.ExecutePlugin((int)AppID.MSOneNote, (object[])null))
                        {
                            return RulesInterpreter.Status.ActionProcessorNotFound;
                        }
                    }
                    catch (Exception e)
                    {
                        t.Error("Rule execution impossible: {0}", e.Message);
                        return RulesInterpreter.Status.ErrorProcessingAction;
                    }
                    break;
                case ActionType.ConvertToText:
                    try
                    {
                        if (ExecutionStatus.PluginNotFound == m_pf.ExecutePlugin((int)AppID.VOMyScriptNotes, (object[])null))
                        {
                            return RulesInterpreter.Status.ActionProcessorNotFound;
                        }
                    }
                    catch (Exception e)
                    {
                        t.Error("Rule execution impossible: {0}", e.Message);
                        return RulesInterpreter.Status.ErrorProcessingAction;
                    }
                    break;
                case ActionType.SaveContentAsWordDocument:
                    try
                    {
                        if (ExecutionStatus.PluginNotFound == m_pf.ExecutePlugin((int)AppID.MSWord, m_parameters))
                        {
                            return RulesInterpreter.Status.ActionProcessorNotFound;
                        }
                    }
                    catch (Exception e)
                    {
                        t.Error("Rule execution impossible: {0}", e.Message);
                        return RulesInterpreter.Status.ErrorProcessingAction;
                    }
                    break;
                case ActionType.SaveContentAsAImage:
                    try
                    {
                        // Parameters[0] must be a string directory path. A null Parameters array
                        // or a non-string first element throws here and ends as
                        // ErrorProcessingAction.
                        DirectoryInfo di = new DirectoryInfo(((string)m_parameters[0]));
                        if (!di.Exists)
                            di.Create();

                        // builds the filename
                        string fileName = Path.Combine(((string)this.Parameters[0]), Path.GetFileName(aDoc.Name));

                        // The target keeps only the last part of the document's own name. For
                        // example, Parameters[0] "C:\Out" and aDoc.Name "D:\pen\a.xml" give
                        // "C:\Out\a.xml"; the serializer from the factory decides the format
                        // written.
                        DocumentSerializer serializer = DocumentSerializerFactory.Create();
                        serializer.Save(fileName, aDoc);
                    }
                    catch (Exception e)
                    {
                        t.Error("Rule execution impossible: {0}", e.Message);
                        return RulesInterpreter.Status.ErrorProcessingAction;
                    }
                    break;
                // NoAction and any action without a case do nothing and still return Ok, which
                // ApplyRules treats as handled, so no later rule is tried.
                case ActionType.NoAction:
                default:
                    break;
            }
            return RulesInterpreter.Status.Ok;
        }


        /// <summary>
        /// Two rules are equal when the argument is exactly of type Rule and shares activity and
        /// action. Owner and parameters are ignored, so a User and a System rule for the same pair
        /// compare equal.
        /// </summary>
        public override bool Equals(object rule)
        {
            bool equal = false;
            if (rule.GetType() != typeof(Rule))
                equal = false;
            else if( (((Rule)rule).Activity == m_activity) && (((Rule)rule).Action == m_action))
                equal = true;
            return equal;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode ();
        }

    }
}
