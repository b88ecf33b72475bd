using System;
using System.Text;
using System.IO;
using System.Threading;

namespace ClearTerminal
{
    /// <summary>
    /// Runs a transfer on its own thread. abortEvent stops it; transferCompleteEvent is set
    /// whenever the thread ends, even on error.
    /// </summary>
    public abstract class BaseTransfer
    {
        public delegate void OnStatusChangedCallback();
        public enum TransferStatusEnum { Pending, InProgress, CompletedOK, CompletedWithError };

        protected TransferStatusEnum status;

        protected int totalSize;
        protected int transferredSoFar;

        protected string dataDescription;

        public TransferStatusEnum Status { get { return status; } }
        public WaitHandle TransferCompleteEvent { get { return transferCompleteEvent; } }
        public bool Complete
        {
            get
            {
                return status == TransferStatusEnum.CompletedOK ||
                    status == TransferStatusEnum.CompletedWithError;
            }
        }

        public int TotalSize { get { return totalSize; } }
        public int TransferredSoFar { get { return transferredSoFar; } }

        public int PercentageComplete
        {
            get
            {
                // Multiplies before dividing so small ratios do not round to 0, e.g. 37 of 200
                // gives 3700/200 = 18. A TotalSize of 0 throws DivideByZeroException, which the
                // clamping does not prevent.
                int percent = 100 * TransferredSoFar / TotalSize;

                if (percent < 0) percent = 0;
                if (percent > 100) percent = 100;

                return percent;
            }
        }

        protected string errorChecking = "none";

        public string ErrorChecking { get { return errorChecking; } }

        public string DataDescription { get { return dataDescription; } }

        protected uint packet = 1;

        public uint Packet { get { return packet; } }

        protected int totalErrorCount;
        protected int consecutiveErrorCount;
        public int TotalErrorCount { get { return totalErrorCount; } }
        public int ConsecutiveErrorCount { get { return consecutiveErrorCount; } }

        protected string lastErrorDescription = "";
        public string LastErrorDescription { get { return lastErrorDescription; } }

        public event OnStatusChangedCallback OnStatusChanged;

        protected ManualResetEvent abortEvent = new ManualResetEvent(false);
        protected ManualResetEvent transferCompleteEvent = new ManualResetEvent(false);

        protected BaseConnection myConnection;
        protected Stream dataStream;
        protected int maxBlockSize;

        public BaseTransfer(BaseConnection connection, Stream sourceStream, int numBytes, string dataDesc)
        {
            if (connection == null) throw new ArgumentNullException();
            if (sourceStream == null) throw new ArgumentNullException();

            myConnection = connection;
            dataStream = sourceStream;
            totalSize = numBytes;
            dataDescription = dataDesc;

            // Each block is about 1% of the total, e.g. 250000 bytes gives 2500; sizes under 100
            // give 0, raised to 1 below.
            maxBlockSize = totalSize / 100;

            if (maxBlockSize == 0) maxBlockSize = 1;
        }

        protected Thread transferThread;
        public void BeginTransfer()
        {
            Logger.sysLog.LogInfo("Beginning transfer of " + this.ToString());

            // The abort event is never reset, so an aborted transfer cannot be restarted.
            if (abortEvent.WaitOne(0, false))
            {
                throw new InvalidOperationException("Transfer has already been aborted.");
            }

            transferThread = new Thread(BaseTransferThreadFunction);
            transferThread.Name = "TransferThread_" + this.ToString();

            transferThread.Start();
        }

        /// <summary>
        /// Blocks until the thread exits; calling this before BeginTransfer leaves transferThread
        /// null.
        /// </summary>
        public void AbortTransfer()
        {
            Logger.sysLog.LogInfo("Aborting transfer of " + this.ToString());

            abortEvent.Set();
            Logger.sysLog.LogInfo("Waiting for transfer to terminate.");

            transferThread.Join();

            Logger.sysLog.LogInfo("Transfer aborted for " + this.ToString());

            InvokeStatusChanged();
        }

