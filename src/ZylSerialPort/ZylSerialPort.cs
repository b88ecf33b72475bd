/*
 * Declares callback delegates: read errors pass only the exception, while connection, data and
 * line-status events pass the sender and event args.
 */
using System;
using System.Windows.Forms;

namespace ZylSerialPort {
    public delegate void ReadErrorHandler(Exception ex);
    public delegate void ConnectionEventHandler(object sender, ConnectionEventArgs e);
    public delegate void DataEventHandler(object sender, DataEventArgs e);
    public delegate void LineStatusEventHandler(object sender, LineStatusEventArgs e);
}
