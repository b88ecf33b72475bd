using System;
using System.Text;
using System.IO;
using System.Threading;

namespace ClearTerminal
{
    /// <summary>
    /// A connection driver's common part. Received data goes into a bounded RX buffer for
    /// ReadDataSync and is then raised as OnDataReceived; writes go through a TX queue that a TX
    /// thread hands to DriverWrite. Abort is signalled whenever the connection is not open, so
    /// every wait on it ends when the connection closes.
    /// </summary>
    public abstract class BaseConnection
    {
        public delegate void DataReceivedHandler(byte[] data, int count);
        public delegate void FatalErrorHandler(Exception e);

        /// <summary>
        /// Raised on a driver thread with a copy of the data, which the handler may change.
        /// </summary>
        public event DataReceivedHandler OnDataReceived;

        /// <summary>
        /// Raised, possibly on a driver thread, after the connection has closed itself.
        /// </summary>
        public event FatalErrorHandler OnFatalError;

        private const int TX_QUEUE_SIZE = 64 * 1024;
        private const int RX_BUFFER_SIZE = 64 * 1024;

        protected volatile bool connected;
        private volatile bool inhibitAsyncRX;

        private ManualResetEvent abort = new ManualResetEvent(true);

        /// <summary>
        /// One queued write. done is null for an async write; a sync writer waits on it.
        /// </summary>
        private class TxItem
        {
            public byte[] data;
            public ManualResetEvent done;
            public bool ok;
        }

        private object txLock = new object();
        private System.Collections.Generic.LinkedList<TxItem> txQueue = new System.Collections.Generic.LinkedList<TxItem>();
        private int txQueuedBytes;
        private bool txStop;
        private Thread txThread;

        // A ring buffer; when it is full the oldest bytes are dropped.
        private object rxLock = new object();
        private byte[] rxBuffer = new byte[RX_BUFFER_SIZE];
        private int rxStart;
        private int rxCount;
        private ManualResetEvent rxDataAvailable = new ManualResetEvent(false);

        protected BaseConnection()
        {
        }

        public abstract string DriverID { get; }

        /// <summary>
        /// Opens the driver; throws on failure.
        /// </summary>
        public abstract void DriverOpen();

        /// <summary>
        /// Closes the driver. Abort is already set when this is called, and it may be called on
        /// the driver's own thread (after a read error).
        /// </summary>
        public abstract void DriverClose();

        /// <summary>
        /// Called on the TX thread only. An exception counts as a failed write.
        /// </summary>
        protected abstract void DriverWrite(byte[] data, int offset, int length);

        public abstract void SaveSettingsToStorage(ISaveAndRestore storage);

        /// <summary>
        /// Null when the connection has no options.
        /// </summary>
        public abstract string GetConnectionOptionsDescription();

        public abstract void SetConnectionOptions();

        /// <summary>
        /// May be null.
        /// </summary>
        public abstract System.Windows.Forms.UserControl ControlPanel { get; }

        public abstract override string ToString();

        public bool Connected
        {
            get { return connected; }
        }

        /// <summary>
        /// Signalled from Disconnect (or a fatal error) until the next Connect.
        /// </summary>
        public WaitHandle Abort
        {
            get { return abort; }
        }

        /// <summary>
        /// While true, received data only goes to the RX buffer, and is not raised as
        /// OnDataReceived.
        /// </summary>
        public bool InhibitAsyncRX
        {
            get { return inhibitAsyncRX; }
            set { inhibitAsyncRX = value; }
        }

        /// <summary>
        /// Throws, leaving the connection closed, when the driver cannot be opened. Works again
        /// after Disconnect.
        /// </summary>
        public void Connect()
        {
            ClearRXBuffer();
            abort.Reset();
            connected = true;
            try
            {
                DriverOpen();
            }
            catch
            {
                connected = false;
                abort.Set();
                throw;
            }

            lock (txLock)
            {
                txStop = false;
                txThread = new Thread(TxThreadFunction);
                txThread.Name = "TxThread_" + DriverID;
                txThread.IsBackground = true;
                txThread.Start();
            }
        }

        /// <summary>
        /// Abort is set first, so a driver thread waiting in OnDataReceived is released before the
        /// driver is closed. The TX thread is joined after DriverClose, which ends a write that
        /// blocks. Pending writes are dropped; their sync writers return false.
        /// </summary>
        public void Disconnect()
        {
            abort.Set();
            connected = false;

            Thread t;
            lock (txLock)
            {
                txStop = true;
                txQueue.Clear();
                txQueuedBytes = 0;
                Monitor.PulseAll(txLock);
                t = txThread;
                txThread = null;
            }

            DriverClose();

            if (t != null && t != Thread.CurrentThread)
                t.Join();
        }

        /// <summary>
        /// Drivers report a failed read here. Once Abort is set the error is expected (the
        /// connection is closing) and ignored; otherwise the connection closes and OnFatalError is
        /// raised.
        /// </summary>
        protected void OnReadError(Exception e)
        {
            if (abort.WaitOne(0, false))
                return;

            Logger.sysLog.LogWarning(String.Format("Read error on {0}: {1}", ToString(), e.Message));
            Disconnect();

            FatalErrorHandler handler = OnFatalError;
            if (handler != null)
                handler(e);
        }

