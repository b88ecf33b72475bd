/*
 * Records byte streams to a file in sessions: BeginRecording opens the file, Write appends data to
 * it, and EndRecording closes it. ExecuteRecordCommand turns "action", "file", "mode" and
 * "fileMode" parameters into those calls. The active flag gates every call, and OnStateChanged
 * reports each start and stop.
 */
using System;
using System.IO;

namespace ClearTerminal
{
	public class FileRecorder
	{
		public enum RecordingMode
		{
			Cooked,
			Raw
		}

		private string fileName;
		private bool active;
		/// <summary>
		/// Reset to 0 by each BeginRecording and left as is by EndRecording, so it still reads the
		/// last session's total after a stop.
		/// </summary>
		private ulong bytesWritten;
		
		private RecordingMode mode;

		private BinaryWriter binWriter;
	
		public delegate void StateChangeDelegate (bool active);
		public event StateChangeDelegate OnStateChanged;

		public FileRecorder ()
		{
		}
		
		public RecordingMode Mode
		{
			get {
				return this.mode;
			}
		}
		
		public string FileName
		{
			get {
				return this.fileName;
			}
		}
		
		public bool Active
		{
			get {
				return this.active;
			}
		}
		
		public ulong BytesWritten
		{
			get {
				return this.bytesWritten;
			}
		}
		
		public void BeginRecording(string fileName, bool appendToFile, RecordingMode mode)
		{
			if (this.active)
			throw new Exception ("A recording session is already in progress.");
			
			FileStream fileStream;
			// Append creates the file if missing and writes after existing content, while Create
			// truncates; if the FileStream constructor throws, the recorder stays inactive.
			if (appendToFile)
			fileStream = new FileStream (fileName, FileMode.Append);
			else
			fileStream = new FileStream (fileName, FileMode.Create);
			binWriter = new System.IO.BinaryWriter(fileStream);
			
			this.active = true;
			if (OnStateChanged != null)
			OnStateChanged (active);
			
			this.fileName = fileName;
			this.mode = mode;
			
			this.bytesWritten = 0;
		}
		
		public void EndRecording()
		{
			if (!this.active)
			throw new Exception ("A recording session is not in progress.");
			
			// The session is marked inactive and the event raised before closing, and Close errors
			// are swallowed, so a stop always succeeds once started.
			this.active = false;
			if (OnStateChanged != null)
			OnStateChanged (active);
			
			try
			{
				binWriter.Close();
			}
			catch
			{
			}
		}
		
		public void Write (byte[] data, int index, int count)
		{
			if (!this.active)
			throw new Exception ("A recording session is not in progress.");
			try
			{
				binWriter.Write (data, index, count);
				// Counted only after the writer accepts the data.
				bytesWritten += (ulong) count;
			}
			catch (Exception e)
			{
				// Ends the session first so a later BeginRecording is allowed, then rethrows.
				EndRecording();
				throw e;
			}
		}
		
		public void ExecuteRecordCommand (ParameterList paramList)
		{
			string action = paramList.GetParam ("action");
			
			if (action == "")
			throw new System.Exception ("Specify an action to perform with \"action=\"");
			
			if (action.Equals ("start", StringComparison.OrdinalIgnoreCase))
			{
				string fileName = paramList.GetParam ("file");
				if (fileName == "")
				throw new System.Exception ("Specify a file name to record into with \"file=\"");
				
				string recordingMode = paramList.GetParam ("mode");
				RecordingMode mode;
				// Case-insensitive, so "RAW" selects Raw; an empty mode also gives Raw.
				if (recordingMode.Equals ("cooked", StringComparison.OrdinalIgnoreCase))
				mode = RecordingMode.Cooked;
				else if (recordingMode.Equals ("raw", StringComparison.OrdinalIgnoreCase))
				mode = RecordingMode.Raw;
				else if (recordingMode == "")
				mode = RecordingMode.Raw;
				else
				throw new System.Exception ("Invalid mode. Supported modes are \"cooked\" and \"raw\".");
				
				recordingMode = paramList.GetParam ("fileMode");
				bool appendToFile;
				// An empty fileMode means overwrite.
				if (recordingMode.Equals ("append", StringComparison.OrdinalIgnoreCase))
				appendToFile = true;
				else if (recordingMode.Equals ("overwrite", StringComparison.OrdinalIgnoreCase))
				appendToFile = false;
				else if (recordingMode == "")
				appendToFile = false;
				else
				throw new System.Exception ("Invalid file mode. Supported modes are \"append\" and \"overwrite\".");
				
				BeginRecording (fileName, appendToFile, mode);
			}
			else if (action.Equals ("stop", StringComparison.OrdinalIgnoreCase))
			EndRecording();
			else
			throw new System.Exception ("Unsupported action. You can use \"start\" and \"stop\".");
		}
	}
}
