namespace ClearTerminal
{
    partial class SaveSettingsForm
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
            this.FileLabel = new System.Windows.Forms.Label();
            this.FileNameBox = new System.Windows.Forms.TextBox();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.GroupsBox = new System.Windows.Forms.GroupBox();
            this.HistoryCheck = new System.Windows.Forms.CheckBox();
            this.ConnectionCheck = new System.Windows.Forms.CheckBox();
            this.FontCheck = new System.Windows.Forms.CheckBox();
            this.ColorsCheck = new System.Windows.Forms.CheckBox();
            this.OthersCheck = new System.Windows.Forms.CheckBox();
            this.HotkeysCheck = new System.Windows.Forms.CheckBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelDialogButton = new System.Windows.Forms.Button();
            this.GroupsBox.SuspendLayout();
            this.SuspendLayout();
            //
            // FileLabel
            //
            this.FileLabel.AutoSize = true;
            this.FileLabel.Location = new System.Drawing.Point(12, 15);
            this.FileLabel.Name = "FileLabel";
            this.FileLabel.Text = "File:";
            //
            // FileNameBox
            //
            this.FileNameBox.Location = new System.Drawing.Point(50, 12);
            this.FileNameBox.Name = "FileNameBox";
            this.FileNameBox.Size = new System.Drawing.Size(240, 20);
            this.FileNameBox.TabIndex = 0;
            //
            // BrowseButton
            //
            this.BrowseButton.Location = new System.Drawing.Point(296, 10);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseButton.TabIndex = 1;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.Click += new System.EventHandler(this.On_Browse);
            //
            // HistoryCheck
            //
            this.HistoryCheck.AutoSize = true;
            this.HistoryCheck.Checked = true;
            this.HistoryCheck.Location = new System.Drawing.Point(12, 20);
            this.HistoryCheck.Name = "HistoryCheck";
            this.HistoryCheck.TabIndex = 0;
            this.HistoryCheck.Text = "Command history";
            //
            // ConnectionCheck
            //
            this.ConnectionCheck.AutoSize = true;
            this.ConnectionCheck.Checked = true;
            this.ConnectionCheck.Location = new System.Drawing.Point(12, 44);
            this.ConnectionCheck.Name = "ConnectionCheck";
            this.ConnectionCheck.TabIndex = 1;
            this.ConnectionCheck.Text = "Connection settings";
            //
            // FontCheck
            //
            this.FontCheck.AutoSize = true;
            this.FontCheck.Checked = true;
            this.FontCheck.Location = new System.Drawing.Point(12, 68);
            this.FontCheck.Name = "FontCheck";
            this.FontCheck.TabIndex = 2;
            this.FontCheck.Text = "Font";
            //
            // ColorsCheck
            //
            this.ColorsCheck.AutoSize = true;
            this.ColorsCheck.Checked = true;
            this.ColorsCheck.Location = new System.Drawing.Point(180, 20);
            this.ColorsCheck.Name = "ColorsCheck";
            this.ColorsCheck.TabIndex = 3;
            this.ColorsCheck.Text = "Colours";
            //
            // OthersCheck
            //
            this.OthersCheck.AutoSize = true;
            this.OthersCheck.Checked = true;
            this.OthersCheck.Location = new System.Drawing.Point(180, 44);
            this.OthersCheck.Name = "OthersCheck";
            this.OthersCheck.TabIndex = 4;
            this.OthersCheck.Text = "Other settings";
            //
            // HotkeysCheck
            //
            this.HotkeysCheck.AutoSize = true;
            this.HotkeysCheck.Checked = true;
            this.HotkeysCheck.Location = new System.Drawing.Point(180, 68);
            this.HotkeysCheck.Name = "HotkeysCheck";
            this.HotkeysCheck.TabIndex = 5;
            this.HotkeysCheck.Text = "Hotkeys";
            //
            // GroupsBox
            //
            this.GroupsBox.Controls.Add(this.HistoryCheck);
            this.GroupsBox.Controls.Add(this.ConnectionCheck);
            this.GroupsBox.Controls.Add(this.FontCheck);
            this.GroupsBox.Controls.Add(this.ColorsCheck);
            this.GroupsBox.Controls.Add(this.OthersCheck);
            this.GroupsBox.Controls.Add(this.HotkeysCheck);
            this.GroupsBox.Location = new System.Drawing.Point(12, 44);
            this.GroupsBox.Name = "GroupsBox";
            this.GroupsBox.Size = new System.Drawing.Size(359, 98);
            this.GroupsBox.TabIndex = 2;
            this.GroupsBox.TabStop = false;
            this.GroupsBox.Text = "Settings to save";
            //
            // OKButton
            //
            this.OKButton.Location = new System.Drawing.Point(215, 154);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.On_OK);
            //
            // CancelDialogButton
            //
            this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelDialogButton.Location = new System.Drawing.Point(296, 154);
            this.CancelDialogButton.Name = "CancelDialogButton";
            this.CancelDialogButton.Size = new System.Drawing.Size(75, 23);
            this.CancelDialogButton.TabIndex = 4;
            this.CancelDialogButton.Text = "Cancel";
            //
            // SaveSettingsForm
            //
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelDialogButton;
            this.ClientSize = new System.Drawing.Size(383, 189);
            this.Controls.Add(this.FileLabel);
            this.Controls.Add(this.FileNameBox);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.GroupsBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelDialogButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Settings";
            this.GroupsBox.ResumeLayout(false);
            this.GroupsBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label FileLabel;
        private System.Windows.Forms.TextBox FileNameBox;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.GroupBox GroupsBox;
        private System.Windows.Forms.CheckBox HistoryCheck;
        private System.Windows.Forms.CheckBox ConnectionCheck;
        private System.Windows.Forms.CheckBox FontCheck;
        private System.Windows.Forms.CheckBox ColorsCheck;
        private System.Windows.Forms.CheckBox OthersCheck;
        private System.Windows.Forms.CheckBox HotkeysCheck;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelDialogButton;
    }
}
