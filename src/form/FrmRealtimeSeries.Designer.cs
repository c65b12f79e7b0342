namespace cn.edu.allarel.obvavel.iot.form
{
    partial class FrmRealtimeSeries
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.ChartRealtime = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.timer_FrmRealtimeSeries_1S = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ChartRealtime)).BeginInit();
            this.SuspendLayout();
            // 
            // ChartRealtime
            // 
            chartArea1.Name = "ChartArea1";
            this.ChartRealtime.ChartAreas.Add(chartArea1);
            this.ChartRealtime.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.ChartRealtime.Legends.Add(legend1);
            this.ChartRealtime.Name = "ChartRealtime";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.LegendText = "芯片温度(℃)";
            series1.Name = "mcuTemp";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Legend = "Legend1";
            series2.LegendText = "信号强度";
            series2.Name = "signalPower";
            this.ChartRealtime.Series.Add(series1);
            this.ChartRealtime.Series.Add(series2);
            this.ChartRealtime.TabIndex = 0;
            // 
            // timer_FrmRealtimeSeries_1S
            // 
            this.timer_FrmRealtimeSeries_1S.Enabled = true;
            this.timer_FrmRealtimeSeries_1S.Interval = 1000;
            this.timer_FrmRealtimeSeries_1S.Tick += new System.EventHandler(this.timer_FrmRealtimeSeries_1S_Tick);
            // 
            // FrmRealtimeSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 418);
            this.Controls.Add(this.ChartRealtime);
            this.Font = new System.Drawing.Font("黑体", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRealtimeSeries";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "金葫芦IoT:实时曲线";
            // The chart is drawn at once, then reloaded by the timer.
            this.Load += new System.EventHandler(this.timer_FrmRealtimeSeries_1S_Tick);
            ((System.ComponentModel.ISupportInitialize)(this.ChartRealtime)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataVisualization.Charting.Chart ChartRealtime;
        private System.Windows.Forms.Timer timer_FrmRealtimeSeries_1S;
    }
}
