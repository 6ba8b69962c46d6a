using OutlookAddIn2010.Langeuage;
using OutlookAddIn2010.Theme;
using System.Windows.Forms;

namespace OutlookAddIn2010
{
    /// <summary>
    /// The add-in's main window, opened by the ribbon button.
    /// </summary>
    public partial class MailList : Form
    {
        public MailList()
        {
            LangeuageControl.InitLanguage();
            InitializeComponent();
            AppTheme.UseTheme(this);
            Text = Lang.MailArchivePlugin;
        }

        /// <summary>
        /// Restores a minimised window and brings it to the front.
        /// </summary>
        public void ShowTop()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Activate();
            BringToFront();
        }
    }
}
