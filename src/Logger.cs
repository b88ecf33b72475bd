using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Runtime.CompilerServices;

namespace ClearTerminal
{
    public class Logger
    {
        /* -----------
         * Enumerated-type Declaractions
         * ----------- */

        public enum LogLevelType
        {
            Error	= 0,
            Warning	= 1,
            Info	= 2,
            Debug	= 3
        };

        internal enum LogIteratorType
        {
            NewestFirst = 0,
            OldestFirst = 1

        };

        /* -----------
         * Instance Data
         * ----------- */
        protected const int     maxLogEntries = 5000;
        protected string        moduleName;

        protected static bool   initializedYet;
        /// <summary>
        /// Slot the next Log call writes, always in 0..maxLogEntries-1; once the ring is full it is
        /// also the oldest entry.
        /// </summary>
        protected static int    nextEntrySlot;
        protected static int    numEntries;

    	/// <summary>
    	/// Guards the shared ring, its counters and the first-time setup across every Logger
    	/// instance.
    	/// </summary>
    	protected static object systemLock = new object ();

        /// <summary>
        /// Created during static initialization, so the ring is built by the first instance before
        /// any other module logs.
        /// </summary>
        internal static Logger sysLog = new Logger ("ClearTerminal");
        internal static LogEntry [] entry;

        private static NewLoggerItemEventHandler newLoggerItemHandler;

	    /* -----------
    	 * Constructors
    	 * ----------- */
        internal Logger (string name)
        {
            moduleName = name;

		    // Make sure we're not re-initializing concurrently.
		    System.Threading.Monitor.Enter (systemLock);
            try
            {
			    // On very first pass, auto-initialize the system log.

                if (initializedYet == false)
                    Initialize();

        	    // Goes through the instance Log, which takes the same lock again; Monitor is
        	    // re-entrant, so the nested Enter does not block.
        	    Log (Logger.LogLevelType.Info, "Adding module '" + moduleName + "' to the system logger.");
            }
            finally
            {
			    System.Threading.Monitor.Exit (systemLock);
		    }
	    } // End of constructor

        /* -----------
    	 * Protected Methods
    	 * ----------- */

    	protected void Initialize()
        {
            // Initialize the system-wide log file.
            entry = new LogEntry [maxLogEntries];

            for (int index = 0; index < maxLogEntries; index++)
                entry [index] = new LogEntry ();

            initializedYet = true;

		    // Runs before the creating constructor's own message, so the first two entries are the
		    // setup line and then the module line.
		    Log (Logger.LogLevelType.Info, "Initialized the system log with " +
			    maxLogEntries.ToString() + " entries.");
	    } // End of Initialize

    	/// <summary>
    	/// Log the passed-in message to the system log.  It is stamped with
    	/// date/time, thread-id, and module info.
    	/// </summary>
    	/// <param name="message">Text to be logged.</param>
    	protected void Log (Logger.LogLevelType logLevel, string message)
        {
		    // The handler is called while the lock is held; a handler that waits on another thread
		    // which is logging would deadlock, and a slow handler delays every logger.
		    Monitor.Enter (systemLock);
            try
            {
                // Overwrite the oldest entry with a new one.
                entry [nextEntrySlot].when      = System.DateTime.Now;
			    entry [nextEntrySlot].message   = message;
                entry [nextEntrySlot].severity  = logLevel;
                // Entries are reused objects, so a handler or reader that keeps a LogEntry sees
                // its fields change once the ring wraps around.
                entry [nextEntrySlot].moduleName= moduleName;

                // Notify any handler that's subscribed to new log entries.
			    NewLoggerItemEventHandler handler = newLoggerItemHandler;
			    if (handler != null)
				    handler (entry [nextEntrySlot]);

                // Update the next entry index, with wrap-around.
                nextEntrySlot = (nextEntrySlot + 1) % maxLogEntries;

                if (numEntries < maxLogEntries)
                    numEntries++;
            }
            finally
            {
			    Monitor.Exit (systemLock);
		    }
	    } // End of method Log.

        /// <summary>
        /// Add an Error message to the system log.
        /// </summary>
        /// <param name="message">Text to be logged.</param>
        public void LogError(string message)
        {
		    // Environment.StackTrace includes the frames of this method and of the runtime call
		    // that produced it.
		    Log (Logger.LogLevelType.Error, message + Environment.NewLine +
			    "Stack trace: " + Environment.StackTrace);
	    }

        /// <summary>
        /// Add a Warning message to the system log.
        /// </summary>
        /// <param name="message">Text to be logged.</param>
        public void LogWarning(string message)
        {
		    Log (Logger.LogLevelType.Warning, message);
	    } // End of method LogWarning.

        /// <summary>
        /// Add an Info message to the system log.
        /// </summary>
        /// <param name="message">Text to be logged.</param>
        public void LogInfo(string message)
        {
            Log (Logger.LogLevelType.Info, message);
	    } // End of method LogInfo.

	    /// <summary>
	    /// Add a Debug message to the system log.
	    /// </summary>
	    /// <param name="message">Text to be logged.</param>
	    public void LogDebug (string message)
        {
		    Log (Logger.LogLevelType.Debug, message);
        }

        // To lock/unlock the underlying system log for iterating.
        internal static void Lock()
        {
		    // Readers of LogEntries should hold this lock while iterating, otherwise Log can move
		    // nextEntrySlot and overwrite entries in the middle of a pass.
		    System.Threading.Monitor.Enter (systemLock);
        }

        internal static void Unlock()
        {
            System.Threading.Monitor.Exit (systemLock);
        }

        // Return the log events, one-by-one, using yield.
        internal static System.Collections.IEnumerable LogEntries (LogIteratorType iterType)
        {
            int index;
            int step;

            // The start index and numEntries are read when enumeration begins, not when LogEntries
            // is called.
            if (iterType == LogIteratorType.NewestFirst)
            {
                // Find the next entry to write, then go backwards from there.
                index = nextEntrySlot - 1;
                if (index < 0)
                    index = maxLogEntries - 1;
                step = -1;
            }
            else
            {
                // If we've been through the whole buffer, we startirating on the
                // oldest entry, and then keep going forward.
                if (numEntries == maxLogEntries)
                    index = nextEntrySlot;
                else
                    index = 0;

                step = 1;
            }

            for (int i = 0; i < numEntries; i++)
            {
                // Return a LogEntry object.
                yield return entry [index];

                // Increment the counter and wrap.
                index += step;
                // The index moves by one each step in either direction, so checking these two
                // edges is enough to keep it in range.
                if (index == -1)
                    index = maxLogEntries - 1;

                if (index == maxLogEntries)
                    index = 0;
            }
        } // End of LogEntries iterator

        /* -----------
         * Event declarations
         * ----------- */
        internal delegate void NewLoggerItemEventHandler (LogEntry entry);

		// NOTE THE LOCK ON THE EVENT! This is for thread-safety!
		internal static event NewLoggerItemEventHandler NewLoggerItem_Event
        {
            // Synchronized locks on the type object, not on systemLock, so Log can read the
            // handler while it is being added or removed.
            [MethodImpl (MethodImplOptions.Synchronized)]
            add
            {
                newLoggerItemHandler += value;
            }
            [MethodImpl (MethodImplOptions.Synchronized)]
            remove
            {
                newLoggerItemHandler -= value;
            }
        }

    } // End of class Logger
} // End of namespace ClearTerminal
