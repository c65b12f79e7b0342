/*
 * Drives the realtime path end to end: the test writes frames onto the platform socket through
 * SendToProgram, which returns only once the program has handled each one, then reads the realtime
 * window's private controls, the Up, State and Down tables and the WebSocket broadcasts. Several
 * tests empty Up, State or the mail time first, because the fixture, the database and myState are
 * shared by every test in the collection, and tests run one at a time.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using cn.edu.allarel.obvavel.iot.data;
using cn.edu.allarel.obvavel.iot.form;
using cn.edu.allarel.obvavel.iot.state;
using Xunit;

namespace AHL_IoT.Tests
{
    /// <summary>
    /// The main window and the realtime window as the program starts them, against this test as
    /// the platform.
    /// </summary>
    [Collection("program")]
    public class RealtimeTests
    {
        private readonly ProgramFixture program;
        private readonly FrmMain main;

        public RealtimeTests(ProgramFixture program)
        {
            this.program = program;
            main = program.Main;
        }

        private TextBox[] boxes()
        {
            return ProgramFixture.Get<TextBox[]>(program.Realtime, "dTextbox");
        }

        private string box(string name)
        {
            // The text boxes follow the GW parameter order, so a parameter's index in the layout
            // is its box's index.
            return boxes()[main.g_commandsFrame["GW"].Parameter.FindIndex(p => p.name == name)].Text;
        }

        [Fact]
        public void StartReadsSettingsAddsColumnsBuildsCommandFramesAndOpensRealtimeWindow()
        {
            Assert.Equal("金葫芦IoT：终端数据监控", program.Ui(() => main.Text));
            DataTable up = main.sQLUp.ExecuteQueryReturnDT("select * from Up limit 0");
            // Up holds one column more than the 107 GW parameters.
            Assert.Equal(108, up.Columns.Count);
            Assert.Equal(13, main.sQLDevice.ExecuteQueryReturnDT("select * from Device limit 0").Columns.Count);
            FrameData gw = main.g_commandsFrame["GW"];
            Assert.Equal(107, gw.Parameter.Count);
            Assert.Equal(new[] { "cmd", "IMSI", "currentTime" }, gw.Parameter.Take(3).Select(p => p.name));
            Assert.True(program.Ui(() => program.Realtime.Visible && program.Realtime.MdiParent == main));
            // WaitFor retries for about 10 seconds (200 tries, 50 ms apart) until status item 3
            // starts with today's date.
            ProgramFixture.WaitFor(() => program.Ui(() => ProgramFixture.Get<StatusStrip>(main, "stbFrmMain").Items[3].Text).StartsWith(DateTime.Now.ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void ListensToThePlatformAndListsTheImsis()
        {
            // The fixture read three registrations from the program at start, in this order.
            Assert.Equal("460040000000001;460040000000002;460040000000003;", program.Registrations);
            ListBox list = ProgramFixture.Get<ListBox>(program.Realtime, "ListImsi");
            Assert.Equal(3, program.Ui(() => list.Items.Count));
            Assert.Equal("侦听面向终端数据的端口成功！", program.Ui(() => ProgramFixture.Get<StatusStrip>(main, "stbFrmMain").Items[1].Text));
        }

        [Fact]
        public void ReceivedFrameIsShownStoredBroadcastAndRaisesTheNodeAlert()
        {
            main.sQLUp.deleteAll();
            main.sQLUp.ExecuteNonQuery("delete from State");
            // Starts from no State row and no mail time, so the assertions below see only this
            // frame's effect.
            myState.lastsendmailtime = "";
            string now = ProgramFixture.Seconds(new DateTime(2026, 12, 13, 8, 30, 5));
            // Drops one pending message so the next one taken is this frame's broadcast.
            program.FromServer.TryTake(out _);
            // Node 2 reads 35, above its upper bound of 30, while node 1 keeps Frame's in-range
            // 25.5.
            program.SendToProgram(ProgramFixture.Imsi1, program.Frame(ProgramFixture.Imsi1, "currentTime=" + now, "nodetype2=84", "nodedata2=35", "upperbound2=30", "lowerbound2=10").structToByte());

            Assert.Equal(ProgramFixture.Imsi1, box("IMSI"));
            // mcuTemp is sent as 253 and shown in tenths as 25.3; currentTime, sent as seconds
            // since 1970, is shown as a date.
            Assert.Equal("25.3", box("mcuTemp"));
            Assert.Equal(new DateTime(2026, 12, 13, 8, 30, 5).ToString(), box("currentTime"));
            Assert.Equal(25.3f, ProgramFixture.Get<myControl.UserControl1>(program.Realtime, "TempControl11").CurValue);
            Assert.Equal(67m, ProgramFixture.Get<MeterControl.UCMeter>(program.Realtime, "ucMeter1").Value);

            DataTable up = main.sQLUp.select();
            Assert.Equal(1, up.Rows.Count);
            // The row keeps currentTime as yyyyMMddHHmmss text and mcuTemp unscaled as 253.
            Assert.Equal("20261213083005", up.Rows[0]["currentTime"]);
            Assert.Equal("253", up.Rows[0]["mcuTemp"]);
            Assert.Equal("35", up.Rows[0]["nodedata2"]);
            string recv;
            Assert.True(program.FromServer.TryTake(out recv, 5000));
            Assert.Equal("{\"command\":\"recv\",\"source\":\"460040000000001\",\"password\":\"\",\"value\":\"1\"}", recv);

            DataTable state = main.sQLUp.ExecuteQueryReturnDT("select * from State");
            Assert.Equal(1, state.Rows.Count);
            // The State date is today's from the clock, not the frame's 2026 time.
            Assert.Equal(new object[] { "F3", "GW0001", "2", "3", "0", "0", "0", "0", "0", "0", "0", "0", DateTime.Now.ToString("yyyyMMdd") }, state.Rows[0].ItemArray);
            Assert.NotEqual("", myState.lastsendmailtime);
            Assert.True(program.Ui(() => ProgramFixture.Get<Button>(program.Realtime, "BtnSend").Enabled));

            // A mail on the last day of last year does not hold back this year's.
            myState.lastsendmailtime = new DateTime(DateTime.Now.Year - 1, 12, 31, 23, 59, 0).ToString("yyyyMMddHHmm");
            // The mail time now reads the previous 31 December at 23:59, and this frame carries
            // the current time.
            program.SendToProgram(ProgramFixture.Imsi1, program.Frame(ProgramFixture.Imsi1, "nodetype2=84", "nodedata2=35", "upperbound2=30", "lowerbound2=10").structToByte());
            // A mail time starting with today shows the time was renewed.
            Assert.StartsWith(DateTime.Now.ToString("yyyyMMdd"), myState.lastsendmailtime);
        }

        [Fact]
        public void StoresFramesWhoseModulesReadNormallyOnly()
        {
            main.sQLUp.deleteAll();
            // Each of the four frames changes Frame's defaults in one way, and the bounds stay 10
            // and 30 in all, yet only the fourth, marked by mcuTemp 211, is stored even though its
            // 59.5 lies outside them.
            program.SendToProgram(ProgramFixture.Imsi1, program.Frame(ProgramFixture.Imsi1, "nodetype1=0").structToByte());
            program.SendToProgram(ProgramFixture.Imsi1, program.Frame(ProgramFixture.Imsi1, "nodedata1=90").structToByte());
            program.SendToProgram(ProgramFixture.Imsi1, program.Frame(ProgramFixture.Imsi1, "nodedata1=4").structToByte());
            program.SendToProgram(ProgramFixture.Imsi1, program.Frame(ProgramFixture.Imsi1, "mcuTemp=211", "nodedata1=59.5").structToByte());
            Assert.Equal(new[] { "211" }, main.sQLUp.select().Rows.Cast<DataRow>().Select(r => r["mcuTemp"]));
        }

        [Fact]
        public void SecondFrameOfTheDayUpdatesTheStateRowAndKeepsSeenNodes()
        {
            main.sQLUp.ExecuteNonQuery("delete from State");
            myState.lastsendmailtime = "";
            // Node 2 reads 7, within its bounds of 6 and 8; the mail time asserted below stays
            // empty.
            program.SendToProgram(ProgramFixture.Imsi1, program.Frame(ProgramFixture.Imsi1, "nodetype2=80", "nodedata2=7", "upperbound2=8", "lowerbound2=6").structToByte());
            program.SendToProgram(ProgramFixture.Imsi1, program.Frame(ProgramFixture.Imsi1, "gatewayaddr=F4").structToByte());

            DataTable state = main.sQLUp.ExecuteQueryReturnDT("select * from State");
            // Still one row although the second frame changes the gateway address to F4: the same
            // day's row is updated in place.
            Assert.Equal(1, state.Rows.Count);
            Assert.Equal(new object[] { "F4", "GW0001", "2", "1", "0" }, state.Rows[0].ItemArray.Take(5));
            Assert.Equal("", myState.lastsendmailtime);
        }

        [Fact]
        public void SendButtonRepliesWithTheShownValues()
        {
            program.SendToProgram(ProgramFixture.Imsi2, program.Frame(ProgramFixture.Imsi2, "mcuTemp=198", "signalPower=12").structToByte());
            // BtnSend replies to the IMSI shown, here Imsi2 from the frame just handled.
            program.Click(program.Realtime, "BtnSend_Click");

            var reply = program.ReadFromProgram();
            Assert.Equal(ProgramFixture.Imsi2, reply.Key);
            FrameData frame = main.g_commandsFrame["GW"].Clone();
            Assert.True(frame.byteToStruct(reply.Value));
            // The reply carries mcuTemp back as 198, not the 19.8 shown, and signalPower as 12.
            Assert.Equal(new[] { "GW", ProgramFixture.Imsi2, "198", "12" }, new[] { "cmd", "IMSI", "mcuTemp", "signalPower" }.Select(n => frame.Parameter.First(p => p.name == n).value));
        }

        [Fact]
        public void ClearEmptiesTheBoxesAndResetsTheGauges()
        {
            program.SendToProgram(ProgramFixture.Imsi1, program.Frame(ProgramFixture.Imsi1).structToByte());
            program.Click(program.Realtime, "button_clear_Click");

            // Every box is emptied, both gauges go to 0 and BtnSend is disabled.
            Assert.All(boxes(), b => Assert.Equal("", b.Text));
            Assert.Equal(0f, ProgramFixture.Get<myControl.UserControl1>(program.Realtime, "TempControl11").CurValue);
            Assert.Equal(0m, ProgramFixture.Get<MeterControl.UCMeter>(program.Realtime, "ucMeter1").Value);
            Assert.False(program.Ui(() => ProgramFixture.Get<Button>(program.Realtime, "BtnSend").Enabled));
        }

        [Fact]
        public void QueuedReplyIsSentByTheTimerAndLoggedInDown()
        {
            main.sQLDown.deleteAll();
            program.SendToProgram(ProgramFixture.Imsi1, program.Frame(ProgramFixture.Imsi1, "mcuTemp=240").structToByte());
            FrameData reply = program.Frame(ProgramFixture.Imsi1, "signalPower=5", "sendInterval=60");
            // The send command carries the whole parameter list of a GW frame as data, with this
            // IMSI as dest.
            string json = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(new { command = "send", source = "test", dest = ProgramFixture.Imsi1, password = "", data = reply.Parameter });
            Assert.Contains("SUCCESS", program.Ask(json));

            var sent = program.ReadFromProgram();
            Assert.Equal(ProgramFixture.Imsi1, sent.Key);
            FrameData frame = main.g_commandsFrame["GW"].Clone();
            Assert.True(frame.byteToStruct(sent.Value));
            // mcuTemp 240 comes from the frame received earlier, not from the 253 that Frame put
            // in the queued data, while signalPower 5 and sendInterval 60 do come from the queued
            // data.
            Assert.Equal(new[] { "240", "5", "60" }, new[] { "mcuTemp", "signalPower", "sendInterval" }.Select(n => frame.Parameter.First(p => p.name == n).value));
            // The Down row is polled for, up to about 10 seconds.
            ProgramFixture.WaitFor(() => main.sQLDown.count() == 1);
            Assert.Equal("60", main.sQLDown.select().Rows[0]["sendInterval"]);
        }

        [Fact]
        public void BackupOnDaysTenTwentyAndThirty()
        {
            string table = "Up_" + DateTime.Now.ToString("yyyyMMdd");
            // Drops today's backup table first so that only this frame can create it.
            main.sQLUp.ExecuteNonQuery("drop table if exists " + table);
            program.SendToProgram(ProgramFixture.Imsi1, program.Frame(ProgramFixture.Imsi1).structToByte());
            System.Threading.Thread.Sleep(1500);
            int tables = main.sQLUp.ExecuteQueryReturnDT("select * from information_schema.tables where table_name = '" + table + "'").Rows.Count;
            // The table exists after the frame only when the day of month is 10, 20 or 30; on day
            // 31, 31 % 10 is 1 and none is expected.
            Assert.Equal(DateTime.Now.Day % 10 == 0 ? 1 : 0, tables);
        }
    }
}
