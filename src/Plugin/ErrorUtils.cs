/*
 * Shows a modal error form owned by the main window, built either from a message and an optional
 * exception or from a summary, message and details, and tied to the logger it was created with.
 * Calls from other threads are marshalled to the UI thread with Invoke, which blocks the caller
 * until the dialog closes. The shorter overloads fill in defaults and pass through to the
 * four-argument form.
 */
using System;
using System.Windows.Forms;

namespace ClearTerminal.Plugin
{
    public class ErrorUtils
    {
        private Logger myLog;

        internal ErrorUtils(Logger logToUse)
        {
            myLog = logToUse;
        }

        private delegate void ShowErrorDialogDelegate(string message, string windowTitle, string buttonText, Exception e);
        public void ShowErrorDialog(string message, string windowTitle, string buttonText, Exception e)
        {
            if (Program.mainForm.InvokeRequired)
            {
                //We only allow the main UI thread to call ShowDialog();

                Program.mainForm.Invoke(
                    new ShowErrorDialogDelegate(ShowErrorDialog),
                    message, windowTitle, buttonText, e);

                return;
            }

            using (ErrorForm err = new ErrorForm(message, e, myLog))
            {
                // A null title falls back to "Error: " plus ToString, which for this class is its
                // full type name. An empty title is kept as empty.
                if (windowTitle == null)
                    err.Text = "Error: " + this.ToString();
                else
                    err.Text = windowTitle;

                if (buttonText != null)
                    err.SetIgnoreButtonText(buttonText);

                err.ShowDialog(Program.mainForm);
            }
        }

        public void ShowErrorDialog(string message, string buttonText, Exception e)
        {
            ShowErrorDialog(message, null, buttonText, e);
        }

        public void ShowErrorDialog(string message)
        {
            // Empty strings are not null, so this sets both the window title and the button text
            // to empty.
            ShowErrorDialog(message, "", "", null);
        }

        public void ShowErrorDialog(string message, Exception e)
        {
            ShowErrorDialog(message, null, "Abort and close the profile", e);
        }

        private delegate void ShowErrorDialogDelegate2(string summary, string errorMessage, string details);
        public void ShowErrorDialog(string summary, string errorMessage, string details)
        {
            if (Program.mainForm.InvokeRequired)
            {
                //We only allow the main UI thread to call ShowDialog();

                Program.mainForm.Invoke(
                    new ShowErrorDialogDelegate2(ShowErrorDialog),
                    summary, errorMessage, details);

                return;
            }

            using (ErrorForm err = new ErrorForm(summary, errorMessage, details, myLog))
            {
                // Unlike the other form, this overload always uses the fixed title and the fixed
                // button text.
                err.Text = "Error: " + this.ToString();
                err.SetIgnoreButtonText("Abort and close the profile");

                err.ShowDialog(Program.mainForm);
            }
        }
    }
}
