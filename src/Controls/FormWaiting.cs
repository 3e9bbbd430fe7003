/*
 * A fixed, centred dialog with no control box, whose progress bar fills by one step on each
 * SetProgressValue call; set ProgressBarLength to the number of steps first, because the bar
 * counts up from its default minimum of 0.
 */
using System.Windows.Forms;

namespace Torvoza.Controls
{
    /// <summary>
    /// A small window that shows the progress of a long task.
    /// </summary>
    public class FormWaiting : Form
    {
        private readonly ProgressBar progressBar = new ProgressBar();

        public FormWaiting()
        {
            Text = "请稍候";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(300, 40);
            ControlBox = false;
            progressBar.Dock = DockStyle.Fill;
            progressBar.Step = 1;
            Controls.Add(progressBar);
        }

        public int ProgressBarLength
        {
            get { return progressBar.Maximum; }
            set { progressBar.Maximum = value; }
        }

        public void SetProgressValue()
        {
            progressBar.PerformStep();
            // DoEvents lets the window repaint while the task keeps the UI thread busy.
            Application.DoEvents();
        }
    }
}
