using System;
using System.Collections.Generic;

namespace ClearTerminal
{
    /// <summary>
    /// The hotkeys of the main window, and the static table of commands that "!" hotkeys run.
    /// </summary>
    public class HotKeyCollection
    {
        public delegate void HotKeyCommandHandler(ParameterList paramList);

        /// <summary>
        /// Command words match without case.
        /// </summary>
        private static Dictionary<string, HotKeyCommandHandler> commands =
            new Dictionary<string, HotKeyCommandHandler>(StringComparer.OrdinalIgnoreCase);

        public List<HotKeyItem> items = new List<HotKeyItem>();

        /// <summary>
        /// Registering a name again replaces its handler.
        /// </summary>
        public static void RegisterCommand(string name, HotKeyCommandHandler handler)
        {
            commands[name] = handler;
        }

        /// <summary>
        /// Returns null when no command is registered under the name.
        /// </summary>
        internal static HotKeyCommandHandler FindCommand(string name)
        {
            HotKeyCommandHandler handler;
            commands.TryGetValue(name, out handler);
            return handler;
        }

        /// <summary>
        /// Writes the count, then the key (as an int), name and data of each hotkey under the
        /// HOTKEY_*_BASE prefixes followed by its index.
        /// </summary>
        public void SaveToStorage(ISaveAndRestore storage)
        {
            storage.SetKeyValue(Settings.NUM_HOTKEYS, items.Count);

            for (int i = 0; i < items.Count; i++)
            {
                storage.SetKeyValue(Settings.HOTKEY_KEY_BASE + i.ToString(), (int)items[i].key);
                storage.SetKeyValue(Settings.HOTKEY_NAME_BASE + i.ToString(), items[i].name);
                storage.SetKeyValue(Settings.HOTKEY_DATA_BASE + i.ToString(), items[i].data);
            }
        }

        /// <summary>
        /// Appends the stored hotkeys to items; the caller clears items first. Without a stored
        /// count nothing is added. A missing key reads as NONE, a missing name or data as "".
        /// </summary>
        public void LoadFromStorage(ISaveAndRestore storage)
        {
            bool error;
            int count = storage.ReadInt(Settings.NUM_HOTKEYS, out error);
            if (error) return;

            for (int i = 0; i < count; i++)
            {
                int key = storage.ReadInt(Settings.HOTKEY_KEY_BASE + i.ToString(), out error);
                if (error) key = (int)HotKeyItem.HotKey.NONE;
                string name = storage.ReadString(Settings.HOTKEY_NAME_BASE + i.ToString()) ?? "";
                string data = storage.ReadString(Settings.HOTKEY_DATA_BASE + i.ToString()) ?? "";

                items.Add(new HotKeyItem((HotKeyItem.HotKey)key, name, data));
            }
        }
    }
}
