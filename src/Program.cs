using System;
using System.Windows.Forms;
using System.Threading;

namespace ClearTerminal
{
	static class Program
	{
		internal static MainForm mainForm = null;
		internal static RegistryIO GARBEREXReg;
		internal static SendByteForm sendBytesForm;
		
		public static string GARBEREX_Webpage
		{
			get
			{
				return "http://www.modemvendor.example";
			}
		} // End GARBEREX_Webpage

		///
		/// <summary>Takes care of UI thread related errors. Shows the error and then quits ClearTerminal.</summary>
		/// <param name="t">The actual "throw'ed" exception</param>
		///
		private static void UIThreadException(object sender, ThreadExceptionEventArgs t)
		{
			try
			{
				ErrorForm errF = new ErrorForm(t.Exception);
				// UI-thread errors may be continued past or exited, while the fatal handler below
				// disallows ignoring.
				errF.MakeContinueRisky();
				errF.AllowUserToExit();
				errF.ShowDialog(mainForm);
				errF.Dispose();
			}
			catch(Exception p)
			{
				string strErr = "Double exception";

				try
				{
					strErr = "There was an unexpected problem with ClearTerminal, but another unexpected problem happened while trying to show the error message!";
					strErr = strErr + Environment.NewLine + Environment.NewLine + "The original problem was " + t.Exception.ToString();
					strErr = strErr + Environment.NewLine + Environment.NewLine + "The other problem was " + p.ToString();
					strErr = strErr + Environment.NewLine + Environment.NewLine + "ClearTerminal will exit when you close this dialog.";
					MessageBox.Show(strErr, "Double Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					// Runs even if the message box itself fails, so a double error always ends the
					// process.
					ExitClearTerminalHard();
				}
			} // End try/catch
		} // End UIThreadException

		///
		/// <summary>Parameters passed to the fatal error handler.</summary>
		///
		class UnhandledExceptionParameters
		{
			public Exception e;
			public Thread thread;
			public string stackTrace;
		}

		///
		/// <summary>Takes care of Fatal/Unhandled errors. Shows the error and then quits ClearTerminal.</summary>
		/// <param name="paramStruct">The exception parameters</param>
		///
		private static void Handler_FatalUnhandledException(Object paramStruct)
		{
			UnhandledExceptionParameters p = null;

			try
			{
				// If the cast fails, p stays null and the catch block reports "(p == null)" as the
				// original problem.
				p = (UnhandledExceptionParameters) paramStruct;

				ErrorForm errF = new ErrorForm("Fatal Error! ClearTerminal will crash when you close this window.", p.e);
				errF.DisallowIgnore();

				// Make ErrorForm stay on top the main form to prevent users from zipping around
				errF.BringToFront();

				if (p.thread != null)
				{
					errF.myThread = p.thread;
				} // End if(thread!=null)

				if (p.stackTrace != null)
				{
					errF.stackTrace = p.stackTrace;
				} // End if(stackTrace!=null)

				// Disable form using invoke on the main form to ensure thread safety
				mainForm.BeginInvoke(new MethodInvoker(mainForm.DisableMainForm));

				// The dialog has no owner and may run on its own thread, so TopMost is what keeps
				// it above the main form.
				errF.TopMost = true;
				errF.ShowDialog(null);
			}
			catch(Exception p2)
			{
				string strErr;
				// Stays in the message when the parameters could not be read.
				string strOriginal = "(p == null)";

				strErr = "There was a fatal error with ClearTerminal, but another error happened while trying to show the error message!";

				if (p != null)
				{
					strOriginal = p.e.ToString();
				}

				strErr = strErr + Environment.NewLine + Environment.NewLine + "The original problem was " + strOriginal;
				strErr = strErr + Environment.NewLine + Environment.NewLine + "The other problem was " + p2.ToString();
				strErr = strErr + Environment.NewLine + Environment.NewLine + "ClearTerminal will crash when you close this dialog.";
				MessageBox.Show(strErr, "Fatal Double Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExitClearTerminalHard();
			} // End try/catch
		} // End Handler_FatalUnhandledException

		// Wrapper for Handler_FatalUnhandledException
		// Works within the handler, ie it does NOT throw an exception
		private static void FatalUnhandledException(object sender, UnhandledExceptionEventArgs args)
		{
			Exception p = null;
			// Created before the try so the handler always receives a non-null parameter object.
			UnhandledExceptionParameters paramStruct = new UnhandledExceptionParameters();

			try
			{
				p = (Exception) args.ExceptionObject;
				paramStruct.e = p;

				// Windows Forms dialogs need an STA thread with a message loop, so when the
				// failing thread lacks either, the dialog is shown from a new STA thread instead.
				if ((Thread.CurrentThread.GetApartmentState() != ApartmentState.STA) || (Application.MessageLoop == false))
				{
					paramStruct.thread = Thread.CurrentThread;
					paramStruct.stackTrace = Environment.StackTrace;
					Thread errorHandlerInvokerThread = new Thread(new ParameterizedThreadStart(Handler_FatalUnhandledException));
					errorHandlerInvokerThread.SetApartmentState(ApartmentState.STA);
					errorHandlerInvokerThread.Name = "Error handler invoker thead";
					errorHandlerInvokerThread.Start(paramStruct);
					// Join blocks the failing thread until the dialog is closed, so the process is
					// not torn down while the user is still reading the error.
					errorHandlerInvokerThread.Join();
				}
				else
				{
					Handler_FatalUnhandledException(paramStruct);
				}
			}
			catch(Exception p2)
			{
				string strErr;

				strErr = "There was a fatal error with ClearTerminal, but another error happened while trying to show the error message!";
				strErr = strErr + Environment.NewLine + Environment.NewLine + "The original problem was " + p.ToString();
				strErr = strErr + Environment.NewLine + Environment.NewLine + "The other problem was " + p2.ToString();
				strErr = strErr + Environment.NewLine + Environment.NewLine + "ClearTerminal will crash when you close this dialog.";
				MessageBox.Show(strErr, "Fatal Double Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExitClearTerminalHard();
			} // End try/catch
		} // End FatalUnhandledException

		/// <summary>
		/// Always returns false, so shutdown is never cancelled here.
		/// </summary>
		internal static bool ShouldCancelShutdown()
		{
			return false;
		} // End ShouldCancelShutdown

		///
		/// <summary>Hard exits ClearTerminal. This method should be used at all times when an error has occured and the user or the program wants to exit.</summary>
		///
		internal static void ExitClearTerminalHard()
		{
			// Ends the process at once and always reports exit code 0, whatever the cause.
			Environment.Exit(0);
		} // End ExitClearTerminalHard

		///
		/// <summary>The main entry point for the application.</summary>
		///
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				Logger.sysLog.LogInfo("ClearTerminal is starting.");
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				foreach(string arg in args)
				{
					Logger.sysLog.LogInfo("Arg: "+arg);
				} // End foreach(string arg in args)

				// Name the main thread
				Thread.CurrentThread.Name = "Main_UI_Thread";

				// Load registry information
				GARBEREXReg = new RegistryIO("ClearConnex", "ClearTerminal");

				// Initialize MainForm or else child forms will crash when the call the static mainForm member
				mainForm = new MainForm();

				// Wire up UIThreadExceptionHandler to Application.ThreadException
				Application.ThreadException += new ThreadExceptionEventHandler(UIThreadException);

				// Wire up FatalUnhandledException to AppDomain.CurrentDomain.UnhandledException
				AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(FatalUnhandledException);

				WebUpdater updater = new WebUpdater();
				updater.BeginUpdate();

				// Load settings only after creating mainForm
				if (args.Length > 0)
				{
					// Only the first argument is treated as a settings file; any others are only
					// logged.
					mainForm.LoadSettingsFromFile(args[0]);
				} // End if

				Application.Run(mainForm);
			}
			catch (Exception e)
			{
				ErrorForm errF = new ErrorForm(e);
				errF.DisallowIgnore();
				errF.ShowDialog(null);
			}
			finally
			{
				// Reached both after Application.Run returns and after the startup error dialog,
				// so every path out of Main ends in a hard exit.
				ExitClearTerminalHard();
			}
		} // End Main
	} // End class Program
} // End namespace ClearTerminal
