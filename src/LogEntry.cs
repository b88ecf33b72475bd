using System;

namespace ClearTerminal
{
    // This wrapper class is used by the "log writing to" and the
    // "log file viewer" routines.
    internal class LogEntry
    {
        // Our public members:
        public  string  moduleName;
        public  string  message;
        public  DateTime    when;
        public  Logger.LogLevelType severity;

        // This lets us dispay our log entries, in a pretty way.
        public string GetStringTime()
        {
			// Time of day only, to the millisecond; entries from different days look alike, and
			// the format follows local time from DateTime.Now.
			return when.ToString ("HH:mm:ss.fff");  // Omit date.
        }

    } // End of LogEntry
} // End of namespace ClearTerminal
