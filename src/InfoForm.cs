using System;
using System.Reflection;
using System.Windows.Forms;

namespace QUAMEFEN
{
    public partial class InfoForm : Form
    {
        public InfoForm()
        {
            InitializeComponent();
            versionLabel.Text = "Versie " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void sluitenButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
