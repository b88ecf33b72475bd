/*
 * Keeps settings in a dictionary by key, storing each value as the object given, so tests can
 * save, inspect and reload settings without a file.
 */
using System.Collections.Generic;

namespace ClearTerminal.Tests
{
    /// <summary>
    /// Settings storage kept in memory, for tests that save and load through ISaveAndRestore.
    /// </summary>
    class MemoryStorage : ISaveAndRestore
    {
        public Dictionary<string, object> values = new Dictionary<string, object>();

        public int ReadInt(string keyName, out bool error)
        {
            object v;
            // error is true when the key is missing or its value is not a boxed int, such as the
            // string "5"; either case returns 0.
            error = !(values.TryGetValue(keyName, out v) && v is int);
            return error ? 0 : (int)v;
        }

        public string ReadString(string keyName)
        {
            object v;
            // Any stored value is returned through ToString; a missing key gives null.
            return values.TryGetValue(keyName, out v) ? v.ToString() : null;
        }

        public bool SetKeyValue(string keyName, object value) { values[keyName] = value; return true; }
        public bool KeyExists(string keyName) { return values.ContainsKey(keyName); }
    }
}
