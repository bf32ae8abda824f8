/*
 * Drives the Options dialog and the first-launch wizard through their real Windows Forms controls,
 * found by name, and checks the settings they store. OpenOptions shows the view with its
 * controller and pumps messages so the chosen tab loads its settings. WhenShown polls the open
 * forms on a timer, so a modal dialog opened by a button click can be filled in and closed from
 * inside its own message loop. Each test saves the settings and registry entries it touches first
 * and puts them back in a finally block.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Rules;
using Calbelia.Pen.SoftwareConfiguration.Applicative;
using Calbelia.Pen.SoftwareConfiguration.FirstLaunchWizard;
using Calbelia.Pen.SoftwareConfiguration.Presentation;
using Microsoft.Win32;
using Xunit;
using PenConfiguration = Calbelia.Pen.Configuration;
using HwrConfiguration = Calbelia.Pen.HandwritingRecognition.Configuration;

namespace Calbelia.Tests
{
    /// <summary>
    /// The Options dialog (Tools > Options of the Organizer and the editor) and the first-launch
    /// wizard of the tray icon, driven through their buttons as a user would.
    /// </summary>
    public class SoftwareConfigurationTests
    {
        /// <summary>
        /// Searches all nested controls; it throws when no control has the name, and the cast
        /// throws when the control has another type.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Opens the Options dialog as Calbelia.Pen.DocumentEditor/Calbelia.Pen.Organizer do, shows the tab and lets it load its settings.
        /// </summary>
        private static ConfigurationSoftwareView OpenOptions(ConfigurationSoftwareController.TabsEnum tab)
        {
            ConfigurationSoftwareView view = new ConfigurationSoftwareView();
            ConfigurationSoftwareController controller = new ConfigurationSoftwareController(view);
            view.Show();
            controller.ActiveTab = tab;
            // Handles pending messages so the tab's settings are loaded before the caller asserts
            // on its controls.
            Application.DoEvents();
            return view;
        }

        /// <summary>
        /// Runs action on the first visible form of type T once a modal loop shows it.
        /// </summary>
        private static Timer WhenShown<T>(Action<T> action) where T : Form
        {
            // A Windows Forms timer ticks through whichever message loop is running on this
            // thread, including a modal dialog's, so the callback runs while PerformClick is
            // blocked.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Acts on the first visible form of type T and returns; the timer keeps ticking,
                // so the action can run again on a later tick until the caller stops or disposes
                // the timer.
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T && form.Visible)
                    {
                        action((T)form);
                        return;
                    }
                }
            };
            timer.Start();
            // The caller owns the timer and disposes it once the modal dialog has closed.
            return timer;
        }

        [Fact]
        public void ALineWidthChangedInTheEditTabIsWrittenByApplyButNotByCancel()
        {
            int previous = PenConfiguration.PageEditor.LineWidth;
            // Setting a known width makes the combo box's starting selection predictable.
            PenConfiguration.PageEditor.LineWidth = 2;
            try
            {
                using (ConfigurationSoftwareView view = OpenOptions(ConfigurationSoftwareController.TabsEnum.Edit))
                {
                    ComboBox lineWidth = Find<ComboBox>(view, "m_lineWidthComboBox");
                    Button apply = Find<Button>(view, "m_applyButton");
                    // The items are ints; with nothing changed yet, Apply is disabled.
                    Assert.Equal(2, (int)lineWidth.SelectedItem);
                    Assert.False(apply.Enabled);

                    // Index 4 holds width 5, as the assertion after Apply shows.
                    lineWidth.SelectedIndex = 4;
                    Assert.True(apply.Enabled);
                    apply.PerformClick();
                    Assert.Equal(5, PenConfiguration.PageEditor.LineWidth);
                    // Apply writes the value and disables itself again until the next change.
                    Assert.False(apply.Enabled);

                    // Index 0 is chosen but Cancel is pressed, so the stored width stays 5.
                    lineWidth.SelectedIndex = 0;
                    Find<Button>(view, "m_cancelButton").PerformClick();
                    Assert.Equal(DialogResult.Cancel, view.DialogResult);
                    Assert.Equal(5, PenConfiguration.PageEditor.LineWidth);
                }
            }
            finally
            {
                PenConfiguration.PageEditor.LineWidth = previous;
            }
        }

        [Fact]
        public void AShortcutAddedInTheShortcutsTabIsAppliedByTheRules()
        {
            // Shortcuts lists the aliases; the previous expansion is kept, or null when "BTW" did
            // not exist.
            string previous = Array.IndexOf(PenConfiguration.SoftwareConfiguration.Shortcuts, "BTW") < 0 ? null : PenConfiguration.SoftwareConfiguration.GetShortcut("BTW");
            // Removing first means the dialog's Add starts from a configuration without the alias.
            PenConfiguration.SoftwareConfiguration.RemoveShortcut("BTW");
            try
            {
                using (ConfigurationSoftwareView view = OpenOptions(ConfigurationSoftwareController.TabsEnum.Shortcut))
                using (Timer editing = WhenShown<ShortcutEditor>(editor =>
                    {
                        editor.Alias = "BTW";
                        editor.Data = "by the way";
                        ((Button)editor.AcceptButton).PerformClick();
                    }))
                {
                    // PerformClick returns only after the editor closes, which the timer callback
                    // brings about.
                    Find<Button>(view, "m_addButton").PerformClick();
                    // Stopped so the callback cannot act on a later form.
                    editing.Stop();
                    Find<Button>(view, "m_okButton").PerformClick();
                    Assert.Equal(DialogResult.OK, view.DialogResult);
                }

                Document doc = new Document("Note.pen");
                doc.EditableDocumentInformation.IsDone = true;
                // Lowercase "btw" is expected to match the alias "BTW" stored through the dialog.
                doc.EditableDocumentInformation.To = "btw";
                new ShortcutInterpreter().Apply(doc);
                Assert.Equal("by the way", doc.EditableDocumentInformation.To);
            }
            finally
            {
                PenConfiguration.SoftwareConfiguration.RemoveShortcut("BTW");
                // The alias is re-added only when it existed before the test.
                if (previous != null)
                    PenConfiguration.SoftwareConfiguration.AddShortcut("BTW", previous);
            }
        }

        [Fact]
        public void TheWizardSavesTheChosenLanguageEmailApplicationAndOrganizerLaunch()
        {
            // Two e-mail applications: Outlook (Calbelia.Pen.Actions.MicrosoftActions) and Lotus Notes (Calbelia.Pen.Actions.IBMActions), installed as their setups
            // mark them; the first one listed becomes the default when none is stored.
            const string actionsKey = @"Software\Calbelia\ioSoftware\2.0\Actions";
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Each row is an action class name and the DLL file that implements it.
            string[,] plugIns = {
                { "Calbelia.Pen.Actions.IBMActions.IBMAction", "Calbelia.Pen.Actions.IBMActions.dll" },
                { "Calbelia.Pen.Actions.MicrosoftActions.MicrosoftAction", "Calbelia.Pen.Actions.MicrosoftActions.dll" } };
            // Entries stay null for plug-ins that had no value, which the finally block deletes.
            object[] previousPlugIns = new object[2];
            // Whether each COM key existed is recorded before it is created, so only keys added
            // here are deleted afterwards.
            bool notes = Registry.ClassesRoot.OpenSubKey(@"Notes.NotesSession\CLSID") != null;
            bool outlook = Registry.ClassesRoot.OpenSubKey(@"Outlook.Application\CurVer") != null;
            LanguageType previousLanguage = HwrConfiguration.Language;
            string[] previousApps = { PenConfiguration.ForEmailUse, PenConfiguration.ForToDoUse, PenConfiguration.ForCalendarEntriesUse };
            bool previousLaunch = PenConfiguration.LaunchIoOrganizer;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(actionsKey))
            {
                for (int i = 0; i < 2; i++)
                {
                    previousPlugIns[i] = key.GetValue(plugIns[i, 0]);
                    key.SetValue(plugIns[i, 0], Path.Combine(bin, plugIns[i, 1]));
                }
            }
            Registry.ClassesRoot.CreateSubKey(@"Notes.NotesSession\CLSID").Close();
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"Outlook.Application\CurVer"))
                key.SetValue("", "Outlook.Application.11");
            // The starting state is English, no e-mail application stored and launch on, so the
            // wizard has to change each of them.
            HwrConfiguration.Language = LanguageType.English;
            PenConfiguration.ForEmailUse = string.Empty;
            PenConfiguration.LaunchIoOrganizer = true;
            try
            {
                string chosenEmail = null;
                // The one callback serves every page: it fills the page whose panel is visible,
                // the last page having no such panel, then presses Next.
                using (WhenShown<FirstLaunchWizardDialog>(dialog =>
                    {
                        if (Find<Panel>(dialog, "m_s1MainPanel").Visible)
                            Find<ComboBox>(dialog, "m_s1HwrLanguageSelectionComboBox").SelectedIndex = 1;
                        else if (Find<Panel>(dialog, "m_s2MainPanel").Visible)
                        {
                            ComboBox email = dialog.EmailApps;
                            Assert.Equal(2, email.Items.Count);
                            // With two items, 1 minus the index flips between 0 and 1, so the
                            // choice always differs from the preselected default.
                            email.SelectedIndex = 1 - email.SelectedIndex;
                            // Kept to compare with the stored setting, which starts with this text
                            // followed by "@".
                            chosenEmail = (string)email.SelectedItem;
                        }
                        else
                            dialog.LaunchIoSoftware = false;
                        Find<Button>(dialog, "m_nextButton").PerformClick();
                    }))
                {
                    // Runs the wizard modally and returns once the last Next closes it.
                    ConfigurationSoftwareController.StartFirstLaunchWizard();
                }

                Assert.Equal(LanguageType.French, HwrConfiguration.Language);
                Assert.NotNull(chosenEmail);
                Assert.StartsWith(chosenEmail + "@", PenConfiguration.ForEmailUse);
                Assert.False(PenConfiguration.LaunchIoOrganizer);
            }
            finally
            {
                // Each plug-in value is put back or deleted, and each COM key tree added by the
                // test is removed.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(actionsKey))
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (previousPlugIns[i] == null)
                            key.DeleteValue(plugIns[i, 0], false);
                        else
                            key.SetValue(plugIns[i, 0], previousPlugIns[i]);
                    }
                }
                if (!notes)
                    Registry.ClassesRoot.DeleteSubKeyTree("Notes.NotesSession", false);
                if (!outlook)
                    Registry.ClassesRoot.DeleteSubKeyTree("Outlook.Application", false);
                HwrConfiguration.Language = previousLanguage;
                PenConfiguration.ForEmailUse = previousApps[0];
                PenConfiguration.ForToDoUse = previousApps[1];
                PenConfiguration.ForCalendarEntriesUse = previousApps[2];
                PenConfiguration.LaunchIoOrganizer = previousLaunch;
            }
        }
    }
}
