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
            this.LabelIMSI = new System.Windows.Forms.Label();
            this.ComboBoxIMSI = new System.Windows.Forms.ComboBox();
            this.ChartHistory = new ZedGraph.ZedGraphControl();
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
            this.ChartHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartHistory.Name = "ChartHistory";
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
            this.Padding = new System.Windows.Forms.Padding(0, 45, 0, 0);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "金葫芦IoT:历史曲线";
            this.Load += new System.EventHandler(this.FrmHistorySeries_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label LabelIMSI;
        private System.Windows.Forms.ComboBox ComboBoxIMSI;
        private ZedGraph.ZedGraphControl ChartHistory;
    }
}
