namespace ClearTerminal
{
    public partial class SearchForm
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
            this.FindLabel = new System.Windows.Forms.Label();
            this.SearchTextBox = new System.Windows.Forms.TextBox();
            this.MatchCaseCheck = new System.Windows.Forms.CheckBox();
            this.DirectionLabel = new System.Windows.Forms.Label();
            this.DirectionCombo = new System.Windows.Forms.ComboBox();
            this.FindButton = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // FindLabel
            //
            this.FindLabel.AutoSize = true;
            this.FindLabel.Location = new System.Drawing.Point(12, 15);
            this.FindLabel.Name = "FindLabel";
            this.FindLabel.Text = "Find what:";
            //
            // SearchTextBox
            //
            this.SearchTextBox.Location = new System.Drawing.Point(90, 12);
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.Size = new System.Drawing.Size(250, 20);
            this.SearchTextBox.TabIndex = 0;
            //
            // MatchCaseCheck
            //
            this.MatchCaseCheck.AutoSize = true;
            this.MatchCaseCheck.Location = new System.Drawing.Point(90, 42);
            this.MatchCaseCheck.Name = "MatchCaseCheck";
            this.MatchCaseCheck.TabIndex = 1;
            this.MatchCaseCheck.Text = "Match case";
            //
            // DirectionLabel
            //
            this.DirectionLabel.AutoSize = true;
            this.DirectionLabel.Location = new System.Drawing.Point(12, 73);
            this.DirectionLabel.Name = "DirectionLabel";
            this.DirectionLabel.Text = "Direction:";
            //
            // DirectionCombo
            //
            this.DirectionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DirectionCombo.Location = new System.Drawing.Point(90, 70);
            this.DirectionCombo.Name = "DirectionCombo";
            this.DirectionCombo.Size = new System.Drawing.Size(250, 21);
            this.DirectionCombo.TabIndex = 2;
            //
            // FindButton
            //
            this.FindButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.FindButton.Location = new System.Drawing.Point(184, 106);
            this.FindButton.Name = "FindButton";
            this.FindButton.Size = new System.Drawing.Size(75, 23);
            this.FindButton.TabIndex = 3;
            this.FindButton.Text = "Find";
            //
            // CancelBtn
            //
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(265, 106);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            //
            // SearchForm
            //
            this.AcceptButton = this.FindButton;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(354, 141);
            this.Controls.Add(this.FindLabel);
            this.Controls.Add(this.SearchTextBox);
            this.Controls.Add(this.MatchCaseCheck);
            this.Controls.Add(this.DirectionLabel);
            this.Controls.Add(this.DirectionCombo);
            this.Controls.Add(this.FindButton);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find";
            this.VisibleChanged += new System.EventHandler(this.SearchForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label FindLabel;
        private System.Windows.Forms.TextBox SearchTextBox;
        private System.Windows.Forms.CheckBox MatchCaseCheck;
        private System.Windows.Forms.Label DirectionLabel;
        private System.Windows.Forms.ComboBox DirectionCombo;
        private System.Windows.Forms.Button FindButton;
        private System.Windows.Forms.Button CancelBtn;
    }
}
