namespace ClearTerminal
{
    partial class SendFileForm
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fileLabel = new System.Windows.Forms.Label();
            this.fileNameBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.protocolGroup = new System.Windows.Forms.GroupBox();
            this.XModemRadio = new System.Windows.Forms.RadioButton();
            this.XModem1KRadio = new System.Windows.Forms.RadioButton();
            this.RawBinaryRadio = new System.Windows.Forms.RadioButton();
            this.AtCommandsRadio = new System.Windows.Forms.RadioButton();
            this.DisableScreenCheckbox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.protocolGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileLabel
            // 
            this.fileLabel.Location = new System.Drawing.Point(12, 15);
            this.fileLabel.Size = new System.Drawing.Size(40, 20);
            this.fileLabel.Text = "File:";
            // 
            // fileNameBox
            // 
            this.fileNameBox.Location = new System.Drawing.Point(56, 12);
            this.fileNameBox.Size = new System.Drawing.Size(280, 20);
            this.fileNameBox.TabIndex = 0;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(342, 10);
            this.browseButton.Size = new System.Drawing.Size(75, 25);
            this.browseButton.TabIndex = 1;
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // protocolGroup
            // 
            this.protocolGroup.Controls.Add(this.XModemRadio);
            this.protocolGroup.Controls.Add(this.XModem1KRadio);
            this.protocolGroup.Controls.Add(this.RawBinaryRadio);
            this.protocolGroup.Controls.Add(this.AtCommandsRadio);
            this.protocolGroup.Location = new System.Drawing.Point(12, 44);
            this.protocolGroup.Size = new System.Drawing.Size(405, 122);
            this.protocolGroup.TabIndex = 2;
            this.protocolGroup.TabStop = false;
            this.protocolGroup.Text = "Protocol";
            // 
            // XModemRadio
            // 
            this.XModemRadio.Checked = true;
            this.XModemRadio.Location = new System.Drawing.Point(12, 20);
            this.XModemRadio.Size = new System.Drawing.Size(380, 22);
            this.XModemRadio.TabStop = true;
            this.XModemRadio.Text = "XMODEM (128-byte blocks)";
            // 
            // XModem1KRadio
            // 
            this.XModem1KRadio.Location = new System.Drawing.Point(12, 44);
            this.XModem1KRadio.Size = new System.Drawing.Size(380, 22);
            this.XModem1KRadio.Text = "XMODEM-1K (1024-byte blocks)";
            // 
            // RawBinaryRadio
            // 
            this.RawBinaryRadio.Location = new System.Drawing.Point(12, 68);
            this.RawBinaryRadio.Size = new System.Drawing.Size(380, 22);
            this.RawBinaryRadio.Text = "Raw binary (the file as it is)";
            // 
            // AtCommandsRadio
            // 
            this.AtCommandsRadio.Location = new System.Drawing.Point(12, 92);
            this.AtCommandsRadio.Size = new System.Drawing.Size(380, 22);
            this.AtCommandsRadio.Text = "AT commands (each line waits for OK)";
            // 
            // DisableScreenCheckbox
            // 
            this.DisableScreenCheckbox.Location = new System.Drawing.Point(12, 174);
            this.DisableScreenCheckbox.Size = new System.Drawing.Size(405, 22);
            this.DisableScreenCheckbox.TabIndex = 3;
            this.DisableScreenCheckbox.Text = "Disable screen during transfer";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(261, 206);
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(342, 206);
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            // 
            // SendFileForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(429, 243);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.fileNameBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.protocolGroup);
            this.Controls.Add(this.DisableScreenCheckbox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send File";
            this.protocolGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label fileLabel;
        private System.Windows.Forms.TextBox fileNameBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.GroupBox protocolGroup;
        public System.Windows.Forms.RadioButton XModemRadio;
        public System.Windows.Forms.RadioButton XModem1KRadio;
        public System.Windows.Forms.RadioButton RawBinaryRadio;
        private System.Windows.Forms.RadioButton AtCommandsRadio;
        public System.Windows.Forms.CheckBox DisableScreenCheckbox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
