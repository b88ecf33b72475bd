namespace ClearTerminal
{
    public partial class ConfirmationForm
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
            this.MessageLabel = new System.Windows.Forms.Label();
            this.DoNotAskAgainCheck = new System.Windows.Forms.CheckBox();
            this.YesButton = new System.Windows.Forms.Button();
            this.NoButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // MessageLabel
            //
            this.MessageLabel.Location = new System.Drawing.Point(12, 12);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(296, 40);
            //
            // DoNotAskAgainCheck
            //
            this.DoNotAskAgainCheck.AutoSize = true;
            this.DoNotAskAgainCheck.Location = new System.Drawing.Point(12, 60);
            this.DoNotAskAgainCheck.Name = "DoNotAskAgainCheck";
            this.DoNotAskAgainCheck.TabIndex = 2;
            this.DoNotAskAgainCheck.Text = "Do not ask again";
            //
            // YesButton
            //
            this.YesButton.Location = new System.Drawing.Point(152, 90);
            this.YesButton.Name = "YesButton";
            this.YesButton.Size = new System.Drawing.Size(75, 23);
            this.YesButton.TabIndex = 0;
            this.YesButton.Text = "&Yes";
            this.YesButton.Click += new System.EventHandler(this.YesButton_Click);
            //
            // NoButton
            //
            this.NoButton.Location = new System.Drawing.Point(233, 90);
            this.NoButton.Name = "NoButton";
            this.NoButton.Size = new System.Drawing.Size(75, 23);
            this.NoButton.TabIndex = 1;
            this.NoButton.Text = "&No";
            this.NoButton.Click += new System.EventHandler(this.NoButton_Click);
            //
            // ConfirmationForm
            //
            this.AcceptButton = this.YesButton;
            this.CancelButton = this.NoButton;
            this.ClientSize = new System.Drawing.Size(320, 125);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.DoNotAskAgainCheck);
            this.Controls.Add(this.YesButton);
            this.Controls.Add(this.NoButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Confirm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label MessageLabel;
        public System.Windows.Forms.CheckBox DoNotAskAgainCheck;
        private System.Windows.Forms.Button YesButton;
        private System.Windows.Forms.Button NoButton;
    }
}
