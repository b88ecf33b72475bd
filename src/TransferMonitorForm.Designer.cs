namespace ClearTerminal
{
    partial class TransferMonitorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a caption column and a value column, the progress bar under them and the
        /// button at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.descriptionValue = new System.Windows.Forms.Label();
            this.statusValue = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.percentValue = new System.Windows.Forms.Label();
            this.bytesValue = new System.Windows.Forms.Label();
            this.packetValue = new System.Windows.Forms.Label();
            this.errorCheckingValue = new System.Windows.Forms.Label();
            this.totalErrorsValue = new System.Windows.Forms.Label();
            this.consecutiveErrorsValue = new System.Windows.Forms.Label();
            this.lastErrorValue = new System.Windows.Forms.Label();
            this.actionButton = new System.Windows.Forms.Button();
            this.SuspendLayout();

            string[] captions = { "Transfer:", "Status:", "Progress:", "Bytes:", "Packet:",
                "Error checking:", "Total errors:", "Consecutive errors:", "Last error:" };
            System.Windows.Forms.Label[] values = { this.descriptionValue, this.statusValue,
                this.percentValue, this.bytesValue, this.packetValue, this.errorCheckingValue,
                this.totalErrorsValue, this.consecutiveErrorsValue, this.lastErrorValue };

            for (int i = 0; i < captions.Length; i++)
            {
                int top = 12 + i * 24;
                if (i > 2) top += 24;   // room for the progress bar below "Progress:"

                System.Windows.Forms.Label caption = new System.Windows.Forms.Label();
                caption.Location = new System.Drawing.Point(12, top);
                caption.Size = new System.Drawing.Size(120, 20);
                caption.Text = captions[i];
                this.Controls.Add(caption);

                values[i].Location = new System.Drawing.Point(136, top);
                values[i].Size = new System.Drawing.Size(300, 20);
                values[i].AutoEllipsis = true;
                this.Controls.Add(values[i]);
            }
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 84);
            this.progressBar.Size = new System.Drawing.Size(424, 18);
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = 100;
            this.Controls.Add(this.progressBar);
            // 
            // actionButton
            // 
            this.actionButton.Location = new System.Drawing.Point(361, 262);
            this.actionButton.Size = new System.Drawing.Size(75, 25);
            this.actionButton.Text = "Abort";
            this.actionButton.Click += new System.EventHandler(this.actionButton_Click);
            this.Controls.Add(this.actionButton);
            // 
            // TransferMonitorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(448, 299);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transfer";
            this.Load += new System.EventHandler(this.TransferMonitorForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransferMonitorForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TransferMonitorForm_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label descriptionValue;
        private System.Windows.Forms.Label statusValue;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label percentValue;
        private System.Windows.Forms.Label bytesValue;
        private System.Windows.Forms.Label packetValue;
        private System.Windows.Forms.Label errorCheckingValue;
        private System.Windows.Forms.Label totalErrorsValue;
        private System.Windows.Forms.Label consecutiveErrorsValue;
        private System.Windows.Forms.Label lastErrorValue;
        private System.Windows.Forms.Button actionButton;
    }
}