        /// <summary>
        /// Called by drivers with each block received. The data is copied, so the driver may
        /// reuse its buffer, which may be larger than count.
        /// </summary>
        protected void OnDataReceivedFromDriver(byte[] data, int count)
        {
            lock (rxLock)
            {
                int offset = 0;
                int length = count;
                if (length > RX_BUFFER_SIZE)
                {
                    offset = length - RX_BUFFER_SIZE;
                    length = RX_BUFFER_SIZE;
                }
                int overflow = rxCount + length - RX_BUFFER_SIZE;
                if (overflow > 0)
                {
                    rxStart = (rxStart + overflow) % RX_BUFFER_SIZE;
                    rxCount -= overflow;
                }
                int end = (rxStart + rxCount) % RX_BUFFER_SIZE;
                int first = Math.Min(length, RX_BUFFER_SIZE - end);
                Buffer.BlockCopy(data, offset, rxBuffer, end, first);
                Buffer.BlockCopy(data, offset + first, rxBuffer, 0, length - first);
                rxCount += length;
                rxDataAvailable.Set();
            }

            DataReceivedHandler handler = OnDataReceived;
            if (!inhibitAsyncRX && handler != null)
            {
                // The handler gets its own copy: MainForm's Decimal mode writes into it.
                byte[] copy = new byte[count];
                Buffer.BlockCopy(data, 0, copy, 0, count);
                handler(copy, count);
            }
        }

        /// <summary>
        /// Blocks until at least one byte has been received and returns how many were copied into
        /// buffer. Bytes already received are returned first; once none is left, it returns 0 when
        /// abort or the connection's Abort is signalled.
        /// </summary>
        public int ReadDataSync(byte[] buffer, WaitHandle abort)
        {
            // WaitAny picks the lowest index of those signalled, so data comes before abort.
            WaitHandle[] handles = { rxDataAvailable, abort, this.abort };
            while (true)
            {
                if (WaitHandle.WaitAny(handles) != 0)
                    return 0;

                lock (rxLock)
                {
                    int n = Math.Min(buffer.Length, rxCount);
                    int first = Math.Min(n, RX_BUFFER_SIZE - rxStart);
                    Buffer.BlockCopy(rxBuffer, rxStart, buffer, 0, first);
                    Buffer.BlockCopy(rxBuffer, 0, buffer, first, n - first);
                    rxStart = (rxStart + n) % RX_BUFFER_SIZE;
                    rxCount -= n;
                    if (rxCount == 0)
                        rxDataAvailable.Reset();
                    if (n > 0)
                        return n;
                }
            }
        }

        public void ClearRXBuffer()
        {
            lock (rxLock)
            {
                rxStart = 0;
                rxCount = 0;
                rxDataAvailable.Reset();
            }
        }

        /// <summary>
        /// Queues a copy of the data and returns at once. False when not connected or when the
        /// data does not fit in the TX queue.
        /// </summary>
        public bool WriteDataAsync(byte[] data)
        {
            return Enqueue(data, data.Length, null) != null;
        }

        public bool WriteDataSync(byte[] data, WaitHandle abort)
        {
            return WriteDataSync(data, data.Length, abort);
        }

        /// <summary>
        /// Queues a copy of the first count bytes and waits until the TX thread has written them.
        /// False when not connected, when the write failed, or when abort or the connection's
        /// Abort is signalled first (a write not yet started is then dropped).
        /// </summary>
        public bool WriteDataSync(byte[] data, int count, WaitHandle abort)
        {
            TxItem item = Enqueue(data, count, new ManualResetEvent(false));
            if (item == null)
                return false;

            if (WaitHandle.WaitAny(new WaitHandle[] { item.done, abort, this.abort }) == 0)
            {
                item.done.Close();
                return item.ok;
            }

            lock (txLock)
            {
                // Still queued: drop it. Otherwise the TX thread is writing it now and will set
                // the event later, so it is left for the collector.
                if (txQueue.Remove(item))
                {
                    txQueuedBytes -= count;
                    item.done.Close();
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the queued item, or null when not connected or (for async writes) when the
        /// queue has no room.
        /// </summary>
        private TxItem Enqueue(byte[] data, int count, ManualResetEvent done)
        {
            lock (txLock)
            {
                if (!connected || txStop)
                    return null;
                // A sync writer waits for its own block, so only async writes are refused.
                if (done == null && txQueuedBytes + count > TX_QUEUE_SIZE)
                    return null;

                TxItem item = new TxItem();
                item.data = new byte[count];
                Buffer.BlockCopy(data, 0, item.data, 0, count);
                item.done = done;
                txQueue.AddLast(item);
                txQueuedBytes += count;
                Monitor.Pulse(txLock);
                return item;
            }
        }

        private void TxThreadFunction()
        {
            while (true)
            {
                TxItem item;
                lock (txLock)
                {
                    while (txQueue.Count == 0 && !txStop)
                        Monitor.Wait(txLock);
                    if (txStop)
                        return;
                    item = txQueue.First.Value;
                    txQueue.RemoveFirst();
                    txQueuedBytes -= item.data.Length;
                }

                bool ok = true;
                try
                {
                    DriverWrite(item.data, 0, item.data.Length);
                }
                catch (Exception e)
                {
                    ok = false;
                    if (!abort.WaitOne(0, false))
                        Logger.sysLog.LogWarning(String.Format("Write error on {0}: {1}", ToString(), e.Message));
                }

                if (item.done != null)
                {
                    item.ok = ok;
                    item.done.Set();
                }
            }
        }

        /// <summary>
        /// Changes settings of the open connection (hotkey "action=modify").
        /// </summary>
        public virtual void ModifySettings(ParameterList paramList)
        {
            throw new Exception("This connection has no settings that can be modified.");
        }
    }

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
                // gives 3700/200 = 18. An empty transfer has nothing left to send, so it is 100.
                if (TotalSize == 0) return 100;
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
