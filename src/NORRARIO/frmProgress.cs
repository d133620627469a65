using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORRARIO
{
    /// <summary>
    /// Progress dialog of the long map jobs. Once shown, it runs DoWork on the UI thread (the
    /// handlers call Application.DoEvents), then closes: ShowDialog returns OK, Cancel when the
    /// user cancelled, or Abort when DoWork threw (the exception is in Result.Error). A Dispose
    /// from a handler while DoWork runs is ignored.
    /// </summary>
    public class frmProgress : Form
    {
        public delegate void DoWorkEventHandler(frmProgress sender, DoWorkEventArgs e);

        public event DoWorkEventHandler DoWork;

        public object Argument = false;
        public int totalprogress;
        public RunWorkerCompletedEventArgs Result;

        private readonly Label labelStatus = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly Button buttonCancel = new Button();
        private bool running, cancelled;

        public frmProgress()
        {
            Text = "Progress";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(400, 90);
            labelStatus.SetBounds(10, 8, 380, 20);
            progressBar.SetBounds(10, 30, 380, 20);
            buttonCancel.SetBounds(315, 58, 75, 24);
            buttonCancel.Text = "Cancel";
            buttonCancel.Click += (s, e) => cancelled = true;
            Controls.AddRange(new Control[] { labelStatus, progressBar, buttonCancel });
            FormClosing += (s, e) => { if (running) { e.Cancel = true; cancelled = true; } };
            Shown += (s, e) => BeginInvoke(new MethodInvoker(RunWork));
        }

        /// <summary>
        /// Shows the progress; throws OperationCanceledException once the user has cancelled.
        /// </summary>
        public void SetProgress(int percent, string status)
        {
            totalprogress = Math.Max(0, Math.Min(100, percent));
            progressBar.Value = totalprogress;
            labelStatus.Text = status;
            Application.DoEvents();
            if (cancelled)
                throw new OperationCanceledException();
        }

        private void RunWork()
        {
            Exception error = null;
            running = true;
            try
            {
                DoWork?.Invoke(this, new DoWorkEventArgs(Argument));
            }
            catch (Exception ex)
            {
                error = ex;
            }
            running = false;
            Result = new RunWorkerCompletedEventArgs(null, error, cancelled);
            DialogResult = cancelled ? DialogResult.Cancel : error != null ? DialogResult.Abort : DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (!running)
                base.Dispose(disposing);
        }
    }
}
