using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace cn.edu.allarel.obvavel.iot.util
{
    /// <summary>
    /// The link to the cloud platform at HCIComTarget ("host:port"). Both ways a message is 15
    /// ASCII digits of IMSI, a 2-byte big-endian length N, then N bytes of frame. An empty message
    /// from this side registers its IMSI.
    /// </summary>
    public class HCICom
    {
        public string HCIComTarget;

        public delegate void DataReceived();

        /// <summary>
        /// Raised once a message is queued, on the thread that called Init (the UI thread) while
        /// the reader thread waits: Windows Forms under Mono draws from one thread only.
        /// </summary>
        public event DataReceived DataReceivedEvent;

        private NetworkStream stream;
        private SynchronizationContext ui;
        private Queue<KeyValuePair<string, byte[]>> received = new Queue<KeyValuePair<string, byte[]>>();

        /// <summary>
        /// Connects, registers each IMSI and starts the reader thread: 0 on success, 1 on failure.
        /// </summary>
        public int Init(string[] imsi)
        {
            try
            {
                string[] target = HCIComTarget.Split(':');
                stream = new TcpClient(target[0], int.Parse(target[1])).GetStream();
                foreach (string item in imsi)
                {
                    if (Send(item, new byte[0]) != 0)
                        return 1;
                }
                ui = SynchronizationContext.Current ?? new SynchronizationContext();
                new Thread(readLoop) { IsBackground = true }.Start();
                return 0;
            }
            catch
            {
                return 1;
            }
        }

        private void readLoop()
        {
            try
            {
                while (true)
                {
                    byte[] head = readBytes(17);
                    byte[] buf = readBytes(head[15] << 8 | head[16]);
                    lock (received)
                        received.Enqueue(new KeyValuePair<string, byte[]>(Encoding.ASCII.GetString(head, 0, 15), buf));
                    ui.Send(_ => DataReceivedEvent?.Invoke(), null);
                }
            }
            catch (Exception)
            {
                // The platform closed the link.
            }
        }

        private byte[] readBytes(int n)
        {
            byte[] buf = new byte[n];
            for (int got = 0, r; got < n; got += r)
            {
                r = stream.Read(buf, got, n - got);
                if (r == 0)
                    throw new IOException("connection closed");
            }
            return buf;
        }

        /// <summary>
        /// Takes the oldest queued message; false when none is queued.
        /// </summary>
        public bool Read(ref string imsi, ref byte[] buf)
        {
            lock (received)
            {
                if (received.Count == 0)
                    return false;
                KeyValuePair<string, byte[]> item = received.Dequeue();
                imsi = item.Key;
                buf = item.Value;
                return true;
            }
        }

        /// <summary>
        /// Writes one message: 0 on success, 1 on failure.
        /// </summary>
        public int Send(string imsi, byte[] buf)
        {
            try
            {
                byte[] msg = new byte[17 + buf.Length];
                Encoding.ASCII.GetBytes(imsi, 0, 15, msg, 0);
                msg[15] = (byte)(buf.Length >> 8);
                msg[16] = (byte)buf.Length;
                buf.CopyTo(msg, 17);
                lock (this)
                    stream.Write(msg, 0, msg.Length);
                return 0;
            }
            catch
            {
                return 1;
            }
        }
    }
}
