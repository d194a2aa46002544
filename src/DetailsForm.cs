using System.Windows.Forms;

namespace QUAMEFEN
{
    /// <summary>
    /// Status window with the two traffic lights, the counts and the queue list. Its size and the
    /// queue area's size are the saved settings that ShowDetailsForm and SetQSize store just
    /// before the window is created.
    /// </summary>
    public partial class DetailsForm : Form
    {
        public DetailsForm()
        {
            InitializeComponent();
            Size = Properties.Settings.Default.popup;
            panel1.Size = Properties.Settings.Default.queuesize;
            TopMost = Properties.Settings.Default.alwaysontop;
        }
    }
}
