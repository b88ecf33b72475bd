using System;
using System.IO;
using System.Threading;

namespace ClearTerminal
{
    /// <summary>
    /// Sends the source stream with the XMODEM protocol. The receiver chooses the error checking:
    /// NAK asks for an arithmetic checksum, 'C' for CRC-16. Blocks are 128 bytes (SOH) or 1024
    /// bytes (STX), the last one padded with 0x1A. A NAK or a missing reply resends the block, up
    /// to MAX_TRIES sends in a row; CAN from the receiver ends the transfer.
    /// </summary>
    class XModemTransfer : BaseTransfer
    {
        public enum XModemBlockSize { XModem_128, XModem_1K };

        /// <summary>
        /// 128-byte blocks unless set before BeginTransfer.
        /// </summary>
        public XModemBlockSize BlockSize { get; set; }

        private const byte SOH = 0x01;
        private const byte STX = 0x02;
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const byte CAN = 0x18;
        private const byte CRC_REQUEST = (byte)'C';
        private const byte PAD = 0x1A;

        private const int MAX_TRIES = 10;
        /// <summary>
        /// The receiver is usually started by hand after the sender, so it gets a minute.
        /// </summary>
        private const int START_TIMEOUT_MS = 60000;
        private const int REPLY_TIMEOUT_MS = 10000;

        private enum ReadResult { Byte, Timeout, Aborted };

        private bool useCrc;

        /// <summary>
        /// Received bytes not yet looked at, kept between reads.
        /// </summary>
        private byte[] rxData = new byte[1024];
        private int rxBytes;
        private int rxPos;

        public XModemTransfer(BaseConnection connection, Stream sourceStream, int numBytes, string dataDesc)
            : base(connection, sourceStream, numBytes, dataDesc)
        {
        }

        protected override void TransferFunction()
        {
            int blockLength = (BlockSize == XModemBlockSize.XModem_1K) ? 1024 : 128;
            byte[] data = new byte[blockLength];

            // Drops stale input so earlier terminal data cannot be taken for the receiver's start.
            myConnection.ClearRXBuffer();

            status = TransferStatusEnum.InProgress;
            InvokeStatusChanged();

            if (!WaitForStart()) return;

            while (true)
            {
                int dataLength = FillBlock(data);
                if (dataLength == 0) break;

                if (!SendBlock(data, dataLength)) return;

                consecutiveErrorCount = 0;
                transferredSoFar += dataLength;
                packet++;
                InvokeStatusChanged();
            }

            if (!SendEndOfTransmission()) return;

            status = TransferStatusEnum.CompletedOK;
            InvokeStatusChanged();
        }

