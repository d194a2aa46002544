/*
 * Opens the settings and information windows from the tray menu. It checks that Opslaan stores and
 * persists the changed settings, that Annuleren leaves them unchanged, and that a second
 * Informatie click opens no new window.
 */
using System;
using System.Windows.Forms;
using Xunit;
using static QUAMEFEN.Tests.RunningProgram;

namespace QUAMEFEN.Tests
{
    [Collection("program")]
    public class FormsTests
    {
        private readonly RunningProgram program;

        public FormsTests(RunningProgram program) => this.program = program;

        private SettingsForm OpenSettings()
        {
            program.Click("&Instellingen");
            // OpenForm uses SingleOrDefault, so it throws if more than one SettingsForm is open.
            return program.OpenForm<SettingsForm>();
        }

        [Fact]
        public void Opslaan_saves_the_settings()
        {
            SettingsForm form = OpenSettings();
            var alarm = program.Find<NumericUpDown>(form, "alarmroodNumericUpDown");
            program.Do(() => program.Find<TextBox>(form, "serveradresTextBox").Text = "queue-server");
            program.Do(() => alarm.Value = 27);
            // NumericUpDown throws when a value lies outside Minimum to Maximum, so 27 is accepted
            // and 28 is rejected: the alarm field tops out at 27.
            Assert.Throws<ArgumentOutOfRangeException>(() => program.Do(() => alarm.Value = 28));
            program.Do(() => program.Find<Button>(form, "opslaanButton").PerformClick());

            // A null here means that saving closed the window.
            Assert.Null(program.OpenForm<SettingsForm>());
            Assert.Equal("queue-server", Properties.Settings.Default.serveradres);
            Assert.Equal(27, Properties.Settings.Default.alarmrood);
            // AssertSaved reads a fresh Settings instance, so the values must have been written
            // out and not only changed in memory.
            AssertSaved();
            form = OpenSettings();
            Assert.Equal("queue-server", program.Find<TextBox>(form, "serveradresTextBox").Text);
            program.Do(() => form.Close());
        }

        [Fact]
        public void Annuleren_leaves_the_saved_settings()
        {
            string saved = Properties.Settings.Default.serveradres;
            SettingsForm form = OpenSettings();
            program.Do(() => program.Find<TextBox>(form, "serveradresTextBox").Text = "elsewhere");
            program.Do(() => program.Find<Button>(form, "annulerenButton").PerformClick());

            Assert.Null(program.OpenForm<SettingsForm>());
            Assert.Equal(saved, Properties.Settings.Default.serveradres);
            form = OpenSettings();
            Assert.Equal(saved, program.Find<TextBox>(form, "serveradresTextBox").Text);
            program.Do(() => form.Close());
        }

        [Fact]
        public void Informatie_shows_the_name_and_version_once()
        {
            program.Click("I&nformatie");
            InfoForm form = program.OpenForm<InfoForm>();
            Assert.Equal("QManager QUAMEFEN", program.Find<Label>(form, "nameLabel").Text);
            Assert.Equal("Versie " + typeof(InfoForm).Assembly.GetName().Version, program.Find<Label>(form, "versionLabel").Text);
            program.Click("I&nformatie");
            // Assert.Same shows that the second click brings back the open window rather than
            // making a new one.
            Assert.Same(form, program.OpenForm<InfoForm>());
            program.Do(() => form.Close());
        }
    }
}
