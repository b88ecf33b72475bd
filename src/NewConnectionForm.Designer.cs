namespace ClearTerminal
{
    public partial class NewConnectionForm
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
            this.TypeLabel = new System.Windows.Forms.Label();
            this.TypeCombo = new System.Windows.Forms.ComboBox();
            this.SerialPanel = new System.Windows.Forms.Panel();
            this.SerialPortLabel = new System.Windows.Forms.Label();
            this.SerialPortBox = new System.Windows.Forms.TextBox();
            this.BaudLabel = new System.Windows.Forms.Label();
            this.BaudCombo = new System.Windows.Forms.ComboBox();
            this.DataBitsLabel = new System.Windows.Forms.Label();
            this.DataBitsCombo = new System.Windows.Forms.ComboBox();
            this.ParityLabel = new System.Windows.Forms.Label();
            this.ParityCombo = new System.Windows.Forms.ComboBox();
            this.StopBitsLabel = new System.Windows.Forms.Label();
            this.StopBitsCombo = new System.Windows.Forms.ComboBox();
            this.FlowLabel = new System.Windows.Forms.Label();
            this.FlowCombo = new System.Windows.Forms.ComboBox();
            this.TcpClientPanel = new System.Windows.Forms.Panel();
            this.TcpClientHostLabel = new System.Windows.Forms.Label();
            this.TcpClientHostBox = new System.Windows.Forms.TextBox();
            this.TcpClientPortLabel = new System.Windows.Forms.Label();
            this.TcpClientPortBox = new System.Windows.Forms.TextBox();
            this.TcpServerPanel = new System.Windows.Forms.Panel();
            this.TcpServerPortLabel = new System.Windows.Forms.Label();
            this.TcpServerPortBox = new System.Windows.Forms.TextBox();
            this.HttpServerPanel = new System.Windows.Forms.Panel();
            this.HttpPortLabel = new System.Windows.Forms.Label();
            this.HttpPortBox = new System.Windows.Forms.TextBox();
            this.HttpDebugCheck = new System.Windows.Forms.CheckBox();
            this.HttpsCheck = new System.Windows.Forms.CheckBox();
            this.UdpPanel = new System.Windows.Forms.Panel();
            this.UdpHostLabel = new System.Windows.Forms.Label();
            this.UdpHostBox = new System.Windows.Forms.TextBox();
            this.UdpPortLabel = new System.Windows.Forms.Label();
            this.UdpPortBox = new System.Windows.Forms.TextBox();
            this.UdpLocalPortLabel = new System.Windows.Forms.Label();
            this.UdpLocalPortBox = new System.Windows.Forms.TextBox();
            this.ConnectButton = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SerialPanel.SuspendLayout();
            this.TcpClientPanel.SuspendLayout();
            this.TcpServerPanel.SuspendLayout();
            this.HttpServerPanel.SuspendLayout();
            this.UdpPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // TypeLabel
            //
            this.TypeLabel.AutoSize = true;
            this.TypeLabel.Location = new System.Drawing.Point(12, 15);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Text = "Connection type:";
            //
            // TypeCombo
            //
            this.TypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TypeCombo.Items.AddRange(new object[] {
            "Serial",
            "TCP client",
            "TCP server",
            "HTTP server",
            "UDP"});
            this.TypeCombo.Location = new System.Drawing.Point(110, 12);
            this.TypeCombo.Name = "TypeCombo";
            this.TypeCombo.Size = new System.Drawing.Size(180, 21);
            this.TypeCombo.TabIndex = 0;
            this.TypeCombo.SelectedIndexChanged += new System.EventHandler(this.TypeCombo_SelectedIndexChanged);
            //
            // SerialPanel
            //
            this.SerialPanel.Controls.Add(this.SerialPortLabel);
            this.SerialPanel.Controls.Add(this.SerialPortBox);
            this.SerialPanel.Controls.Add(this.BaudLabel);
            this.SerialPanel.Controls.Add(this.BaudCombo);
            this.SerialPanel.Controls.Add(this.DataBitsLabel);
            this.SerialPanel.Controls.Add(this.DataBitsCombo);
            this.SerialPanel.Controls.Add(this.ParityLabel);
            this.SerialPanel.Controls.Add(this.ParityCombo);
            this.SerialPanel.Controls.Add(this.StopBitsLabel);
            this.SerialPanel.Controls.Add(this.StopBitsCombo);
            this.SerialPanel.Controls.Add(this.FlowLabel);
            this.SerialPanel.Controls.Add(this.FlowCombo);
            this.SerialPanel.Location = new System.Drawing.Point(0, 40);
            this.SerialPanel.Name = "SerialPanel";
            this.SerialPanel.Size = new System.Drawing.Size(304, 165);
            this.SerialPanel.TabIndex = 1;
            //
            // SerialPortLabel
            //
            this.SerialPortLabel.AutoSize = true;
            this.SerialPortLabel.Location = new System.Drawing.Point(12, 6);
            this.SerialPortLabel.Name = "SerialPortLabel";
            this.SerialPortLabel.Text = "Port:";
            //
            // SerialPortBox
            //
            this.SerialPortBox.Location = new System.Drawing.Point(110, 3);
            this.SerialPortBox.Name = "SerialPortBox";
            this.SerialPortBox.Size = new System.Drawing.Size(180, 20);
            this.SerialPortBox.TabIndex = 0;
            //
            // BaudLabel
            //
            this.BaudLabel.AutoSize = true;
            this.BaudLabel.Location = new System.Drawing.Point(12, 33);
            this.BaudLabel.Name = "BaudLabel";
            this.BaudLabel.Text = "Baud rate:";
            //
            // BaudCombo
            //
            this.BaudCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.BaudCombo.Items.AddRange(new object[] {
            "300",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200",
            "230400",
            "460800",
            "921600"});
            this.BaudCombo.Location = new System.Drawing.Point(110, 30);
            this.BaudCombo.Name = "BaudCombo";
            this.BaudCombo.Size = new System.Drawing.Size(180, 21);
            this.BaudCombo.TabIndex = 1;
            //
            // DataBitsLabel
            //
            this.DataBitsLabel.AutoSize = true;
            this.DataBitsLabel.Location = new System.Drawing.Point(12, 60);
            this.DataBitsLabel.Name = "DataBitsLabel";
            this.DataBitsLabel.Text = "Data bits:";
            //
            // DataBitsCombo
            //
            this.DataBitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataBitsCombo.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.DataBitsCombo.Location = new System.Drawing.Point(110, 57);
            this.DataBitsCombo.Name = "DataBitsCombo";
            this.DataBitsCombo.Size = new System.Drawing.Size(180, 21);
            this.DataBitsCombo.TabIndex = 2;
            //
            // ParityLabel
            //
            this.ParityLabel.AutoSize = true;
            this.ParityLabel.Location = new System.Drawing.Point(12, 87);
            this.ParityLabel.Name = "ParityLabel";
            this.ParityLabel.Text = "Parity:";
            //
            // ParityCombo
            //
            this.ParityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ParityCombo.Items.AddRange(new object[] {
            "none",
            "odd",
            "even",
            "mark",
            "space"});
            this.ParityCombo.Location = new System.Drawing.Point(110, 84);
            this.ParityCombo.Name = "ParityCombo";
            this.ParityCombo.Size = new System.Drawing.Size(180, 21);
            this.ParityCombo.TabIndex = 3;
            //
            // StopBitsLabel
            //
            this.StopBitsLabel.AutoSize = true;
            this.StopBitsLabel.Location = new System.Drawing.Point(12, 114);
            this.StopBitsLabel.Name = "StopBitsLabel";
            this.StopBitsLabel.Text = "Stop bits:";
            //
            // StopBitsCombo
            //
            this.StopBitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StopBitsCombo.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
            this.StopBitsCombo.Location = new System.Drawing.Point(110, 111);
            this.StopBitsCombo.Name = "StopBitsCombo";
            this.StopBitsCombo.Size = new System.Drawing.Size(180, 21);
            this.StopBitsCombo.TabIndex = 4;
            //
            // FlowLabel
            //
            this.FlowLabel.AutoSize = true;
            this.FlowLabel.Location = new System.Drawing.Point(12, 141);
            this.FlowLabel.Name = "FlowLabel";
            this.FlowLabel.Text = "Flow control:";
            //
            // FlowCombo
            //
            this.FlowCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FlowCombo.Items.AddRange(new object[] {
            "none",
            "rtscts",
            "xonxoff"});
            this.FlowCombo.Location = new System.Drawing.Point(110, 138);
            this.FlowCombo.Name = "FlowCombo";
            this.FlowCombo.Size = new System.Drawing.Size(180, 21);
            this.FlowCombo.TabIndex = 5;
            //
            // TcpClientPanel
            //
            this.TcpClientPanel.Controls.Add(this.TcpClientHostLabel);
            this.TcpClientPanel.Controls.Add(this.TcpClientHostBox);
            this.TcpClientPanel.Controls.Add(this.TcpClientPortLabel);
            this.TcpClientPanel.Controls.Add(this.TcpClientPortBox);
            this.TcpClientPanel.Location = new System.Drawing.Point(0, 40);
            this.TcpClientPanel.Name = "TcpClientPanel";
            this.TcpClientPanel.Size = new System.Drawing.Size(304, 165);
            this.TcpClientPanel.TabIndex = 1;
            //
            // TcpClientHostLabel
            //
            this.TcpClientHostLabel.AutoSize = true;
            this.TcpClientHostLabel.Location = new System.Drawing.Point(12, 6);
            this.TcpClientHostLabel.Name = "TcpClientHostLabel";
            this.TcpClientHostLabel.Text = "Host:";
            //
            // TcpClientHostBox
            //
            this.TcpClientHostBox.Location = new System.Drawing.Point(110, 3);
            this.TcpClientHostBox.Name = "TcpClientHostBox";
            this.TcpClientHostBox.Size = new System.Drawing.Size(180, 20);
            this.TcpClientHostBox.TabIndex = 0;
            //
            // TcpClientPortLabel
            //
            this.TcpClientPortLabel.AutoSize = true;
            this.TcpClientPortLabel.Location = new System.Drawing.Point(12, 33);
            this.TcpClientPortLabel.Name = "TcpClientPortLabel";
            this.TcpClientPortLabel.Text = "Port:";
            //
            // TcpClientPortBox
            //
            this.TcpClientPortBox.Location = new System.Drawing.Point(110, 30);
            this.TcpClientPortBox.Name = "TcpClientPortBox";
            this.TcpClientPortBox.Size = new System.Drawing.Size(180, 20);
            this.TcpClientPortBox.TabIndex = 1;
            //
            // TcpServerPanel
            //
            this.TcpServerPanel.Controls.Add(this.TcpServerPortLabel);
            this.TcpServerPanel.Controls.Add(this.TcpServerPortBox);
            this.TcpServerPanel.Location = new System.Drawing.Point(0, 40);
            this.TcpServerPanel.Name = "TcpServerPanel";
            this.TcpServerPanel.Size = new System.Drawing.Size(304, 165);
            this.TcpServerPanel.TabIndex = 1;
            //
            // TcpServerPortLabel
            //
            this.TcpServerPortLabel.AutoSize = true;
            this.TcpServerPortLabel.Location = new System.Drawing.Point(12, 6);
            this.TcpServerPortLabel.Name = "TcpServerPortLabel";
            this.TcpServerPortLabel.Text = "Port:";
            //
            // TcpServerPortBox
            //
            this.TcpServerPortBox.Location = new System.Drawing.Point(110, 3);
            this.TcpServerPortBox.Name = "TcpServerPortBox";
            this.TcpServerPortBox.Size = new System.Drawing.Size(180, 20);
            this.TcpServerPortBox.TabIndex = 0;
            //
            // HttpServerPanel
            //
            this.HttpServerPanel.Controls.Add(this.HttpPortLabel);
            this.HttpServerPanel.Controls.Add(this.HttpPortBox);
            this.HttpServerPanel.Controls.Add(this.HttpDebugCheck);
            this.HttpServerPanel.Controls.Add(this.HttpsCheck);
            this.HttpServerPanel.Location = new System.Drawing.Point(0, 40);
            this.HttpServerPanel.Name = "HttpServerPanel";
            this.HttpServerPanel.Size = new System.Drawing.Size(304, 165);
            this.HttpServerPanel.TabIndex = 1;
            //
            // HttpPortLabel
            //
            this.HttpPortLabel.AutoSize = true;
            this.HttpPortLabel.Location = new System.Drawing.Point(12, 6);
            this.HttpPortLabel.Name = "HttpPortLabel";
            this.HttpPortLabel.Text = "Port:";
            //
            // HttpPortBox
            //
            this.HttpPortBox.Location = new System.Drawing.Point(110, 3);
            this.HttpPortBox.Name = "HttpPortBox";
            this.HttpPortBox.Size = new System.Drawing.Size(180, 20);
            this.HttpPortBox.TabIndex = 0;
            //
            // HttpDebugCheck
            //
            this.HttpDebugCheck.AutoSize = true;
            this.HttpDebugCheck.Checked = true;
            this.HttpDebugCheck.Location = new System.Drawing.Point(110, 30);
            this.HttpDebugCheck.Name = "HttpDebugCheck";
            this.HttpDebugCheck.TabIndex = 1;
            this.HttpDebugCheck.Text = "Show debug information";
            //
            // HttpsCheck
            //
            this.HttpsCheck.AutoSize = true;
            this.HttpsCheck.Location = new System.Drawing.Point(110, 57);
            this.HttpsCheck.Name = "HttpsCheck";
            this.HttpsCheck.TabIndex = 2;
            this.HttpsCheck.Text = "HTTPS";
            //
            // UdpPanel
            //
            this.UdpPanel.Controls.Add(this.UdpHostLabel);
            this.UdpPanel.Controls.Add(this.UdpHostBox);
            this.UdpPanel.Controls.Add(this.UdpPortLabel);
            this.UdpPanel.Controls.Add(this.UdpPortBox);
            this.UdpPanel.Controls.Add(this.UdpLocalPortLabel);
            this.UdpPanel.Controls.Add(this.UdpLocalPortBox);
            this.UdpPanel.Location = new System.Drawing.Point(0, 40);
            this.UdpPanel.Name = "UdpPanel";
            this.UdpPanel.Size = new System.Drawing.Size(304, 165);
            this.UdpPanel.TabIndex = 1;
            //
            // UdpHostLabel
            //
            this.UdpHostLabel.AutoSize = true;
            this.UdpHostLabel.Location = new System.Drawing.Point(12, 6);
            this.UdpHostLabel.Name = "UdpHostLabel";
            this.UdpHostLabel.Text = "Host:";
            //
            // UdpHostBox
            //
            this.UdpHostBox.Location = new System.Drawing.Point(110, 3);
            this.UdpHostBox.Name = "UdpHostBox";
            this.UdpHostBox.Size = new System.Drawing.Size(180, 20);
            this.UdpHostBox.TabIndex = 0;
            //
            // UdpPortLabel
            //
            this.UdpPortLabel.AutoSize = true;
            this.UdpPortLabel.Location = new System.Drawing.Point(12, 33);
            this.UdpPortLabel.Name = "UdpPortLabel";
            this.UdpPortLabel.Text = "Port:";
            //
            // UdpPortBox
            //
            this.UdpPortBox.Location = new System.Drawing.Point(110, 30);
            this.UdpPortBox.Name = "UdpPortBox";
            this.UdpPortBox.Size = new System.Drawing.Size(180, 20);
            this.UdpPortBox.TabIndex = 1;
            //
            // UdpLocalPortLabel
            //
            this.UdpLocalPortLabel.AutoSize = true;
            this.UdpLocalPortLabel.Location = new System.Drawing.Point(12, 60);
            this.UdpLocalPortLabel.Name = "UdpLocalPortLabel";
            this.UdpLocalPortLabel.Text = "Local port:";
            //
            // UdpLocalPortBox
            //
            this.UdpLocalPortBox.Location = new System.Drawing.Point(110, 57);
            this.UdpLocalPortBox.Name = "UdpLocalPortBox";
            this.UdpLocalPortBox.Size = new System.Drawing.Size(180, 20);
            this.UdpLocalPortBox.TabIndex = 2;
            //
            // ConnectButton
            //
            this.ConnectButton.Location = new System.Drawing.Point(134, 215);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(75, 23);
            this.ConnectButton.TabIndex = 2;
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            //
            // CancelBtn
            //
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(215, 215);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "Cancel";
            //
            // NewConnectionForm
            //
            this.AcceptButton = this.ConnectButton;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(304, 250);
            this.Controls.Add(this.TypeLabel);
            this.Controls.Add(this.TypeCombo);
            this.Controls.Add(this.SerialPanel);
            this.Controls.Add(this.TcpClientPanel);
            this.Controls.Add(this.TcpServerPanel);
            this.Controls.Add(this.HttpServerPanel);
            this.Controls.Add(this.UdpPanel);
            this.Controls.Add(this.ConnectButton);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewConnectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Connection";
            this.SerialPanel.ResumeLayout(false);
            this.SerialPanel.PerformLayout();
            this.TcpClientPanel.ResumeLayout(false);
            this.TcpClientPanel.PerformLayout();
            this.TcpServerPanel.ResumeLayout(false);
            this.TcpServerPanel.PerformLayout();
            this.HttpServerPanel.ResumeLayout(false);
            this.HttpServerPanel.PerformLayout();
            this.UdpPanel.ResumeLayout(false);
            this.UdpPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label TypeLabel;
        private System.Windows.Forms.ComboBox TypeCombo;
        private System.Windows.Forms.Panel SerialPanel;
        private System.Windows.Forms.Label SerialPortLabel;
        private System.Windows.Forms.TextBox SerialPortBox;
        private System.Windows.Forms.Label BaudLabel;
        private System.Windows.Forms.ComboBox BaudCombo;
        private System.Windows.Forms.Label DataBitsLabel;
        private System.Windows.Forms.ComboBox DataBitsCombo;
        private System.Windows.Forms.Label ParityLabel;
        private System.Windows.Forms.ComboBox ParityCombo;
        private System.Windows.Forms.Label StopBitsLabel;
        private System.Windows.Forms.ComboBox StopBitsCombo;
        private System.Windows.Forms.Label FlowLabel;
        private System.Windows.Forms.ComboBox FlowCombo;
        private System.Windows.Forms.Panel TcpClientPanel;
        private System.Windows.Forms.Label TcpClientHostLabel;
        private System.Windows.Forms.TextBox TcpClientHostBox;
        private System.Windows.Forms.Label TcpClientPortLabel;
        private System.Windows.Forms.TextBox TcpClientPortBox;
        private System.Windows.Forms.Panel TcpServerPanel;
        private System.Windows.Forms.Label TcpServerPortLabel;
        private System.Windows.Forms.TextBox TcpServerPortBox;
        private System.Windows.Forms.Panel HttpServerPanel;
        private System.Windows.Forms.Label HttpPortLabel;
        private System.Windows.Forms.TextBox HttpPortBox;
        private System.Windows.Forms.CheckBox HttpDebugCheck;
        private System.Windows.Forms.CheckBox HttpsCheck;
        private System.Windows.Forms.Panel UdpPanel;
        private System.Windows.Forms.Label UdpHostLabel;
        private System.Windows.Forms.TextBox UdpHostBox;
        private System.Windows.Forms.Label UdpPortLabel;
        private System.Windows.Forms.TextBox UdpPortBox;
        private System.Windows.Forms.Label UdpLocalPortLabel;
        private System.Windows.Forms.TextBox UdpLocalPortBox;
        private System.Windows.Forms.Button ConnectButton;
        private System.Windows.Forms.Button CancelBtn;
    }
}