        /// <summary>
        /// Waits for NAK or 'C', ignoring anything else. Leftover bytes read with it are dropped,
        /// since a receiver repeats its request until the first block arrives.
        /// </summary>
        private bool WaitForStart()
        {
            int deadline = Environment.TickCount + START_TIMEOUT_MS;

            while (true)
            {
                byte b;
                ReadResult result = ReadByte(deadline, out b);

                if (result == ReadResult.Aborted)
                {
                    CancelTransfer("Transfer aborted");
                    return false;
                }
                if (result == ReadResult.Timeout)
                {
                    CancelTransfer("The receiver did not start the transfer");
                    return false;
                }

                if (b == NAK || b == CRC_REQUEST)
                {
                    useCrc = (b == CRC_REQUEST);
                    errorChecking = useCrc ? "CRC-16" : "Checksum";
                    rxBytes = 0;
                    return true;
                }
                if (b == CAN)
                {
                    CriticalError("Cancelled by the receiver");
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads until the block is full or the stream ends, pads the rest with 0x1A and returns
        /// the number of data bytes (0 at the end of the stream).
        /// </summary>
        private int FillBlock(byte[] data)
        {
            int count = 0;

            while (count < data.Length)
            {
                int readSize = dataStream.Read(data, count, data.Length - count);
                if (readSize <= 0) break;
                count += readSize;
            }

            for (int i = count; i < data.Length; i++)
                data[i] = PAD;

            return count;
        }

        /// <summary>
        /// Sends the block until the receiver acknowledges it. False once the transfer has ended
        /// with an error.
        /// </summary>
        private bool SendBlock(byte[] data, int dataLength)
        {
            int checkLength = useCrc ? 2 : 1;
            byte[] frame = new byte[3 + data.Length + checkLength];

            frame[0] = (data.Length == 1024) ? STX : SOH;
            frame[1] = (byte)packet;
            frame[2] = (byte)(255 - (byte)packet);
            Array.Copy(data, 0, frame, 3, data.Length);

            if (useCrc)
            {
                ushort crc = Crc16(data);
                frame[3 + data.Length] = (byte)(crc >> 8);
                frame[4 + data.Length] = (byte)crc;
            }
            else
            {
                byte sum = 0;
                foreach (byte b in data) sum += b;
                frame[3 + data.Length] = sum;
            }

            return SendUntilAcknowledged(frame, "block " + packet);
        }

        /// <summary>
        /// EOT is repeated until acknowledged, like a block.
        /// </summary>
        private bool SendEndOfTransmission()
        {
            return SendUntilAcknowledged(new byte[] { EOT }, "end of transmission");
        }

        private bool SendUntilAcknowledged(byte[] frame, string what)
        {
            while (true)
            {
                if (!myConnection.WriteDataSync(frame, abortEvent))
                {
                    CancelTransfer("Transfer aborted");
                    return false;
                }

                int deadline = Environment.TickCount + REPLY_TIMEOUT_MS;
                string error = null;

                while (error == null)
                {
                    byte b;
                    ReadResult result = ReadByte(deadline, out b);

                    if (result == ReadResult.Aborted)
                    {
                        CancelTransfer("Transfer aborted");
                        return false;
                    }

                    if (result == ReadResult.Timeout)
                        error = "No reply to " + what;
                    else if (b == ACK)
                        return true;
                    else if (b == NAK)
                        error = "The receiver rejected " + what;
                    else if (b == CAN)
                    {
                        CriticalError("Cancelled by the receiver");
                        return false;
                    }
                    // Anything else, such as a late 'C' start request, is ignored.
                }

                totalErrorCount++;
                consecutiveErrorCount++;
                lastErrorDescription = error;
                InvokeStatusChanged();

                if (consecutiveErrorCount >= MAX_TRIES)
                {
                    CancelTransfer("Too many errors: " + error);
                    return false;
                }
            }
        }

        /// <summary>
        /// Tells the receiver to stop (two CANs, best effort: the connection may be closed), then
        /// ends the transfer with the error.
        /// </summary>
        private void CancelTransfer(string errString)
        {
            if (myConnection.Connected)
                myConnection.WriteDataAsync(new byte[] { CAN, CAN });

            CriticalError(errString);
        }

        /// <summary>
        /// Takes the next received byte, waiting until the deadline (an Environment.TickCount
        /// value). Aborted when abortEvent is set, or when the connection has closed and no byte
        /// received before the close is left.
        /// </summary>
        private ReadResult ReadByte(int deadline, out byte b)
        {
            b = 0;

            while (rxBytes == 0)
            {
                if (abortEvent.WaitOne(0, false))
                    return ReadResult.Aborted;

                int remaining = deadline - Environment.TickCount;
                if (remaining <= 0)
                    return ReadResult.Timeout;

                // ReadDataSync has no timeout of its own, so it is given a handle that is set
                // when abortEvent is set or the time runs out. The handle is not disposed: a
                // callback already running may still set it.
                ManualResetEvent stopRead = new ManualResetEvent(false);
                RegisteredWaitHandle registration = ThreadPool.RegisterWaitForSingleObject(
                    abortEvent, delegate { stopRead.Set(); }, null, remaining, true);
                try
                {
                    rxBytes = myConnection.ReadDataSync(rxData, stopRead);
                    rxPos = 0;
                }
                finally
                {
                    registration.Unregister(null);
                }

                if (rxBytes == 0 && !myConnection.Connected)
                    return ReadResult.Aborted;
            }

            b = rxData[rxPos++];
            rxBytes--;
            return ReadResult.Byte;
        }

        /// <summary>
        /// CRC-16 as XMODEM uses it: polynomial 0x1021, initial value 0, most significant bit
        /// first, sent high byte first.
        /// </summary>
        private static ushort Crc16(byte[] data)
        {
            int crc = 0;

            foreach (byte b in data)
            {
                crc ^= b << 8;
                for (int i = 0; i < 8; i++)
                {
                    if ((crc & 0x8000) != 0)
                        crc = (crc << 1) ^ 0x1021;
                    else
                        crc <<= 1;
                }
            }

            return (ushort)crc;
        }

        public override string ToString()
        {
            return (BlockSize == XModemBlockSize.XModem_1K) ? "XMODEM-1K transfer" : "XMODEM transfer";
        }
    }
}
