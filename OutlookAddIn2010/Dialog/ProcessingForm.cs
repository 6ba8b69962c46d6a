/*
 * Progress dialog with a marquee bar that runs a caller-supplied action when shown. It passes the
 * action a completion callback that disposes the form on the UI thread. The close button can be
 * hidden through the window class style.
 */
using System;
using System.Windows.Forms;
namespace OutlookAddIn2010.Dialog
{
    public partial class ProcessingForm : Form
    {
        private Action<System.Action> Process { get; set; }
        private bool DisabledClose { get; set; }
        private const int CP_NOCLOSE_BUTTON = 0x200;
        private const int WS_SYSMENU = 0x80000;

        /// <summary>
        /// Read when the window handle is created. The constructors set DisabledClose before
        /// InitializeComponent, so the flag is already in place then.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                if (DisabledClose)
                {
                    cp.ClassStyle = cp.ClassStyle | CP_NOCLOSE_BUTTON;
                }
                return cp;
            }
        }

        public ProcessingForm(Action<Action> process, bool disabledClose = true)
        {
            DisabledClose = disabledClose;
            InitializeComponent();
            Process = process;
        }
        public ProcessingForm(string title, Action<Action> process, bool disabledClose = true)
        {
            DisabledClose = disabledClose;
            InitializeComponent();
            Text = title;
            Process = process;
        }

        /// <summary>
        /// The completion callback may be called from any thread. Invoke runs the dispose on the
        /// form's thread, and the Visible check skips it if the form is no longer shown.
        /// </summary>
        private void ProcessingForm_Shown(object sender, EventArgs e)
        {
            var close = new Action(delegate
            {
                Dispose();
            });
            Process(delegate
            {
                if(Visible) this.Invoke(close);
            });
            
        }
    }
}
