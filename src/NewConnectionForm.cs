using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// Asks for the connection type and its settings, then opens the connection. The dialog only
    /// closes with OK once the connection is open; a failure is reported and the dialog stays.
    /// </summary>
    public partial class NewConnectionForm : Form
    {
        /// <summary>
        /// The opened connection, or null if the dialog was cancelled.
        /// </summary>
        public BaseConnection connection;

        // One panel of fields per entry of TypeCombo, in the same order.
        private Panel[] typePanels;

        public NewConnectionForm()
        {
            InitializeComponent();
            typePanels = new Panel[] { SerialPanel, TcpClientPanel, TcpServerPanel, HttpServerPanel, UdpPanel };
            BaudCombo.Text = "9600";
            DataBitsCombo.SelectedItem = "8";
            ParityCombo.SelectedItem = "none";
            StopBitsCombo.SelectedItem = "1";
            FlowCombo.SelectedItem = "none";
            TypeCombo.SelectedIndex = 0;
        }

        private void TypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < typePanels.Length; i++)
                typePanels[i].Visible = (i == TypeCombo.SelectedIndex);
        }

        /// <summary>
        /// Builds the chosen driver from the fields. The drivers check the parameters and throw
        /// on a missing or bad one.
        /// </summary>
        private BaseConnection CreateConnection()
        {
            switch (TypeCombo.SelectedIndex)
            {
                case 0:
                    return new SerialConnection(new ParameterList(String.Format(
                        "port={0}, baud={1}, dataBits={2}, parity={3}, stopBits={4}, flow={5}",
                        SerialPortBox.Text, BaudCombo.Text, DataBitsCombo.Text, ParityCombo.Text,
                        StopBitsCombo.Text, FlowCombo.Text)));
                case 1:
                    return new TCPClientConnection(new ParameterList(String.Format(
                        "host={0}, port={1}", TcpClientHostBox.Text, TcpClientPortBox.Text)));
                case 2:
                    return new TCPServerConnection(new ParameterList("port=" + TcpServerPortBox.Text));
                case 3:
                    return new HttpServerConnection(new ParameterList(String.Format(
                        "port={0}, debug={1}, https={2}", HttpPortBox.Text,
                        HttpDebugCheck.Checked ? "yes" : "no", HttpsCheck.Checked ? "yes" : "no")));
                default:
                    // A blank local port defaults to the remote port.
                    return new UDPConnection(new ParameterList(String.Format(
                        "host={0}, port={1}, localPort={2}", UdpHostBox.Text, UdpPortBox.Text,
                        UdpLocalPortBox.Text)));
            }
        }

        private void ConnectButton_Click(object sender, EventArgs e)
        {
            BaseConnection newConn;
            try
            {
                newConn = CreateConnection();
                newConn.Connect();
            }
            catch (Exception ex)
            {
                using (ErrorForm errFrm = new ErrorForm("Unable to open the connection.", ex))
                {
                    errFrm.SetIgnoreButtonText("Ok");
                    errFrm.ShowDialog(this);
                }
                return;
            }
            connection = newConn;
            DialogResult = DialogResult.OK;
        }
    }
}
