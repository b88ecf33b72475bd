/*
 * Gives one loaded plugin its handle on the program: its logger and error dialogs, the main form
 * and terminal, and sending through the main form's current connection. Received data reaches the
 * plugin's OnDataReceived through InvokeOnDataReceived, which PluginManager calls with a copy made
 * for each plugin.
 */
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace ClearTerminal.Plugin
{
    public class PluginLibrary
    {
        IPlugin myPlugin;

        public delegate void DataReceivedHandler(byte[] data);

        public event DataReceivedHandler OnDataReceived;

        public Logger log;

        public ErrorUtils err;

        public PluginLibrary(IPlugin plugin)
        {
            myPlugin = plugin;
        }

        public bool Connected
        {
            get { return Program.mainForm.Connected; }
        }

        public void Terminate()
        {
            PluginManager.UnloadPlugin(myPlugin);
        }

        public Form ParentForm
        {
            get { return Program.mainForm; }
        }

        /// <summary>
        /// Returns false without touching the connection when the main form reports that it is not
        /// connected.
        /// </summary>
        public bool SendDataSync(byte[] data, WaitHandle abort)
        {
            if (Program.mainForm.Connected == false) return false;

            return Program.mainForm.Connection.WriteDataSync(data, abort);
        }

        public bool SendDataAsync(byte[] data)
        {
            if (Program.mainForm.Connected == false) return false;

            return Program.mainForm.Connection.WriteDataAsync(data);
        }

        /// <summary>
        /// Encoding.ASCII turns each character outside 0 to 127 into '?' before the bytes are sent.
        /// </summary>
        public bool SendAsciiSync(string data, WaitHandle abort)
        {
            return SendDataSync(Encoding.ASCII.GetBytes(data), abort);
        }

        public bool SendAsciiAsync(string data)
        {
            return SendDataAsync(Encoding.ASCII.GetBytes(data));
        }

        public TerminalControl Screen
        {
            get { return Program.mainForm.Terminal; }
        }

        internal void InvokeOnDataReceived(byte[] data)
        {
            if (OnDataReceived != null)
            {
                OnDataReceived(data);
            }
        }
    }
}
