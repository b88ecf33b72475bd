using System.Text;
using ClearTerminal.Plugin;

namespace ClearTerminal.Examples
{
    /// <summary>
    /// A minimal plugin: it writes a line to the screen when loaded and logs every received block
    /// through its own logger (see Tools > System Log). Build it with
    /// "dotnet build examples/ExamplePlugin" and load bin/Debug/net48/ExamplePlugin.dll from the
    /// Plugins menu.
    /// </summary>
    public class ExamplePlugin : IPlugin
    {
        private PluginLibrary lib;

        /// <summary>
        /// Called on the UI thread, so the screen may be written directly.
        /// </summary>
        public bool Initialize(PluginLibrary lib)
        {
            this.lib = lib;

            lib.Screen.WriteLine("Example plugin loaded.");
            lib.OnDataReceived += OnDataReceived;

            return true;
        }

        public void Uninitialize()
        {
            lib.OnDataReceived -= OnDataReceived;
            lib.log.LogInfo("Example plugin unloaded.");
        }

        public string Version
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// Receives a copy of each block before the terminal displays it.
        /// </summary>
        private void OnDataReceived(byte[] data)
        {
            lib.log.LogInfo(string.Format("Received {0} bytes: {1}", data.Length, Encoding.ASCII.GetString(data)));
        }
    }
}
