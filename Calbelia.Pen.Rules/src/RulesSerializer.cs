/*
 * Keeps the rule set in an XML file under the local application data folder and adapts it to what
 * is installed. Load opens or creates the file and deserializes a RuleCollection. If the root
 * element does not match, any unknown attribute, element or node is met, or anything throws, Load
 * writes the default rules back and returns those instead. A collection that loads cleanly goes
 * through CheckRulesIntegrity, which edits rules in place according to IsAppAvailable, and is
 * saved only when something changed. DefaultRules builds the hardcoded set and runs the same check
 * on it.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using Calbelia.Configuration;
using System.Diagnostics;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData.Business;
using System.Windows.Forms;
using Calbelia.Pen.PlugIns.Business;
using Calbelia.Pen.PlugIns;

namespace Calbelia.Pen.Rules
{
    /// <summary>
    /// Defines the 'RulesSerializer' class to load/save the rules file
    /// </summary>
    public class RulesSerializer
    {
        /// <summary>
        /// Shared by all instances; Load and CreateDefaultRulesFile log through Error, Save through
        /// Warning.
        /// </summary>
        private static LogTrace t = new LogTrace(TraceLevel.Warning);

        private string m_rulesFileName;
        /// <summary>
        /// Raised by the three unknown-content handlers during Deserialize and cleared only in the
        /// constructor.
        /// </summary>
        private bool m_deserializationError;

        public RulesSerializer()
        {
            // Joined by plain concatenation, so the separator between folder and file name has to
            // come from one of the two values.
            m_rulesFileName = Configuration.LocalApplicationData + Constants.RulesFileName;
            m_deserializationError = false;
        }

        /// <summary>
        /// Loads the rules file
        /// </summary>
        public RuleCollection Load()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(RuleCollection));
            FileStream myFileStream = null;
            RuleCollection rc;
            try
            {
                // OpenOrCreate turns a missing file into a new empty one instead of an exception;
                // such a file holds no RuleCollection and ends on a fallback path to the defaults.
                myFileStream = new FileStream(m_rulesFileName, FileMode.OpenOrCreate);
                XmlTextReader xmlReader = new XmlTextReader(myFileStream);
                // A file containing a DTD then raises an XmlException, which the catch below
                // answers with the default rules.
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                // Checks only the root element against RuleCollection; the body is not examined
                // until Deserialize.
                if (false == xmlSerializer.CanDeserialize(xmlReader))
                {
                    // Closed before CreateDefaultRulesFile because Save reopens the same path for
                    // writing, and this stream, opened with the FileStream constructor's default
                    // read-only sharing, would block that.
                    myFileStream.Close();
                    t.Error("Can not deserialize the rules");
                    rc = CreateDefaultRulesFile();
                }
                else
                {
                    // Attached before Deserialize so that content not mapped onto RuleCollection
                    // or Rule raises m_deserializationError instead of being skipped; one stray
                    // attribute is enough to replace the whole file with defaults.
                    xmlSerializer.UnknownAttribute += new XmlAttributeEventHandler(OnSerializerUnknownAttribute);
                    xmlSerializer.UnknownElement += new XmlElementEventHandler(OnSerializerUnknownElement);
                    xmlSerializer.UnknownNode += new XmlNodeEventHandler(OnSerializerUnknownNode);

                    rc = ((RuleCollection)xmlSerializer.Deserialize(xmlReader));
                    myFileStream.Close();

                    // if an ennot return an error at deserialization, check for the rules
                    if (m_deserializationError)
                    {
                        t.Error("Rules deserialization error");
                        rc = CreateDefaultRulesFile();
                    }
                    else
                    {
                        // A false result means a rule was changed. The edits were made on the Rule
                        // objects inside rc, so rc already holds them and Save writes them out.
                        if (false == CheckRulesIntegrity(rc))
                        {
                            // save the rules file only if the integrity check changed the rules
                            this.Save(rc);
                        }
                    }
                }
            }
            catch
            {
                // Any exception from opening, reading or deserializing lands here; missing and
                // malformed files are not told apart.
                t.Error("Rules file not found: {0} or rules file corrupted",m_rulesFileName);

                // Null when the FileStream constructor itself threw; closing an already closed
                // stream does nothing.
                if(myFileStream != null)
                    myFileStream.Close();

                rc = CreateDefaultRulesFile();
            }

            return rc;
        }

        void OnSerializerUnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            m_deserializationError = true;
        }
        void OnSerializerUnknownElement(object sender, XmlElementEventArgs e)
        {
            m_deserializationError = true;
        }
        void OnSerializerUnknownNode(object sender, XmlNodeEventArgs e)
        {
            m_deserializationError = true;
        }

        /// <summary>
        /// Saves the Rules in the file
        /// </summary>
        /// <param name="rc">Rule collection to serialize</param>
        public void Save(RuleCollection rc)
        {
            TextWriter tw = null;
            try
            {
                // The folder is created first so the StreamWriter below can create the file when
                // the folder does not exist yet.
                string directoryName = Path.GetDirectoryName(m_rulesFileName);
                DirectoryInfo di = new DirectoryInfo(directoryName);
                if (!di.Exists)
                    di.Create();

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(RuleCollection));
                // With append false any existing file is truncated, so the collection replaces the
                // previous content whole.
                tw = new StreamWriter(m_rulesFileName, false);
                xmlSerializer.Serialize(tw, rc);
                tw.Close();
                return;
            }
            catch (Exception e)
            {
                // Failures are only logged and the caller is not told; Load still returns the
                // collection it built.
                t.Warning("Unable to save the rules: {0}", e.Message);

                if (tw != null)
                    tw.Close();
            }
        }


        /// <summary>
        /// Gets default (and valid) rules.
        /// </summary>
        public static RuleCollection DefaultRules
        {
            // Builds a new collection on every get, then adapts it to the installed applications;
            // the check's return value is not used here.
            get
            {
                RuleCollection rc = GetDefaultRules();

                // check the integrity: apps must exist
                CheckRulesIntegrity(rc);
                return rc;
            }
        }

        /// <summary>
        /// Overwrites the rules file with the adapted defaults; if Save fails they are still
        /// returned and used.
        /// </summary>
        private RuleCollection CreateDefaultRulesFile()
        {
            RuleCollection rc = DefaultRules;
            this.Save(rc);
            t.Error("New rules file created with default hardcoded rules");
            return rc;
        }

		#region Default Rules
        /// <summary>
        /// Eight System-owned rules with no parameters; the five with an action use the same action
        /// GetDefaultAction gives their activity.
        /// </summary>
        private static RuleCollection GetDefaultRules()
        {
            RuleCollection rc = new RuleCollection();
            rc.Add(new Rule(ActivityType.EMail, ActionType.OpenAsANewEmail, null, Rule.OwnerEnum.System));
            rc.Add(new Rule(ActivityType.ToDo, ActionType.OpenAsANewToDoEntry, null, Rule.OwnerEnum.System));
            rc.Add(new Rule(ActivityType.Calendar, ActionType.OpenAsANewCalendarEntry, null, Rule.OwnerEnum.System));
            rc.Add(new Rule(ActivityType.Note, ActionType.OpenAsANewWordDocument, null, Rule.OwnerEnum.System));
            rc.Add(new Rule(ActivityType.PostIt, ActionType.OpenAsANewPostItNote, null, Rule.OwnerEnum.System));
            // None, Drawing and Custom have no default action, so the integrity check leaves these
            // rules at NoAction.
            rc.Add(new Rule(ActivityType.None, ActionType.NoAction, null, Rule.OwnerEnum.System));
            rc.Add(new Rule(ActivityType.Drawing, ActionType.NoAction, null, Rule.OwnerEnum.System));
            rc.Add(new Rule(ActivityType.Custom, ActionType.NoAction, null, Rule.OwnerEnum.System));
            return rc;
        }
        #endregion

		#region Rules Integrity Check


        /// <summary>
        /// Fix the rules - protecting user against out-of-the-box rules (from a MSI install after an upgrade for instance)
        /// </summary>
        /// <param name="rc"></param>
        /// <returns></returns>
        private static bool CheckRulesIntegrity(RuleCollection rc)
        {
            // Walks the rules once and edits them in place; Rules returns a new array holding the
            // same Rule objects, so edits reach the collection. A System rule at NoAction gets its
            // activity's default action when that action is available, and a rule whose action is
            // unavailable is set to NoAction and handed to System. User rules at NoAction are left
            // alone, and the result is true only when nothing changed.
            bool rulesOk = true;
            foreach (Rule r in rc.Rules)
            {
                if (r.Action == ActionType.NoAction)
                {
                    if (Rule.OwnerEnum.System == r.Owner)	// is it a default rule ?
                    {
                        ActionType at = GetDefaultAction(r.Activity);
                        if (true == IsAppAvailable(at))
                        {
                            if (ActionType.NoAction != at)
                            {
                                r.Action = at;
                                rulesOk = false;
                            }
                        }
                    }
                }
                else if (false == IsAppAvailable(r.Action))
                {
                    if (r.Action != ActionType.NoAction)
                    {
                        r.Action = ActionType.NoAction;
                        // A later check restores the activity's default, not the old action. For
                        // example, a User rule Note with SaveContentAsWordDocument whose check
                        // fails becomes System with NoAction, then OpenAsANewWordDocument once the
                        // check passes.
                        r.Owner = Rule.OwnerEnum.System;
                        rulesOk = false;
                    }
                }
            }
            return rulesOk;
        }

        /// <summary>
        /// Gets default action for specified activity.
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        private static ActionType GetDefaultAction(ActivityType activity)
        {
            // Activities without a branch here, such as None, Drawing and Custom, map to NoAction.
            ActionType at = ActionType.NoAction;
            if (ActivityType.Calendar == activity)
                at = ActionType.OpenAsANewCalendarEntry;
            else if (ActivityType.EMail == activity)
                at = ActionType.OpenAsANewEmail;
            else if (ActivityType.Note == activity)
                at = ActionType.OpenAsANewWordDocument;
            else if (ActivityType.PostIt == activity)
                at = ActionType.OpenAsANewPostItNote;
            else if (ActivityType.ToDo == activity)
                at = ActionType.OpenAsANewToDoEntry;
            return at;
        }


        /// <summary>
        /// Check if the specified action can be performed
        /// </summary>
        /// <param name="actionType"></param>
        /// <returns></returns>
        private static bool IsAppAvailable(ActionType actionType)
        {
            // Stays false for any action type no block below handles, so CheckRulesIntegrity
            // resets such a rule to NoAction.
            bool result = false;

            // *** single actions
            if (actionType == ActionType.OpenAsANewToDoEntry)
            {
                // A factory with no IPenProps, used only to list applications; plugins are loaded
                // only if it reports them not loaded yet.
                PluginFactory pf = new PluginFactory(null);
                if (!pf.IsPluginsLoaded())
                    pf.ReLoadAllPlugins();

                string[] apps = pf.GetApps(null, IO_ACTIONTYPE.IO_EXPORT_AS_TODO);
                foreach (string app in apps)
                {
                    // A list holding just the localized NoApplication caption, or an empty list,
                    // leaves result false; any other name makes it true.
                    if (0 != app.CompareTo(Calbelia.Pen.PlugIns.Resources.Manager.GetString("NoApplication")))
                    // check whether list contains only 'no application' caption
                    {
                        result = true;
                        break;
                    }
                }
            }
            if (actionType == ActionType.OpenAsANewCalendarEntry)
            {
                PluginFactory pf = new PluginFactory(null);
                if (!pf.IsPluginsLoaded())
                    pf.ReLoadAllPlugins();

                string[] apps = pf.GetApps(null, IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR);
                foreach (string app in apps)
                {
                    if (0 != app.CompareTo(Calbelia.Pen.PlugIns.Resources.Manager.GetString("NoApplication")))
                    // check whether list contains only 'no application' caption
                    {
                        result = true;
                        break;
                    }
                }
            }
            if (actionType == ActionType.OpenAsANewEmail)
            {
                PluginFactory pf = new PluginFactory(null);
                if (!pf.IsPluginsLoaded())
                    pf.ReLoadAllPlugins();

                string[] apps = pf.GetApps(null, IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL);
                foreach (string app in apps)
                {
                    if (0 != app.CompareTo(Calbelia.Pen.PlugIns.Resources.Manager.GetString("NoApplication")))
                    // check whether list contains only 'no application' caption
                    {
                        result = true;
                        break;
                    }
                }
            }

            // *** Online Apps
            if (actionType == ActionType.OpenAsANewOneNoteDocument)
            {
                // Counts as installed when the read returns anything but the "-1" passed as
                // default, so a stored value of exactly "-1" reads as absent.
                IConfiguration conf = new Calbelia.Configuration.Registry.RegistryManager();
                string oneNotePath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\OneNote.exe\";

                result = !("-1" == conf.GetString(oneNotePath, "-1"));
            }
            if (actionType == ActionType.OpenAsANewJournalDocument)
            {
                IConfiguration conf = new Calbelia.Configuration.Registry.RegistryManager();
                string journPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Journal.exe\";

                result = !("-1" == conf.GetString(journPath, "-1"));
            }
            if (actionType == ActionType.OpenAsANewPostItNote)
            {
                IConfiguration conf = new Calbelia.Configuration.Registry.RegistryManager();
                string postit = @"HKEY_CLASSES_ROOT\PSN2Note.MakeANote\CLSID\";

                result = !("-1" == conf.GetString(postit, "-1"));
            }
            // Both actions that use the AppID.MSWord plugin rest on this one registry check.
            if (actionType == ActionType.SaveContentAsWordDocument ||
                actionType == ActionType.OpenAsANewWordDocument)
            {
                IConfiguration conf = new Calbelia.Configuration.Registry.RegistryManager();
                string msword = @"HKEY_CLASSES_ROOT\Word.Application\CurVer\";

                result = !("-1" == conf.GetString(msword, "-1"));
            }
            if (actionType == ActionType.ConvertToText)
            {
                IConfiguration conf = new Calbelia.Configuration.Registry.RegistryManager();
                string mynotes = @"HKEY_LOCAL_MACHINE\SOFTWARE\Vision Objects\MyScript Notes\InstallDir";

                result = !("-1" == conf.GetString(mynotes, "-1"));
            }

            // *** not connected to any software
            if (actionType == ActionType.SaveContentAsAImage ||
                actionType == ActionType.NoAction)
                result = true;

            // SaveContentAsAImage and NoAction need no outside application, so they are always
            // reported available.
            return result;
        }
        #endregion
    }
}
