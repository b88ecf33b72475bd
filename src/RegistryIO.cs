/*
 * Stores and reads named values under the current user's Software\<company>\<product> registry
 * key, and registers the settings file extension so that opening such a file starts the program.
 * Every read and write goes through ProductKey, which opens or creates the key path afresh, and
 * runs under one lock so calls from different threads on this instance do not overlap. Failures
 * are logged and turned into null, false or an error flag instead of exceptions; only
 * AssociateClearTerminal throws.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace ClearTerminal
{
    class RegistryIO : ISaveAndRestore
    {
        /// <summary>
        /// Value names used with this store, kept as constants so that readers and writers use the
        /// same strings.
        /// </summary>
        public const string REG_GARBEREX_SLOGAN = "GARBEREXSlogan";
        public const string REG_LATEST_VERSION = "LatestVersion";
        public const string REG_LAST_REMINDED_VERSION = "LastRemindedVersion";
        public const string REG_NEXT_REMINDER = "LastRemindedDate";
        public const string REG_FIRST_STARTUP = "FirstStartup";
        public const string REG_CLEARTERMINAL_URL = "ClearTerminalURL";

        public const string REG_AD_FRAMEWORK_BASE = "SplashScreen_";

        protected string CompanyRoot;
        protected string ProductRoot;

        public override string ToString()
        {
            return string.Format("System Registry: HKEY_CURRENT_USER/Software/{0}/{1}", CompanyRoot, ProductRoot);
        }

        public RegistryIO(string companyName, string productName)
        {
            CompanyRoot = companyName;
            ProductRoot = productName;
        }

        public int ReadInt(string keyName, out bool error)
        {
            error = false;

            object value = GetKeyValue(keyName);

            // A missing value, or one that GetKeyValue could not read, returns 0 with error set,
            // so callers can tell it apart from a stored 0.
            if (value == null)
            {
                error = true;
                return 0;
            }

            try
            {
                // Unboxing works only when the registry holds a DWORD, which comes back as a boxed
                // int. A string such as "5" throws here and is reported as an error.
                return (int)value;
            }
            catch
            {
                error = true;
                return 0;
            }
        }

        public string ReadString(string keyName)
        {
            object value = GetKeyValue(keyName);

            if (value == null) return null;

            // Any stored kind is turned into text, so a DWORD 5 reads as "5".
            return value.ToString();
        }

        private object lockObject = new object();

        public bool SetKeyValue(string keyName, object value)
        {
            try
            {
                lock (lockObject)
                {
                    using (RegistryKey k = ProductKey())
                    {
                        if (k == null) return false;
                        // SetValue picks the registry kind from the .NET type, so an int is stored
                        // as a DWORD and a string as a string, which matches what ReadInt and
                        // ReadString expect.
                        k.SetValue(keyName, value);
                    }
                }

                return true;
            }
            catch(Exception e)
            {
                Logger.sysLog.LogError(string.Format("Error setting the key value '{0}' to {1}: {2}", keyName, value, e.ToString()));
                return false;
            }
        }

        /// <summary>
        /// A missing name reads as null, and that is turned into false here.
        /// </summary>
        public bool KeyExists(string keyName)
        {
            try
            {
                lock (lockObject)
                {
                    using (RegistryKey k = ProductKey())
                    {
                        if (k == null) return false;
                        return k.GetValue(keyName) != null;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        public object GetKeyValue(string keyName)
        {
            try
            {
                lock (lockObject)
                {
                    using (RegistryKey k = ProductKey())
                    {
                        if (k == null) return null;

                        return k.GetValue(keyName);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.sysLog.LogError(string.Format("Error getting the key value '{0}': {1}", keyName, e.ToString()));
                return null;
            }
        }

        protected RegistryKey ProductKey()
        {
            try
            {
                // CreateSubKey opens the key or creates it when it is missing, so the first call
                // builds the whole path. Each parent is closed once its child is open, and the
                // caller owns and disposes the returned key.
                RegistryKey rootKey = Registry.CurrentUser.CreateSubKey("Software");

                if (rootKey == null) return null;

                RegistryKey companyKey = rootKey.CreateSubKey(CompanyRoot);

                rootKey.Close();

                if (companyKey == null) return null;

                RegistryKey productKey = companyKey.CreateSubKey(ProductRoot);

                companyKey.Close();

                return productKey;
            }
            catch (Exception e)
            {
                Logger.sysLog.LogError("Error getting the ClearTerminal registry key: " + e.ToString());
                return null;
            }
        }

        public static void AssociateClearTerminal(string ClearTerminalPath)
        {
            RegistryKey key;

            // Points the .cts extension at a program identifier under the current user's classes,
            // which needs no machine-wide rights.
            key = Registry.CurrentUser.CreateSubKey(@"Software\Classes\.cts");
            if (key == null)
            {
                throw new Exception(@"Unable to open the HKCU\Software\Classes\.cts");
            }
            key.SetValue(null, "ClearTerminal_settings_file");

            key.Close();

            key = Registry.CurrentUser.CreateSubKey(@"Software\Classes\ClearTerminal_settings_file");
            if (key == null)
            {
                throw new Exception(@"Unable to open the HKCU\Software\Classes\ClearTerminal_settings_file");
            }
            key.SetValue(null, "ClearTerminal settings");

            RegistryKey subkey = key.CreateSubKey("DefaultIcon");

            if (subkey == null)
            {
                key.Close();
                throw new Exception("Unable to create DefaultIcon subKey");
            }

            subkey.SetValue(null, ClearTerminalPath);

            subkey.Close();

            subkey = key.CreateSubKey("shell");

            if (subkey == null)
            {
                key.Close();
                throw new Exception("Unable to create shell subKey");
            }

            RegistryKey commandKey = subkey.CreateSubKey(@"open\command");

            // Each failure closes the keys already opened before it throws.
            if (commandKey == null)
            {
                subkey.Close();
                key.Close();
                throw new Exception("Unable to create the 'open' key.");
            }

            // The path is quoted so that one containing spaces stays a single argument. The shell
            // replaces %1 with the opened file's path, which is quoted the same way.
            commandKey.SetValue(null, "\"" + ClearTerminalPath + "\" \"%1\"");

            commandKey.Close();
            subkey.Close();

            key.Close();
        }
    }
}
