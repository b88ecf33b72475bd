using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// A TCP connection to a remote host and port. The peer closing the connection is a read
    /// error, which ends the connection.
    /// </summary>
    public class TCPClientConnection : BaseConnection
    {
        private const int RX_BUFF_LEN = 4096;

        private string host;
        private int port;

        private TcpClient client;
        private NetworkStream stream;
        private Thread readerThread;

        /// <summary>
        /// Instantiate given saved properties in storage.
        /// </summary>
        public TCPClientConnection(ISaveAndRestore storage)
            : base()
        {
            bool isError;
            host = storage.ReadString("TcpClient_Host");
            if (host == null)
                throw new Exception("Missing host.");
            port = storage.ReadInt("TcpClient_Port", out isError);
            if (isError)
                throw new Exception("Invalid or missing port.");
            if (port < 0 || port > 65535)
                throw new Exception("Invalid port.");
        }

        /// <summary>
        /// Instantiate given connection parameters.
        /// </summary>
        public TCPClientConnection(ParameterList paramList)
            : base()
        {
            host = paramList.GetParam("host");
            if (host == "")
                throw new Exception("You must specify the host with \"host=\".");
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
            get { return "TCP_CLIENT"; }
        }

        /// <summary>
        /// Connect to the host and start reading.
        /// </summary>
        public override void DriverOpen()
        {
            TcpClient newClient = new TcpClient();
            try
            {
                newClient.Connect(host, port);
            }
            catch
            {
                newClient.Close();
                throw;
            }
            client = newClient;
            stream = newClient.GetStream();

            readerThread = new Thread(ReaderThreadFunction);
            readerThread.Name = "TcpClientReader";
            readerThread.IsBackground = true;
            readerThread.Start(stream);

            Logger.sysLog.LogInfo(String.Format("Opened {0}", this.ToString()));
        }

        private void ReaderThreadFunction(object state)
        {
            NetworkStream s = (NetworkStream)state;
            byte[] rxBuff = new byte[RX_BUFF_LEN];
            try
            {
                while (true)
                {
                    int numBytes = s.Read(rxBuff, 0, RX_BUFF_LEN);
                    if (numBytes == 0)
                        throw new IOException("The remote host closed the connection.");
                    OnDataReceivedFromDriver(rxBuff, numBytes);
                }
            }
            catch (Exception er)
            {
                // Ignored by the base when the connection is being closed.
                OnReadError(er);
            }
        }

        /// <summary>
        /// Close the socket and wait for the reader, unless this is the reader itself (a read
        /// error closes the connection on the reader's thread).
        /// </summary>
        public override void DriverClose()
        {
            TcpClient oldClient = Interlocked.Exchange(ref client, null);
            if (oldClient != null)
            {
                try
                {
                    // Shutdown wakes a Read blocked on the socket.
                    oldClient.Client.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }
                oldClient.Close();
            }
            Thread oldReader = Interlocked.Exchange(ref readerThread, null);
            if (oldReader != null && oldReader != Thread.CurrentThread)
                oldReader.Join();
            Logger.sysLog.LogInfo("Closed TCP client connection.");
        }

        /// <summary>
        /// Return a string which describes this connection driver.
        /// </summary>
        public override String ToString()
        {
            String active = (connected) ? "active" : "inactive";
            return String.Format("TCP client to {0}:{1}, {2}", host, port, active);
        }

        /// <summary>
        /// Send the data; blocks while the socket's send buffer is full.
        /// </summary>
        protected override void DriverWrite(Byte[] data, int offset, int length)
        {
            stream.Write(data, offset, length);
        }

        /// <summary>
        /// When this connection is closed, store relevant info in storage, so that
        /// it can be instantiated again later.
        /// </summary>
        public override void SaveSettingsToStorage(ISaveAndRestore storage)
        {
            storage.SetKeyValue("TcpClient_Host", host);
            storage.SetKeyValue("TcpClient_Port", port);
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
