// Stand-in for System.IO.Ports.SerialPort on Linux, where Mono's SerialPort raises no DataReceived
// and cannot open a pseudo-terminal. Open() opens the file that PortName names (COM3 is ./COM3, the
// link that stubs/serial_device.py makes); a reader thread keeps what arrives and raises DataReceived.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort : Component
    {
        FileStream stream;
        Thread reader;
        readonly List<byte> received = new List<byte>();

        public SerialPort(IContainer container)
        {
            container.Add(this);
        }

        public event SerialDataReceivedEventHandler DataReceived;
        public string PortName { get; set; } = "COM1";
        public int BaudRate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public Parity Parity { get; set; } = Parity.None;
        public StopBits StopBits { get; set; } = StopBits.One;
        public bool RtsEnable { get; set; }
        public bool DtrEnable { get; set; }
        public bool IsOpen { get; private set; }

        public int BytesToRead
        {
            get { lock (received) return received.Count; }
        }

        public void Open()
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("The port is already open.");
            }
            try
            {
                stream = new FileStream(PortName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }
            catch (Exception ex) when (!(ex is UnauthorizedAccessException))
            {
                throw new IOException("The port '" + PortName + "' does not exist.", ex);
            }
            IsOpen = true;
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start();
        }

        void ReadLoop()
        {
            byte[] buffer = new byte[4096];
            try
            {
                int length;
                while ((length = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (received)
                    {
                        received.AddRange(new ArraySegment<byte>(buffer, 0, length));
                    }
                    // This passes null event arguments, whereas the real SerialPort passes
                    // SerialDataReceivedEventArgs carrying an event type.
                    DataReceived?.Invoke(this, null);
                }
            }
            catch (IOException)
            {
            }
            IsOpen = false;
        }

        public void Close()
        {
            if (reader != null && reader != Thread.CurrentThread)
            {
                reader.Abort();
            }
            reader = null;
            stream?.Dispose();
            stream = null;
            IsOpen = false;
            lock (received) received.Clear();
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("The port is closed.");
            }
            stream.Write(buffer, offset, count);
            stream.Flush();
        }

        /// <summary>
        /// Returns 0 at once when nothing is buffered and also works on a closed port. The real
        /// Read blocks until data arrives or ReadTimeout passes, and throws
        /// InvalidOperationException when the port is closed.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                int length = Math.Min(count, received.Count);
                received.CopyTo(0, buffer, offset, length);
                received.RemoveRange(0, length);
                return length;
            }
        }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }
    }
}
