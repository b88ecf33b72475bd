namespace ClearTerminal
{
    partial class TerminalStyleForm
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
            this.FGColorLabel = new System.Windows.Forms.Label();
            this.FGColorButton = new System.Windows.Forms.Button();
            this.BGColorLabel = new System.Windows.Forms.Label();
            this.BGColorButton = new System.Windows.Forms.Button();
            this.CommandColorLabel = new System.Windows.Forms.Label();
            this.CommandColorButton = new System.Windows.Forms.Button();
            this.SelectionFGColorLabel = new System.Windows.Forms.Label();
            this.SelectionFGColorButton = new System.Windows.Forms.Button();
            this.SelectionBGColorLabel = new System.Windows.Forms.Label();
            this.SelectionBGColorButton = new System.Windows.Forms.Button();
            this.FontLabel = new System.Windows.Forms.Label();
            this.FontButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelDialogButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // FGColorLabel
            //
            this.FGColorLabel.AutoSize = true;
            this.FGColorLabel.Location = new System.Drawing.Point(12, 17);
            this.FGColorLabel.Name = "FGColorLabel";
            this.FGColorLabel.Text = "Text colour:";
            //
            // FGColorButton
            //
            this.FGColorButton.Location = new System.Drawing.Point(150, 12);
            this.FGColorButton.Name = "FGColorButton";
            this.FGColorButton.Size = new System.Drawing.Size(180, 23);
            this.FGColorButton.TabIndex = 0;
            this.FGColorButton.Text = "Change...";
            this.FGColorButton.Click += new System.EventHandler(this.On_FGColor_Click);
            //
            // BGColorLabel
            //
            this.BGColorLabel.AutoSize = true;
            this.BGColorLabel.Location = new System.Drawing.Point(12, 47);
            this.BGColorLabel.Name = "BGColorLabel";
            this.BGColorLabel.Text = "Background colour:";
            //
            // BGColorButton
            //
            this.BGColorButton.Location = new System.Drawing.Point(150, 42);
            this.BGColorButton.Name = "BGColorButton";
            this.BGColorButton.Size = new System.Drawing.Size(180, 23);
            this.BGColorButton.TabIndex = 1;
            this.BGColorButton.Text = "Change...";
            this.BGColorButton.Click += new System.EventHandler(this.On_BGColor_Click);
            //
            // CommandColorLabel
            //
            this.CommandColorLabel.AutoSize = true;
            this.CommandColorLabel.Location = new System.Drawing.Point(12, 77);
            this.CommandColorLabel.Name = "CommandColorLabel";
            this.CommandColorLabel.Text = "Command colour:";
            //
            // CommandColorButton
            //
            this.CommandColorButton.Location = new System.Drawing.Point(150, 72);
            this.CommandColorButton.Name = "CommandColorButton";
            this.CommandColorButton.Size = new System.Drawing.Size(180, 23);
            this.CommandColorButton.TabIndex = 2;
            this.CommandColorButton.Text = "Change...";
            this.CommandColorButton.Click += new System.EventHandler(this.On_CommandColor_Click);
            //
            // SelectionFGColorLabel
            //
            this.SelectionFGColorLabel.AutoSize = true;
            this.SelectionFGColorLabel.Location = new System.Drawing.Point(12, 107);
            this.SelectionFGColorLabel.Name = "SelectionFGColorLabel";
            this.SelectionFGColorLabel.Text = "Selection text colour:";
            //
            // SelectionFGColorButton
            //
            this.SelectionFGColorButton.Location = new System.Drawing.Point(150, 102);
            this.SelectionFGColorButton.Name = "SelectionFGColorButton";
            this.SelectionFGColorButton.Size = new System.Drawing.Size(180, 23);
            this.SelectionFGColorButton.TabIndex = 3;
            this.SelectionFGColorButton.Text = "Change...";
            this.SelectionFGColorButton.Click += new System.EventHandler(this.On_SelectionFGColor_Click);
            //
            // SelectionBGColorLabel
            //
            this.SelectionBGColorLabel.AutoSize = true;
            this.SelectionBGColorLabel.Location = new System.Drawing.Point(12, 137);
            this.SelectionBGColorLabel.Name = "SelectionBGColorLabel";
            this.SelectionBGColorLabel.Text = "Selection background:";
            //
            // SelectionBGColorButton
            //
            this.SelectionBGColorButton.Location = new System.Drawing.Point(150, 132);
            this.SelectionBGColorButton.Name = "SelectionBGColorButton";
            this.SelectionBGColorButton.Size = new System.Drawing.Size(180, 23);
            this.SelectionBGColorButton.TabIndex = 4;
            this.SelectionBGColorButton.Text = "Change...";
            this.SelectionBGColorButton.Click += new System.EventHandler(this.On_SelectionBGColor_Click);
            //
            // FontLabel
            //
            this.FontLabel.AutoSize = true;
            this.FontLabel.Location = new System.Drawing.Point(12, 167);
            this.FontLabel.Name = "FontLabel";
            this.FontLabel.Text = "Font:";
            //
            // FontButton
            //
            this.FontButton.Location = new System.Drawing.Point(150, 162);
            this.FontButton.Name = "FontButton";
            this.FontButton.Size = new System.Drawing.Size(180, 23);
            this.FontButton.TabIndex = 5;
            this.FontButton.Text = "Choose...";
            this.FontButton.Click += new System.EventHandler(this.On_Font_Click);
            //
            // OKButton
            //
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(174, 200);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "OK";
            //
            // CancelDialogButton
            //
            this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelDialogButton.Location = new System.Drawing.Point(255, 200);
            this.CancelDialogButton.Name = "CancelDialogButton";
            this.CancelDialogButton.Size = new System.Drawing.Size(75, 23);
            this.CancelDialogButton.TabIndex = 7;
            this.CancelDialogButton.Text = "Cancel";
            //
            // TerminalStyleForm
            //
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelDialogButton;
            this.ClientSize = new System.Drawing.Size(342, 235);
            this.Controls.Add(this.FGColorLabel);
            this.Controls.Add(this.FGColorButton);
            this.Controls.Add(this.BGColorLabel);
            this.Controls.Add(this.BGColorButton);
            this.Controls.Add(this.CommandColorLabel);
            this.Controls.Add(this.CommandColorButton);
            this.Controls.Add(this.SelectionFGColorLabel);
            this.Controls.Add(this.SelectionFGColorButton);
            this.Controls.Add(this.SelectionBGColorLabel);
            this.Controls.Add(this.SelectionBGColorButton);
            this.Controls.Add(this.FontLabel);
            this.Controls.Add(this.FontButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelDialogButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TerminalStyleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Colours and Font";
            this.Load += new System.EventHandler(this.On_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label FGColorLabel;
        private System.Windows.Forms.Button FGColorButton;
        private System.Windows.Forms.Label BGColorLabel;
        private System.Windows.Forms.Button BGColorButton;
        private System.Windows.Forms.Label CommandColorLabel;
        private System.Windows.Forms.Button CommandColorButton;
        private System.Windows.Forms.Label SelectionFGColorLabel;
        private System.Windows.Forms.Button SelectionFGColorButton;
        private System.Windows.Forms.Label SelectionBGColorLabel;
        private System.Windows.Forms.Button SelectionBGColorButton;
        private System.Windows.Forms.Label FontLabel;
        private System.Windows.Forms.Button FontButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelDialogButton;
    }
}
