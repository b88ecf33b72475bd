using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// A TCP server that serves one client at a time: its data is shown and writes go to it.
    /// Writes are dropped while no client is connected. When the client leaves, the next one is
    /// accepted.
    /// </summary>
    public class TCPServerConnection : BaseConnection
    {
        private const int RX_BUFF_LEN = 4096;

        private int port;

        private TcpListener listener;
        private Thread serverThread;

        // The current client, or null while waiting for one.
        private TcpClient client;
        private string clientName;
        private object clientLock = new object();

        /// <summary>
        /// Instantiate given saved properties in storage.
        /// </summary>
        public TCPServerConnection(ISaveAndRestore storage)
            : base()
        {
            bool isError;
            port = storage.ReadInt("TcpServer_Port", out isError);
            if (isError)
                throw new Exception("Invalid or missing port.");
            if (port < 0 || port > 65535)
                throw new Exception("Invalid port.");
        }

        /// <summary>
        /// Instantiate given connection parameters.
        /// </summary>
        public TCPServerConnection(ParameterList paramList)
            : base()
        {
            string portString = paramList.GetParam("port");
            if (portString == "")
                throw new Exception("You must specify the port with \"port=\".");
            port = int.Parse(portString);
            if (port < 0 || port > 65535)
                throw new Exception("Invalid port.");
        }

        /// <summary>
        /// The id of this connection driver.
        /// </summary>
        public override String DriverID
        {
            get { return StaticDriverID; }
        }

        /// <summary>
        /// The id of this connection driver.
        /// </summary>
        public static String StaticDriverID
        {
            get { return "TCP_SERVER"; }
        }

        /// <summary>
        /// Listen on the port and start accepting clients.
        /// </summary>
        public override void DriverOpen()
        {
            TcpListener newListener = new TcpListener(IPAddress.Any, port);
            newListener.Start();
            listener = newListener;

            serverThread = new Thread(ServerThreadFunction);
            serverThread.Name = "TcpServer";
            serverThread.IsBackground = true;
            serverThread.Start(newListener);

            Logger.sysLog.LogInfo(String.Format("Opened {0}", this.ToString()));
        }

        /// <summary>
        /// Accepts a client, shows its data until it leaves, then accepts the next. A failed
        /// accept is a read error; a failed client read only ends that client.
        /// </summary>
        private void ServerThreadFunction(object state)
        {
            TcpListener l = (TcpListener)state;
            byte[] rxBuff = new byte[RX_BUFF_LEN];
            while (true)
            {
                TcpClient c;
                try
                {
                    c = l.AcceptTcpClient();
                }
                catch (Exception er)
                {
                    // Ignored by the base when the connection is being closed.
                    OnReadError(er);
                    return;
                }

                string name;
                try
                {
                    name = c.Client.RemoteEndPoint.ToString();
                }
                catch (Exception)
                {
                    // A client that reset before it was accepted has no address; drop it.
                    c.Close();
                    continue;
                }
                lock (clientLock)
                {
                    client = c;
                    clientName = name;
                }
                // A client accepted while DriverClose runs would otherwise be missed by it.
                if (Abort.WaitOne(0, false))
                {
                    c.Close();
                    return;
                }
                Logger.sysLog.LogInfo("TCP server accepted client " + name);
                ShowStatus();

                try
                {
                    NetworkStream s = c.GetStream();
                    int numBytes;
                    while ((numBytes = s.Read(rxBuff, 0, RX_BUFF_LEN)) > 0)
                        OnDataReceivedFromDriver(rxBuff, numBytes);
                }
                catch (Exception er)
                {
                    if (!Abort.WaitOne(0, false))
                        Logger.sysLog.LogWarning("TCP server client read failed: " + er.Message);
                }

                lock (clientLock)
                {
                    client = null;
                    clientName = null;
                }
                c.Close();

                if (Abort.WaitOne(0, false))
                    return;
                Logger.sysLog.LogInfo("TCP server client left.");
                ShowStatus();
            }
        }

        /// <summary>
        /// The status line names the client, so it is refreshed when one comes or goes.
        /// </summary>
        private void ShowStatus()
        {
            if (Program.mainForm != null && !Abort.WaitOne(0, false))
                Program.mainForm.UpdateScreen();
        }

        /// <summary>
        /// Stop listening, drop the client and wait for the server thread, unless this is that
        /// thread (an accept error closes the connection on it).
        /// </summary>
        public override void DriverClose()
        {
            TcpListener oldListener = Interlocked.Exchange(ref listener, null);
            if (oldListener != null)
                oldListener.Stop();

            TcpClient oldClient;
            lock (clientLock)
            {
                oldClient = client;
            }
            if (oldClient != null)
            {
                try
                {
                    // Shutdown wakes a Read blocked on the socket; it throws if the socket is
                    // already gone.
                    oldClient.Client.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }
            }

            Thread oldThread = Interlocked.Exchange(ref serverThread, null);
            if (oldThread != null && oldThread != Thread.CurrentThread)
                oldThread.Join();
            Logger.sysLog.LogInfo("Closed TCP server connection.");
        }

        /// <summary>
        /// Return a string which describes this connection driver.
        /// </summary>
        public override String ToString()
        {
            String active = (connected) ? "active" : "inactive";
            String name;
            lock (clientLock)
            {
                name = clientName;
            }
            if (name != null)
                return String.Format("TCP server on port {0}, client {1}, {2}", port, name, active);
            return String.Format("TCP server on port {0}, {1}", port, active);
        }

        /// <summary>
        /// Send the data to the current client; dropped while there is none.
        /// </summary>
        protected override void DriverWrite(Byte[] data, int offset, int length)
        {
            TcpClient c;
            lock (clientLock)
            {
                c = client;
            }
            if (c != null)
                c.GetStream().Write(data, offset, length);
        }

        /// <summary>
        /// When this connection is closed, store relevant info in storage, so that
        /// it can be instantiated again later.
        /// </summary>
        public override void SaveSettingsToStorage(ISaveAndRestore storage)
        {
            storage.SetKeyValue("TcpServer_Port", port);
        }

        /// <summary>
        /// This connection has no options.
        /// </summary>
        public override String GetConnectionOptionsDescription()
        {
            return null;
        }

        public override void SetConnectionOptions()
        {
        }

        public override UserControl ControlPanel
        {
            get { return null; }
        }
    }
}
