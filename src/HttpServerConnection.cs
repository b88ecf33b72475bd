using System;
using System.IO;
using System.Text;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;

namespace ClearTerminal
{
	/// <summary>
	/// An HTTP server that logs requests and responses.
	/// </summary>
	public class HttpServerConnection : BaseConnection
	{
		public bool showDebug = true;
		public bool https;

		private const int RX_BUFF_LEN = 4096;
		private const int TX_BUFF_LEN = 1024 * 1024; // Maximum tx buffer size

		private byte[] rxBuff = new byte[RX_BUFF_LEN];

		// An HttpListener to service requests
		HttpListener httpListener;

		// Keep track of some statistics
		public int numPosts;
		public int numGets;
		public int numPuts;
		public int numOther;

		private HttpControlPanel controlPanel;
		private int port;

		// Local transmit buffer
		private byte[] localTxBuff = new byte[TX_BUFF_LEN];
		private int localTxBytes = 0;

		private System.Threading.Mutex txBuffLock = new System.Threading.Mutex(false);

		// This is the callback that will be called when a request is received
		private AsyncCallback onRequestReceivedCallback;

		/// <summary>
		/// Instantiate given saved properties in storage.
		/// </summary>
		public HttpServerConnection(ISaveAndRestore storage)
			: base()
		{
			bool isError;
			port = storage.ReadInt("HttpServer_Port", out isError);
			if (isError)
				throw new Exception("Invalid or missing port.");
			// Port 0 passes this check.
			if (port < 0 || port > 65535)
				throw new Exception("Invalid port.");
			// A missing debug or https setting reads as an error that is ignored here, leaving the
			// flag false unless the stored value is nonzero.
			showDebug = (storage.ReadInt("HttpServer_ShowDebug", out isError) != 0);
			https = (storage.ReadInt("HttpServer_Https", out isError) != 0);
			controlPanel = new HttpControlPanel(this);
		}

		/// <summary>
		/// Instantiate given connection parameters.
		/// </summary>
		public HttpServerConnection(ParameterList paramList)
			: base()
		{
			string portString = paramList.GetParam("port");
			if (portString == "")
				throw new Exception("You must specify the port with \"port=\".");
			// int.Parse throws on a non-numeric port before the range check runs.
			port = int.Parse(portString);
			if (port < 0 || port > 65535)
				throw new Exception("Invalid port.");
			showDebug = paramList.GetBoolParam("debug");
			https = paramList.GetBoolParam("https");
			controlPanel = new HttpControlPanel(this);
		}


		/// <summary>
		/// This constructor does not check the port range.
		/// </summary>
		public HttpServerConnection(int port, bool debug, bool https)
			: base()
		{
			this.port = port;
			this.showDebug = debug;
			this.https = https;
			controlPanel = new HttpControlPanel(this);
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
			get { return "HTTP_SERVER"; }
		}

		/// <summary>
		/// Display the given string as if it were received from the driver.
		/// </summary>
		private void DisplayDebug(String str)
		{
			// ASCII encoding turns any non-ASCII character in URLs or headers into '?'.
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(str);
			OnDataReceivedFromDriver(bytes, bytes.Length);
		}


		/// <summary>
		/// Do whatever GET requests do.
		/// </summary>
		private void DoGETRequest(HttpListenerRequest request, HttpListenerResponse response)
		{
			// The mutex guards localTxBuff and localTxBytes against DriverWrite running on another
			// thread while the response is copied out.
			txBuffLock.WaitOne();
			try
			{
				String beginResponse = "<HTML><BODY>";
				String endResponse = "</BODY></HTML>";
				byte[] buffer = System.Text.Encoding.UTF8.GetBytes(beginResponse);
				response.OutputStream.Write(buffer, 0, buffer.Length);
				response.OutputStream.Write(localTxBuff, 0, localTxBytes);
				buffer = System.Text.Encoding.UTF8.GetBytes(endResponse);
				response.OutputStream.Write(buffer, 0, buffer.Length);
				// The buffer is emptied once sent, so each GET returns only the text written since
				// the previous GET, and concurrent GETs each get a disjoint part.
				localTxBytes = 0;
				response.OutputStream.Close();
			}
			catch (Exception er)
			{
				// A client gone while the answer is written fails only this request, so the
				// response is still closed and the listener keeps running.
				Logger.sysLog.LogWarning("Failed to send the GET response: " + er.Message);
			}
			finally
			{
				txBuffLock.ReleaseMutex();
			}
		}


