namespace ClearTerminal
{
    partial class NewVersionAvailableForm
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
            this.titleLabel = new System.Windows.Forms.Label();
            this.currentVersionLabel = new System.Windows.Forms.Label();
            this.newVersionLabel = new System.Windows.Forms.Label();
            this.webPageLabel = new System.Windows.Forms.Label();
            this.reminderGroup = new System.Windows.Forms.GroupBox();
            this.nextTimeRadio = new System.Windows.Forms.RadioButton();
            this.tomorrowRadio = new System.Windows.Forms.RadioButton();
            this.oneWeekRadio = new System.Windows.Forms.RadioButton();
            this.notAgainRadio = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.reminderGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Bold);
            this.titleLabel.Location = new System.Drawing.Point(12, 12);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "A new version of ClearTerminal is available.";
            // 
            // currentVersionLabel
            // 
            this.currentVersionLabel.AutoSize = true;
            this.currentVersionLabel.Location = new System.Drawing.Point(12, 40);
            this.currentVersionLabel.Name = "currentVersionLabel";
            this.currentVersionLabel.TabIndex = 1;
            // 
            // newVersionLabel
            // 
            this.newVersionLabel.AutoSize = true;
            this.newVersionLabel.Location = new System.Drawing.Point(12, 62);
            this.newVersionLabel.Name = "newVersionLabel";
            this.newVersionLabel.TabIndex = 2;
            // 
            // webPageLabel
            // 
            this.webPageLabel.AutoSize = true;
            this.webPageLabel.Location = new System.Drawing.Point(12, 84);
            this.webPageLabel.Name = "webPageLabel";
            this.webPageLabel.TabIndex = 3;
            // 
            // reminderGroup
            // 
            this.reminderGroup.Controls.Add(this.nextTimeRadio);
            this.reminderGroup.Controls.Add(this.tomorrowRadio);
            this.reminderGroup.Controls.Add(this.oneWeekRadio);
            this.reminderGroup.Controls.Add(this.notAgainRadio);
            this.reminderGroup.Location = new System.Drawing.Point(12, 112);
            this.reminderGroup.Name = "reminderGroup";
            this.reminderGroup.Size = new System.Drawing.Size(376, 124);
            this.reminderGroup.TabIndex = 4;
            this.reminderGroup.TabStop = false;
            this.reminderGroup.Text = "Remind me";
            // 
            // nextTimeRadio
            // 
            this.nextTimeRadio.AutoSize = true;
            this.nextTimeRadio.Checked = true;
            this.nextTimeRadio.Location = new System.Drawing.Point(12, 22);
            this.nextTimeRadio.Name = "nextTimeRadio";
            this.nextTimeRadio.TabIndex = 0;
            this.nextTimeRadio.TabStop = true;
            this.nextTimeRadio.Text = "Next time ClearTerminal starts";
            // 
            // tomorrowRadio
            // 
            this.tomorrowRadio.AutoSize = true;
            this.tomorrowRadio.Location = new System.Drawing.Point(12, 46);
            this.tomorrowRadio.Name = "tomorrowRadio";
            this.tomorrowRadio.TabIndex = 1;
            this.tomorrowRadio.Text = "Tomorrow";
            // 
            // oneWeekRadio
            // 
            this.oneWeekRadio.AutoSize = true;
            this.oneWeekRadio.Location = new System.Drawing.Point(12, 70);
            this.oneWeekRadio.Name = "oneWeekRadio";
            this.oneWeekRadio.TabIndex = 2;
            this.oneWeekRadio.Text = "In one week";
            // 
            // notAgainRadio
            // 
            this.notAgainRadio.AutoSize = true;
            this.notAgainRadio.Location = new System.Drawing.Point(12, 94);
            this.notAgainRadio.Name = "notAgainRadio";
            this.notAgainRadio.TabIndex = 3;
            this.notAgainRadio.Text = "Do not remind me about this version again";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(298, 246);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 27);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            // 
            // NewVersionAvailableForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(400, 285);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.currentVersionLabel);
            this.Controls.Add(this.newVersionLabel);
            this.Controls.Add(this.webPageLabel);
            this.Controls.Add(this.reminderGroup);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewVersionAvailableForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Version Available";
            this.reminderGroup.ResumeLayout(false);
            this.reminderGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label currentVersionLabel;
        private System.Windows.Forms.Label newVersionLabel;
        private System.Windows.Forms.Label webPageLabel;
        private System.Windows.Forms.GroupBox reminderGroup;
        private System.Windows.Forms.RadioButton nextTimeRadio;
        private System.Windows.Forms.RadioButton tomorrowRadio;
        private System.Windows.Forms.RadioButton oneWeekRadio;
        private System.Windows.Forms.RadioButton notAgainRadio;
        private System.Windows.Forms.Button okButton;
    }
}
