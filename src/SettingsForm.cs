using System;
using System.Windows.Forms;

namespace QUAMEFEN
{
    /// <summary>
    /// Edits the saved settings that no menu item sets. The program reads them once, at start, so
    /// saved changes take effect at the next start.
    /// </summary>
    public partial class SettingsForm : Form
    {
        private readonly Properties.Settings settings = Properties.Settings.Default;

        public SettingsForm()
        {
            InitializeComponent();
            serveradresTextBox.Text = settings.serveradres;
            serverpoortTextBox.Text = settings.serverpoort;
            serverqueueTextBox.Text = settings.serverqueue;
            servertopicTextBox.Text = settings.servertopic;
            clientidTextBox.Text = settings.clientid;
            consumeridTextBox.Text = settings.consumerid;
            alarmroodNumericUpDown.Value = settings.alarmrood;
            alarmoranjeNumericUpDown.Value = settings.alarmoranje;
            alarmnieuwticketNumericUpDown.Value = settings.alarmnieuwticket;
        }

        private void opslaanButton_Click(object sender, EventArgs e)
        {
            settings.serveradres = serveradresTextBox.Text;
            settings.serverpoort = serverpoortTextBox.Text;
            settings.serverqueue = serverqueueTextBox.Text;
            settings.servertopic = servertopicTextBox.Text;
            settings.clientid = clientidTextBox.Text;
            settings.consumerid = consumeridTextBox.Text;
            settings.alarmrood = alarmroodNumericUpDown.Value;
            settings.alarmoranje = alarmoranjeNumericUpDown.Value;
            settings.alarmnieuwticket = alarmnieuwticketNumericUpDown.Value;
            settings.Save();
            Close();
        }

        private void annulerenButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
