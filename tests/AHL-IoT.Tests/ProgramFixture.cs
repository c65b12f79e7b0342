using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using cn.edu.allarel.obvavel.iot.data;
using cn.edu.allarel.obvavel.iot.form;
using WebSocketSharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AHL_IoT.Tests
{
    /// <summary>
    /// The program as it starts: FrmMain on its own UI thread, loaded from src/04_Resource, with
    /// this fixture listening as the cloud platform on the AHL.xml address and a WebSocket client
    /// on the program's service.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        public const string Imsi1 = "460040000000001", Imsi2 = "460040000000002";
        public FrmMain Main;
        public FrmRealtimeData Realtime;
        public string Registrations = "";
        public WebSocket Client;
        public BlockingCollection<string> FromServer = new BlockingCollection<string>();
        private NetworkStream platform;
        private int received;

        public ProgramFixture()
        {
            // FrmMain_Load reads StartupPath/../../04_Resource, StartupPath being the test host's.
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            string resource = Path.GetFullPath(Path.Combine(Application.StartupPath, "../../04_Resource"));
            Directory.CreateDirectory(resource);
            foreach (string file in Directory.GetFiles(Path.Combine(repo, "src/04_Resource")))
                File.Copy(file, Path.Combine(resource, Path.GetFileName(file)), true);

            TcpListener listener = new TcpListener(IPAddress.Loopback, 20010);
            listener.Start();
            ManualResetEvent loaded = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Main = new FrmMain();
                Main.Load += (s, e) => loaded.Set();
                Application.Run(Main);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            platform = listener.AcceptTcpClient().GetStream();
            listener.Stop();
            Assert.True(loaded.WaitOne(60000));
            Realtime = Main.frmRealtimeData;
            Realtime.DeviceDataEvent += (imsi, data) => Interlocked.Increment(ref received);
            for (int i = 0; i < 3; i++)
                Registrations += ReadFromProgram().Key + ";";

            Client = new WebSocket("ws://127.0.0.1:20011/wsServices");
            Client.OnMessage += (s, e) => FromServer.Add(e.Data);
            Client.Connect();
        }

        /// <summary>
        /// A frame of the program's command layout with the given values; the rest are 0 or empty.
        /// Node 1 is an infrared sensor reading 25.5 in [10, 30] unless the values say otherwise.
        /// </summary>
        public FrameData Frame(string imsi, params string[] values)
        {
            FrameData frame = Main.g_commandsFrame["GW"].Clone();
            string[] defaults = { "cmd=GW", "IMSI=" + imsi, "currentTime=" + Seconds(DateTime.Now), "mcuTemp=253", "signalPower=67",
                "gatewayaddr=F3", "gatewayhardaddr=GW0001", "nodetype1=71", "nodedata1=25.5", "upperbound1=30", "lowerbound1=10" };
            foreach (FrameData.ParameterInfo p in frame.Parameter)
                p.value = p.type.Contains("[") ? "" : "0";
            foreach (string pair in defaults.Concat(values))
                frame.Parameter.First(p => p.name == pair.Split('=')[0]).value = pair.Split('=')[1];
            return frame;
        }

        public static string Seconds(DateTime time)
        {
            return ((ulong)(time - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
        }

        /// <summary>
        /// Sends a frame as the platform does and waits until the program has handled it.
        /// </summary>
        public void SendToProgram(string imsi, byte[] frame)
        {
            byte[] msg = new byte[17 + frame.Length];
            Encoding.ASCII.GetBytes(imsi, 0, 15, msg, 0);
            msg[15] = (byte)(frame.Length >> 8);
            msg[16] = (byte)frame.Length;
            frame.CopyTo(msg, 17);
            int expected = received + 1;
            platform.Write(msg, 0, msg.Length);
            // IoT_recv detaches itself from the event while it runs and attaches again at its end.
            WaitFor(() => received >= expected && Get<Delegate>(Realtime.hciCom, "DataReceivedEvent") != null);
        }

        /// <summary>
        /// The next message from the program to the platform: its IMSI and frame.
        /// </summary>
        public System.Collections.Generic.KeyValuePair<string, byte[]> ReadFromProgram()
        {
            platform.ReadTimeout = 10000;
            byte[] head = read(17);
            return new System.Collections.Generic.KeyValuePair<string, byte[]>(Encoding.ASCII.GetString(head, 0, 15), read(head[15] << 8 | head[16]));
        }

        private byte[] read(int n)
        {
            byte[] buf = new byte[n];
            for (int got = 0, r; got < n; got += r)
                Assert.NotEqual(0, r = platform.Read(buf, got, n - got));
            return buf;
        }

        /// <summary>
        /// Sends a command to the WebSocket service and returns the next message whose command is
        /// not the broadcast "recv".
        /// </summary>
        public string Ask(string json)
        {
            while (FromServer.TryTake(out _)) { }
            Client.Send(json);
            string reply;
            do
                Assert.True(FromServer.TryTake(out reply, 10000), "no reply to " + json);
            while (reply.Contains("\"recv\""));
            return reply;
        }

        public T Ui<T>(Func<T> f)
        {
            return (T)Main.Invoke(f);
        }

        public void Ui(Action f)
        {
            Main.Invoke(f);
        }

        /// <summary>
        /// Calls a private handler of a window on the UI thread, as a click does.
        /// </summary>
        public void Click(object form, string handler)
        {
            Ui(() => form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty }));
        }

        public static T Get<T>(object o, string field)
        {
            Type type = o as Type ?? o.GetType();
            return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o is Type ? null : o);
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(50);
            Assert.True(condition());
        }

        public void Dispose()
        {
            Client.Close();
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
