namespace ClearTerminal
{
    public partial class HttpServerConnectionOptions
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
            this.ShowDebugCheck = new System.Windows.Forms.CheckBox();
            this.HttpsCheck = new System.Windows.Forms.CheckBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // ShowDebugCheck
            //
            this.ShowDebugCheck.AutoSize = true;
            this.ShowDebugCheck.Location = new System.Drawing.Point(12, 12);
            this.ShowDebugCheck.Name = "ShowDebugCheck";
            this.ShowDebugCheck.TabIndex = 0;
            this.ShowDebugCheck.Text = "Show debug information";
            //
            // HttpsCheck
            //
            this.HttpsCheck.AutoSize = true;
            this.HttpsCheck.Location = new System.Drawing.Point(12, 38);
            this.HttpsCheck.Name = "HttpsCheck";
            this.HttpsCheck.TabIndex = 1;
            this.HttpsCheck.Text = "HTTPS";
            //
            // OkButton
            //
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(82, 72);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            //
            // CancelBtn
            //
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(163, 72);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "Cancel";
            //
            // HttpServerConnectionOptions
            //
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(250, 107);
            this.Controls.Add(this.ShowDebugCheck);
            this.Controls.Add(this.HttpsCheck);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HttpServerConnectionOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HTTP Server Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox ShowDebugCheck;
        private System.Windows.Forms.CheckBox HttpsCheck;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelBtn;
    }
}
