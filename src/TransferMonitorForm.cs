using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Shows the progress of a running transfer. Its button aborts the transfer while it runs and
    /// closes the dialog once it has ended. It closes itself when the transfer completes without
    /// error and AutoClose or MainForm.CloseTransferDialogOnSuccess is set; an error stays on
    /// screen.
    /// </summary>
    partial class TransferMonitorForm : Form
    {
        /// <summary>
        /// Close the dialog as soon as the transfer completes without error.
        /// </summary>
        public bool AutoClose;

        private BaseTransfer transfer;
        private Stopwatch elapsed = Stopwatch.StartNew();

        public TransferMonitorForm(BaseTransfer transfer)
        {
            InitializeComponent();

            this.transfer = transfer;
            this.Text = "Sending " + transfer.DataDescription;
        }

        /// <summary>
        /// Subscribes only once the window exists, since the status handler marshals through
        /// BeginInvoke. The transfer may have ended already, so the display is also updated once.
        /// </summary>
        private void TransferMonitorForm_Load(object sender, EventArgs e)
        {
            transfer.OnStatusChanged += Transfer_OnStatusChanged;
            BeginInvoke(new MethodInvoker(UpdateDisplay));
        }

        /// <summary>
        /// Raised on the transfer thread.
        /// </summary>
        private void Transfer_OnStatusChanged()
        {
            try
            {
                BeginInvoke(new MethodInvoker(UpdateDisplay));
            }
            catch (InvalidOperationException)
            {
                // The window closed while the transfer was reporting; there is nothing to update,
                // and the exception must not end the transfer.
            }
        }

        private void UpdateDisplay()
        {
            if (IsDisposed) return;

            descriptionValue.Text = transfer.ToString() + " of " + transfer.DataDescription;
            statusValue.Text = StatusText(transfer.Status);

            int percent = transfer.PercentageComplete;
            progressBar.Value = percent;
            percentValue.Text = percent + "%";

            double seconds = elapsed.Elapsed.TotalSeconds;
            string rate = "";
            if (seconds > 0 && transfer.TransferredSoFar > 0)
                rate = " (" + MetricFormatter.Format(transfer.TransferredSoFar / seconds, 3) + "B/s)";
            bytesValue.Text = transfer.TransferredSoFar + " of " + transfer.TotalSize + rate;

            packetValue.Text = transfer.Packet.ToString();
            errorCheckingValue.Text = transfer.ErrorChecking;
            totalErrorsValue.Text = transfer.TotalErrorCount.ToString();
            consecutiveErrorsValue.Text = transfer.ConsecutiveErrorCount.ToString();
            lastErrorValue.Text = transfer.LastErrorDescription;

            if (transfer.Complete)
            {
                elapsed.Stop();
                actionButton.Text = "Close";

                if (transfer.Status == BaseTransfer.TransferStatusEnum.CompletedOK &&
                    (AutoClose || MainForm.CloseTransferDialogOnSuccess))
                {
                    Close();
                }
            }
        }

        private static string StatusText(BaseTransfer.TransferStatusEnum status)
        {
            switch (status)
            {
                case BaseTransfer.TransferStatusEnum.Pending: return "Waiting to start";
                case BaseTransfer.TransferStatusEnum.InProgress: return "In progress";
                case BaseTransfer.TransferStatusEnum.CompletedOK: return "Completed";
                default: return "Failed";
            }
        }

        /// <summary>
        /// AbortTransfer waits for the transfer thread, which may be inside the status handler; the
        /// handler only queues work for this thread, so the wait cannot deadlock.
        /// </summary>
        private void actionButton_Click(object sender, EventArgs e)
        {
            if (!transfer.Complete)
                transfer.AbortTransfer();
            else
                Close();
        }

        /// <summary>
        /// A transfer still running when the window closes is aborted, because the caller closes
        /// its stream once the dialog returns.
        /// </summary>
        private void TransferMonitorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!transfer.Complete)
                transfer.AbortTransfer();
        }

        private void TransferMonitorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            transfer.OnStatusChanged -= Transfer_OnStatusChanged;
        }
    }
}
