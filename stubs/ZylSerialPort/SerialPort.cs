// A small stand-in for the commercial serial-port component, which can't be had here. It holds only
// what SerialConnection calls. It opens the device path (a serial device or a pty) as a file with
// FileStream, once for reading and once for writing, and reads it on its own thread, raising
// DataReceived with each block and ReadError when a read fails or the device goes away. Writes go
// straight to the file. The line settings (baud rate, data bits, parity, stop bits, flow control, DTR
// and RTS) are kept as values and NOT applied to the device.
// The reading thread waits in poll() on the device and on a pipe, because Mono's FileStream.Read on a
// tty does not return when the stream is closed; Close writes to the pipe to wake the thread. For
// the same reason writes are non-blocking and wait in poll, so Close also ends a write that the
// device does not take.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace ZylSerialPort
{
    /// <summary>
    /// Sent with the connection events; it carries nothing here.
    /// </summary>
    public class ConnectionEventArgs : EventArgs
    {
    }

    /// <summary>
    /// One block of received bytes.
    /// </summary>
    public class DataEventArgs : EventArgs
    {
        private byte[] data;

        public DataEventArgs(byte[] data)
        {
            this.data = data;
        }

        /// <summary>
        /// The received bytes; the array holds exactly the block.
        /// </summary>
        public byte[] Data
        {
            get { return data; }
        }
    }

    /// <summary>
    /// Sent with the line-status events; it carries nothing here.
    /// </summary>
    public class LineStatusEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A serial port opened as a file. Set Port and the line settings, then Open.
    /// </summary>
    public class SerialPort
    {
        private const int RX_BUFF_LEN = 4096;
        private const short POLLIN = 1;
        private const short POLLOUT = 4;
        private const int EINTR = 4;
        private const int EAGAIN = 11;
        private const int F_GETFL = 3;
        private const int F_SETFL = 4;
        private const int O_NONBLOCK = 0x800;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);

        [DllImport("libc", SetLastError = true)]
        private static extern int pipe(int[] fds);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buf, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        private static extern int close(int fd);

        [DllImport("libc", SetLastError = true)]
        private static extern int fcntl(int fd, int cmd, int arg);

        private FileStream readStream;
        private FileStream writeStream;
        private Thread readThread;
        // wakePipe[0] is polled by the reading thread; Close writes a byte to wakePipe[1].
        private int[] wakePipe = new int[2];
        private volatile bool closing;

        /// <summary>
        /// The device path, e.g. /dev/ttyUSB0.
        /// </summary>
        public string Port { get; set; }

        // Kept, not applied.
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public string Parity { get; set; }
        public string StopBits { get; set; }
        public string FlowControl { get; set; }
        public bool Dtr { get; set; }
        public bool Rts { get; set; }

        /// <summary>
        /// Raised on the reading thread with each block read.
        /// </summary>
        public event DataEventHandler DataReceived;

        /// <summary>
        /// Raised on the reading thread when a read fails or the device closes; reading then stops.
        /// Not raised for a Close.
        /// </summary>
        public event ReadErrorHandler ReadError;

        /// <summary>
        /// Opens the device and starts reading. Throws when the device cannot be opened.
        /// </summary>
        public void Open()
        {
            FileStream rs = new FileStream(Port, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            FileStream ws;
            try
            {
                ws = new FileStream(Port, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            }
            catch
            {
                rs.Close();
                throw;
            }
            if (pipe(wakePipe) != 0)
            {
                rs.Close();
                ws.Close();
                throw new IOException("Cannot create a pipe, error " + Marshal.GetLastWin32Error() + ".");
            }
            int writeFd = ws.SafeFileHandle.DangerousGetHandle().ToInt32();
            fcntl(writeFd, F_SETFL, fcntl(writeFd, F_GETFL, 0) | O_NONBLOCK);
            readStream = rs;
            writeStream = ws;
            closing = false;
            readThread = new Thread(ReadThreadFunction);
            readThread.Name = "Serial port reader";
            readThread.IsBackground = true;
            readThread.Start();
        }

        /// <summary>
        /// Stops the reading thread and closes the device. It may be called from a ReadError handler.
        /// </summary>
        public void Close()
        {
            // Only the first caller closes: a read error may close the port on the reading thread
            // while another thread closes it too, and the pipe must not be closed twice.
            Thread t = Interlocked.Exchange(ref readThread, null);
            if (t == null)
                return;
            closing = true;
            write(wakePipe[1], new byte[1], (IntPtr)1);
            // From a ReadError handler the reading thread is this one; it stops once the handler returns.
            if (t != Thread.CurrentThread)
                t.Join();
            readStream.Close();
            writeStream.Close();
            close(wakePipe[0]);
            close(wakePipe[1]);
        }

        /// <summary>
        /// Writes the bytes to the device; this blocks while the device does not take them.
        /// </summary>
        public void Write(byte[] data, int offset, int count)
        {
            int fd = writeStream.SafeFileHandle.DangerousGetHandle().ToInt32();
            byte[] rest = new byte[count];
            Buffer.BlockCopy(data, offset, rest, 0, count);
            PollFd[] fds = new PollFd[2];
            fds[0].fd = fd;
            fds[0].events = POLLOUT;
            fds[1].fd = wakePipe[0];
            fds[1].events = POLLIN;

            while (count > 0)
            {
                // The write side is non-blocking, so a device that takes no more data is waited
                // for in poll, which Close wakes through the pipe.
                fds[0].revents = 0;
                fds[1].revents = 0;
                if (poll(fds, 2, -1) < 0)
                {
                    if (Marshal.GetLastWin32Error() == EINTR)
                        continue;
                    throw new IOException("Waiting to write to " + Port + " failed.");
                }
                if (fds[1].revents != 0)
                    throw new IOException("The serial port " + Port + " was closed.");

                int written = write(fd, rest, (IntPtr)count).ToInt32();
                if (written < 0)
                {
                    int err = Marshal.GetLastWin32Error();
                    if (err == EAGAIN || err == EINTR)
                        continue;
                    throw new IOException("Writing to " + Port + " failed, error " + err + ".");
                }
                count -= written;
                Buffer.BlockCopy(rest, written, rest, 0, count);
            }
        }

        private void ReadThreadFunction()
        {
            byte[] buff = new byte[RX_BUFF_LEN];
            PollFd[] fds = new PollFd[2];
            fds[0].fd = readStream.SafeFileHandle.DangerousGetHandle().ToInt32();
            fds[0].events = POLLIN;
            fds[1].fd = wakePipe[0];
            fds[1].events = POLLIN;

            while (true)
            {
                fds[0].revents = 0;
                fds[1].revents = 0;
                if (poll(fds, 2, -1) < 0)
                {
                    int err = Marshal.GetLastWin32Error();
                    // The runtime's signals (e.g. for garbage collection) interrupt poll.
                    if (err == EINTR)
                        continue;
                    RaiseReadError(new IOException("Waiting for serial data failed, error " + err + "."));
                    return;
                }
                if (fds[1].revents != 0 || closing)
                    return;

                int count;
                try
                {
                    // poll reported data or a hang-up, so this does not block.
                    count = readStream.Read(buff, 0, RX_BUFF_LEN);
                    if (count == 0)
                        throw new IOException("The serial device " + Port + " has closed.");
                }
                catch (Exception e)
                {
                    RaiseReadError(e);
                    return;
                }

                byte[] block = new byte[count];
                Buffer.BlockCopy(buff, 0, block, 0, count);
                DataEventHandler handler = DataReceived;
                if (handler != null)
                    handler(this, new DataEventArgs(block));
            }
        }

        private void RaiseReadError(Exception e)
        {
            ReadErrorHandler handler = ReadError;
            if (!closing && handler != null)
                handler(e);
        }
    }
}
