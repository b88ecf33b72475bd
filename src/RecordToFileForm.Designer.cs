namespace ClearTerminal
{
    public partial class RecordToFileForm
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
            this.FileLabel = new System.Windows.Forms.Label();
            this.FileTextBox = new System.Windows.Forms.TextBox();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.RawRadio = new System.Windows.Forms.RadioButton();
            this.CookedRadio = new System.Windows.Forms.RadioButton();
            this.AppendCheck = new System.Windows.Forms.CheckBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // FileLabel
            //
            this.FileLabel.AutoSize = true;
            this.FileLabel.Location = new System.Drawing.Point(12, 15);
            this.FileLabel.Name = "FileLabel";
            this.FileLabel.Text = "File:";
            //
            // FileTextBox
            //
            this.FileTextBox.Location = new System.Drawing.Point(50, 12);
            this.FileTextBox.Name = "FileTextBox";
            this.FileTextBox.Size = new System.Drawing.Size(290, 20);
            this.FileTextBox.TabIndex = 0;
            //
            // BrowseButton
            //
            this.BrowseButton.Location = new System.Drawing.Point(346, 10);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseButton.TabIndex = 1;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            //
            // RawRadio
            //
            this.RawRadio.AutoSize = true;
            this.RawRadio.Checked = true;
            this.RawRadio.Location = new System.Drawing.Point(50, 44);
            this.RawRadio.Name = "RawRadio";
            this.RawRadio.TabIndex = 2;
            this.RawRadio.TabStop = true;
            this.RawRadio.Text = "Raw (bytes as received)";
            //
            // CookedRadio
            //
            this.CookedRadio.AutoSize = true;
            this.CookedRadio.Location = new System.Drawing.Point(50, 68);
            this.CookedRadio.Name = "CookedRadio";
            this.CookedRadio.TabIndex = 3;
            this.CookedRadio.Text = "Cooked (text as displayed)";
            //
            // AppendCheck
            //
            this.AppendCheck.AutoSize = true;
            this.AppendCheck.Location = new System.Drawing.Point(50, 96);
            this.AppendCheck.Name = "AppendCheck";
            this.AppendCheck.TabIndex = 4;
            this.AppendCheck.Text = "Append to the file (otherwise overwrite it)";
            //
            // OkButton
            //
            this.OkButton.Location = new System.Drawing.Point(265, 128);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 5;
            this.OkButton.Text = "OK";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            //
            // CancelBtn
            //
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(346, 128);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 6;
            this.CancelBtn.Text = "Cancel";
            //
            // RecordToFileForm
            //
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(433, 163);
            this.Controls.Add(this.FileLabel);
            this.Controls.Add(this.FileTextBox);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.RawRadio);
            this.Controls.Add(this.CookedRadio);
            this.Controls.Add(this.AppendCheck);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordToFileForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Record to File";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label FileLabel;
        private System.Windows.Forms.TextBox FileTextBox;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.RadioButton RawRadio;
        private System.Windows.Forms.RadioButton CookedRadio;
        private System.Windows.Forms.CheckBox AppendCheck;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelBtn;
    }
}
