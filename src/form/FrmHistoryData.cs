/*
 * Lets the user page through frames stored by frmMain.sQLUp one row at a time, either all rows or
 * those of one IMSI, and shows each row's fields in textboxes built from the FrameData template
 * for that row's cmd. dt holds the rows being browsed, and rowCount is the 1-based position of the
 * shown row. Every navigation, filter and delete handler changes these two and then calls
 * updateDLibText. That method clamps the position, rebuilds the layout through createLabel only
 * when the cmd changes, and fills the boxes. BtnWriteDown_Click goes the other way: it copies the
 * box texts into the template and inserts it through frmMain.sQLDown.
 */
using cn.edu.allarel.obvavel.iot.data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace cn.edu.allarel.obvavel.iot.form
{
    public partial class FrmHistoryData : Form
    {

        /// <summary>
        /// Supplies sQLUp (the browsed table), sQLDown (the write target), the g_commandsFrame
        /// templates keyed by cmd, and the status bar text.
        /// </summary>
        FrmMain frmMain;
        /// <summary>
        /// Rows currently browsed: the whole table, or only one IMSI's rows when a filter is
        /// chosen.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// 1-based index into dt of the shown row; 0 is only seen after a clear, and updateDLibText
        /// raises it to 1.
        /// </summary>
        private int rowCount = 0;
        /// <summary>
        /// Upper bound used by the clamp in updateDLibText, kept equal to the size of the browsed
        /// set.
        /// </summary>
        private int rowCountSum = 0;

        /// <summary>
        /// Index i of each array belongs to Parameter[i] of the template for currentCmd.
        /// </summary>
        private TextBox[] dLibTextbox;      //textbox parameter[i]
        private System.Windows.Forms.Label[] dLibLabel;        // label i for displaying name
        private Panel[] dLibPanel;

        /// <summary>
        /// cmd the current layout was built for; it starts empty, so the first shown frame always
        /// builds one.
        /// </summary>
        private string currentCmd = "";
        private string newCmd = "";

        public FrmHistoryData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor leaves frmMain null, and Load reads it, so the form has to
        /// be created through this overload.
        /// </summary>
        public FrmHistoryData(FrmMain frmMain) : this()
        {
            this.frmMain = frmMain;
        }
        private void FrmHistoryData_Load(object sender, EventArgs e)
        {
            // The property is static, so it turns the cross-thread check off for every control in
            // the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;         //在“跨线程”获取的操作控件不加加这行代码会报错

            // Set values
            dt = frmMain.sQLUp.select();
            // The bound comes from count() here rather than from dt, so the first display shows
            // the last row of the whole table.
            rowCountSum = frmMain.sQLUp.count();


            rowCount = rowCountSum;
            updateDLibText();
            ComboBoxSearchIMSI.Items.Add("ALL");
            // Setting the index from -1 to 0 raises SelectedIndexChanged, so the filter handler
            // reloads dt and resets both counters before the IMSI loop runs.
            ComboBoxSearchIMSI.SelectedIndex = 0;
            // Adds each distinct trimmed IMSI once, in the order of its first row in dt.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (!ComboBoxSearchIMSI.Items.Contains(dt.Rows[i]["IMSI"].ToString().Trim()))
                {
                    ComboBoxSearchIMSI.Items.Add(dt.Rows[i]["IMSI"].ToString().Trim());
                }
            }
        }


        private void BtnNewFrm_Click(object sender, EventArgs e)
        {
            // The list has no selected item once the database is cleared or the selected IMSI's
            // last frame is deleted, and that is read as "ALL".
            string txt_search = ComboBoxSearchIMSI.SelectedItem == null ? "ALL" : ComboBoxSearchIMSI.SelectedItem.ToString();
            if (txt_search == "ALL")
                dt = frmMain.sQLUp.select();
            else
                dt = frmMain.sQLUp.selectNeed("IMSI", txt_search);
            // Jumps to the last row of the reloaded set, and makes the bound match that set's
            // size.
            rowCount = dt.Rows.Count;
            rowCountSum = rowCount;
            updateDLibText();
        }

        private void BtnPre_Click(object sender, EventArgs e)
        {
            // No bounds check here: on row 1, Previous gives 0, and updateDLibText clamps it back
            // to 1; Next past the end is clamped the same way.
            rowCount--;
            updateDLibText();
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            rowCount++;
            updateDLibText();
        }

        private void BtnLastFrm_Click(object sender, EventArgs e)
        {
            // Row 1 is the first row of dt, which the button labels as the earliest frame.
            rowCount = 1;
            updateDLibText();
        }

        private void BtnWriteDown_Click(object sender, EventArgs e)
        {
            string cmd;

            try
            {
                // With no frame shown, the boxes are missing or empty, and this fails like bad
                // text below.
                cmd = dLibTextbox[0].Text;
                // An unknown cmd throws KeyNotFoundException, which the catch below reports. The
                // template is filled in place, so the values written stay in g_commandsFrame
                // afterwards.
                FrameData commandFrmStruct = frmMain.g_commandsFrame[cmd];

                for (int i = 0; i < commandFrmStruct.Parameter.Count; i++)
                {
                    if (commandFrmStruct.Parameter[i].name == "currentTime")
                    {
                        // currentTime is taken from the clock, not the box: seconds from the 1970
                        // epoch, passed through ToLocalTime, to the current time plus 8 hours.
                        System.DateTime unixstart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                        ulong tmpTime = (ulong)(System.DateTime.Now.AddHours(+8) - unixstart).TotalSeconds;     // 获取是“UTC+8T”
                        commandFrmStruct.Parameter[i].value = tmpTime.ToString();
                    }
                    else if (commandFrmStruct.Parameter[i].name == "mcuTemp")
                    {
                        string temp = dLibTextbox[i].Text;
                        // Undoes the decimal point added on display: "25.3" has Remove(2, 1)
                        // applied and becomes "253".
                        temp = temp.Remove(temp.Length - 2, 1);

                        commandFrmStruct.Parameter[i].value = temp;
                    }
                    else
                    {
                        // Both branches end with the box text as the value.
                        if (commandFrmStruct.Parameter[i].type == "byte[]")
                        {
                            commandFrmStruct.Parameter[i].value = "";
                            commandFrmStruct.Parameter[i].value = dLibTextbox[i].Text;
                        }
                        else
                        {
                            commandFrmStruct.Parameter[i].value = dLibTextbox[i].Text;
                        }

                    }
                }
                // Each click inserts one more frame; nothing here checks for an earlier identical
                // one.
                frmMain.sQLDown.insertFrame(commandFrmStruct);
            }
            catch
            {
                frmMain.SetToolStripUserOperText("写入失败，文本框中的数据有误");
            }
        }

        private void BtnDeleteOne_Click(object sender, EventArgs e)
        {
            // rowCount is 0 after a clear, and dt is empty once every row is gone, so either
            // condition means there is nothing to delete.
            if (rowCount == 0 || dt == null || dt.Rows.Count == 0)
            {
                frmMain.SetToolStripUserOperText("无可供删除的记录");
            }
            else
            {
                // rowCount is 1-based, so the shown row is at rowCount - 1; its IMSI is read
                // before the row is deleted.
                string imsi = dt.Rows[rowCount - 1]["IMSI"].ToString().Trim();    // 获取删改记录的“IMSI”
                frmMain.sQLUp.deleteRow(Convert.ToInt32(dt.Rows[rowCount - 1]["ID"]));        // 从数据库删啦
                // Under a filter, or with nothing selected, the set is reloaded by the deleted
                // row's IMSI, which matches the filter whenever one is chosen.
                if (ComboBoxSearchIMSI.SelectedItem != null && ComboBoxSearchIMSI.SelectedItem.ToString() == "ALL")
                    dt = frmMain.sQLUp.select();
                else
                    dt = frmMain.sQLUp.selectNeed("IMSI", imsi);           // 更新历史 记录数据

                // Deleting the last row of five leaves four, so the view steps back to row 4;
                // otherwise the same index now shows the row that followed the deleted one.
                if (rowCount > dt.Rows.Count)
                {
                    rowCount--;
                }
                // Once no rows are left for this IMSI, its entry is taken out of the filter list,
                // with the filter handler off: Mono raises SelectedIndexChanged on removing the
                // selected item, and Windows does not.
                DataTable imsiRows = frmMain.sQLUp.selectNeed("IMSI", imsi);
                // Removing the selected entry leaves SelectedItem null, which BtnNewFrm and this
                // method treat as the whole table.
                ComboBoxSearchIMSI.SelectedIndexChanged -= new EventHandler(ComboBoxSearchIMSISelectedIndexChanged);
                if (imsiRows.Rows.Count == 0)
                    ComboBoxSearchIMSI.Items.Remove(imsi);
                ComboBoxSearchIMSI.SelectedIndexChanged += new EventHandler(ComboBoxSearchIMSISelectedIndexChanged);

                // rowCountSum is reloaded as the row count of dt, the rows now browsed.
                rowCountSum = dt.Rows.Count;                                  // 更新计数
                updateDLibText();
            }

        }

        private void BtnDeleteAll_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("此操作将清空数据库中所有数据，请问是否执行该操作？", "提示", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {
                // Zeroing rowCount makes BtnDeleteOne refuse until a handler reloads the counters.
                rowCount = 0;
                rowCountSum = rowCount;
                frmMain.sQLUp.deleteAll();
                if (dLibTextbox != null)
                {
                    // The boxes and currentCmd are kept, so the old layout stays on screen with
                    // blank text.
                    for (int i = 0; i < dLibTextbox.Count(); i++)     // 将之前显示的所有数据置空
                    {
                        dLibTextbox[i].Text = "";
                    }
                }
                dt = frmMain.sQLUp.select();
                // "ALL" is added back without being selected, so SelectedItem stays null until the
                // user picks an entry.
                ComboBoxSearchIMSI.Items.Clear();
                ComboBoxSearchIMSI.Items.Add("ALL");
                frmMain.SetToolStripUserOperText("数据库已空！");
            }
            else if (dr == DialogResult.No)
            {
                frmMain.SetToolStripUserOperText("已取消清空数据库操作！");
            }
        }

        private void ComboBoxSearchIMSISelectedIndexChanged(object sender, EventArgs e)
        {
            // Any new choice, including re-selecting "ALL", reloads dt and jumps to the last row
            // of that set.
            string txt_search = ComboBoxSearchIMSI.SelectedItem.ToString();
            if (txt_search == "ALL")
            {
                dt = frmMain.sQLUp.select();
            }
            else
            {
                dt = frmMain.sQLUp.selectNeed("IMSI", txt_search);           // 更新历史 记录数据
            }

            rowCount = dt.Rows.Count;
            rowCountSum = rowCount;
            updateDLibText();
        }

        private void createLabel(Object frame1)
        {
            // The argument has to be a FrameData, or the cast throws before anything is cleared.
            FrameData tmp    = (FrameData)frame1;

            // The rows of the previous layout are taken out first.
            FlowPanelHistory.Controls.Clear();
            if (tmp.Parameter.Count > 0)        // Have Datas need to display
            {
                // New arrays replace the old ones, sized to this template's parameter count, so
                // index i stays aligned with Parameter[i].
                dLibTextbox = new TextBox[tmp.Parameter.Count];
                dLibLabel = new System.Windows.Forms.Label[tmp.Parameter.Count];
                dLibPanel = new Panel[tmp.Parameter.Count];

                FlowPanelHistory.BackColor = Color.AliceBlue;


                for (int i = 0; i < tmp.Parameter.Count; i++)
                {
                    try
                    {
                        dLibPanel[i] = new Panel();                     // panel i
                        // Each row is a 300-pixel panel holding a 120-pixel right-aligned label
                        // and a 180-pixel box, and the FlowLayoutPanel wraps these rows across its
                        // width.
                        dLibPanel[i].Width = 300;
                        dLibPanel[i].Height = 25;

                        dLibLabel[i] = new System.Windows.Forms.Label();                    // label i for displaying name
                        dLibLabel[i].Width = 120;
                        dLibLabel[i].Height = 25;
                        dLibLabel[i].Font = new Font("宋体", 10.8f, FontStyle.Bold);
                        dLibLabel[i].TextAlign = ContentAlignment.MiddleRight;
                        dLibLabel[i].Text = tmp.Parameter[i].otherName;

                        dLibTextbox[i] = new TextBox();//textbox parameter[i]
                        dLibTextbox[i].Width = 180;
                        dLibTextbox[i].Height = 25;
                        dLibTextbox[i].Font = new Font("宋体", 10.8f, FontStyle.Bold);
                        // A new panel's Left is 0, so the box sits at x = 120, just right of the
                        // label.
                        dLibTextbox[i].Left = dLibPanel[i].Left + 120;
                        dLibTextbox[i].ForeColor = Color.White;
                        // The back colour encodes the parameter's type; an unlisted type keeps the
                        // default colour with white text.
                        switch (tmp.Parameter[i].type)
                        {
                            case "uint_8":
                            case "int_8":
                            case "byte":
                            case "sbyte":
                                dLibTextbox[i].BackColor = Color.Red;
                                break;
                            case "uint_16":
                            case "int_16":
                            case "short":
                            case "ushort":
                                dLibTextbox[i].BackColor = Color.Orange;
                                break;
                            case "uint_32":
                            case "int_32":
                            case "int":
                            case "uint":
                                dLibTextbox[i].BackColor = Color.Yellow;
                                dLibTextbox[i].ForeColor = Color.Black;
                                break;
                            case "uint_64":
                            case "int_64":
                            case "long":
                            case "ulong":
                                dLibTextbox[i].BackColor = Color.Green;
                                break;
                            case "float":
                                dLibTextbox[i].BackColor = Color.Cyan;
                                break;
                            case "double":
                                dLibTextbox[i].BackColor = Color.DarkBlue;
                                break;
                            case "uint_8[]":
                            case "byte[]":
                                dLibTextbox[i].BackColor = Color.Purple;
                                break;
                            default:
                                // Catches sized arrays such as "byte[8]" or "uint_8[16]", which
                                // the exact cases miss.
                                if (tmp.Parameter[i].type.Contains("byte[") || tmp.Parameter[i].type.Contains("uint_8["))
                                {
                                    dLibTextbox[i].BackColor = Color.Purple;
                                }
                                break;
                        }
                        // Read parameters are greyed and disabled, overriding the type colour;
                        // BtnWriteDown_Click still copies their text.
                        if (tmp.Parameter[i].wr=="read")
                        {
                            dLibTextbox[i].BackColor = Color.LightGray;
                            dLibTextbox[i].Enabled = false;
                        }
                        dLibTextbox[i].Parent = dLibPanel[i];
                        dLibLabel[i].Parent = dLibPanel[i];
                        dLibPanel[i].Parent = FlowPanelHistory;
                    }
                    catch
                    {
                        // A failure is reported for that parameter only, and the loop goes on with
                        // the rest.
                        MessageBox.Show("自动生成文本框和标签框失败！");
                    }
                }
                // Update table to show the latest frame
                frmMain.SetToolStripUserOperText("当前显示数据库最新一帧数据,您可点击下方按钮进行帧数据浏览。");
            }

        }

        /// <summary>
        /// 从数据库更新历史数据
        /// </summary>
        private void updateDLibText()
        {
            int i;

            // Keeps rowCount within 1..rowCountSum: with 5 rows, 6 becomes 5 and 0 becomes 1. With
            // 0 rows, 0 becomes 1 and nothing is shown.
            if (rowCount < 1)
                rowCount = 1;
            else if (rowCount > rowCountSum)
                rowCount = rowCountSum;

            if (dt != null && dt.Rows.Count > 0)
            {


                // The row's cmd picks the template; for a cmd missing from g_commandsFrame the
                // method returns, leaving the boxes and status as they were.
                newCmd = dt.Rows[rowCount - 1]["cmd"].ToString();

                FrameData cdata = null;

                if (frmMain.g_commandsFrame.ContainsKey(newCmd))
                {
                    cdata = frmMain.g_commandsFrame[newCmd];
                }
                else return;

                // Rows with the same cmd reuse the existing boxes; only a change of cmd rebuilds
                // them.
                if (currentCmd != newCmd)       // cmd发生改变则创建对应的界面
                {
                    currentCmd = newCmd;
                    createLabel(cdata);
                }


                DataRow row = dt.Rows[rowCount - 1];

                // Fills the shared template's parameter values from the chosen row before they are
                // copied into the boxes.
                cdata.dataRowToStruct(row);


                // The loop length comes from the box array, so it relies on the boxes having been
                // built for this same template.
                for (i = 0; i < dLibTextbox.Count(); i++)
                {
                    if (cdata.Parameter[i].name == "mcuTemp")
                    {
                        string temp = cdata.Parameter[i].value;
                        // Puts a point before the last digit: "253" shows as "25.3", and "5" as
                        // ".5".
                        temp = temp.Insert(temp.Length - 1, ".");
                        dLibTextbox[i].Text = temp;
                    }
                    else if (cdata.Parameter[i].name == "currentTime")
                    {
                        DateTime unixStart = new DateTime(1970, 1, 1);
                        ulong tmpCalTime = Convert.ToUInt64(cdata.Parameter[i].value);
                        // The value is whole seconds added to 1970-01-01 with no zone change:
                        // 86400 shows as 1970-01-02 00:00:00, in the current culture's format.
                        TimeSpan timeSpan = TimeSpan.FromSeconds(tmpCalTime);//时间戳单位s
                        DateTime time = unixStart.Add(timeSpan);
                        dLibTextbox[i].Text = time.ToString();
                    }
                    else
                    {
                        dLibTextbox[i].Text = cdata.Parameter[i].value;
                    }
                }
                // The ordinal suffix comes from the last digit of rowCount, and 11 to 13 take "th".
                if (rowCount % 10 == 1 && rowCount % 100 != 11)
                {
                    // For example, 21 gives "21st", while 111 gives "111th" because 111 % 100 is
                    // 11.
                    frmMain.SetToolStripUserOperText("This is the " + rowCount.ToString() + "st frame." + rowCountSum.ToString() + " frames in all.");
                }
                else if (rowCount % 10 == 2 && rowCount % 100 != 12)
                {
                    frmMain.SetToolStripUserOperText("This is the " + rowCount.ToString() + "nd frame." + rowCountSum.ToString() + " frames in all.");
                }
                else if (rowCount % 10 == 3 && rowCount % 100 != 13)
                {
                    frmMain.SetToolStripUserOperText("This is the " + rowCount.ToString() + "rd frame." + rowCountSum.ToString() + " frames in all.");
                }
                else
                {
                    frmMain.SetToolStripUserOperText("This is the " + rowCount.ToString() + "th frame." + rowCountSum.ToString() + " frames in all.");
                }

                // With nothing selected, as after a clear, the label keeps its previous text.
                if (ComboBoxSearchIMSI.SelectedItem != null)
                    LabelFrmNum.Text = ComboBoxSearchIMSI.SelectedItem.ToString() + "：" + rowCountSum.ToString() + " frames in all.";
            }
        }
    }
}
