using System;
using System.Threading;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Shows an error with its details and logs it. The user may ignore it (unless DisallowIgnore
    /// was called), exit ClearTerminal (only after AllowUserToExit), or, when neither is offered,
    /// close the window.
    /// </summary>
    partial class ErrorForm : Form
    {
        /// <summary>
        /// The thread that failed, shown when the form loads. Set by the fatal error handler.
        /// </summary>
        public Thread myThread;

        /// <summary>
        /// The stack trace of the failing thread, shown when the form loads.
        /// </summary>
        public string stackTrace;

        private bool ignoreAllowed = true;
        private bool exitAllowed = false;

        public ErrorForm(Exception e)
            : this("ClearTerminal has encountered an unexpected error.", e)
        {
        }

        public ErrorForm(string message, Exception e)
            : this(message, e, Logger.sysLog)
        {
        }

        /// <summary>
        /// Logs to log, which is a plugin's own logger when called from ErrorUtils.
        /// </summary>
        public ErrorForm(string message, Exception e, Logger log)
        {
            InitializeComponent();

            string details = (e == null) ? "" : e.ToString();

            messageLabel.Text = message;
            detailsBox.Text = details;

            log.LogError(message + Environment.NewLine + details);
        }

        /// <summary>
        /// An error without an exception: the summary heads the form, the error message and the
        /// details go into the text box.
        /// </summary>
        public ErrorForm(string summary, string errorMessage, string details, Logger log)
        {
            InitializeComponent();

            messageLabel.Text = summary;
            detailsBox.Text = errorMessage + Environment.NewLine + Environment.NewLine + details;

            log.LogError(summary + Environment.NewLine + detailsBox.Text);
        }

        public void SetIgnoreButtonText(string text)
        {
            ignoreButton.Text = text;
        }

        /// <summary>
        /// Labels the ignore button as a risky continue and shows a warning.
        /// </summary>
        public void MakeContinueRisky()
        {
            ignoreButton.Text = "Continue (risky)";
            warningLabel.Visible = true;
        }

        /// <summary>
        /// Removes the ignore button. Without AllowUserToExit a Close button remains, after which
        /// the caller ends the program.
        /// </summary>
        public void DisallowIgnore()
        {
            ignoreAllowed = false;
            UpdateButtons();
        }

        /// <summary>
        /// Adds an Exit button that ends ClearTerminal at once.
        /// </summary>
        public void AllowUserToExit()
        {
            exitAllowed = true;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            ignoreButton.Visible = ignoreAllowed;
            exitButton.Visible = exitAllowed;
            closeButton.Visible = !ignoreAllowed && !exitAllowed;

            if (ignoreAllowed)
                CancelButton = ignoreButton;
            else if (exitAllowed)
                CancelButton = null;
            else
                CancelButton = closeButton;
        }

        private void ErrorForm_Load(object sender, EventArgs e)
        {
            if (myThread != null)
            {
                detailsBox.AppendText(Environment.NewLine + Environment.NewLine + string.Format("Thread: {0} (id {1})",
                    myThread.Name == null ? "(unnamed)" : myThread.Name, myThread.ManagedThreadId));
            }

            if (stackTrace != null)
            {
                detailsBox.AppendText(Environment.NewLine + Environment.NewLine + "Stack trace of the thread:" + Environment.NewLine + stackTrace);
            }

            detailsBox.Select(0, 0);
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            Program.ExitClearTerminalHard();
        }
    }
}
