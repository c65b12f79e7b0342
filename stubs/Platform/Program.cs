// Stand-in for the cloud platform that links terminals to the monitor: it accepts the program on
// host:port, records the IMSIs it registers, forwards each stdin line "IMSI HEX" to it as a
// message and prints each message from it as "IMSI HEX".
// A message, both ways: 15 ASCII digits of IMSI, a 2-byte big-endian length N, N bytes of frame.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Platform
{
    class Program
    {
        static NetworkStream stream;
        static HashSet<string> registered = new HashSet<string>();

        static void Main(string[] args)
        {
            string[] target = args[0].Split(':');
            TcpListener listener = new TcpListener(IPAddress.Parse(target[0]), int.Parse(target[1]));
            listener.Start();
            Console.WriteLine("listening on " + args[0]);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (registered)
                    {
                        stream = client.GetStream();
                        registered.Clear();
                    }
                    new Thread(() => receive(client.GetStream())) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] parts = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length != 2 || parts[0].Length != 15)
                {
                    Console.WriteLine("expected: IMSI HEX");
                    continue;
                }
                lock (registered)
                {
                    if (!registered.Contains(parts[0]))
                    {
                        Console.WriteLine(parts[0] + " is not registered");
                        continue;
                    }
                    byte[] frame = new byte[parts[1].Length / 2];
                    for (int i = 0; i < frame.Length; i++)
                        frame[i] = Convert.ToByte(parts[1].Substring(2 * i, 2), 16);
                    byte[] msg = new byte[17 + frame.Length];
                    Encoding.ASCII.GetBytes(parts[0], 0, 15, msg, 0);
                    msg[15] = (byte)(frame.Length >> 8);
                    msg[16] = (byte)frame.Length;
                    frame.CopyTo(msg, 17);
                    stream.Write(msg, 0, msg.Length);
                    Console.WriteLine("sent " + frame.Length + " bytes to " + parts[0]);
                }
            }
        }

        /// <summary>
        /// Reads the program's messages: an empty one registers its IMSI, the others are printed.
        /// </summary>
        static void receive(NetworkStream from)
        {
            try
            {
                while (true)
                {
                    byte[] head = read(from, 17);
                    byte[] frame = read(from, head[15] << 8 | head[16]);
                    string imsi = Encoding.ASCII.GetString(head, 0, 15);
                    if (frame.Length == 0)
                    {
                        lock (registered)
                            registered.Add(imsi);
                        Console.WriteLine("registered " + imsi);
                    }
                    else
                        Console.WriteLine(imsi + " " + BitConverter.ToString(frame).Replace("-", ""));
                }
            }
            catch (Exception)
            {
                Console.WriteLine("program disconnected");
            }
        }

        static byte[] read(NetworkStream from, int n)
        {
            byte[] buf = new byte[n];
            for (int got = 0, r; got < n; got += r)
            {
                r = from.Read(buf, got, n - got);
                if (r == 0)
                    throw new Exception("closed");
            }
            return buf;
        }
    }
}
