namespace ClearTerminal
{
    public partial class SendByteForm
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
            this.BytesLabel = new System.Windows.Forms.Label();
            this.BytesTextBox = new System.Windows.Forms.TextBox();
            this.HexRadio = new System.Windows.Forms.RadioButton();
            this.DecimalRadio = new System.Windows.Forms.RadioButton();
            this.SendButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // BytesLabel
            //
            this.BytesLabel.AutoSize = true;
            this.BytesLabel.Location = new System.Drawing.Point(12, 12);
            this.BytesLabel.Name = "BytesLabel";
            this.BytesLabel.Text = "Byte values, separated by spaces:";
            //
            // BytesTextBox
            //
            this.BytesTextBox.Location = new System.Drawing.Point(12, 32);
            this.BytesTextBox.Name = "BytesTextBox";
            this.BytesTextBox.Size = new System.Drawing.Size(330, 20);
            this.BytesTextBox.TabIndex = 0;
            //
            // HexRadio
            //
            this.HexRadio.AutoSize = true;
            this.HexRadio.Checked = true;
            this.HexRadio.Location = new System.Drawing.Point(12, 62);
            this.HexRadio.Name = "HexRadio";
            this.HexRadio.TabIndex = 1;
            this.HexRadio.TabStop = true;
            this.HexRadio.Text = "Hex (00-FF)";
            //
            // DecimalRadio
            //
            this.DecimalRadio.AutoSize = true;
            this.DecimalRadio.Location = new System.Drawing.Point(130, 62);
            this.DecimalRadio.Name = "DecimalRadio";
            this.DecimalRadio.TabIndex = 2;
            this.DecimalRadio.Text = "Decimal (0-255)";
            //
            // SendButton
            //
            this.SendButton.Location = new System.Drawing.Point(186, 94);
            this.SendButton.Name = "SendButton";
            this.SendButton.Size = new System.Drawing.Size(75, 23);
            this.SendButton.TabIndex = 3;
            this.SendButton.Text = "Send";
            this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
            //
            // CloseButton
            //
            this.CloseButton.Location = new System.Drawing.Point(267, 94);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 4;
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            //
            // SendByteForm
            //
            this.AcceptButton = this.SendButton;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(354, 129);
            this.Controls.Add(this.BytesLabel);
            this.Controls.Add(this.BytesTextBox);
            this.Controls.Add(this.HexRadio);
            this.Controls.Add(this.DecimalRadio);
            this.Controls.Add(this.SendButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SendByteForm";
            this.Text = "Send Bytes";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SendByteForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label BytesLabel;
        private System.Windows.Forms.TextBox BytesTextBox;
        private System.Windows.Forms.RadioButton HexRadio;
        private System.Windows.Forms.RadioButton DecimalRadio;
        private System.Windows.Forms.Button SendButton;
        private System.Windows.Forms.Button CloseButton;
    }
}
