using System;
using System.Windows.Forms;

namespace cn.edu.allarel.obvavel.iot.form
{
    /// <summary>
    /// 实时曲线: the chip temperature and signal power of the last 30 frames in Up, reloaded by a
    /// 1 s timer.
    /// </summary>
    public partial class FrmRealtimeSeries : Form
    {
        FrmMain frmMain;

        public FrmRealtimeSeries(FrmMain frmMain)
        {
            InitializeComponent();
            this.frmMain = frmMain;
        }

        private void timer_FrmRealtimeSeries_1S_Tick(object sender, EventArgs e)
        {
            FrmHistorySeries.fillChart(ChartRealtime, frmMain.sQLUp.ExecuteQueryReturnDT(
                "select * from (select ID, currentTime, mcuTemp, signalPower from Up order by ID desc limit 30) last30 order by ID"));
        }
    }
}
