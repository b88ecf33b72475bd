/*
 * Parses a comma-separated list of key=value pairs into an ordered list and answers lookups on it
 * by key, ignoring case. Lookups scan in order and stop at the first match, so when a key occurs
 * twice the earlier entry wins, and Add can append an entry that lookups never reach. A missing
 * key reads as an empty string, with a separate flag for callers that must tell missing from
 * empty.
 */
using System;
using System.Collections.Generic;

namespace ClearTerminal
{
    public class ParameterListItem
    {
        public string key;
        public string value;
        public ParameterListItem(string key, string value)
        {
            this.key = key;
            this.value = value;
        }
    }

    public class ParameterList
    {
        private List<ParameterListItem> items = new List<ParameterListItem>();

        /// <summary>
        /// A part without '=' becomes a key with an empty value, and for "a=b=c" only "b" is kept
        /// as the value. An empty string yields one item whose key is empty.
        /// </summary>
        public ParameterList(string parameterString)
        {
            string[] split = parameterString.Split(',');

            foreach (string kv in split)
            {
                string[] inner = kv.Split('=');

                if (inner.Length == 1)
                {
                    items.Add(new ParameterListItem(inner[0].Trim(), ""));
                }
                else
                {
                    items.Add(new ParameterListItem(inner[0].Trim(), inner[1].Trim()));
                }
            }
        }

        public void AddIfMissing(string key, string val)
        {
            bool exists;

            this.GetParam(key, out exists);

            if (exists == false)
            {
                items.Add(new ParameterListItem(key, val));
            }
        }

        public void Add(string key, string val)
        {
            items.Add(new ParameterListItem(key, val));
        }

        public string GetParam(string keyName)
        {
            bool exists;
            return GetParam(keyName, out exists);
        }

        public string GetParam(string keyName, out bool exists)
        {
            foreach (ParameterListItem pli in items)
            {
                if (pli.key.Equals(keyName.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    exists = true;
                    return pli.value;
                }
            }

            exists = false;
            return "";
        }

        /// <summary>
        /// Because a missing key reads as "", comparing with "" is true both when the key is absent
        /// and when it is present with no value.
        /// </summary>
        public bool ParamEqualsNoCase(string keyName, string value)
        {
            return (0 == String.Compare(this.GetParam(keyName), value, StringComparison.OrdinalIgnoreCase));
        }

        public bool ParamEquals(string keyName, string value)
        {
            return this.GetParam(keyName).Equals(value, StringComparison.Ordinal);
        }

        public List<ParameterListItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Only true, yes, high and on, in any case, count as true, so a value such as "1" or
        /// "enabled" reads as false.
        /// </summary>
        public bool GetBoolParam(string keyName)
        {
            bool exists;
            string value = GetParam(keyName, out exists);

            if (!exists) return false;
            if (value == "") return true; //Just the presence of the key means true.

            value = value.ToLower();
            if (value.Equals("true") || value.Equals("yes") || value.Equals("high") || value.Equals("on"))
                return true;
            else
                return false;
        }
    }
}
