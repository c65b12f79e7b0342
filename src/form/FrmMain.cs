/*
 * Runs the main MDI window of the application. On load it reads AHL.xml for the window title,
 * target strings, a filtered list of 15-character IMSI strings, two field layouts (frame0, frame1)
 * and a set of commands. It then opens the Device, Down and Up tables and adds a column to each
 * table for every field of its layout. Each command gets its own FrameData, built from frame1
 * fields in the order the command lists them, and stored in g_commandsFrame. A one-second timer
 * updates the clock label and calls the refresh delegate, which is rebound to the real-time data
 * window once that window is shown. The constructor also adds the executable to the current user's
 * Run registry key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Xml;
using System.IO;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using cn.edu.allarel.obvavel.iot.data;
using cn.edu.allarel.obvavel.iot.util;

namespace cn.edu.allarel.obvavel.iot.form
{
    public class FrmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the IMSI entries that survive the filtering in FrmMain_Load; it stays null if the
        /// configuration has no IMSI element.
        /// </summary>
        public string[] g_IMSI = null;
        /// <summary>
        /// Shown in the cloud address label of the status bar once the configuration has been read.
        /// </summary>
        public string g_target;
        public string g_wsTarget;
        public string g_wsDirection;
        /// <summary>
        /// Layout read from frame1. It sets the columns of the Up and Down tables and is the pool
        /// from which every command frame takes its fields.
        /// </summary>
        public FrameData g_frmStruct1 = new FrameData();
        /// <summary>
        /// Layout read from frame0; it sets the columns of the Device table only.
        /// </summary>
        public FrameData g_frmStruct0 = new FrameData();
        /// <summary>
        /// Parallel to g_ListCommands by index: entry i holds "cmd," followed by the
        /// comma-separated field names of command i.
        /// </summary>
        private List<string> g_ListCommandsField = new List<string>();
        private List<string> g_ListCommands = new List<string>();
        /// <summary>
        /// Keyed by command element name and filled once in FrmMain_Load, after both frame layouts
        /// have been read.
        /// </summary>
        public Dictionary<string, FrameData> g_commandsFrame = new Dictionary<string, FrameData>();
        static public string myhardaddr = "";
        /// <summary>
        /// Counts timer ticks. It is reset to 0 on load, so the network check runs on the first
        /// tick.
        /// </summary>
        public ulong g_TimeSec = 0;
        /// <summary>
        /// Table wrappers that FrmMain_Load creates from the connectionString setting.
        /// </summary>
        public SQLCommand sQLDevice;
        public SQLCommand sQLDown;
        public SQLCommand sQLUp;
        public FrmRealtimeData frmRealtimeData = null; 
        public FrmRealtimeSeries frmRealtimeSeries = null; 
        public FrmHistoryData frmHistoryData = null; 
        public FrmHistorySeries frmHistorySeries = null;
        /// <summary>
        /// countFrmConfig counts calls to mnuProBasePara_Click and decides whether a newly created
        /// config window is shown.
        /// </summary>
        public FrmDeviceConfig frmDeviceConfig = null; int countFrmConfig = 0;

        /// <summary>
        /// realFrm is created in the constructor only to give refreshTest a target before load;
        /// this class never shows it.
        /// </summary>
        private FrmRealtimeData realFrm;
        private refresh refreshTest;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox_auhulu;
        private System.Windows.Forms.MenuStrip MnuFrmMain;
        private System.Windows.Forms.ToolStripMenuItem mnuPro;
        private System.Windows.Forms.ToolStripMenuItem mnuProBasePara;
        private System.Windows.Forms.ToolStripMenuItem mnuProDbStruct;
        private System.Windows.Forms.ToolStripMenuItem mnuProTableStruct;
        private System.Windows.Forms.ToolStripMenuItem mnuRealTime;
        private System.Windows.Forms.ToolStripMenuItem mnuRealTimeData;
        private System.Windows.Forms.ToolStripMenuItem mnuRealTimeLine;
        private System.Windows.Forms.ToolStripMenuItem mnuHistory;
        private System.Windows.Forms.ToolStripMenuItem mnuHistoryData;
        private System.Windows.Forms.ToolStripMenuItem mnuHistoryLine;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpUserManual;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpProInstruction;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpVersion;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuExitSys;
        private System.Windows.Forms.StatusStrip stbFrmMain;
        private System.Windows.Forms.ToolStripStatusLabel toolStripUserOper;
        private System.Windows.Forms.ToolStripStatusLabel toolStripConnectStatus;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusTime;
        private System.Windows.Forms.Timer timer_FrmMain_1S;
        private System.Windows.Forms.ToolStripStatusLabel toolStripCloudAddr;

        /// <summary>
        /// The autostart registry entry is handled first, then the designer controls are built.
        /// </summary>
        public FrmMain()
        {
            setopenstart();
            InitializeComponent();
            
            realFrm = new FrmRealtimeData();
            // The tick handler calls this delegate every second. It is bound to realFrm, the
            // instance created here, until mnuRealTimeData_Click binds it to the window it shows.
            refreshTest += new refresh(realFrm.refreshControl);
        }

        /// <summary>
        /// The steps run in a fixed order: read the configuration, connect the tables, add columns,
        /// build the command frames, then start the timer and open the child windows.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                string strType = "", strName = "", strOtherName = "", strWr = "";
                g_TimeSec = 0;
                // The timer stays off while configuration and tables are prepared. It is switched
                // on again only after the command frames exist, so the tick cannot fire during
                // setup.
                timer_FrmMain_1S.Enabled = false;
                Control.CheckForIllegalCrossThreadCalls = false;

                #region  读取配置文件
                XmlNode xmlRoot;
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    
                    // The configuration file is looked up two folders above the executable's
                    // directory.
                    string routpath = System.Windows.Forms.Application.StartupPath + "/../../04_Resource/AHL.xml";
                    xmlDoc.Load(routpath);
                    xmlRoot = xmlDoc.DocumentElement;
                    // RemoveAll clears the document, but the element already held in xmlRoot keeps
                    // its children, and the loops below read from that element.
                    xmlDoc.RemoveAll();

                    foreach (XmlNode n1 in xmlRoot.ChildNodes)
                    {
                        if (n1.Name == "appSettings")
                        {
                            foreach (XmlNode n2 in n1.ChildNodes)
                            {
                                if (n2.Name == "formName")
                                    this.Text = n2.InnerText;
                                else if (n2.Name == "HCIComTarget")
                                    g_target = n2.InnerText;
                                else if (n2.Name == "WebSocketTarget")
                                    g_wsTarget = n2.InnerText;
                                else if (n2.Name == "WebSocketDirection")
                                    g_wsDirection = n2.InnerText;
                                else if (n2.Name == "IMSI")
                                {
                                    // Each entry has spaces, tabs and line breaks removed and is
                                    // kept only if exactly 15 characters remain.
                                    g_IMSI = n2.InnerText.Trim().Split(';');

                                    List<string> listImsi = g_IMSI.ToList();
                                    for (int i = 0; i < listImsi.Count; i++)
                                    {
                                        listImsi[i] = listImsi[i].Replace(" ", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");
                                        if (listImsi[i].Length != 15)
                                        {
                                            listImsi.RemoveAt(i);
                                            // Stepping i back after a removal keeps the index on
                                            // the item that moved into slot i. For "A;B;", where A
                                            // has 15 characters and B has 14, the split gives
                                            // three entries; B and the trailing empty entry are
                                            // dropped, leaving one.
                                            i--;
                                        }
                                    }
                                    g_IMSI = listImsi.ToArray();
                                }
                                else if (n2.Name == "commands")
                                {
                                    foreach (XmlNode n3 in n2.ChildNodes)
                                    {
                                        // The element's name becomes the command key, and its
                                        // inner text is the comma-separated list of field names.
                                        g_ListCommands.Add(n3.Name);
                                        // The "cmd" field is put first, so each command frame
                                        // starts with it when its fields are found in frame1.
                                        g_ListCommandsField.Add("cmd," + n3.InnerText);
                                    }
                                }
                                else if (n2.Name == "frames")
                                {
                                    foreach (XmlNode n3 in n2.ChildNodes)
                                    {
                                        if (n3.Name == "frame0")
                                        {
                                            foreach (XmlNode n4 in n3.ChildNodes)
                                            {
                                                foreach (XmlNode n5 in n4.ChildNodes)
                                                {
                                                    // A parameter is added only when its "wr" element is
                                                    // reached, so wr must come after name, type and
                                                    // otherName. The variables are not reset between
                                                    // parameters, so a parameter missing one of those
                                                    // values reuses the one from the previous parameter.
                                                    if (n5.Name == "name")
                                                        strName = n5.InnerText;
                                                    else if (n5.Name == "type")
                                                        strType = n5.InnerText;
                                                    else if (n5.Name == "otherName")
                                                        strOtherName = n5.InnerText;
                                                    else if (n5.Name == "wr")
                                                    {
                                                        strWr = n5.InnerText;
                                                        g_frmStruct0.addParameter(strType, strName, strOtherName, strWr);
                                                    }
                                                }
                                            }
                                        }
                                        else if (n3.Name == "frame1")
                                        {
                                            foreach (XmlNode n4 in n3.ChildNodes)
                                            {
                                                foreach (XmlNode n5 in n4.ChildNodes)
                                                {
                                                    // frame1 follows the same rule as frame0: "wr"
                                                    // triggers the add and must come last.
                                                    if (n5.Name == "name")
                                                        strName = n5.InnerText;
                                                    else if (n5.Name == "type")
                                                        strType = n5.InnerText;
                                                    else if (n5.Name == "otherName")
                                                        strOtherName = n5.InnerText;
                                                    else if (n5.Name == "wr")
                                                    {
                                                        strWr = n5.InnerText;
                                                        g_frmStruct1.addParameter(strType, strName, strOtherName, strWr);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("【主窗体加载时,读取配置文件AHL.xml错误】", "金葫芦IoT友情提示：", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
                #endregion

                toolStripUserOper.Alignment = ToolStripItemAlignment.Right;
                toolStripConnectStatus.Alignment = ToolStripItemAlignment.Right;
                toolStripCloudAddr.Alignment = ToolStripItemAlignment.Right;
                toolStripStatusTime.Alignment = ToolStripItemAlignment.Right;
                toolStripCloudAddr.Text = g_target;


                toolStripUserOper.Text = "运行状态：将进行数据库操“AHL-IoT.mdf”操作...";
                this.Show();
                string stringConnection = ConfigurationManager.AppSettings["connectionString"];
                string mySQLServerConnect = ConfigurationManager.AppSettings["myconnectionString"];
                toolStripUserOper.Text = stringConnection;
                this.Refresh();
                sQLDevice = new SQLCommand(stringConnection, "Device");
                sQLDown = new SQLCommand(stringConnection, "Down");
                sQLUp = new SQLCommand(stringConnection, "Up");

                // A negative count from the Up table is treated as a failed database connection.
                if (sQLUp.count() < 0)
                {
                    MessageBox.Show("未能成功连接数据库，请检查：（1）DataBase文件夹位置是否正确；（2）DataBase文件夹中的文件是否对user用户有完全控制权限；（3）VS中是否有SQL Server Data Tools", "金葫芦友情提示（加载主窗体时）：", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }

                //根据数据库类型定义数据表格,确定和物联网卡类型相关数据表格字段有那些
                UpdateDbColumns(sQLUp, g_frmStruct1);
                // Up and Down both take the frame1 layout, while Device takes frame0.
                UpdateDbColumns(sQLDown, g_frmStruct1);
                UpdateDbColumns(sQLDevice, g_frmStruct0);

                string[] val;
                FrameData f = null;

                #region  保存相应命令的 帧格式
                for (int i = 0; i < g_ListCommands.Count(); i++)
                {
                    f = new FrameData();
                    // The list has the form "cmd,field1,field2". A name with no match in
                    // frame1 is left out of the frame.
                    val = Regex.Split(g_ListCommandsField[i], ",", RegexOptions.IgnoreCase);
                    // For each name in the command's list, the first frame1 parameter with that
                    // name is copied. The order follows the command list, not frame1. For command
                    // text "b,a" the split gives cmd, b, a, and the frame gets those three fields
                    // if frame1 defines them all.
                    for (int k = 0; k < val.Count(); k++)
                    {
                        for (int j = 0; j < g_frmStruct1.Parameter.Count(); j++)
                        {
                            if (val[k] == g_frmStruct1.Parameter[j].name)
                            {
                                strName = g_frmStruct1.Parameter[j].name;
                                strType = g_frmStruct1.Parameter[j].type;
                                strOtherName = g_frmStruct1.Parameter[j].otherName;
                                strWr = g_frmStruct1.Parameter[j].wr;
                                f.addParameter(strType, strName, strOtherName, strWr);
                                break;
                            }
                        }
                    }
                    // Dictionary.Add throws on a repeated command name, and the outer catch then
                    // reports the error and ends the process.
                    g_commandsFrame.Add(g_ListCommands[i],f);
                }
                #endregion

                timer_FrmMain_1S.Enabled = true;
                // Showing the real-time window rebinds refreshTest to it.
                mnuRealTimeData_Click(sender, e);
                // The config window is created by this first call but not shown, because
                // countFrmConfig has only reached 1.
                mnuProBasePara_Click(sender, e);
            }
            catch (System.Exception err)
            {
                MessageBox.Show("主窗体加载系统错误\r\n" + err.Message, "金葫芦友情提示：", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Adds one nvarchar column per parameter. The size gets "0" appended, which multiplies it
        /// by ten: a size of 4 gives nvarchar(40). What happens to a column that already exists
        /// depends on insertColumn.
        /// </summary>
        private void UpdateDbColumns(SQLCommand sqlTable, FrameData frame)
        {
            for (int i = 0; i < frame.Parameter.Count; i++)
            {
                sqlTable.insertColumn(frame.Parameter[i].name, "nvarchar(" + frame.Parameter[i].size.ToString() + "0)");
            }
        }

        /// <summary>
        /// Wired to the Exit System menu item: it disposes the main window and asks the application
        /// to quit.
        /// </summary>
        private void button_closeApp_Click(object sender, EventArgs e)
        {
            this.Dispose();
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Any close of the main window ends the whole process through Environment.Exit, MDI
        /// children included.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            Environment.Exit(0);
            this.Dispose();
            Close();
        }

        private void timer_FrmMain_1S_Tick(object sender, EventArgs e)
        {
            toolStripStatusTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // With the counter starting at 0, the check runs on ticks 0, 60, 120, and so on, once
            // a minute.
            if (g_TimeSec % 60 == 0)
            {
                testNet();               
            }
            // Invoked every second; the target is whichever refreshControl was bound most
            // recently.
            refreshTest();
            g_TimeSec++;
        }

        /// <summary>
        /// The help file path is built relative to the application base directory and opened with
        /// its associated viewer.
        /// </summary>
        private void mnuHelpUserManual_Click(object sender, EventArgs e)
        {
            string routpath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            System.Diagnostics.Process.Start(routpath + "../../04_Resource/instructions.chm");
        }

        private void mnuHelpProInstruction_Click(object sender, EventArgs e)
        {
            string routpath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            System.Diagnostics.Process.Start(routpath + "../../04_Resource/help.chm");

        }

        private void mnuHelpVersion_Click(object sender, EventArgs e)
        {
            string routpath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            System.Diagnostics.Process.Start(routpath + "../../04_Resource/version.chm");

        }

        /// <summary>
        /// An open window is hidden and shown again to bring it forward. Only when none exists, or
        /// the old one was disposed, is a new window created. At that point refreshTest is
        /// reassigned to the new window, replacing the previous target rather than adding to it.
        /// </summary>
        private void mnuRealTimeData_Click(object sender, EventArgs e)
        {
            if (frmRealtimeData != null && !frmRealtimeData.IsDisposed)
            {
                frmRealtimeData.Hide();
                frmRealtimeData.Show();
                toolStripUserOper.Text = "Running State：Reenter realtime";
                frmRealtimeData.Refresh();
            }
            else
            {
                frmRealtimeData = new FrmRealtimeData(this);
                frmRealtimeData.MdiParent = this;
                refreshTest = new refresh(frmRealtimeData.refreshControl);
                frmRealtimeData.Show();
            }
        }

        /// <summary>
        /// Uses the same reuse-or-create pattern as the real-time window, but without touching the
        /// refresh delegate.
        /// </summary>
        private void mnuHistoryData_Click(object sender, EventArgs e)
        {
            if (frmHistoryData != null && !frmHistoryData.IsDisposed)
            {
                frmHistoryData.Hide();
                frmHistoryData.Show();
            }
            else
            {
                frmHistoryData = new FrmHistoryData(this);
                frmHistoryData.MdiParent = this;
                frmHistoryData.Show();
            }
        }

        private bool testNet()
        {
            return true;
        }

        /// <summary>
        /// Public so that code holding this form can write to the status bar.
        /// </summary>
        public void SetToolStripUserOperText(string str)
        {
            toolStripUserOper.Text = str;
        }

        public void SetToolStripConnectStatusText(string str)
        {
            toolStripConnectStatus.Text = str;
        }

        /// <summary>
        /// There is no reuse check here: each click opens another window, and the field holds only
        /// the latest one.
        /// </summary>
        private void mnuRealTimeLine_Click(object sender, EventArgs e)
        {
            frmRealtimeSeries = new FrmRealtimeSeries(this);
            frmRealtimeSeries.MdiParent = this;
            frmRealtimeSeries.Show();
        }

        /// <summary>
        /// Like the real-time curve window, each click creates a new history curve window.
        /// </summary>
        private void mnuHistoryLine_Click(object sender, EventArgs e)
        {
            frmHistorySeries = new FrmHistorySeries(this);
            frmHistorySeries.MdiParent = this;
            frmHistorySeries.Show();
        }
        
        /// <summary>
        /// The counter is incremented before the check, so the call from FrmMain_Load only creates
        /// the window, and later menu clicks show it.
        /// </summary>
        private void mnuProBasePara_Click(object sender, EventArgs e)
        {
            countFrmConfig++;
            if (frmDeviceConfig != null && !frmDeviceConfig.IsDisposed)
            {
                frmDeviceConfig.Hide();
                frmDeviceConfig.Show();
            }
            else
            {
                frmDeviceConfig = new FrmDeviceConfig(this);
                frmDeviceConfig.MdiParent = this;
                if (countFrmConfig > 1)
                    frmDeviceConfig.Show();
            }
        }

        private void 通信测试CCtrlCToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        // app 开机自启动
        private void setopenstart()
        {
            //1.确定应用程序文件，和文件的名称
            string startpath = Environment.CurrentDirectory;
            // Only the top level of the current working directory is searched for AHL-IoT.exe. If
            // the file is absent, path is null, File.Exists returns false, and nothing is written.
            string path = (from string i in Directory.GetFiles(startpath, "AHL-IoT.exe", SearchOption.TopDirectoryOnly)
                           select i).FirstOrDefault();
            if (File.Exists(path))
            {
                // The registry value is named after the file, and its data is the full path. An
                // existing value of the same name is left unchanged, even if it points elsewhere.
                string name = Path.GetFileName(path);

                //2.获取启动项的注册表
                RegistryKey hkml = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                // If the current user's Run key does not exist, it is created and the value is
                // written into it.
                if (hkml == null)
                {
                    //3.如果不存在就创建
                    hkml = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                    hkml.SetValue(name, path);
                }
                else
                {
                    // 注册程序
                    if (hkml.GetValue(name) == null)
                    {
                        //4.设置开机启动
                        //第一个参数，开机启动注册表里的名称
                        //第二个参数，开机启动程序的完整路径和名称
                        hkml.SetValue(name, path);
                    }
                }
                // The key is closed on both branches once the value has been checked or written.
                hkml.Close();
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the timer, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is created enabled with a 1000 ms interval, and FrmMain_Load switches it off
        /// until setup ends. IsMdiContainer lets the child windows opened from the menus sit inside
        /// this form, and the Exit System item is wired to button_closeApp_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.pictureBox_auhulu = new System.Windows.Forms.PictureBox();
            this.MnuFrmMain = new System.Windows.Forms.MenuStrip();
            this.mnuPro = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProBasePara = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProDbStruct = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProTableStruct = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRealTime = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRealTimeData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRealTimeLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistoryData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistoryLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpUserManual = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpProInstruction = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExitSys = new System.Windows.Forms.ToolStripMenuItem();
            this.stbFrmMain = new System.Windows.Forms.StatusStrip();
            this.toolStripUserOper = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripConnectStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripCloudAddr = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer_FrmMain_1S = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_auhulu)).BeginInit();
            this.MnuFrmMain.SuspendLayout();
            this.stbFrmMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_auhulu
            // 
            this.pictureBox_auhulu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_auhulu.Location = new System.Drawing.Point(-273, 51);
            this.pictureBox_auhulu.Margin = new System.Windows.Forms.Padding(5);
            this.pictureBox_auhulu.Name = "pictureBox_auhulu";
            this.pictureBox_auhulu.Size = new System.Drawing.Size(88, 69);
            this.pictureBox_auhulu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_auhulu.TabIndex = 1;
            this.pictureBox_auhulu.TabStop = false;
            // 
            // MnuFrmMain
            // 
            this.MnuFrmMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MnuFrmMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPro,
            this.mnuRealTime,
            this.mnuHistory,
            this.mnuHelp,
            this.mnuExit});
            this.MnuFrmMain.Location = new System.Drawing.Point(0, 0);
            this.MnuFrmMain.Name = "MnuFrmMain";
            this.MnuFrmMain.Padding = new System.Windows.Forms.Padding(11, 3, 0, 3);
            this.MnuFrmMain.Size = new System.Drawing.Size(1244, 27);
            this.MnuFrmMain.TabIndex = 51;
            this.MnuFrmMain.Text = "menuStrip1";
            // 
            // mnuPro
            // 
            this.mnuPro.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProBasePara,
            this.mnuProDbStruct,
            this.mnuProTableStruct});
            this.mnuPro.Name = "mnuPro";
            this.mnuPro.ShortcutKeyDisplayString = "";
            this.mnuPro.Size = new System.Drawing.Size(59, 21);
            this.mnuPro.Tag = "0";
            this.mnuPro.Text = "工程(&P)";
            // 
            // mnuProBasePara
            // 
            this.mnuProBasePara.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mnuProBasePara.Name = "mnuProBasePara";
            this.mnuProBasePara.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.J)));
            this.mnuProBasePara.Size = new System.Drawing.Size(195, 22);
            this.mnuProBasePara.Tag = "1";
            this.mnuProBasePara.Text = "基本参数(&J)";
            this.mnuProBasePara.Click += new System.EventHandler(this.mnuProBasePara_Click);
            // 
            // mnuProDbStruct
            // 
            this.mnuProDbStruct.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mnuProDbStruct.Name = "mnuProDbStruct";
            this.mnuProDbStruct.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuProDbStruct.Size = new System.Drawing.Size(195, 22);
            this.mnuProDbStruct.Tag = "2";
            this.mnuProDbStruct.Text = "数据库结构(&S)";
            // 
            // mnuProTableStruct
            // 
            this.mnuProTableStruct.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mnuProTableStruct.Name = "mnuProTableStruct";
            this.mnuProTableStruct.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.mnuProTableStruct.Size = new System.Drawing.Size(195, 22);
            this.mnuProTableStruct.Tag = "3";
            this.mnuProTableStruct.Text = "数据记录(&L)";
            // 
            // mnuRealTime
            // 
            this.mnuRealTime.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRealTimeData,
            this.mnuRealTimeLine});
            this.mnuRealTime.Name = "mnuRealTime";
            this.mnuRealTime.Size = new System.Drawing.Size(60, 21);
            this.mnuRealTime.Tag = "0";
            this.mnuRealTime.Text = "实时(&R)";
            // 
            // mnuRealTimeData
            // 
            this.mnuRealTimeData.Name = "mnuRealTimeData";
            this.mnuRealTimeData.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.mnuRealTimeData.Size = new System.Drawing.Size(189, 22);
            this.mnuRealTimeData.Tag = "1";
            this.mnuRealTimeData.Text = "实时数据(&D)";
            this.mnuRealTimeData.Click += new System.EventHandler(this.mnuRealTimeData_Click);
            // 
            // mnuRealTimeLine
            // 
            this.mnuRealTimeLine.Name = "mnuRealTimeLine";
            this.mnuRealTimeLine.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.mnuRealTimeLine.Size = new System.Drawing.Size(189, 22);
            this.mnuRealTimeLine.Tag = "2";
            this.mnuRealTimeLine.Text = "实时曲线(&Q)";
            this.mnuRealTimeLine.Click += new System.EventHandler(this.mnuRealTimeLine_Click);
            // 
            // mnuHistory
            // 
            this.mnuHistory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHistoryData,
            this.mnuHistoryLine});
            this.mnuHistory.Name = "mnuHistory";
            this.mnuHistory.Size = new System.Drawing.Size(61, 21);
            this.mnuHistory.Tag = "0";
            this.mnuHistory.Text = "历史(&H)";
            // 
            // mnuHistoryData
            // 
            this.mnuHistoryData.Name = "mnuHistoryData";
            this.mnuHistoryData.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.mnuHistoryData.Size = new System.Drawing.Size(187, 22);
            this.mnuHistoryData.Tag = "1";
            this.mnuHistoryData.Text = "历史数据(&H)";
            this.mnuHistoryData.Click += new System.EventHandler(this.mnuHistoryData_Click);
            // 
            // mnuHistoryLine
            // 
            this.mnuHistoryLine.Name = "mnuHistoryLine";
            this.mnuHistoryLine.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.mnuHistoryLine.Size = new System.Drawing.Size(187, 22);
            this.mnuHistoryLine.Tag = "2";
            this.mnuHistoryLine.Text = "历史曲线(&X)";
            this.mnuHistoryLine.Click += new System.EventHandler(this.mnuHistoryLine_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpUserManual,
            this.mnuHelpProInstruction,
            this.mnuHelpVersion});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(58, 21);
            this.mnuHelp.Tag = "0";
            this.mnuHelp.Text = "帮助(&F)";
            // 
            // mnuHelpUserManual
            // 
            this.mnuHelpUserManual.Name = "mnuHelpUserManual";
            this.mnuHelpUserManual.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.mnuHelpUserManual.Size = new System.Drawing.Size(193, 22);
            this.mnuHelpUserManual.Tag = "1";
            this.mnuHelpUserManual.Text = "使用说明(&Y)";
            this.mnuHelpUserManual.Click += new System.EventHandler(this.mnuHelpUserManual_Click);
            // 
            // mnuHelpProInstruction
            // 
            this.mnuHelpProInstruction.Name = "mnuHelpProInstruction";
            this.mnuHelpProInstruction.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.mnuHelpProInstruction.Size = new System.Drawing.Size(193, 22);
            this.mnuHelpProInstruction.Tag = "2";
            this.mnuHelpProInstruction.Text = "程序说明(&M)";
            this.mnuHelpProInstruction.Click += new System.EventHandler(this.mnuHelpProInstruction_Click);
            // 
            // mnuHelpVersion
            // 
            this.mnuHelpVersion.Name = "mnuHelpVersion";
            this.mnuHelpVersion.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.mnuHelpVersion.Size = new System.Drawing.Size(193, 22);
            this.mnuHelpVersion.Tag = "3";
            this.mnuHelpVersion.Text = "版本(&B)";
            this.mnuHelpVersion.Click += new System.EventHandler(this.mnuHelpVersion_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExitSys});
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(59, 21);
            this.mnuExit.Tag = "0";
            this.mnuExit.Text = "退出(&E)";
            // 
            // mnuExitSys
            // 
            this.mnuExitSys.Name = "mnuExitSys";
            this.mnuExitSys.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.mnuExitSys.Size = new System.Drawing.Size(183, 22);
            this.mnuExitSys.Tag = "1";
            this.mnuExitSys.Text = "退出系统(&T)";
            this.mnuExitSys.Click += new System.EventHandler(this.button_closeApp_Click);
            // 
            // stbFrmMain
            // 
            this.stbFrmMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.stbFrmMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripUserOper,
            this.toolStripConnectStatus,
            this.toolStripCloudAddr,
            this.toolStripStatusTime});
            this.stbFrmMain.Location = new System.Drawing.Point(0, 619);
            this.stbFrmMain.Name = "stbFrmMain";
            this.stbFrmMain.Size = new System.Drawing.Size(1244, 22);
            this.stbFrmMain.TabIndex = 53;
            this.stbFrmMain.Text = "statusStrip1";
            // 
            // toolStripUserOper
            // 
            this.toolStripUserOper.AutoSize = false;
            this.toolStripUserOper.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolStripUserOper.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripUserOper.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripUserOper.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripUserOper.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.toolStripUserOper.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.toolStripUserOper.Name = "toolStripUserOper";
            this.toolStripUserOper.Size = new System.Drawing.Size(500, 17);
            this.toolStripUserOper.Text = "显示：当前用户操作";
            this.toolStripUserOper.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripConnectStatus
            // 
            this.toolStripConnectStatus.AutoSize = false;
            this.toolStripConnectStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripConnectStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripConnectStatus.Name = "toolStripConnectStatus";
            this.toolStripConnectStatus.Size = new System.Drawing.Size(200, 17);
            this.toolStripConnectStatus.Text = "显示：连接平台的状态信息";
            this.toolStripConnectStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripCloudAddr
            // 
            this.toolStripCloudAddr.AutoSize = false;
            this.toolStripCloudAddr.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripCloudAddr.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripCloudAddr.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripCloudAddr.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripCloudAddr.Name = "toolStripCloudAddr";
            this.toolStripCloudAddr.Size = new System.Drawing.Size(140, 17);
            this.toolStripCloudAddr.Text = "显示：平台IP:PORT";
            this.toolStripCloudAddr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusTime
            // 
            this.toolStripStatusTime.AutoSize = false;
            this.toolStripStatusTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolStripStatusTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusTime.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripStatusTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.toolStripStatusTime.Name = "toolStripStatusTime";
            this.toolStripStatusTime.Size = new System.Drawing.Size(130, 17);
            this.toolStripStatusTime.Text = "显示：当前时间";
            this.toolStripStatusTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer_FrmMain_1S
            // 
            this.timer_FrmMain_1S.Enabled = true;
            this.timer_FrmMain_1S.Interval = 1000;
            this.timer_FrmMain_1S.Tick += new System.EventHandler(this.timer_FrmMain_1S_Tick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1244, 641);
            this.Controls.Add(this.stbFrmMain);
            this.Controls.Add(this.MnuFrmMain);
            this.Controls.Add(this.pictureBox_auhulu);
            this.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "金葫芦：使用AHL.xml文件中的文字";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_auhulu)).EndInit();
            this.MnuFrmMain.ResumeLayout(false);
            this.MnuFrmMain.PerformLayout();
            this.stbFrmMain.ResumeLayout(false);
            this.stbFrmMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
