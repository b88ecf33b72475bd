using System;
using System.IO;
using System.Net;
using System.Threading;

namespace ClearTerminal
{
    /// <summary>
    /// Fetches the latest released version number from the update server on a background thread
    /// and stores it as "LatestVersion" in the GARBEREX registry storage, where CheckVersion reads
    /// it. The server is the "ClearTerminalURL" registry value when set, else the GARBEREX web page.
    /// </summary>
    class WebUpdater
    {
        /// <summary>
        /// Each request may take at most this long, so an unreachable server cannot keep the
        /// thread alive for long.
        /// </summary>
        private const int REQUEST_TIMEOUT_MS = 5000;

        private ManualResetEvent updateComplete = new ManualResetEvent(false);

        /// <summary>
        /// Set when the update ends, whether it succeeded or failed.
        /// </summary>
        public WaitHandle UpdateCompleteEvent
        {
            get { return updateComplete; }
        }

        /// <summary>
        /// Starts the update and returns at once.
        /// </summary>
        public void BeginUpdate()
        {
            Thread updateThread = new Thread(new ThreadStart(FetchLatestVersion));
            updateThread.Name = "Web updater";
            // A pending request must not keep the process alive after the main window closes.
            updateThread.IsBackground = true;
            updateThread.Start();
        }

        private void FetchLatestVersion()
        {
            string url = null;

            try
            {
                string baseUrl = Program.GARBEREXReg.ReadString(RegistryIO.REG_CLEARTERMINAL_URL);

                if (string.IsNullOrEmpty(baseUrl))
                    baseUrl = Program.GARBEREX_Webpage;

                url = baseUrl.TrimEnd('/') + "/latest_version.txt";

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = REQUEST_TIMEOUT_MS;
                request.ReadWriteTimeout = REQUEST_TIMEOUT_MS;

                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string latestVersion = reader.ReadToEnd().Trim();

                    Program.GARBEREXReg.SetKeyValue(RegistryIO.REG_LATEST_VERSION, latestVersion);
                    Logger.sysLog.LogInfo("Latest ClearTerminal version on the update server: " + latestVersion);
                }
            }
            catch (Exception e)
            {
                Logger.sysLog.LogWarning(string.Format("The update check at {0} failed: {1}", url, e.Message));
            }
            finally
            {
                updateComplete.Set();
            }
        }
    }
}
