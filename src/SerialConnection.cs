using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    /// <summary>
    /// A connection through a serial port (a device path such as /dev/ttyUSB0).
    /// </summary>
    public class SerialConnection : BaseConnection
    {
        private static readonly string[] PARITIES = { "none", "odd", "even", "mark", "space" };
        private static readonly string[] STOP_BITS = { "1", "1.5", "2" };
        private static readonly string[] FLOW_CONTROLS = { "none", "rtscts", "xonxoff" };

        private ZylSerialPort.SerialPort serialPort;

        private string port;
        private int baudRate;
        private int dataBits;
        private string parity;
        private string stopBits;
        private string flowControl;
        private bool dtr;
        private bool rts;

        /// <summary>
        /// Instantiate given saved properties in storage.
        /// </summary>
        public SerialConnection(ISaveAndRestore storage)
            : base()
        {
            bool isError;
            port = storage.ReadString("Serial_Port");
            if (String.IsNullOrEmpty(port))
                throw new Exception("Invalid or missing serial port.");
            baudRate = storage.ReadInt("Serial_BaudRate", out isError);
            if (isError)
                throw new Exception("Invalid or missing baud rate.");
            dataBits = storage.ReadInt("Serial_DataBits", out isError);
            if (isError)
                throw new Exception("Invalid or missing data bits.");
            parity = storage.ReadString("Serial_Parity");
            stopBits = storage.ReadString("Serial_StopBits");
            flowControl = storage.ReadString("Serial_FlowControl");
            CheckSettings();
        }

        /// <summary>
        /// Instantiate given connection parameters: port (required), baud, dataBits, parity,
        /// stopBits and flow.
        /// </summary>
        public SerialConnection(ParameterList paramList)
            : base()
        {
            port = paramList.GetParam("port");
            if (port == "")
                throw new Exception("You must specify the serial port with \"port=\".");
            baudRate = GetIntParam(paramList, "baud", 9600);
            dataBits = GetIntParam(paramList, "dataBits", 8);
            parity = GetStringParam(paramList, "parity", "none");
            stopBits = GetStringParam(paramList, "stopBits", "1");
            flowControl = GetStringParam(paramList, "flow", "none");
            CheckSettings();
        }

        private static int GetIntParam(ParameterList paramList, string name, int defaultValue)
        {
            string value = paramList.GetParam(name);
            if (value == "")
                return defaultValue;
            int result;
            if (!int.TryParse(value, out result))
                throw new Exception(String.Format("Invalid {0} \"{1}\": give a number with \"{0}=\".", name, value));
            return result;
        }

        private static string GetStringParam(ParameterList paramList, string name, string defaultValue)
        {
            string value = paramList.GetParam(name);
            return (value == "") ? defaultValue : value.ToLowerInvariant();
        }

        /// <summary>
        /// Throws, naming the parameter, when a setting is out of range or not one of its names.
        /// </summary>
        private void CheckSettings()
        {
            if (baudRate <= 0)
                throw new Exception(String.Format("Invalid baud \"{0}\": give a rate above 0 with \"baud=\".", baudRate));
            if (dataBits < 5 || dataBits > 8)
                throw new Exception(String.Format("Invalid dataBits \"{0}\": use dataBits=5, 6, 7 or 8.", dataBits));
            if (Array.IndexOf(PARITIES, parity) < 0)
                throw new Exception(String.Format("Invalid parity \"{0}\": use parity=none, odd, even, mark or space.", parity));
            if (Array.IndexOf(STOP_BITS, stopBits) < 0)
                throw new Exception(String.Format("Invalid stopBits \"{0}\": use stopBits=1, 1.5 or 2.", stopBits));
            if (Array.IndexOf(FLOW_CONTROLS, flowControl) < 0)
                throw new Exception(String.Format("Invalid flow \"{0}\": use flow=none, rtscts or xonxoff.", flowControl));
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
            get { return "SERIAL"; }
        }

        /// <summary>
        /// Open the port; throws when it cannot be opened.
        /// </summary>
        public override void DriverOpen()
        {
            serialPort = new ZylSerialPort.SerialPort();
            serialPort.Port = port;
            serialPort.BaudRate = baudRate;
            serialPort.DataBits = dataBits;
            serialPort.Parity = parity;
            serialPort.StopBits = stopBits;
            serialPort.FlowControl = flowControl;
            serialPort.Dtr = dtr;
            serialPort.Rts = rts;
            serialPort.DataReceived += OnPortDataReceived;
            serialPort.ReadError += OnReadError;
            serialPort.Open();
            Logger.sysLog.LogInfo(String.Format("Opened {0}", this.ToString()));
        }

        /// <summary>
        /// Close the port. This also runs on the port's reading thread after a read error.
        /// </summary>
        public override void DriverClose()
        {
            try
            {
                if (serialPort != null)
                    serialPort.Close();
            }
            catch (Exception er)
            {
                Logger.sysLog.LogError(er.ToString());
            }
            Logger.sysLog.LogInfo("Closed serial port " + port + ".");
        }

        private void OnPortDataReceived(object sender, ZylSerialPort.DataEventArgs e)
        {
            OnDataReceivedFromDriver(e.Data, e.Data.Length);
        }

        /// <summary>
        /// Write to the port; blocks while the port does not take the data.
        /// </summary>
        protected override void DriverWrite(Byte[] data, int offset, int length)
        {
            serialPort.Write(data, offset, length);
        }

        /// <summary>
        /// Takes baud, dtr and rts (high/on/true/yes); those not given keep their values. They apply
        /// to the open port, or to the next open.
        /// </summary>
        public override void ModifySettings(ParameterList paramList)
        {
            bool exists;
            paramList.GetParam("baud", out exists);
            if (exists)
            {
                int newBaud = GetIntParam(paramList, "baud", baudRate);
                if (newBaud <= 0)
                    throw new Exception(String.Format("Invalid baud \"{0}\": give a rate above 0 with \"baud=\".", newBaud));
                baudRate = newBaud;
            }
            paramList.GetParam("dtr", out exists);
            if (exists)
                dtr = paramList.GetBoolParam("dtr");
            paramList.GetParam("rts", out exists);
            if (exists)
                rts = paramList.GetBoolParam("rts");
            if (serialPort != null)
            {
                serialPort.BaudRate = baudRate;
                serialPort.Dtr = dtr;
                serialPort.Rts = rts;
            }
        }

        /// <summary>
        /// Return a string which describes this connection driver, e.g.
        /// "Serial port /dev/ttyUSB0, 9600 8N1, DTR low, RTS low, active".
        /// </summary>
        public override String ToString()
        {
            String active = (connected) ? "active" : "inactive";
            return String.Format("Serial port {0}, {1} {2}{3}{4}, DTR {5}, RTS {6}, {7}",
                port, baudRate, dataBits, Char.ToUpperInvariant(parity[0]), stopBits,
                dtr ? "high" : "low", rts ? "high" : "low", active);
        }

        /// <summary>
        /// When this connection is closed, store relevant info in storage, so that
        /// it can be instantiated again later.
        /// </summary>
        public override void SaveSettingsToStorage(ISaveAndRestore storage)
        {
            storage.SetKeyValue("Serial_Port", port);
            storage.SetKeyValue("Serial_BaudRate", baudRate);
            storage.SetKeyValue("Serial_DataBits", dataBits);
            storage.SetKeyValue("Serial_Parity", parity);
            storage.SetKeyValue("Serial_StopBits", stopBits);
            storage.SetKeyValue("Serial_FlowControl", flowControl);
        }

        /// <summary>
        /// A serial connection has no options dialog.
        /// </summary>
        public override String GetConnectionOptionsDescription()
        {
            return null;
        }

        /// <summary>
        /// A serial connection has no options dialog.
        /// </summary>
        public override void SetConnectionOptions()
        {
        }

        /// <summary>
        /// A serial connection has no control panel.
        /// </summary>
        public override UserControl ControlPanel
        {
            get { return null; }
        }
    }
}
