/*
 * Exercises the windows opened from FrmMain's menu on rows written straight into storage with
 * insertFrame, without the platform. Each test empties Up in the constructor, so row positions
 * count from 1; open disposes the window held in a FrmMain field and clicks its menu handler to
 * get a fresh one, and private handlers and fields are reached through the fixture's Click and
 * Get. The history window is read as its mcuTemp box plus its 1-based position, and the curve
 * windows through the Y values of their ZedGraph curves.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using cn.edu.allarel.obvavel.iot.data;
using ZedGraph;
using cn.edu.allarel.obvavel.iot.form;
using Xunit;

namespace AHL_IoT.Tests
{
    /// <summary>
    /// The windows that FrmMain's menu opens, on rows stored with insertFrame.
    /// </summary>
    [Collection("program")]
    public class WindowsTests
    {
        private readonly ProgramFixture program;
        private readonly FrmMain main;

        public WindowsTests(ProgramFixture program)
        {
            this.program = program;
            main = program.Main;
            // xUnit builds a new instance for each test, so each one starts from an empty Up.
            main.sQLUp.deleteAll();
        }

        private void store(string imsi, int mcuTemp, int signalPower = 50)
        {
            // mcuTemp is stored in tenths: 211 is shown as 21.1.
            main.sQLUp.insertFrame(program.Frame(imsi, "mcuTemp=" + mcuTemp, "signalPower=" + signalPower));
        }

        /// <summary>
        /// Opens a window anew from its menu item, as it loads its rows when first shown.
        /// </summary>
        private T open<T>(string menuHandler, string field) where T : Form
        {
            // The ?. covers a window not yet created; disposing first makes the click build and
            // load a new one.
            program.Ui(() => ProgramFixture.Get<T>(main, field)?.Dispose());
            program.Click(main, menuHandler);
            // Read after the click, so this is the window just opened.
            return ProgramFixture.Get<T>(main, field);
        }

        /// <summary>
        /// Clicks a history button and returns the mcuTemp box and the position then shown.
        /// </summary>
        private string history(FrmHistoryData history, string handler)
        {
            program.Click(history, handler);
            TextBox[] boxes = ProgramFixture.Get<TextBox[]>(history, "dLibTextbox");
            // Box 3 holds mcuTemp, the fourth GW parameter after cmd, IMSI and currentTime.
            return boxes[3].Text + "@" + ProgramFixture.Get<int>(history, "rowCount");
        }

        /// <summary>
        /// The Y values of a curve: 0 the temperature, 1 the signal power.
        /// </summary>
        private static double[] points(ZedGraphControl chart, int curve)
        {
            IPointList list = chart.GraphPane.CurveList[curve].Points;
            return Enumerable.Range(0, list.Count).Select(i => list[i].Y).ToArray();
        }

        [Fact]
        public void HistoryBrowsesLatestPreviousNextEarliestAndFiltersByImsi()
        {
            store(ProgramFixture.Imsi1, 211);
            store(ProgramFixture.Imsi2, 212);
            store(ProgramFixture.Imsi1, 213);
            FrmHistoryData history = open<FrmHistoryData>("mnuHistoryData_Click", "frmHistoryData");

            // Traced over 211, 212 and 213: the newest is at 3, Pre goes to 2, Next back to 3 and
            // a second Next stays at 3; BtnLastFrm goes to the earliest at 1, and Pre there stays
            // at 1.
            Assert.Equal("21.3@3", this.history(history, "BtnNewFrm_Click"));
            Assert.Equal("21.2@2", this.history(history, "BtnPre_Click"));
            Assert.Equal("21.3@3", this.history(history, "BtnNext_Click"));
            Assert.Equal("21.3@3", this.history(history, "BtnNext_Click"));
            Assert.Equal("21.1@1", this.history(history, "BtnLastFrm_Click"));
            Assert.Equal("21.1@1", this.history(history, "BtnPre_Click"));

            ComboBox imsi = ProgramFixture.Get<ComboBox>(history, "ComboBoxSearchIMSI");
            // The filter lists ALL, then each stored IMSI once.
            Assert.Equal(new object[] { "ALL", ProgramFixture.Imsi1, ProgramFixture.Imsi2 }, program.Ui(() => imsi.Items.Cast<object>().ToArray()));
            program.Ui(() => imsi.SelectedItem = ProgramFixture.Imsi2);
            // With Imsi2 chosen only its one row is browsed, so its position is 1 and Next stays
            // there.
            Assert.Equal("21.2@1", this.history(history, "BtnNewFrm_Click"));
            Assert.Equal("21.2@1", this.history(history, "BtnNext_Click"));

            // A frame of a second command layout replaces the rows of the first.
            main.g_commandsFrame["GX"] = main.g_commandsFrame["GW"].Clone();
            try
            {
                main.sQLUp.insertFrame(program.Frame(ProgramFixture.Imsi2, "cmd=GX", "mcuTemp=214"));
                // The new GX row is position 2 within Imsi2, after the GW row at 1.
                Assert.Equal("21.4@2", this.history(history, "BtnNewFrm_Click"));
                Assert.Equal("21.2@1", this.history(history, "BtnPre_Click"));
                // The panel holds one control per parameter, 107 for the GX layout cloned from GW.
                Assert.Equal(107, program.Ui(() => ProgramFixture.Get<Control>(history, "FlowPanelHistory").Controls.Count));
            }
            finally
            {
                // GX is removed even when an assertion fails, as g_commandsFrame is shared by all
                // tests.
                main.g_commandsFrame.Remove("GX");
            }
        }

        [Fact]
        public void HistoryDeletesOneWithTheFilterOnThenBrowsesTheRest()
        {
            store(ProgramFixture.Imsi1, 211);
            store(ProgramFixture.Imsi2, 212);
            store(ProgramFixture.Imsi1, 213);
            store(ProgramFixture.Imsi2, 214);
            FrmHistoryData history = open<FrmHistoryData>("mnuHistoryData_Click", "frmHistoryData");
            ComboBox imsi = ProgramFixture.Get<ComboBox>(history, "ComboBoxSearchIMSI");
            // Imsi1 has 211 and 213.
            program.Ui(() => imsi.SelectedItem = ProgramFixture.Imsi1);

            // Deleting with the filter on drops 213, as the remaining rows show, and leaves 211
            // shown at position 1.
            Assert.Equal("21.1@1", this.history(history, "BtnDeleteOne_Click"));
            Assert.Equal("21.1@1", this.history(history, "BtnNext_Click"));
            Assert.Equal(new[] { "211", "212", "214" }, main.sQLUp.select().Rows.Cast<DataRow>().Select(r => r["mcuTemp"]));

            // Removing Imsi1's last row also removes it from the filter list.
            this.history(history, "BtnDeleteOne_Click");
            Assert.Equal(new object[] { "ALL", ProgramFixture.Imsi2 }, program.Ui(() => imsi.Items.Cast<object>().ToArray()));
            program.Ui(() => imsi.SelectedItem = ProgramFixture.Imsi2);
            Assert.Equal("21.2@1", this.history(history, "BtnPre_Click"));
        }

        [Fact]
        public void HistoryClearsTheDatabaseWhenConfirmed()
        {
            main.sQLDown.deleteAll();
            store(ProgramFixture.Imsi1, 211);
            FrmHistoryData history = open<FrmHistoryData>("mnuHistoryData_Click", "frmHistoryData");
            MethodInfo clear = typeof(FrmHistoryData).GetMethod("BtnDeleteAll_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            // BeginInvoke rather than Invoke: the handler's question box is modal and would block
            // a synchronous call until answered.
            main.BeginInvoke((Action)(() => clear.Invoke(history, new object[] { history, EventArgs.Empty })));
            Form question = null;
            // The question is found among the open forms by its type name.
            ProgramFixture.WaitFor(() => (question = program.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox")))) != null);
            // Setting DialogResult to Yes closes the box as a click on Yes would.
            program.Ui(() => question.DialogResult = DialogResult.Yes);

            ProgramFixture.WaitFor(() => main.sQLUp.count() == 0);
            Assert.Equal(new object[] { "ALL" }, program.Ui(() => ProgramFixture.Get<ComboBox>(history, "ComboBoxSearchIMSI").Items.Cast<object>().ToArray()));

            // With nothing left to show, the latest frame and the write find no frame.
            program.Click(history, "BtnNewFrm_Click");
            program.Click(history, "BtnWriteDown_Click");
            // The write fails with this status text and stores nothing in Down.
            Assert.Equal("写入失败，文本框中的数据有误", program.Ui(() => ProgramFixture.Get<StatusStrip>(main, "stbFrmMain").Items[0].Text));
            Assert.Equal(0, main.sQLDown.count());
        }

        [Fact]
        public void HistoryWritesTheShownFrameIntoDown()
        {
            main.sQLDown.deleteAll();
            store(ProgramFixture.Imsi2, 215);
            FrmHistoryData history = open<FrmHistoryData>("mnuHistoryData_Click", "frmHistoryData");
            program.Click(history, "BtnNewFrm_Click");
            program.Click(history, "BtnWriteDown_Click");

            DataTable down = main.sQLDown.select();
            Assert.Equal(1, down.Rows.Count);
            Assert.Equal(ProgramFixture.Imsi2, down.Rows[0]["IMSI"]);
            // The Down row copies the shown frame's IMSI and its unscaled mcuTemp.
            Assert.Equal("215", down.Rows[0]["mcuTemp"]);
        }

        [Fact]
        public void RealtimeCurveShowsTheLastThirtyRows()
        {
            // Rows 0 to 31 get mcuTemp 200 to 231 and signalPower 0 to 31.
            for (int i = 0; i < 32; i++)
                store(ProgramFixture.Imsi1, 200 + i, i);
            FrmRealtimeSeries series = open<FrmRealtimeSeries>("mnuRealTimeLine_Click", "frmRealtimeSeries");
            ZedGraphControl chart = ProgramFixture.Get<ZedGraphControl>(series, "ChartRealtime");

            // The curve holds the last 30 rows, 2 to 31: temperatures 20.2 to 23.1, rounded to
            // strip float error.
            Assert.Equal(Enumerable.Range(2, 30).Select(i => 20 + i / 10.0), program.Ui(() => points(chart, 0).Select(y => Math.Round(y, 1)).ToArray()));
            // The last signal point is 31, from the newest row.
            Assert.Equal(31.0, program.Ui(() => points(chart, 1).Last()));
            store(ProgramFixture.Imsi1, 299);
            // The open window picks up the new row without being reopened; WaitFor polls up to
            // about 10 seconds.
            ProgramFixture.WaitFor(() => program.Ui(() => points(chart, 0).Last()) == 29.9);
        }

        [Fact]
        public void HistoryCurveRedrawsForTheChosenImsi()
        {
            store(ProgramFixture.Imsi1, 211);
            store(ProgramFixture.Imsi2, 222);
            store(ProgramFixture.Imsi2, 223);
            FrmHistorySeries series = open<FrmHistorySeries>("mnuHistoryLine_Click", "frmHistorySeries");
            ZedGraphControl chart = ProgramFixture.Get<ZedGraphControl>(series, "ChartHistory");
            ComboBox imsi = ProgramFixture.Get<ComboBox>(series, "ComboBoxIMSI");

            program.Ui(() => imsi.SelectedItem = ProgramFixture.Imsi1);
            // Choosing an IMSI redraws curve 0 with only that IMSI's rows, oldest first.
            Assert.Equal(new[] { 21.1 }, program.Ui(() => points(chart, 0)));
            program.Ui(() => imsi.SelectedItem = ProgramFixture.Imsi2);
            Assert.Equal(new[] { 22.2, 22.3 }, program.Ui(() => points(chart, 0)));
        }

        [Fact]
        public void DeviceGridSavesAddedChangedAndDeletedRows()
        {
            main.sQLDevice.deleteAll();
            foreach (string row in new[] { ProgramFixture.Imsi1 + "=10", ProgramFixture.Imsi2 + "=20" })
            {
                FrameData device = main.g_frmStruct0.Clone();
                // Device rows get only IMSI and sendInterval; every other value is empty.
                device.Parameter.ForEach(p => p.value = p.name == "IMSI" ? row.Split('=')[0] : p.name == "sendInterval" ? row.Split('=')[1] : "");
                main.sQLDevice.insertFrame(device);
            }
            FrmDeviceConfig config = open<FrmDeviceConfig>("mnuProBasePara_Click", "frmDeviceConfig");
            Assert.True(program.Ui(() => config.Visible));
            DataTable grid = ProgramFixture.Get<DataTable>(config, "dt");
            DataGridView view = ProgramFixture.Get<DataGridView>(config, "GridDevice");

            program.Ui(() =>
            {
                // Three edits before saving: row 0's interval changed to 15, the second row
                // deleted from the bound table, and the grid's last, empty row filled as a new
                // device.
                view.Rows[0].Cells["sendInterval"].Value = "15";
                grid.Rows[1].Delete();
                DataGridViewRow empty = view.Rows[view.Rows.Count - 1];
                empty.Cells["IMSI"].Value = "460040000000003";
                empty.Cells["sendInterval"].Value = "30";
            });
            // The second save finds only the empty row that the reload put back.
            foreach (int save in new[] { 1, 2 })
            {
                program.Click(config, "BtnSave_Click");
                // Sorted, so the check doesn't depend on the order Device returns rows.
                Assert.Equal(new[] { "460040000000001=15", "460040000000003=30" }, main.sQLDevice.select().Rows.Cast<DataRow>().Select(r => r["IMSI"] + "=" + r["sendInterval"]).OrderBy(s => s));
            }
        }
    }
}
