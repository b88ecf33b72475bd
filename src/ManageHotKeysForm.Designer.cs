namespace ClearTerminal
{
    partial class ManageHotKeysForm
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
            this.hotKeyList = new System.Windows.Forms.ListBox();
            this.keyLabel = new System.Windows.Forms.Label();
            this.keyCombo = new System.Windows.Forms.ComboBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameText = new System.Windows.Forms.TextBox();
            this.dataLabel = new System.Windows.Forms.Label();
            this.dataText = new System.Windows.Forms.TextBox();
            this.hintLabel = new System.Windows.Forms.Label();
            this.addButton = new System.Windows.Forms.Button();
            this.changeButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // hotKeyList
            // 
            this.hotKeyList.FormattingEnabled = true;
            this.hotKeyList.IntegralHeight = false;
            this.hotKeyList.Location = new System.Drawing.Point(12, 12);
            this.hotKeyList.Name = "hotKeyList";
            this.hotKeyList.Size = new System.Drawing.Size(180, 238);
            this.hotKeyList.TabIndex = 0;
            this.hotKeyList.SelectedIndexChanged += new System.EventHandler(this.OnListSelectionChanged);
            // 
            // keyLabel
            // 
            this.keyLabel.AutoSize = true;
            this.keyLabel.Location = new System.Drawing.Point(204, 15);
            this.keyLabel.Name = "keyLabel";
            this.keyLabel.Size = new System.Drawing.Size(28, 13);
            this.keyLabel.Text = "&Key:";
            // 
            // keyCombo
            // 
            this.keyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.keyCombo.Location = new System.Drawing.Point(250, 12);
            this.keyCombo.Name = "keyCombo";
            this.keyCombo.Size = new System.Drawing.Size(90, 21);
            this.keyCombo.TabIndex = 1;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(204, 45);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(38, 13);
            this.nameLabel.Text = "&Name:";
            // 
            // nameText
            // 
            this.nameText.Location = new System.Drawing.Point(250, 42);
            this.nameText.Name = "nameText";
            this.nameText.Size = new System.Drawing.Size(250, 20);
            this.nameText.TabIndex = 2;
            this.nameText.TextChanged += new System.EventHandler(this.OnNameChanged);
            // 
            // dataLabel
            // 
            this.dataLabel.AutoSize = true;
            this.dataLabel.Location = new System.Drawing.Point(204, 75);
            this.dataLabel.Name = "dataLabel";
            this.dataLabel.Size = new System.Drawing.Size(33, 13);
            this.dataLabel.Text = "&Data:";
            // 
            // dataText
            // 
            this.dataText.Location = new System.Drawing.Point(250, 72);
            this.dataText.Name = "dataText";
            this.dataText.Size = new System.Drawing.Size(250, 20);
            this.dataText.TabIndex = 3;
            // 
            // hintLabel
            // 
            this.hintLabel.Location = new System.Drawing.Point(204, 102);
            this.hintLabel.Name = "hintLabel";
            this.hintLabel.Size = new System.Drawing.Size(296, 80);
            this.hintLabel.Text = "Data is sent as typed. \"/\" and two hex digits send one byte (\"AT/0D\" ends with a carriage return); \"//\" sends \"/\".\r\nData starting with \"!\" runs a command, e.g. \"!record action=stop\" or \"!connection action=close\".";
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(250, 190);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 4;
            this.addButton.Text = "&Add";
            this.addButton.Click += new System.EventHandler(this.OnAdd);
            // 
            // changeButton
            // 
            this.changeButton.Location = new System.Drawing.Point(337, 190);
            this.changeButton.Name = "changeButton";
            this.changeButton.Size = new System.Drawing.Size(75, 23);
            this.changeButton.TabIndex = 5;
            this.changeButton.Text = "&Change";
            this.changeButton.Click += new System.EventHandler(this.OnChange);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(425, 190);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 6;
            this.deleteButton.Text = "De&lete";
            this.deleteButton.Click += new System.EventHandler(this.OnDelete);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(425, 227);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 7;
            this.closeButton.Text = "Close";
            // 
            // ManageHotKeysForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(512, 262);
            this.Controls.Add(this.hotKeyList);
            this.Controls.Add(this.keyLabel);
            this.Controls.Add(this.keyCombo);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameText);
            this.Controls.Add(this.dataLabel);
            this.Controls.Add(this.dataText);
            this.Controls.Add(this.hintLabel);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.changeButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageHotKeysForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Hotkeys";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListBox hotKeyList;
        private System.Windows.Forms.Label keyLabel;
        private System.Windows.Forms.ComboBox keyCombo;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameText;
        private System.Windows.Forms.Label dataLabel;
        private System.Windows.Forms.TextBox dataText;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button changeButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button closeButton;
    }
}