		/// <summary>
		/// Get the message body and display it.
		/// </summary>
		private void DisplayMessageBody(HttpListenerRequest request)
		{
			int numBytes;

			if (showDebug)
				DisplayDebug("\r\n[BEGIN_MESSAGE_BODY]\r\n");
			try
			{
				if (request.HasEntityBody)
				{
					using (System.IO.Stream body = request.InputStream)
					{
						// The body is streamed in 4096 byte chunks through the shared rxBuff,
						// which is only safe because requests are handled one at a time.
						while ((numBytes = body.Read(rxBuff, 0, RX_BUFF_LEN)) != 0)
							OnDataReceivedFromDriver(rxBuff, numBytes);
					}
					request.InputStream.Close();
				}
			}
			catch (Exception er)
			{
				// A failed body read is logged and not rethrown, so the response is still sent and
				// the listener keeps running.
				Logger.sysLog.LogWarning("Failed to display the message body: " + er.Message);
			}
			if (showDebug)
				DisplayDebug("\r\n[END_MESSAGE_BODY]\r\n");
		}
		
		
		/// <summary>
		/// This is called when a request is received.
		/// </summary>
		private void OnRequestReceived(IAsyncResult result)
		{
			// Ignore the request if we are not connected.
			if (!connected)
				return;
			try
			{
				// Get the context
				HttpListenerContext context = httpListener.EndGetContext(result);

				// Get the request
				HttpListenerRequest request = context.Request;

				int i;

				if (showDebug)
				{
					// Display basic information about the request
					DisplayDebug(String.Format("\r\nHTTP/{0} {1} {2}", request.ProtocolVersion, request.HttpMethod, request.Url));
					// A client that is already gone has no remote end point; its request is still answered.
					try
					{
						DisplayDebug(String.Format("\r\n{0} --> {1}", request.RemoteEndPoint, request.LocalEndPoint));
					}
					catch (Exception er)
					{
						Logger.sysLog.LogWarning("Failed to display the end points: " + er.Message);
					}
					DisplayDebug(String.Format("\r\nUser-Agent: {0}", request.UserAgent));

					// Display headers
					for (i = 0; i < request.Headers.Count; i++)
					{
						String[] values = request.Headers.GetValues(request.Headers.Keys[i]);
						// Only the first value of a repeated header is shown.
						DisplayDebug(String.Format("\r\n{0}: {1}", request.Headers.Keys[i], values[0]));
					}

					// ContentLength64 is -1 when the request gives no length, so nothing is shown
					// in that case.
					if (request.ContentLength64 >= 0)
						DisplayDebug(String.Format("\r\nMessage body length: {0}", request.ContentLength64));
				}

				// Keep track of request types
				if (request.HttpMethod.Equals("POST", StringComparison.OrdinalIgnoreCase))
					numPosts++;
				else if (request.HttpMethod.Equals("GET", StringComparison.OrdinalIgnoreCase))
					numGets++;
				else if (request.HttpMethod.Equals("PUT", StringComparison.OrdinalIgnoreCase))
					numPuts++;
				else
					numOther++;

				// Get the message body
				if (showDebug || request.HttpMethod.Equals("POST", StringComparison.OrdinalIgnoreCase) ||
					request.HttpMethod.Equals("PUT", StringComparison.OrdinalIgnoreCase))
					DisplayMessageBody(request);

				// Get the response
				HttpListenerResponse response = context.Response;

				// Construct a response.
				if (request.HttpMethod.Equals("GET", StringComparison.OrdinalIgnoreCase))
					DoGETRequest(request, response);

				// Close the response.
				try
				{
					response.Close();
				}
				catch (Exception er)
				{
					Logger.sysLog.LogWarning("Failed to close the response: " + er.Message);
				}

				// Show our finished details
				controlPanel.UpdatePanel();

				// Get another HTTP request
				httpListener.BeginGetContext(onRequestReceivedCallback, null);
			}
			catch (Exception er)
			{
				// Call the super handler
				OnReadError(er);
			}
		}

