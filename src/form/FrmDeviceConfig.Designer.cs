namespace cn.edu.allarel.obvavel.iot.form
{
    partial class FrmDeviceConfig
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
            this.GridDevice = new System.Windows.Forms.DataGridView();
            this.BindingSourceDevice = new System.Windows.Forms.BindingSource(this.components);
            this.BtnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.GridDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BindingSourceDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // GridDevice
            // 
            this.GridDevice.AllowUserToAddRows = false;
            this.GridDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridDevice.Location = new System.Drawing.Point(0, 0);
            this.GridDevice.Name = "GridDevice";
            this.GridDevice.Size = new System.Drawing.Size(968, 360);
            this.GridDevice.TabIndex = 0;
            // 
            // BtnSave
            // 
            this.BtnSave.Font = new System.Drawing.Font("黑体", 12F);
            this.BtnSave.Location = new System.Drawing.Point(843, 367);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(120, 45);
            this.BtnSave.TabIndex = 1;
            this.BtnSave.Text = "保存";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // FrmDeviceConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 418);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.GridDevice);
            this.Font = new System.Drawing.Font("黑体", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDeviceConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "金葫芦IoT:基本参数";
            this.Load += new System.EventHandler(this.FrmDeviceConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BindingSourceDevice)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView GridDevice;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.BindingSource BindingSourceDevice;
    }
}