        /// <summary>
        /// Any exception becomes a CriticalError status, and the stream is always closed once the
        /// thread ends.
        /// </summary>
        protected void BaseTransferThreadFunction()
        {
            try
            {
                TransferFunction();
            }
            catch (Exception e)
            {
                Logger.sysLog.LogError("Exception in transfer thread: " + e.ToString());
                CriticalError("Unexpected transfer error");
            }
            finally
            {
                transferCompleteEvent.Set();

                if (dataStream != null)
                    dataStream.Close();
            }
        }

        protected abstract void TransferFunction();

        /// <summary>
        /// Sets abort first, so any wait still using abortEvent returns before the status is
        /// reported.
        /// </summary>
        protected void CriticalError(string errString)
        {
            abortEvent.Set();
            status = TransferStatusEnum.CompletedWithError;
            lastErrorDescription = errString;
            InvokeStatusChanged();
        }

        public abstract override string ToString();

        protected void InvokeStatusChanged()
        {
            if (OnStatusChanged != null)
                OnStatusChanged();
        }
    }

    /// <summary>
    /// Sends each line that starts with "at", ignoring case and leading spaces, then waits for an
    /// OK reply before the next. Other lines are skipped but still count toward progress.
    /// </summary>
    class AtCommandTransfer : BaseTransfer
    {
        StreamReader inFile;

        int rxBytes;
        int rxPos;
        string rxLine = "";
        /// <summary>
        /// Received bytes and a partial line persist across calls, so data after one OK still
        /// counts toward the next reply.
        /// </summary>
        byte[] rxData = new byte[4096];

        public AtCommandTransfer(BaseConnection connection, Stream sourceStream, int numBytes, string dataDesc)
            : base(connection, sourceStream, numBytes, dataDesc)
        {
            inFile = new StreamReader(sourceStream);
            packet = 0;
        }

        protected override void TransferFunction()
        {
            // Drops stale input so an earlier OK cannot answer the first command.
            myConnection.ClearRXBuffer();

            status = TransferStatusEnum.InProgress;
            InvokeStatusChanged();

            while (true)
            {
                string thisLine = inFile.ReadLine();

                if (thisLine == null)
                    break;

                if (thisLine.TrimStart().ToLower().StartsWith("at"))
                {
                    // Modems end a command with carriage return.
                    thisLine = thisLine + '\r';

                    if (myConnection.WriteDataSync(Encoding.ASCII.GetBytes(thisLine), abortEvent) == false)
                    {
                        CriticalError("Transfer aborted");
                        return;
                    }

                    if (!WaitForOk())
                    {
                        CriticalError("Transfer aborted");
                        return;
                    }

                    packet++;
                }

                // Progress uses the base stream position, which runs ahead of the lines read
                // because StreamReader buffers.
                transferredSoFar = (int)inFile.BaseStream.Position;

                InvokeStatusChanged();
            }

            status = (TransferStatusEnum.CompletedOK);

            InvokeStatusChanged();
        }

        /// <summary>
        /// True when a line starting with "OK" (any case) ends in CR or LF. False when a read
        /// returns 0, such as on abort. Any other reply, such as ERROR, is dropped and waiting
        /// continues.
        /// </summary>
        bool WaitForOk()
        {
            while (true)
            {
                if (rxBytes == 0)
                {
                    rxBytes = myConnection.ReadDataSync(rxData, abortEvent);
                    rxPos = 0;

                    if (rxBytes == 0)
                    {
                        return false;
                    }
                }

                while (rxBytes > 0)
                {
                    byte b = rxData[rxPos++];
                    rxBytes--;

                    // Both CR and LF end a line; an empty line from a CRLF pair matches nothing.
                    if (b == 0x0D || b == 0x0A)
                    {
                        if (rxLine.ToUpper().StartsWith("OK"))
                        {
                            rxLine = "";
                            return true;
                        }
                        else
                        {
                            rxLine = "";
                        }
                    }
                    else
                    {
                        // Each byte becomes one char, so bytes over 0x7F map to Latin-1 code
                        // points.
                        rxLine = rxLine + (char)b;
                    }
                }
            }
        }

        public override string ToString()
        {
            return "AT command transfer";
        }
    }
}
