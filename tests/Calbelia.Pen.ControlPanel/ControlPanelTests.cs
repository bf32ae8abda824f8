/*
 * Drives the control panel window against the shared device chain fixture. Each test opens the
 * form over the fixture's engine, edits or reads controls found by name, and checks the effect on
 * the pen or on settings written by the installer. The constructor remembers a password on the
 * docked pen before any form opens.
 */
using System.Windows.Forms;
using Calbelia.Pen.ControlPanel.Presentation;
using Calbelia.Pen.Device;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// The control panel's window (Calbelia.Pen.ControlPanel) over the device chain of tests/Calbelia.Pen.Device: it lists the docked
    /// stand-in pen, authenticates with the remembered password and applies its pages to the pen.
    /// </summary>
    public class ControlPanelTests : IClassFixture<DeviceChainFixture>
    {
        private DeviceChainFixture m_chain;

        public ControlPanelTests(DeviceChainFixture chain)
        {
            m_chain = chain;
            // Reading Pen blocks until the fixture has seen the pen docked, so construction fails
            // if docking never happens.
            m_chain.Pen.RememberPassword("secret123");
        }

        private ControlPanelForm Open()
        {
            ControlPanelForm form = new ControlPanelForm(m_chain.Engine);
            form.Show();
            // Lets queued window messages be processed before the test reads or edits any control.
            System.Windows.Forms.Application.DoEvents();
            return form;
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches nested containers too; a name that is absent makes the indexer throw
            // instead of returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Ok(Form form)
        {
            ((Button)form.AcceptButton).PerformClick();
            // Pumps messages after the click so the form's handling of the accept button has run
            // before the caller checks anything.
            System.Windows.Forms.Application.DoEvents();
        }

        [Fact]
        public void ContactPageWritesTheOwnerToThePen()
        {
            using (ControlPanelForm form = Open())
            {
                Assert.True(Find<TextBox>(form, "m_textBoxFullName").Enabled);
                Find<TextBox>(form, "m_textBoxFullName").Text = "Ann Owner";
                Find<TextBox>(form, "m_textBoxEmail").Text = "ann@example.org";
                // The accept button applies the pages to the pen; the using block then disposes
                // the form before the pen's user data is read.
                Ok(form);
            }
            LplsLib.UserData userData = m_chain.Pen.UserData;
            Assert.Equal("Ann Owner", userData.Name);
            Assert.Equal("ann@example.org", userData.Email);
        }

        [Fact]
        public void InstallerUrlIsTheEnterprisePageAddress()
        {
            Calbelia.Pen.ControlPanel.Source.Configuration.Installer installer = new Calbelia.Pen.ControlPanel.Source.Configuration.Installer();
            installer.Context = new System.Configuration.Install.InstallContext();
            installer.Context.Parameters["url"] = "enterprise.example/x";
            installer.Install(new System.Collections.Hashtable());
            using (ControlPanelForm form = Open())
                Assert.Equal("http://enterprise.example/x", Find<TextBox>(form, "m_textBoxURL").Text);
        }
    }
}
