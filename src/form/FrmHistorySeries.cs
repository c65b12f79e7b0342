using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace cn.edu.allarel.obvavel.iot.form
{
    /// <summary>
    /// 历史曲线: the chip temperature and signal power of one IMSI's stored frames, the IMSI chosen
    /// from those stored in Up.
    /// </summary>
    public partial class FrmHistorySeries : Form
    {
        FrmMain frmMain;

        public FrmHistorySeries(FrmMain frmMain)
        {
            InitializeComponent();
            this.frmMain = frmMain;
        }

        private void FrmHistorySeries_Load(object sender, EventArgs e)
        {
            DataTable dt = frmMain.sQLUp.selectIMSIlist();
            for (int i = 0; i < dt.Rows.Count; i++)
                ComboBoxIMSI.Items.Add(dt.Rows[i]["IMSI"].ToString().Trim());
            // Choosing the first IMSI draws its curve through SelectedIndexChanged.
            if (ComboBoxIMSI.Items.Count > 0)
                ComboBoxIMSI.SelectedIndex = 0;
            frmMain.SetToolStripUserOperText("运行状态: 历史曲线, 共" + ComboBoxIMSI.Items.Count + "个IMSI");
        }

        private void ComboBoxIMSI_SelectedIndexChanged(object sender, EventArgs e)
        {
            fillChart(ChartHistory, frmMain.sQLUp.selectIMSI(ComboBoxIMSI.SelectedItem.ToString()));
        }

        /// <summary>
        /// Draws the rows' mcuTemp in degrees (253 shows as 25.3) and signalPower against their
        /// currentTime. Rows without a number are left out.
        /// </summary>
        public static void fillChart(ZedGraphControl chart, DataTable dt)
        {
            GraphPane pane = chart.GraphPane;
            PointPairList temp = new PointPairList(), power = new PointPairList();
            List<string> times = new List<string>();
            double t, p;
            foreach (DataRow row in dt.Rows)
            {
                times.Add(row["currentTime"].ToString());
                if (double.TryParse(row["mcuTemp"].ToString(), out t))
                    temp.Add(times.Count, t / 10);
                if (double.TryParse(row["signalPower"].ToString(), out p))
                    power.Add(times.Count, p);
            }
            pane.CurveList.Clear();
            pane.AddCurve("芯片温度(℃)", temp, Color.Red, SymbolType.Circle);
            pane.AddCurve("信号强度", power, Color.Blue, SymbolType.Square);
            pane.Title.IsVisible = false;
            pane.XAxis.Title.Text = "发送时间";
            pane.YAxis.Title.Text = "芯片温度(℃) / 信号强度";
            pane.XAxis.Type = AxisType.Text;
            pane.XAxis.Scale.TextLabels = times.ToArray();
            chart.AxisChange();
            chart.Invalidate();
        }
    }
}
