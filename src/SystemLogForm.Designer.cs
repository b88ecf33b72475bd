namespace ClearTerminal
{
    public partial class SystemLogForm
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
            this.LogListView = new System.Windows.Forms.ListView();
            this.TimeColumn = new System.Windows.Forms.ColumnHeader();
            this.LevelColumn = new System.Windows.Forms.ColumnHeader();
            this.ModuleColumn = new System.Windows.Forms.ColumnHeader();
            this.MessageColumn = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            //
            // TimeColumn
            //
            this.TimeColumn.Text = "Time";
            this.TimeColumn.Width = 90;
            //
            // LevelColumn
            //
            this.LevelColumn.Text = "Level";
            this.LevelColumn.Width = 60;
            //
            // ModuleColumn
            //
            this.ModuleColumn.Text = "Module";
            this.ModuleColumn.Width = 110;
            //
            // MessageColumn
            //
            this.MessageColumn.Text = "Message";
            this.MessageColumn.Width = 480;
            //
            // LogListView
            //
            this.LogListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.TimeColumn,
                this.LevelColumn,
                this.ModuleColumn,
                this.MessageColumn});
            this.LogListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogListView.FullRowSelect = true;
            this.LogListView.HideSelection = false;
            this.LogListView.Name = "LogListView";
            this.LogListView.TabIndex = 0;
            this.LogListView.View = System.Windows.Forms.View.Details;
            //
            // SystemLogForm
            //
            this.ClientSize = new System.Drawing.Size(760, 400);
            this.Controls.Add(this.LogListView);
            this.Name = "SystemLogForm";
            this.Text = "System Log";
            this.Load += new System.EventHandler(this.SystemLogForm_Load);
            this.Shown += new System.EventHandler(this.SystemLogForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SystemLogForm_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView LogListView;
        private System.Windows.Forms.ColumnHeader TimeColumn;
        private System.Windows.Forms.ColumnHeader LevelColumn;
        private System.Windows.Forms.ColumnHeader ModuleColumn;
        private System.Windows.Forms.ColumnHeader MessageColumn;
    }
}
