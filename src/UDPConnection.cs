using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// UDP datagrams: bound to a local port, writes go to the remote host and port, and each
    /// datagram received (from anyone) is shown.
    /// </summary>
    public class UDPConnection : BaseConnection
    {
        private string host;
        private int port;
        private int localPort;

        private UdpClient udpClient;
        private IPEndPoint remoteEndPoint;
        private Thread readerThread;

        /// <summary>
        /// Instantiate given saved properties in storage.
        /// </summary>
        public UDPConnection(ISaveAndRestore storage)
            : base()
        {
            bool isError;
            host = storage.ReadString("Udp_Host");
            if (host == null)
                throw new Exception("Missing host.");
            port = storage.ReadInt("Udp_Port", out isError);
            if (isError)
                throw new Exception("Invalid or missing port.");
            if (port < 0 || port > 65535)
                throw new Exception("Invalid port.");
            localPort = storage.ReadInt("Udp_LocalPort", out isError);
            if (isError)
                localPort = port;
            if (localPort < 0 || localPort > 65535)
                throw new Exception("Invalid local port.");
        }

        /// <summary>
        /// Instantiate given connection parameters. The local port defaults to the remote port.
        /// </summary>
        public UDPConnection(ParameterList paramList)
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
            string localPortString = paramList.GetParam("localPort");
            localPort = (localPortString == "") ? port : int.Parse(localPortString);
            if (localPort < 0 || localPort > 65535)
                throw new Exception("Invalid local port.");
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
            get { return "UDP"; }
        }

        /// <summary>
        /// Find the remote host, bind the local port and start reading.
        /// </summary>
        public override void DriverOpen()
        {
            // The socket is IPv4, so the remote address must be too.
            IPAddress remoteAddress = null;
            foreach (IPAddress address in Dns.GetHostAddresses(host))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    remoteAddress = address;
                    break;
                }
            }
            if (remoteAddress == null)
                throw new Exception("No IPv4 address found for " + host + ".");
            remoteEndPoint = new IPEndPoint(remoteAddress, port);

            udpClient = new UdpClient(localPort);

            readerThread = new Thread(ReaderThreadFunction);
            readerThread.Name = "UdpReader";
            readerThread.IsBackground = true;
            readerThread.Start(udpClient);

            Logger.sysLog.LogInfo(String.Format("Opened {0}", this.ToString()));
        }

        private void ReaderThreadFunction(object state)
        {
            UdpClient u = (UdpClient)state;
            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                byte[] datagram;
                try
                {
                    datagram = u.Receive(ref from);
                }
                catch (SocketException er)
                {
                    // On Windows a datagram sent to a port nobody listens on makes the next
                    // Receive fail with ConnectionReset; the socket itself is fine.
                    if (er.SocketErrorCode == SocketError.ConnectionReset)
                        continue;
                    OnReadError(er);
                    return;
                }
                catch (Exception er)
                {
                    // Ignored by the base when the connection is being closed.
                    OnReadError(er);
                    return;
                }
                OnDataReceivedFromDriver(datagram, datagram.Length);
            }
        }

        /// <summary>
        /// Close the socket and wait for the reader, unless this is the reader itself.
        /// </summary>
        public override void DriverClose()
        {
            UdpClient oldClient = Interlocked.Exchange(ref udpClient, null);
            if (oldClient != null)
                oldClient.Close();
            Thread oldReader = Interlocked.Exchange(ref readerThread, null);
            if (oldReader != null && oldReader != Thread.CurrentThread)
                oldReader.Join();
            Logger.sysLog.LogInfo("Closed UDP connection.");
        }

        /// <summary>
        /// Return a string which describes this connection driver.
        /// </summary>
        public override String ToString()
        {
            String active = (connected) ? "active" : "inactive";
            return String.Format("UDP to {0}:{1} from port {2}, {3}", host, port, localPort, active);
        }

        /// <summary>
        /// Send the data as one datagram.
        /// </summary>
        protected override void DriverWrite(Byte[] data, int offset, int length)
        {
            UdpClient u = udpClient;
            if (u != null)
                u.Client.SendTo(data, offset, length, SocketFlags.None, remoteEndPoint);
        }

        /// <summary>
        /// When this connection is closed, store relevant info in storage, so that
        /// it can be instantiated again later.
        /// </summary>
        public override void SaveSettingsToStorage(ISaveAndRestore storage)
        {
            storage.SetKeyValue("Udp_Host", host);
            storage.SetKeyValue("Udp_Port", port);
            storage.SetKeyValue("Udp_LocalPort", localPort);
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
