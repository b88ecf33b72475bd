namespace ClearTerminal
{
    partial class ErrorForm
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
            this.messageLabel = new System.Windows.Forms.Label();
            this.warningLabel = new System.Windows.Forms.Label();
            this.detailsBox = new System.Windows.Forms.TextBox();
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ignoreButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageLabel.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Bold);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Padding = new System.Windows.Forms.Padding(6);
            this.messageLabel.Size = new System.Drawing.Size(600, 48);
            this.messageLabel.TabIndex = 3;
            // 
            // warningLabel
            // 
            this.warningLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.warningLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.warningLabel.Size = new System.Drawing.Size(600, 40);
            this.warningLabel.TabIndex = 2;
            this.warningLabel.Text = "Continuing after this error is risky: ClearTerminal may not work correctly. Save your work and restart ClearTerminal as soon as possible.";
            this.warningLabel.Visible = false;
            // 
            // detailsBox
            // 
            this.detailsBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsBox.Multiline = true;
            this.detailsBox.Name = "detailsBox";
            this.detailsBox.ReadOnly = true;
            this.detailsBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.detailsBox.TabIndex = 1;
            this.detailsBox.WordWrap = false;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.ignoreButton);
            this.buttonPanel.Controls.Add(this.exitButton);
            this.buttonPanel.Controls.Add(this.closeButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Padding = new System.Windows.Forms.Padding(4);
            this.buttonPanel.Size = new System.Drawing.Size(600, 42);
            this.buttonPanel.TabIndex = 0;
            // 
            // ignoreButton
            // 
            this.ignoreButton.AutoSize = true;
            this.ignoreButton.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.ignoreButton.MinimumSize = new System.Drawing.Size(90, 27);
            this.ignoreButton.Name = "ignoreButton";
            this.ignoreButton.TabIndex = 0;
            this.ignoreButton.Text = "Ignore";
            // 
            // exitButton
            // 
            this.exitButton.AutoSize = true;
            this.exitButton.MinimumSize = new System.Drawing.Size(90, 27);
            this.exitButton.Name = "exitButton";
            this.exitButton.TabIndex = 1;
            this.exitButton.Text = "Exit ClearTerminal";
            this.exitButton.Visible = false;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.AutoSize = true;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.closeButton.MinimumSize = new System.Drawing.Size(90, 27);
            this.closeButton.Name = "closeButton";
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            this.closeButton.Visible = false;
            // 
            // ErrorForm
            // 
            this.CancelButton = this.ignoreButton;
            this.ClientSize = new System.Drawing.Size(600, 380);
            this.Controls.Add(this.detailsBox);
            this.Controls.Add(this.warningLabel);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.buttonPanel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 260);
            this.Name = "ErrorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ClearTerminal Error";
            this.Load += new System.EventHandler(this.ErrorForm_Load);
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Label warningLabel;
        private System.Windows.Forms.TextBox detailsBox;
        private System.Windows.Forms.FlowLayoutPanel buttonPanel;
        private System.Windows.Forms.Button ignoreButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.Button closeButton;
    }
}
