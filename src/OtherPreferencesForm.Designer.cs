namespace ClearTerminal
{
    partial class OtherPreferencesForm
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
        /// Lays out the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.HistorySizeLabel = new System.Windows.Forms.Label();
            this.HistorySizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.BufferLinesLabel = new System.Windows.Forms.Label();
            this.BufferLinesUpDown = new System.Windows.Forms.NumericUpDown();
            this.MinRowsLabel = new System.Windows.Forms.Label();
            this.MinRowsUpDown = new System.Windows.Forms.NumericUpDown();
            this.MinColsLabel = new System.Windows.Forms.Label();
            this.MinColsUpDown = new System.Windows.Forms.NumericUpDown();
            this.LineWrapCheck = new System.Windows.Forms.CheckBox();
            this.ConfirmOnCloseCheck = new System.Windows.Forms.CheckBox();
            this.CloseTransferDialogCheck = new System.Windows.Forms.CheckBox();
            this.ConvertCrCheck = new System.Windows.Forms.CheckBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelDialogButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.HistorySizeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BufferLinesUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRowsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinColsUpDown)).BeginInit();
            this.SuspendLayout();
            //
            // HistorySizeLabel
            //
            this.HistorySizeLabel.AutoSize = true;
            this.HistorySizeLabel.Location = new System.Drawing.Point(12, 15);
            this.HistorySizeLabel.Name = "HistorySizeLabel";
            this.HistorySizeLabel.Text = "Command history size:";
            //
            // HistorySizeUpDown
            //
            this.HistorySizeUpDown.Location = new System.Drawing.Point(200, 12);
            this.HistorySizeUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.HistorySizeUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.HistorySizeUpDown.Name = "HistorySizeUpDown";
            this.HistorySizeUpDown.Size = new System.Drawing.Size(100, 20);
            this.HistorySizeUpDown.TabIndex = 0;
            this.HistorySizeUpDown.ThousandsSeparator = true;
            //
            // BufferLinesLabel
            //
            this.BufferLinesLabel.AutoSize = true;
            this.BufferLinesLabel.Location = new System.Drawing.Point(12, 43);
            this.BufferLinesLabel.Name = "BufferLinesLabel";
            this.BufferLinesLabel.Text = "Buffer lines:";
            //
            // BufferLinesUpDown
            //
            this.BufferLinesUpDown.Location = new System.Drawing.Point(200, 40);
            this.BufferLinesUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.BufferLinesUpDown.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.BufferLinesUpDown.Name = "BufferLinesUpDown";
            this.BufferLinesUpDown.Size = new System.Drawing.Size(100, 20);
            this.BufferLinesUpDown.TabIndex = 1;
            this.BufferLinesUpDown.ThousandsSeparator = true;
            //
            // MinRowsLabel
            //
            this.MinRowsLabel.AutoSize = true;
            this.MinRowsLabel.Location = new System.Drawing.Point(12, 71);
            this.MinRowsLabel.Name = "MinRowsLabel";
            this.MinRowsLabel.Text = "Minimum rows:";
            //
            // MinRowsUpDown
            //
            this.MinRowsUpDown.Location = new System.Drawing.Point(200, 68);
            this.MinRowsUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.MinRowsUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.MinRowsUpDown.Name = "MinRowsUpDown";
            this.MinRowsUpDown.Size = new System.Drawing.Size(100, 20);
            this.MinRowsUpDown.TabIndex = 2;
            this.MinRowsUpDown.ThousandsSeparator = true;
            //
            // MinColsLabel
            //
            this.MinColsLabel.AutoSize = true;
            this.MinColsLabel.Location = new System.Drawing.Point(12, 99);
            this.MinColsLabel.Name = "MinColsLabel";
            this.MinColsLabel.Text = "Minimum columns:";
            //
            // MinColsUpDown
            //
            this.MinColsUpDown.Location = new System.Drawing.Point(200, 96);
            this.MinColsUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.MinColsUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.MinColsUpDown.Name = "MinColsUpDown";
            this.MinColsUpDown.Size = new System.Drawing.Size(100, 20);
            this.MinColsUpDown.TabIndex = 3;
            this.MinColsUpDown.ThousandsSeparator = true;
            //
            // LineWrapCheck
            //
            this.LineWrapCheck.AutoSize = true;
            this.LineWrapCheck.Location = new System.Drawing.Point(12, 128);
            this.LineWrapCheck.Name = "LineWrapCheck";
            this.LineWrapCheck.TabIndex = 4;
            this.LineWrapCheck.Text = "Wrap long lines";
            //
            // ConfirmOnCloseCheck
            //
            this.ConfirmOnCloseCheck.AutoSize = true;
            this.ConfirmOnCloseCheck.Location = new System.Drawing.Point(12, 152);
            this.ConfirmOnCloseCheck.Name = "ConfirmOnCloseCheck";
            this.ConfirmOnCloseCheck.TabIndex = 5;
            this.ConfirmOnCloseCheck.Text = "Confirm exit while a connection is open";
            //
            // CloseTransferDialogCheck
            //
            this.CloseTransferDialogCheck.AutoSize = true;
            this.CloseTransferDialogCheck.Location = new System.Drawing.Point(12, 176);
            this.CloseTransferDialogCheck.Name = "CloseTransferDialogCheck";
            this.CloseTransferDialogCheck.TabIndex = 6;
            this.CloseTransferDialogCheck.Text = "Close the transfer dialog when a transfer succeeds";
            //
            // ConvertCrCheck
            //
            this.ConvertCrCheck.AutoSize = true;
            this.ConvertCrCheck.Location = new System.Drawing.Point(12, 200);
            this.ConvertCrCheck.Name = "ConvertCrCheck";
            this.ConvertCrCheck.TabIndex = 7;
            this.ConvertCrCheck.Text = "Treat a received CR as CR/LF";
            //
            // OKButton
            //
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(225, 234);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 8;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.On_OK);
            //
            // CancelDialogButton
            //
            this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelDialogButton.Location = new System.Drawing.Point(306, 234);
            this.CancelDialogButton.Name = "CancelDialogButton";
            this.CancelDialogButton.Size = new System.Drawing.Size(75, 23);
            this.CancelDialogButton.TabIndex = 9;
            this.CancelDialogButton.Text = "Cancel";
            //
            // OtherPreferencesForm
            //
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelDialogButton;
            this.ClientSize = new System.Drawing.Size(393, 269);
            this.Controls.Add(this.HistorySizeLabel);
            this.Controls.Add(this.HistorySizeUpDown);
            this.Controls.Add(this.BufferLinesLabel);
            this.Controls.Add(this.BufferLinesUpDown);
            this.Controls.Add(this.MinRowsLabel);
            this.Controls.Add(this.MinRowsUpDown);
            this.Controls.Add(this.MinColsLabel);
            this.Controls.Add(this.MinColsUpDown);
            this.Controls.Add(this.LineWrapCheck);
            this.Controls.Add(this.ConfirmOnCloseCheck);
            this.Controls.Add(this.CloseTransferDialogCheck);
            this.Controls.Add(this.ConvertCrCheck);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelDialogButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OtherPreferencesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Other Preferences";
            ((System.ComponentModel.ISupportInitialize)(this.HistorySizeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BufferLinesUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRowsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinColsUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label HistorySizeLabel;
        private System.Windows.Forms.NumericUpDown HistorySizeUpDown;
        private System.Windows.Forms.Label BufferLinesLabel;
        private System.Windows.Forms.NumericUpDown BufferLinesUpDown;
        private System.Windows.Forms.Label MinRowsLabel;
        private System.Windows.Forms.NumericUpDown MinRowsUpDown;
        private System.Windows.Forms.Label MinColsLabel;
        private System.Windows.Forms.NumericUpDown MinColsUpDown;
        private System.Windows.Forms.CheckBox LineWrapCheck;
        private System.Windows.Forms.CheckBox ConfirmOnCloseCheck;
        private System.Windows.Forms.CheckBox CloseTransferDialogCheck;
        private System.Windows.Forms.CheckBox ConvertCrCheck;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelDialogButton;
    }
}