		/// <summary>
		/// Listen for HTTP requests.
		/// </summary>
		public override void DriverOpen()
		{
			if (!HttpListener.IsSupported)
				throw new Exception("Windows XP SP2, Server 2003, or later is required to use the HTTP server.");
			try
			{
				httpListener = new HttpListener();
				if (https)
					httpListener.Prefixes.Add(String.Format("https://+:{0}/", port));
				else
					httpListener.Prefixes.Add(String.Format("http://+:{0}/", port));
				httpListener.Start();

				// Initialize the callback
				onRequestReceivedCallback = new AsyncCallback(OnRequestReceived);

				// Tell it to wait for a connection
				httpListener.BeginGetContext(onRequestReceivedCallback, null);

				// Update the logger
				Logger.sysLog.LogInfo(String.Format("Opened {0}", this.ToString()));
				// Statistics are cleared only after the listener has started, so a failed open
				// keeps the previous counts.
				numGets = numPosts = numPuts = numOther = 0;

				// Update the control panel
				controlPanel.UpdatePanel();
				controlPanel.Visible = true;
			}
			catch(HttpListenerException er)
			{
				// Error code 5 is the Win32 access-denied code, raised when binding an http.sys
				// prefix without rights to that URL reservation; any other listener error is
				// rethrown to the caller.
				if(er.ErrorCode == 5)
				{
					if(MessageBox.Show("HTTP server requires elevated permissions. Would you like to restart ClearTerminal in Administrator mode?", "Administrator Priveleges Required", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						throw new Exception("Administrator mode required to start an HTTP server.");
					
					ProcessStartInfo info = new ProcessStartInfo();
					info.UseShellExecute = true;
					info.WorkingDirectory = Environment.CurrentDirectory;
					info.FileName = Application.ExecutablePath;
					info.Verb = "runas";
					info.ErrorDialog = true;

					// The elevated copy is started through the shell "runas" verb, so the user
					// sees the UAC prompt; if it is declined, ErrorDialog lets the shell show the
					// failure and Process.Start throws.
					Process.Start(info);
					// This instance exits even though DriverOpen returns normally, so no listener
					// is left half opened here.
					Application.Exit();
				}
				else
				{
					throw er;
				}
			}
		}

		/// <summary>
		/// Close all the HTTP connections.
		/// </summary>
		public override void DriverClose()
		{
			try
			{
				controlPanel.Visible = false;
				// Stopping the listener completes the pending BeginGetContext, whose callback then
				// returns early or fails and ends the loop.
				httpListener.Stop();
			}
			catch (Exception er)
			{
				Logger.sysLog.LogError(er.ToString());
			}
			Logger.sysLog.LogInfo("Closed HTTP server connection.");
		}


		/// <summary>
		/// Return a string which describes this connection driver.
		/// </summary>
		public override String ToString()
		{
			String active = (connected) ? "active" : "inactive";
			String http = (https) ? "HTTPS" : "HTTP";
			return String.Format("{1} server on port {0}, {2}", port, http, active);
		}

		/// <summary>
		/// Buffer the given data.
		/// </summary>
		protected override void DriverWrite(Byte[] data, int offset, int length)
		{
			// Copy into the tx buffer in a thread-safe way
			// Since we don't do that much copying, we'll lose data
			// if we have to (as opposed to blocking, like we do with COM ports).

			txBuffLock.WaitOne();
			try
			{
				int actualLength = length;
				// Data past the 1 MiB limit is silently dropped rather than blocking the writer;
				// e.g. with 1,048,000 bytes buffered, a 1,000 byte write keeps only 576 bytes.
				if (actualLength > TX_BUFF_LEN - localTxBytes)
					actualLength = TX_BUFF_LEN - localTxBytes;

				Buffer.BlockCopy(data, offset, localTxBuff, localTxBytes, actualLength);
				localTxBytes += actualLength;
			}
			finally
			{
				txBuffLock.ReleaseMutex();
			}
		}

		/// <summary>
		/// When this connection is closed, store relevant info in storage, so that
		/// it can be instantiated again later.
		/// </summary>
		public override void SaveSettingsToStorage(ISaveAndRestore storage)
		{
			// The name of the driver is saved by BaseConnection.
			storage.SetKeyValue("HttpServer_Port", port);
			// Flags are stored as 1 or 0 to match the nonzero test used when they are read back.
			storage.SetKeyValue("HttpServer_ShowDebug", (showDebug) ? 1 : 0);
			storage.SetKeyValue("HttpServer_Https", (https) ? 1 : 0);
		}

		/// <summary>
		/// Gets a description of connection options (e.g., "Set Options for COM10 Connection").
		/// This is used as the tooltip text.
		/// </summary>
		public override String GetConnectionOptionsDescription()
		{
			return "Set &Options for HTTP Server";
		}

		/// <summary>
		/// This method is called when the user executes the Set Options command.
		/// It display a dialog of available options for this connection driver.
		/// </summary>
		public override void SetConnectionOptions()
		{
			HttpServerConnectionOptions dialog;
			using (dialog = new HttpServerConnectionOptions(this))
			{
				dialog.ShowDialog(Program.mainForm);
			}
		}


		/// <summary>
		/// Gets the UserControl that this connection driver uses to display
		/// driver-specific information in the control panel.
		/// This should be a singleton; you should not create/destroy the control
		/// repeatedly, since this returned control is cached. It must be a UserControl
		/// because we assume we can give it keyboard focus or other focus notifications.
		/// </summary>
		public override UserControl ControlPanel
		{
			get { return controlPanel; }
		}
	}
}
