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
            this.ChartRealtime = new ZedGraph.ZedGraphControl();
            this.timer_FrmRealtimeSeries_1S = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // ChartRealtime
            // 
            this.ChartRealtime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartRealtime.Name = "ChartRealtime";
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
            this.ResumeLayout(false);

        }

        private ZedGraph.ZedGraphControl ChartRealtime;
        private System.Windows.Forms.Timer timer_FrmRealtimeSeries_1S;
    }
}
