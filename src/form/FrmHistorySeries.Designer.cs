namespace cn.edu.allarel.obvavel.iot.form
{
    partial class FrmHistorySeries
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.LabelIMSI = new System.Windows.Forms.Label();
            this.ComboBoxIMSI = new System.Windows.Forms.ComboBox();
            this.ChartHistory = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.ChartHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelIMSI
            // 
            this.LabelIMSI.AutoSize = true;
            this.LabelIMSI.Location = new System.Drawing.Point(12, 15);
            this.LabelIMSI.Name = "LabelIMSI";
            this.LabelIMSI.Size = new System.Drawing.Size(89, 20);
            this.LabelIMSI.TabIndex = 0;
            this.LabelIMSI.Text = "选择IMSI：";
            // 
            // ComboBoxIMSI
            // 
            this.ComboBoxIMSI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxIMSI.Location = new System.Drawing.Point(110, 11);
            this.ComboBoxIMSI.Name = "ComboBoxIMSI";
            this.ComboBoxIMSI.Size = new System.Drawing.Size(232, 28);
            this.ComboBoxIMSI.TabIndex = 1;
            this.ComboBoxIMSI.SelectedIndexChanged += new System.EventHandler(this.ComboBoxIMSI_SelectedIndexChanged);
            // 
            // ChartHistory
            // 
            chartArea1.Name = "ChartArea1";
            this.ChartHistory.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.ChartHistory.Legends.Add(legend1);
            this.ChartHistory.Location = new System.Drawing.Point(0, 45);
            this.ChartHistory.Name = "ChartHistory";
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
            this.ChartHistory.Series.Add(series1);
            this.ChartHistory.Series.Add(series2);
            this.ChartHistory.Size = new System.Drawing.Size(960, 370);
            this.ChartHistory.TabIndex = 2;
            // 
            // FrmHistorySeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 418);
            this.Controls.Add(this.ChartHistory);
            this.Controls.Add(this.ComboBoxIMSI);
            this.Controls.Add(this.LabelIMSI);
            this.Font = new System.Drawing.Font("黑体", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHistorySeries";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "金葫芦IoT:历史曲线";
            this.Load += new System.EventHandler(this.FrmHistorySeries_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ChartHistory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label LabelIMSI;
        private System.Windows.Forms.ComboBox ComboBoxIMSI;
        private System.Windows.Forms.DataVisualization.Charting.Chart ChartHistory;
    }
}
