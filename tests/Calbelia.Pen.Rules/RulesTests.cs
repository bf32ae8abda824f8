/*
 * Runs the rules interpreter and the To-field shortcut interpreter on one-page documents built in
 * memory. The constructor saves and deletes any existing rules file, registers the Notes action
 * class against the plug-in DLL beside the rules assembly, and creates the Notes COM class key.
 * Dispose puts each of these back as it found it. xUnit builds a new instance for every test, so
 * this setup and restore wrap each test. The shortcut tests add their alias to the stored
 * configuration and remove it in a finally block.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Rules;
using Microsoft.Win32;
using Xunit;
using PenConfiguration = Calbelia.Pen.Configuration;

namespace Calbelia.Tests
{
    /// <summary>
    /// The rules and the To-field shortcuts as the synchronizer applies them to each new document
    /// (Calbelia.Pen.Synchronizer PageNotification). The e-mail application is the Lotus Notes plug-in (Calbelia.Pen.Actions.IBMActions), whose host
    /// program is absent here: it runs up to its COM call and returns.
    /// </summary>
    public class RulesTests : IDisposable
    {
        /// <summary>
        /// Machine-wide key listing action plug-ins: each value is named by the action class and
        /// holds the path of its DLL.
        /// </summary>
        private const string ActionsKey = @"Software\Calbelia\ioSoftware\2.0\Actions";
        private const string NotesActionClass = "Calbelia.Pen.Actions.IBMActions.IBMAction";
        private const string NotesClsid = @"Notes.NotesSession\CLSID";

        /// <summary>
        /// The constructor removes this file, so the first ApplyRules of a test starts without a
        /// rules file.
        /// </summary>
        private readonly string m_rulesFile = PenConfiguration.LocalApplicationData + Calbelia.Pen.Rules.Constants.RulesFileName;
        private readonly string m_previousForEmailUse = PenConfiguration.ForEmailUse;
        /// <summary>
        /// The rules file's bytes when one existed before the test, or null; Dispose writes them
        /// back, or deletes the file the test produced.
        /// </summary>
        private readonly byte[] m_previousRules;
        /// <summary>
        /// Null when no value existed, in which case Dispose deletes the value instead of restoring
        /// it.
        /// </summary>
        private readonly object m_previousNotesAction;
        /// <summary>
        /// Field initializers run before the constructor body creates the key, so this records the
        /// state before the test and Dispose deletes the Notes tree only when the test added it.
        /// </summary>
        private readonly bool m_notesRegistered = Registry.ClassesRoot.OpenSubKey(NotesClsid) != null;

        public RulesTests()
        {
            if (File.Exists(m_rulesFile))
            {
                m_previousRules = File.ReadAllBytes(m_rulesFile);
                File.Delete(m_rulesFile);
            }
            // CodeBase is a URI; LocalPath turns it into a file path, and the folder of the rules
            // assembly is where the plug-in DLL is looked for.
            string bin = Path.GetDirectoryName(new Uri(typeof(RulesInterpreter).Assembly.CodeBase).LocalPath);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ActionsKey))
            {
                m_previousNotesAction = key.GetValue(NotesActionClass);
                key.SetValue(NotesActionClass, Path.Combine(bin, "Calbelia.Pen.Actions.IBMActions.dll"));
            }
            // Notes counts as installed when its COM class is registered, as its setup does.
            Registry.ClassesRoot.CreateSubKey(NotesClsid).Close();
        }

        public void Dispose()
        {
            if (m_previousRules != null)
                File.WriteAllBytes(m_rulesFile, m_previousRules);
            else if (File.Exists(m_rulesFile))
                File.Delete(m_rulesFile);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ActionsKey))
            {
                if (m_previousNotesAction != null)
                    key.SetValue(NotesActionClass, m_previousNotesAction);
                else
                    key.DeleteValue(NotesActionClass, false);
            }
            if (!m_notesRegistered)
                Registry.ClassesRoot.DeleteSubKeyTree("Notes.NotesSession", false);
            PenConfiguration.ForEmailUse = m_previousForEmailUse;
        }

        /// <summary>
        /// One drawing area of 400 by 300 with a single three-point stroke; the activity and done
        /// flag come from the caller, and To is always "bob" for the shortcut tests to match.
        /// </summary>
        private static Document OnePageDocument(ActivityType activity, bool done)
        {
            Document doc = new Document("Note.pen");
            Page page = new Page();
            Area area = new Area("drawing", Area.AREA_TYPE_DRAWING, new Rectangle(0, 0, 400, 300));
            page.Areas.Add(area);
            PointF[] points = { new PointF(20, 20), new PointF(150, 120), new PointF(300, 250) };
            page.InsertStrokes(new ArrayList { new Stroke(0, points, new byte[] { 100, 100, 100 }, 0, 0, 1, Color.Black.ToArgb(), 2f) }, area, 1);
            doc.AddPage(page);
            doc.EditableDocumentInformation.Activity = activity;
            doc.EditableDocumentInformation.IsDone = done;
            doc.EditableDocumentInformation.To = "bob";
            return doc;
        }

        [Fact]
        public void TheEmailRuleRunsTheEmailApplicationOnADoneOnePageDocumentOnly()
        {
            // The e-mail application chosen in the settings, stored as "<action text>@<id>".
            PenConfiguration.ForEmailUse = "Lotus Notes E-mail@32";
            RulesInterpreter interpreter = new RulesInterpreter();

            // The same interpreter serves both calls: the done document runs to Ok, while the
            // undone one is refused with DocumentNotDone.
            Assert.Equal(RulesInterpreter.Status.Ok, interpreter.ApplyRules(OnePageDocument(ActivityType.EMail, true)));
            Assert.Equal(RulesInterpreter.Status.DocumentNotDone, interpreter.ApplyRules(OnePageDocument(ActivityType.EMail, false)));

            // The default rules were written, and the e-mail one names the e-mail action.
            Assert.Contains("<Action>OpenAsANewEmail</Action>" + Environment.NewLine + "      <Activity>EMail</Activity>", File.ReadAllText(m_rulesFile));

            // With no e-mail application chosen, the same rule finds nothing to run.
            PenConfiguration.ForEmailUse = string.Empty;
            // Same interpreter and same rule as above; only the stored e-mail application changed,
            // which turns Ok into ActionProcessorNotFound.
            Assert.Equal(RulesInterpreter.Status.ActionProcessorNotFound, interpreter.ApplyRules(OnePageDocument(ActivityType.EMail, true)));
        }

        [Fact]
        public void AShortcutAliasInToIsReplacedByItsText()
        {
            // The shortcut is stored in the persistent configuration, so the finally block removes
            // it even when an assertion fails.
            PenConfiguration.SoftwareConfiguration.AddShortcut("Bob", "bob.smith@example.org");
            try
            {
                Document doc = OnePageDocument(ActivityType.EMail, true);
                new ShortcutInterpreter().Apply(doc);
                // The alias "Bob" is expected to match the lowercase "bob" in To and replace the
                // whole field with its text.
                Assert.Equal("bob.smith@example.org", doc.EditableDocumentInformation.To);
            }
            finally
            {
                PenConfiguration.SoftwareConfiguration.RemoveShortcut("Bob");
            }
        }

        [Fact]
        public void AnAliasWithNoExpansionLeavesToAsItWas()
        {
            // An alias whose expansion is the empty string.
            PenConfiguration.SoftwareConfiguration.AddShortcut("Bob", string.Empty);
            try
            {
                Document doc = OnePageDocument(ActivityType.EMail, true);
                new ShortcutInterpreter().Apply(doc);
                // To keeps its original text and casing instead of becoming empty.
                Assert.Equal("bob", doc.EditableDocumentInformation.To);
            }
            finally
            {
                PenConfiguration.SoftwareConfiguration.RemoveShortcut("Bob");
            }
        }
    }
}
