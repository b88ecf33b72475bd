/*
 * Contract a plugin implements: set up against a PluginLibrary, tear down, report its version.
 */
using System;

namespace ClearTerminal.Plugin
{
    public interface IPlugin
    {
        bool Initialize(PluginLibrary lib);
        void Uninitialize();
        string Version { get; }
        
    }
}
