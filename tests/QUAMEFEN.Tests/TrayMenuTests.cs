/*
 * Checks the tray icon and its menu in the shared running program. It covers the tooltip, the six
 * setting toggles and the login autostart entry, each left as it was found. It also covers
 * Afsluiten, which ends the program's message loop. The fixture then keeps the icon and windows
 * running, so the tests that follow still work.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static QUAMEFEN.Tests.RunningProgram;

namespace QUAMEFEN.Tests
{
    [Collection("program")]
    public class TrayMenuTests
    {
        /// <summary>
        /// These are listed in the order of the first six menu items; the loop matches each setting
        /// to the item at the same index.
        /// </summary>
        private static readonly string[] Toggles = { "signaalstoplicht", "signaalwachtrij", "popupstatuswijziging", "popupstoplicht", "alwaysontop", "systeemmeldingen" };
        private readonly RunningProgram program;

        public TrayMenuTests(RunningProgram program) => this.program = program;

        [Fact]
        public void Start_shows_the_tray_icon_with_its_tooltip()
        {
            Assert.True(TrayIcon.Visible);
            Assert.StartsWith("QManager QUAMEFEN" + Environment.NewLine + "Klik voor statusvenster.", TrayIcon.Text);
            // 63 characters is the longest NotifyIcon.Text that Windows Forms on .NET Framework
            // accepts.
            Assert.True(TrayIcon.Text.Length <= 63);
        }

        [Fact]
        public void Right_click_opens_the_menu_and_each_toggle_saves_its_setting()
        {
            program.Raise("notifyIcon_MouseUp", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            ToolStripItemCollection items = program.OpenMenu();
            Assert.Equal(13, items.Count);
            Assert.Equal("&Geluidsignaal stoplicht", items[0].Text);
            Assert.Equal("&Afsluiten", items[12].Text);

            for (int i = 0; i < Toggles.Length; i++)
            {
                bool before = (bool)Properties.Settings.Default[Toggles[i]];
                Assert.Equal(before, ((ToolStripMenuItem)program.OpenMenu()[i]).Checked);
                // Each toggle is clicked twice, and the flipped setting, its saving and the check
                // mark are checked in between, so the toggle ends as it started.
                program.Do(() => program.OpenMenu()[i].PerformClick());
                Assert.Equal(!before, (bool)Properties.Settings.Default[Toggles[i]]);
                AssertSaved();
                Assert.Equal(!before, ((ToolStripMenuItem)program.OpenMenu()[i]).Checked);
                program.Do(() => program.OpenMenu()[i].PerformClick());
            }
        }

        [Fact]
        public void Autostart_adds_and_removes_the_run_value()
        {
            // The value sits under the current user's Run key, named after the program.
            Func<object> runValue = () => Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").GetValue("QManager QUAMEFEN");
            program.Click("A&utomatisch starten bij login");
            Assert.True(Properties.Settings.Default.autostart);
            Assert.NotNull(runValue());
            program.Click("A&utomatisch starten bij login");
            Assert.False(Properties.Settings.Default.autostart);
            Assert.Null(runValue());
        }

        [Fact]
        public void Afsluiten_hides_the_icon_closes_the_windows_and_ends_the_program()
        {
            // The connection drops as the program ends: its thread must not wait for a UI thread
            // that no longer answers, or the process never ends.
            Assert.True(program.Do(() => Task.Run(() => program.Context.OnConnectionInterruptedListener()).Wait(TimeSpan.FromSeconds(5))));
            // The information window is opened and the double-click handler is called, so that
            // Afsluiten has windows to close.
            program.Click("I&nformatie");
            program.Raise("notifyIcon_DoubleClick", EventArgs.Empty);
            program.Click("&Afsluiten");

            // Exited is set once Application.Run returns for the context.
            Assert.True(program.Exited.Wait(TimeSpan.FromSeconds(10)));
            Assert.False(TrayIcon.Visible);
            Assert.Null(CustomApplicationContext.detailsForm);
            Assert.Null(program.OpenForm<InfoForm>());
            // The icon is shown again for the tests that run after this one on the same program.
            program.Do(() => TrayIcon.Visible = true);
        }
    }
}
