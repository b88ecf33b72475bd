using System;

namespace ClearTerminal
{
    /// <summary>
    /// One hotkey: an optional function key, the name shown on its toolbar button, and its data.
    /// Data starting with "!" is a command ("!record action=stop"); any other data is sent as it
    /// is, with the "/" escapes that MainForm.InvokeHotKey handles.
    /// </summary>
    public class HotKeyItem
    {
        public enum HotKey { NONE, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12 }

        public HotKey key;
        public string name;
        public string data;

        public HotKeyItem(HotKey key, string name, string data)
        {
            this.key = key;
            this.name = name;
            this.data = data;
        }

        public string DataString
        {
            get { return data; }
        }

        /// <summary>
        /// "F5: name", or the name alone when no key is bound.
        /// </summary>
        public override string ToString()
        {
            if (key == HotKey.NONE) return name;
            return key.ToString() + ": " + name;
        }

        public bool IsCommand()
        {
            return data.StartsWith("!");
        }

        /// <summary>
        /// Runs the command registered under the word after "!" (up to the first space), passing
        /// the rest of the data as a ParameterList. The handler is looked up now, not when the
        /// hotkey is loaded, because settings load before MainForm registers its commands.
        /// </summary>
        public void ExecuteCommand()
        {
            string text = data.Substring(1);
            string word = text;
            string rest = "";
            int space = text.IndexOf(' ');

            if (space >= 0)
            {
                word = text.Substring(0, space);
                rest = text.Substring(space + 1);
            }

            HotKeyCollection.HotKeyCommandHandler handler = HotKeyCollection.FindCommand(word);
            if (handler == null) throw new Exception("Unknown hotkey command \"" + word + "\"");

            handler(new ParameterList(rest));
        }
    }
}
