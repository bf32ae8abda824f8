/*
 * Shows the shared AboutBox and FramedControl on forms and checks their state after
 * Application.DoEvents has handled pending messages. Find searches a control tree by name, for
 * controls the windows don't expose as members. The about test writes a registry value only if it
 * is missing and deletes only what it wrote. The class is in the settings collection so it doesn't
 * run alongside the configuration tests, which uninstall the registered version.
 */
using System;
using System.Windows.Forms;
using Calbelia.Pen;
using Calbelia.Pen.Utilities.UI;
using Calbelia.Pen.Utilities.UI.ArtWork;
using Microsoft.Win32;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// The shared windows of Calbelia.Pen, shown on a form as the programs show them.
    /// </summary>
    [Collection("Calbelia.Pen settings")]
    public class WidgetTests
    {
        /// <summary>
        /// Depth-first: each child is checked, then its descendants, before the next sibling; the
        /// first match wins, and null means no control has the name.
        /// </summary>
        private static Control Find(Control parent, string name)
        {
            foreach (Control child in parent.Controls)
            {
                Control found = (child.Name == name) ? child : Find(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        [Fact]
        public void AboutBoxOpensAndShowsTheProductVersion()
        {
            // The box reads the version of Internet Explorer, a host program: its setup writes
            // this value.
            const string ie = @"Software\Microsoft\Internet Explorer";
            bool hadIe;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ie))
            {
                // Recording whether the value was already there keeps the cleanup from deleting a
                // value the machine already had.
                hadIe = key.GetValue("Version") != null;
                if (!hadIe)
                {
                    key.SetValue("Version", "6.0.2900.2180");
                }
            }
            try
            {
                using (AboutBox box = new AboutBox())
                {
                    box.Show();
                    // Handles the messages queued by Show so the box is laid out and filled in
                    // before it is checked.
                    Application.DoEvents();
                    Assert.True(box.Visible);
                    Assert.Equal("About io", box.Text);
                    Assert.EndsWith(" " + ProductInfo.Version, Find(box, "lblAppV").Text);
                    box.Close();
                }
            }
            finally
            {
                if (!hadIe)
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ie, true))
                    {
                        key.DeleteValue("Version", false);
                    }
                }
            }
        }

        [Fact]
        public void FramedControlBuildsWithItsButtonsAndKeepsThemInItsWidth()
        {
            using (Form form = new Form())
            {
                FramedControl frame = new FramedControl();
                form.Controls.Add(frame);
                frame.GroupButton1Visible = true;
                frame.Button13Visible = false;
                frame.Button22Style = FCButton.ButtonStyleEnum.Close;
                int clicks = 0;
                frame.Button22Click += delegate { clicks++; };
                form.Show();
                Application.DoEvents();

                Assert.Equal(4, frame.Button22.ImageList.Images.Count);
                // Clicking the button raises the frame's Button22Click, so the counter goes from 0
                // to 1.
                frame.Button22.PerformClick();
                Assert.Equal(1, clicks);

                // 40 + group 1 without button 13 (60 - 20) + group 2 (40) + 40 for the title.
                frame.Width = 10;
                Assert.Equal(160, frame.Width);
                form.Close();
            }
        }
    }
}
