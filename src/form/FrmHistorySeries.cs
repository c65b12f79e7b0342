using System;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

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
        public static void fillChart(Chart chart, DataTable dt)
        {
            Series temp = chart.Series["mcuTemp"];
            Series power = chart.Series["signalPower"];
            temp.Points.Clear();
            power.Points.Clear();
            double t, p;
            foreach (DataRow row in dt.Rows)
            {
                string time = row["currentTime"].ToString();
                if (double.TryParse(row["mcuTemp"].ToString(), out t))
                    temp.Points.AddXY(time, t / 10);
                if (double.TryParse(row["signalPower"].ToString(), out p))
                    power.Points.AddXY(time, p);
            }
        }
    }
}
