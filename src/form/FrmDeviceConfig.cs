using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using cn.edu.allarel.obvavel.iot.data;

namespace cn.edu.allarel.obvavel.iot.form
{
    /// <summary>
    /// 基本参数: the Device table (the frame0 fields of AHL.xml) in an editable grid. Save writes
    /// the added, changed and deleted rows back; a changed row is stored anew under a new ID. The
    /// grid ends in an empty row of the table for adding one; an added row left empty is not stored.
    /// </summary>
    public partial class FrmDeviceConfig : Form
    {
        FrmMain frmMain;
        DataTable dt;

        public FrmDeviceConfig(FrmMain frmMain)
        {
            InitializeComponent();
            this.frmMain = frmMain;
        }

        private void FrmDeviceConfig_Load(object sender, EventArgs e)
        {
            dt = frmMain.sQLDevice.select();
            dt.Rows.Add(dt.NewRow());
            BindingSourceDevice.DataSource = dt;
            GridDevice.DataSource = BindingSourceDevice;
            GridDevice.Columns["ID"].ReadOnly = true;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            GridDevice.EndEdit();
            BindingSourceDevice.EndEdit();
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Added && row.ItemArray.All(v => v.ToString() == ""))
                    continue;
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Modified)
                    frmMain.sQLDevice.deleteRow(Convert.ToInt32(row["ID", DataRowVersion.Original]));
                if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                {
                    FrameData frame = frmMain.g_frmStruct0.Clone();
                    frame.dataRowToStruct(row);
                    if (frmMain.sQLDevice.insertFrame(frame) < 0)
                    {
                        frmMain.SetToolStripUserOperText("运行状态: 基本参数保存失败");
                        return;
                    }
                }
            }
            FrmDeviceConfig_Load(sender, e);
            GridDevice.Focus();
            frmMain.SetToolStripUserOperText("运行状态: 基本参数已保存");
        }
    }
}
