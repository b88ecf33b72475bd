namespace ClearTerminal
{
    public partial class HttpControlPanel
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CountsLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // CountsLabel
            //
            this.CountsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CountsLabel.Name = "CountsLabel";
            this.CountsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // HttpControlPanel
            //
            this.Controls.Add(this.CountsLabel);
            this.Name = "HttpControlPanel";
            this.Size = new System.Drawing.Size(244, 25);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label CountsLabel;
    }
}
