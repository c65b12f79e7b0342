/*
 * Tests the WebSocket command handling by storing frames in the database, sending a JSON command
 * through the fixture's Ask, and checking the deserialized reply. Every test shares the fixture's
 * main window and its database, and the xUnit collection keeps these tests from running in
 * parallel. The store helper builds a frame for an IMSI with mcuTemp, currentTime and any extra
 * name=value pairs. The value helper reads one named entry from a reply's parameter list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using cn.edu.allarel.obvavel.iot.form;
using Xunit;

namespace AHL_IoT.Tests
{
    /// <summary>
    /// The WebSocket service as the realtime window serves it, answering from rows stored with
    /// insertFrame.
    /// </summary>
    [Collection("program")]
    public class WsServicesTests
    {
        private readonly ProgramFixture program;
        private readonly FrmMain main;
        private readonly JavaScriptSerializer json = new JavaScriptSerializer();

        public WsServicesTests(ProgramFixture program)
        {
            this.program = program;
            main = program.Main;
            // xUnit builds a new instance for each test, so clearing here gives every test an
            // empty table. Without it, earlier rows would change counts such as totalRows.
            main.sQLUp.deleteAll();
        }

        private dynamic ask(string command, string value)
        {
            // The anonymous object's property names become the JSON keys command, source, password
            // and value. The reply is deserialized into nested dictionaries and object arrays,
            // which the tests read with indexers.
            return json.DeserializeObject(program.Ask(json.Serialize(new { command, source = "test", password = "", value })));
        }

        private void store(string imsi, int mcuTemp, DateTime time, params string[] values)
        {
            // A return of -1 from insertFrame fails the test at once, before any reply is checked.
            Assert.NotEqual(-1, main.sQLUp.insertFrame(program.Frame(imsi, new[] { "mcuTemp=" + mcuTemp, "currentTime=" + ProgramFixture.Seconds(time) }.Concat(values).ToArray())));
        }

        private static string value(dynamic parameters, string name)
        {
            // Returns the first entry whose name matches, or null if none does.
            foreach (dynamic p in parameters)
                if (p["name"] == name)
                    return p["value"];
            return null;
        }

        [Fact]
        public void AskAnswersTheNumberedRowAndZeroForTheLast()
        {
            store(ProgramFixture.Imsi1, 201, new DateTime(2026, 1, 2, 3, 4, 5));
            store(ProgramFixture.Imsi2, 202, DateTime.Now);

            // Value "1" selects the first stored row. Value "0" selects the last one, which is row
            // 2 of 2 here.
            dynamic first = ask("ask", "1");
            Assert.Equal("reAsk", first["command"]);
            Assert.Equal(1, first["currentRow"]);
            Assert.Equal(2, first["totalRows"]);
            Assert.Equal("201", value(first["data"], "mcuTemp"));
            Assert.Equal(ProgramFixture.Seconds(new DateTime(2026, 1, 2, 3, 4, 5)), value(first["data"], "currentTime"));
            dynamic last = ask("ask", "0");
            Assert.Equal(2, last["currentRow"]);
            Assert.Equal(ProgramFixture.Imsi2, value(last["data"], "IMSI"));
        }

        [Fact]
        public void AskImsiWithValueAnswersAllRowsOfThatImsi()
        {
            store(ProgramFixture.Imsi1, 201, DateTime.Now);
            store(ProgramFixture.Imsi2, 202, DateTime.Now);
            store(ProgramFixture.Imsi1, 203, DateTime.Now);

            dynamic reply = ask("askIMSI", ProgramFixture.Imsi1);
            Assert.Equal("reAskimsi", reply["command"]);
            // Only the Imsi1 rows come back, in stored order: 201, then 203.
            Assert.Equal(new[] { "201", "203" }, ((object[])reply["dataResult"]).Select(r => value(r, "mcuTemp")));
            // An IMSI with no stored rows gets the error value NOT COMMAND 2.
            Assert.Equal("NOT COMMAND 2", ask("askIMSI", "460049999999999")["value"]);
        }

        [Fact]
        public void AskHtyAnswersTheNewestTenOfAnImsi()
        {
            // Stores twelve rows one second apart, with mcuTemp 200 to 211 and signalPower 40 to
            // 51.
            for (int i = 0; i < 12; i++)
                store(ProgramFixture.Imsi1, 200 + i, new DateTime(2026, 5, 1, 0, 0, i), "signalPower=" + (40 + i));

            dynamic reply = ask("askHty", ProgramFixture.Imsi1);
            Assert.Equal("reAskHty", reply["command"]);
            Assert.Equal(12, reply["totalRows"]);
            // The newest ten come first, 211 down to 202, while totalRows still counts all 12.
            // Index 0 is the row at second 11, so its time reads 20260501000011 and its signal
            // power reads 51.
            Assert.Equal(Enumerable.Range(0, 10).Select(i => (211 - i).ToString()), ((object[])reply["temp"]).Cast<string>());
            Assert.Equal("20260501000011", ((object[])reply["time"])[0]);
            Assert.Equal("51", ((object[])reply["signalpower"])[0]);
        }

        [Fact]
        public void AskImsiAnswersTheStoredImsis()
        {
            store(ProgramFixture.Imsi1, 201, DateTime.Now);
            store(ProgramFixture.Imsi2, 202, DateTime.Now);
            store(ProgramFixture.Imsi1, 203, DateTime.Now);

            dynamic reply = ask("askImsi", "");
            Assert.Equal("reAskIMSI", reply["command"]);
            Assert.Equal(3, reply["totalRows"]);
            // Sorting on s != "手动输入" puts that fixed entry first, since false orders before true,
            // and then sorts the IMSIs. This way the server's own order does not matter.
            Assert.Equal(new[] { "手动输入", ProgramFixture.Imsi1, ProgramFixture.Imsi2 }, ((object[])reply["imsilist"]).Cast<string>().OrderBy(s => s != "手动输入").ThenBy(s => s));
        }

        [Fact]
        public void UpdateRunningTimeStoresNow()
        {
            dynamic reply = ask("updaterunningtime", "");
            Assert.Equal("rerunningtime", reply["command"]);
            // Current Unix seconds. The reply's timestamp must fall within the five seconds up to
            // now.
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            Assert.InRange(long.Parse(reply["timestamp"]), now - 5, now);
            // The RunningTime table must hold exactly one row, whose first column equals the
            // returned timestamp.
            Assert.Equal(new object[] { reply["timestamp"] }, main.sQLUp.ExecuteQueryReturnDT("select * from RunningTime").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void WarningsPerDayCountsOutOfBoundReadingsOfEachEarlierDay()
        {
            DateTime yesterday = DateTime.Now.AddDays(-1), before = DateTime.Now.AddDays(-3);
            store(ProgramFixture.Imsi1, 201, yesterday, "nodedata1=35", "nodetype2=84", "nodedata2=5", "upperbound2=30", "lowerbound2=10");
            store(ProgramFixture.Imsi1, 201, before, "nodedata1=35");
            store(ProgramFixture.Imsi1, 201, before);
            store(ProgramFixture.Imsi1, 201, DateTime.Now, "nodedata1=35");

            dynamic reply = ask("warningsperday", "");
            Assert.Equal("rewarningsperday", reply["command"]);
            object[] days = reply["data"];
            Assert.Equal(7, days.Length);
            // Index 0 is yesterday, with 2 from its single row: nodedata1=35 and nodedata2=5
            // against bounds 10 to 30. Index 2 is three days ago, with 1; the row there without
            // node data adds nothing. Today's row falls outside the seven earlier days.
            Assert.Equal(new[] { "2", "0", "1", "0", "0", "0", "0" }, days.Select(d => ((dynamic)d)["num"]).Cast<string>());
            // Maps Sunday=0 to 7 and Monday=1 to 1. For example, Sunday gives (0+6)%7+1 = 7.
            int weekOfYesterday = ((int)yesterday.DayOfWeek + 6) % 7 + 1;
            Assert.Equal(weekOfYesterday.ToString(), ((dynamic)days[0])["week"]);
        }

        [Fact]
        public void ErrorRepliesForTextThatIsNotJsonAndForAnUnknownCommand()
        {
            // Text that is not JSON gets a status reply carrying NOT COMMAND 1, and an unknown
            // command gets NOT COMMAND 4.
            Assert.Equal("{\"command\":\"status\",\"source\":\"CS-Monitor\",\"password\":\"\",\"value\":\"NOT COMMAND 1\"}", program.Ask("not json"));
            Assert.Equal("NOT COMMAND 4", ask("dance", "")["value"]);
        }
    }
}
