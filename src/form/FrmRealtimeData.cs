/*
 * Shows live device data and sends replies back. Load builds the parameter panel, starts the
 * device link (hciCom) and a WebSocket server. IoT_recv handles each incoming frame: it records
 * the IMSI as active, picks a FrameData template by the frame's first two bytes, decodes the frame
 * into the panel, checks module readings, then stores the frame and broadcasts a "recv" notice.
 * The 1-second timer sends replies queued by UE_reSend to IMSIs heard from within MaxTime, and
 * counts down the window in which the manual reply button is enabled. The shared state is
 * dTextbox, whose indexes must match the current frame's Parameter list, plus the two IMSI
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using cn.edu.allarel.obvavel.iot.util;
using cn.edu.allarel.obvavel.iot.data;
using System.Data.SqlClient;
using cn.edu.allarel.obvavel.iot.wsServices;
using WebSocketSharp.Server;
using System.Web.Script.Serialization;
using cn.edu.allarel.obvavel.iot.json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Linq;
using System.Drawing;

namespace cn.edu.allarel.obvavel.iot.form
{
    public partial class FrmRealtimeData : Form
    {
        /// <summary>
        /// Stays null when the form is built with the parameterless constructor.
        /// </summary>
        private SynchronizationContext m_SyncContext = null;

        /// <summary>
        /// Supplies every setting used here (IMSI list, targets, command templates, the seconds
        /// clock, database helpers) and the status bar. Only the FrmMain constructor sets it, and
        /// every handler dereferences it, so the form must be created through that constructor.
        /// </summary>
        private FrmMain frmMain;
        /// <summary>
        /// Device link: Init takes the IMSI list, Read pulls one frame with its IMSI, Send writes
        /// bytes to an IMSI, and DataReceivedEvent triggers IoT_recv.
        /// </summary>
        public HCICom hciCom = new HCICom();

        /// <summary>
        /// Created in Load, used by IoT_recv to broadcast to every session, and stopped in
        /// FormClosing.
        /// </summary>
        public static WebSocketServer WsServer = null;
        /// <summary>
        /// Seconds left in which the reply button may be used. IoT_recv sets it, the timer counts
        /// it down, and the clear button resets it.
        /// </summary>
        long replyTime = 0;

        /// <summary>
        /// Also the length, in seconds, of the reply window loaded into replyTime after a frame is
        /// parsed.
        /// </summary>
        const ulong MaxTime = 30; //活动IMSI的过期时间,即终端传来数据30秒后回发受限

        /// <summary>
        /// IMSI -&gt; value of frmMain.g_TimeSec when that IMSI last sent a frame. The timer drops
        /// entries older than MaxTime.
        /// </summary>
        private Dictionary<string, ulong> activedIMSI = new Dictionary<string, ulong>();

        /// <summary>
        /// At most one pending reply per IMSI, because UE_reSend replaces any earlier one. The
        /// timer sends and removes an entry only while its IMSI is in activedIMSI.
        /// </summary>
        private Dictionary<string, FrameData> reSendData = new Dictionary<string, FrameData>();

        public static string sqlclearflag = "";

        /// <summary>
        /// 处理设备数据到来事件
        /// </summary>
        /// <param name="imsi"></param>
        /// <param name="data"></param>
        public delegate void DeviceData(string imsi, Byte[] data);

        /// <summary>
        /// 事件绑定
        /// </summary>
        public event DeviceData DeviceDataEvent;

        public delegate void updateFrameControl(FrameData frame);

        /// <summary>
        /// Parallel arrays, one slot per parameter of the frame last given to createLabel. They are
        /// null until createLabel first runs with a non-empty frame. Other methods index them by
        /// the current frame's parameter positions, so they assume the panel was built for that
        /// same layout.
        /// </summary>
        private TextBox[] dTextbox;
        private Label[] dLabel;
        private Panel[] dPanel;

        /// <summary>
        /// Single shared instance handed out by getInstance.
        /// </summary>
        static FrmRealtimeData mInstance;

        /// <summary>
        /// Set when the form object is constructed; the running time shown in TextRunning is
        /// measured from it.
        /// </summary>
        private DateTime start = DateTime.Now;
        private DateTime end;
        private TimeSpan runningTime;

        public FrmRealtimeData()
        {
            InitializeComponent();
        }
        public FrmRealtimeData(FrmMain frmMain) : this()
        {
            this.frmMain = frmMain;
            // Captured on the thread that creates the form, and IoT_recv sends panel rebuilds to
            // it. It is null when the form is built on a thread without a context, and rebuilds
            // are then skipped.
            m_SyncContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// Builds a new form when none exists or the last one was disposed. The new form gets a
        /// freshly constructed FrmMain rather than an existing one.
        /// </summary>
        public static FrmRealtimeData getInstance()
        {
            if (mInstance == null || mInstance.IsDisposed)
            {
                mInstance = new FrmRealtimeData(new FrmMain());
            }
            return mInstance;
        }

        /// <summary>
        /// Runs once when the form loads, in this order: show the start time, build the panel from
        /// g_frmStruct1, list the IMSIs, open the device link, subscribe to events, then start the
        /// WebSocket server.
        /// </summary>
        private void FrmRealtime_Load(object sender, EventArgs e)
        {
            TextStart.Text = start.ToString();

            frmMain.SetToolStripUserOperText("运行状态: 进入 FrmRealtime_Load()...");

            // Turns the cross-thread check off for the whole process, so handlers like IoT_recv
            // and showMessage can write to controls directly without marshalling.
            Control.CheckForIllegalCrossThreadCalls = false;

            // Builds the panel from the default frame so dTextbox exists before any device frame
            // arrives.
            createLabel(frmMain.g_frmStruct1);

            BtnSend.Enabled = false;

            //在ListImsi显示所有终端UE的IMSI号
            ListImsi.Items.Clear();
            int i = 0;
            foreach (string strImsi in frmMain.g_IMSI)
            {
                string imsi = strImsi.Trim();
                // Only trimmed entries exactly 15 characters long are listed and counted in the
                // label. hciCom.Init still receives the full, untrimmed g_IMSI list.
                if (imsi.Length == 15)
                {
                    ListImsi.Items.Add(imsi);
                    i++;
                }
            }

            LabelImsi.Text = "正在监听IMSI：\n(共" + i.ToString() + "个)";

            TextRecv.Text = "注意：" + "\r\n" + "AHL.xml文件中的IMSI需与需监听的终端UE的IMSI号一致，否则无法收到终端UE发来的数据" + "\r\n";

            //面向用户端数据的端口

            hciCom.HCIComTarget = frmMain.g_target;

            // Paused during Init and restarted afterwards, whether Init succeeds or not; a
            // non-zero return from Init means failure.
            timer_FrmRealTimeData_1S.Stop();
            if (hciCom.Init(frmMain.g_IMSI) != 0)
            {
                frmMain.SetToolStripUserOperText("金葫芦提示：本机连接的云平台IP地址及端口" + frmMain.g_target + "不对！");
                frmMain.SetToolStripConnectStatusText("侦听面向终端数据的端口失败！");
            }
            else
            {
                frmMain.SetToolStripUserOperText("金葫芦提示：本机连接云平台" + frmMain.g_target + "成功...正等待接收数据...");
                frmMain.SetToolStripConnectStatusText("侦听面向终端数据的端口成功！");
            }   
            
            frmMain.SetToolStripUserOperText("工作状态：运行");
            timer_FrmRealTimeData_1S.Start();

            // Removing before adding keeps one subscription even if Load runs again. The removal
            // matches by target and method, so a new delegate instance works.
            hciCom.DataReceivedEvent -= new HCICom.DataReceived(IoT_recv);
            hciCom.DataReceivedEvent += new HCICom.DataReceived(IoT_recv);

            // Static event; frames pushed by WebSocket clients arrive in UE_reSend and wait there
            // for the timer.
            WsServices.ueReSendEvent += new WsServices.UeReSend(UE_reSend);

            WsServices.frmMain = this.frmMain;

            // Listens on g_wsTarget and serves WsServices at the path g_wsDirection.
            WsServer = new WebSocketServer(frmMain.g_wsTarget);
            WsServer.AddWebSocketService<WsServices>(frmMain.g_wsDirection);
            WsServer.Start();

            frmMain.SetToolStripUserOperText("运行状态: 退出 FrmRealtime_Load()...");

        }

        /// <summary>
        /// 回发之前，先将数据发送给其它个工具（回发函数）
        /// </summary>
        /// <param name="imsi"></param>
        /// <param name="frame"></param>
        public void UE_reSend(string imsi, FrameData frame)
        {
            // Queues a reply frame for the timer to send, replacing any frame already waiting for
            // this IMSI.
            frmMain.SetToolStripUserOperText("运行状态: 进入 UE_reSend()...");

            if (reSendData.ContainsKey(imsi))
                reSendData.Remove(imsi);

            for (int i = 0; i < frame.Parameter.Count; i++)
            {
                // mcuTemp is taken from the panel, not from the incoming frame: "25.3" on screen
                // becomes "253" in the frame. This relies on the panel having the same parameter
                // order as this frame.
                if (frame.Parameter[i].name == "mcuTemp")
                {
                    string mcuTempvalue = dTextbox[i].Text;

                    mcuTempvalue = mcuTempvalue.Replace(".", "");
                    frame.Parameter[i].value = mcuTempvalue;
                }
            }
            reSendData.Add(imsi, frame);

            frmMain.SetToolStripUserOperText("运行状态: 退出 UE_reSend()...");
        }

        /// <summary>
        /// 更新FrmRealtimeData主窗体数据
        /// </summary>
        /// <param name="tmpFrmStruct"></param>
        void Text_update(ref FrameData tmpFrmStruct,int i, ref int isDataOkFlag,ref int inTheCyc)
        {
            // Updates the time boxes and the gauges and fills the panel again. It adds one to
            // inTheCyc for each parameter, and IoT_recv compares that count with Parameter.Count.
            // The incoming i is ignored because the loop restarts from zero, and isDataOkFlag is
            // never touched.
            frmMain.SetToolStripUserOperText("运行状态: 进入 Text_update()...");

            end = DateTime.Now;
            TextLatest.Text = end.ToString();

            runningTime = end - start;
            // Cuts the fractional seconds from the TimeSpan text, e.g. "01:02:03.4567890" becomes
            // "01:02:03", which is then parsed back.
            string pattern = @"\.\d+$";
            string strRunningTime = Regex.Replace(runningTime.ToString(), pattern, string.Empty);
            runningTime = TimeSpan.Parse(strRunningTime);
            TextRunning.Text = runningTime.ToString();

            i = 0;
                for (; i < tmpFrmStruct.Parameter.Count; i++)
                {
                inTheCyc = inTheCyc + 1;
                if (tmpFrmStruct.Parameter[i].name == "currentTime")
                    {
                    
                    // Reads the value as seconds since 1970-01-01 with no time-zone shift; e.g.
                    // 86400 gives 1970-01-02 00:00:00.
                    DateTime timestamp = new DateTime(1970, 1, 1);
                        string tmpStr = tmpFrmStruct.Parameter[i].value;
                        ulong beijingTimes = Convert.ToUInt64(tmpStr);
                        TimeSpan times = TimeSpan.FromSeconds(beijingTimes);
                        DateTime newtime = timestamp.Add(times);


                        dTextbox[i].Text = newtime.ToString();
                    }
                    else if (tmpFrmStruct.Parameter[i].name == "mcuTemp")
                    {
                    string tmpcurValue = tmpFrmStruct.Parameter[i].value;
                    // Puts a decimal point before the last digit, e.g. "253" becomes "25.3". An
                    // empty value makes Insert throw, and the exception ends in IoT_recv's catch.
                    dTextbox[i].Text = tmpcurValue.Insert(tmpcurValue.Length - 1, ".");
                    float curValue = Convert.ToSingle(dTextbox[i].Text);
                        TempControl11.CurValue = curValue;
                        TempControl11.Refresh();
                    }
                    else if (tmpFrmStruct.Parameter[i].name == "signalPower")
                    {
                        dTextbox[i].Text = tmpFrmStruct.Parameter[i].value;

                        // 信号强度显示在仪表盘上
                        string signalPower = tmpFrmStruct.Parameter[i].value;
                        // Moves the dial, whose range is set to 0..100 in the designer.
                        ucMeter1.Value = Convert.ToDecimal(signalPower);
                        ucMeter1.Refresh();
                    }
                    else
                    {
                        dTextbox[i].Text = tmpFrmStruct.Parameter[i].value;

                       
                    }
                }

            frmMain.SetToolStripUserOperText("运行状态: 退出 Text_update()...");
        }

        /// <summary>
        /// 接收处理设备数据
        /// </summary>
        [Obsolete]
        public void IoT_recv()
        {

            // Handles one DataReceivedEvent: read, mark active, forward raw bytes, pick a
            // template, rebuild the panel if needed, decode, validate, store and broadcast. Any
            // exception drops the frame with only a status message.
            frmMain.SetToolStripUserOperText("运行状态: 进入 IoT_recv()...");
            
            string str = "";
            string timeSec = "";
            byte[] buf = null;
            int inTheCycl, i;
            // Module type codes compared against the type field of each module block during
            // validation.
            int[] moduleTypes = new int[] { 0x47, 0x50, 0x54, 0x56 };//G,P,T,V
            int errSize;
            FrameData tmpFrmStruct = null;
            errSize = 0;inTheCycl = 0;//在循环变量
            int curModuleCon = 0; //moudle conta
            bool readFailed = false;
            bool parsed = false;

            // Detached while this frame is processed, so another raise of the event does not call
            // back in until it is reattached at the end.
            hciCom.DataReceivedEvent -= new HCICom.DataReceived(IoT_recv);

            string imsi = null;
            try
            {
                // Read fills both imsi and buf; a false return marks the frame as unreadable.
                if (!hciCom.Read(ref imsi, ref buf))
                {
                    readFailed = true;
                }
                else
                {
                    if (!activedIMSI.ContainsKey(imsi)) //如果字典中不存在该imsi号，则需将该imsi号添加到字典activeImsi中
                        activedIMSI.Add(imsi, frmMain.g_TimeSec);
                    else    //如果字典中存在该imsi号，则更新活动时间（其实更新的应该是活动时间相对于系统启动到现在总时间的秒数）
                        activedIMSI[imsi] = frmMain.g_TimeSec;

                    // The text colour alternates on each frame so a new arrival is visible even
                    // when the text is unchanged.
                    if (TextRecv.ForeColor == Color.Green)
                    {
                        TextRecv.ForeColor = Color.Red;
                        TextReAsk.ForeColor = Color.Red;
                    }
                    else
                    {
                        TextRecv.ForeColor = Color.Green;
                        TextReAsk.ForeColor = Color.Green;
                    }

                    // Raw bytes go to subscribers before any parsing, so they also get frames that
                    // later fail to decode.
                    DeviceDataEvent?.Invoke(imsi, buf); //调用wsservices:UeData下的onMessage将收到的数据发送给其他客户端工具

                    // Frames starting with either of these two byte values are not decoded here,
                    // but they are still forwarded and their IMSI is still marked active.
                    if (buf[0] != 0x41 && buf[0] != 0x42)
                    {
                        // The first two bytes, decoded with the system default encoding, form the
                        // key into g_commandsFrame. With an unknown key tmpFrmStruct stays null,
                        // byteToStruct then throws, and the frame is dropped.
                        string commandFramebuf = Encoding.Default.GetString(buf, 0, 2);
                        if (frmMain.g_commandsFrame.ContainsKey(commandFramebuf))
                        {
                            tmpFrmStruct = frmMain.g_commandsFrame[commandFramebuf];
                        }

                        // 刷新面板
                        if (commandFramebuf != dTextbox[0].Text && m_SyncContext != null && tmpFrmStruct != null)
                        {
                            try
                            {
                                m_SyncContext.Send(createLabel, tmpFrmStruct);
                            }
                            catch (Exception)
                            {

                            }
                            // update 2019-10-12 解决NB终端传输心跳报文时候面板会闪。猜测是面板尚未构建完成，但是过早地开始数据了出现的问题。
                            System.Threading.Thread.Sleep(200);
                        }

                        if (tmpFrmStruct.byteToStruct(buf))
                        {
                            tmpFrmStruct.byteToStruct(buf);

                            // Fills the panel and builds the summary text as "name：value；" pairs.
                            // currentTime is shown in the panel but left out of the summary.
                            for (i = 0; i < tmpFrmStruct.Parameter.Count; i++)
                            {
                                if (tmpFrmStruct.Parameter[i].name == "currentTime")
                                {
                                    DateTime timestamp = new DateTime(1970, 1, 1);// 得到1970年的时间戳
                                    timeSec = tmpFrmStruct.Parameter[i].value;
                                    ulong beijingTimes = Convert.ToUInt64(timeSec);
                                    TimeSpan times = TimeSpan.FromSeconds(beijingTimes);   // 把 beijingTimes 秒换算成天小时分秒
                                    DateTime newtime = timestamp.Add(times);  // 得到日期-时间

                                    dTextbox[i].Text = newtime.ToString();
                                }
                                else if (tmpFrmStruct.Parameter[i].name == "mcuTemp")
                                {   // 在最后一位数字前添加小数点

                                    string curValueTemp = tmpFrmStruct.Parameter[i].value;

                                    dTextbox[i].Text = curValueTemp.Insert(curValueTemp.Length - 1, ".");

                                    str += tmpFrmStruct.Parameter[i].otherName + "：" + dTextbox[i].Text + "；";
                                }
                                else
                                {
                                    dTextbox[i].Text = tmpFrmStruct.Parameter[i].value;

                                    str += tmpFrmStruct.Parameter[i].otherName + "：" + dTextbox[i].Text + "；";
                                }
                            }
                            // Refreshes the time boxes and gauges; inTheCycl comes back as the
                            // number of parameters walked.
                            Text_update(ref tmpFrmStruct, i, ref errSize, ref inTheCycl);
                            // Removes the trailing "；". If the summary is empty (a frame with only
                            // currentTime), Substring throws and the frame is dropped.
                            str = str.Substring(0, str.Length - 1);
                            TextRecv.Text = str;

                            TextRecv.Refresh();
                            frmMain.SetToolStripUserOperText("运行状态: 向数据库写数据, 请等待...");

                            //如果所有的参数数据已经写到文本TextRecv，则将数据写入数据库
                            if (inTheCycl == tmpFrmStruct.Parameter.Count)
                            {
                                inTheCycl = 0;
                                // update@2019-11-01 for detect whether include at least one of moudules or currentTime and rsranValue
                                for (int ijk = 27; ijk < tmpFrmStruct.Parameter.Count; ijk = ijk + 8)
                                {
                                    for (int idx = 0; idx < moduleTypes.Length; idx++)
                                    {
                                        if (int.Parse(tmpFrmStruct.Parameter[ijk].value) == moduleTypes[idx])
                                        {
                                            curModuleCon = curModuleCon + 1;
                                            double nodeData = double.Parse( tmpFrmStruct.Parameter[ijk + 3].value );
                                            double maxNormal = double.Parse(tmpFrmStruct.Parameter[ijk + 4].value);
                                            double minNormal = double.Parse(tmpFrmStruct.Parameter[ijk + 5].value);

                                            // A reading above twice the upper value or below half
                                            // the lower value is an error. With upper 30 and lower
                                            // 10, a reading of 70 fails this test and the integer
                                            // test below, so errSize becomes 2. A reading of 60.4
                                            // fails only this one, since 60 > 60 is false.
                                            if (nodeData > (maxNormal * 2) || nodeData < minNormal * 0.5)
                                            {
                                                errSize = errSize + 1;
                                            }

                                            if (Convert.ToInt32( nodeData)> Convert.ToInt32(maxNormal*2) || Convert.ToInt32( nodeData) < Convert.ToInt32(minNormal * 0.5))
                                            {
                                                errSize = errSize + 1;
                                            }
                                        }
                                    }
                                }
                                // A frame with no recognised module block, including any frame
                                // with 27 or fewer parameters, is never stored.
                                if (curModuleCon == 0) errSize = errSize + 1;
                                if(errSize == 0) {
                                    // insertFrame returns the stored record's number, or -1 on
                                    // failure, which ends in a message and an application restart.
                                    int maxNum = frmMain.sQLUp.insertFrame(tmpFrmStruct);
                                    if (maxNum == -1)
                                    {
                                        MessageBox.Show("写入数据库失败！", "金葫芦友情提示：", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        Application.Restart();
                                    }

                                    // Update recv record : timestamp record
                                    JsonCommand retJson = new JsonCommand();
                                    retJson.command = "recv";
                                    retJson.source = imsi;
                                    retJson.password = "";
                                    retJson.value = maxNum.ToString();

                                    JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
                                    jsSerializer.MaxJsonLength = int.MaxValue;
                                    string result2 = jsSerializer.Serialize(retJson);

                                    WebSocketServiceManager wssm = WsServer.WebSocketServices;
                                    wssm.Broadcast(result2);

                                    TextReAsk.Refresh();
                                    TextReAsk.Text = result2;

                                    new cn.edu.allarel.obvavel.iot.state.myState().Dealjson(tmpFrmStruct);

                                    // Runs for every stored frame, so on backup days the table is
                                    // backed up once per frame, not once per day.
                                    SetTaskAtFixedTime();
                                }
                            }

                            tmpFrmStruct = null;
                            parsed = true;
                        }
                    }
                }
            }
            catch {

                frmMain.SetToolStripUserOperText("接收到错误的一帧数据，已被丢弃。");
            }

            // Only a fully decoded frame opens the reply window: the button is enabled and the
            // timer counts down from MaxTime.
            if (parsed)
            {
                BtnSend.Enabled = true;
                replyTime = (long)MaxTime;

                frmMain.SetToolStripUserOperText("运行状态: 数据解析完成");
            }
            else if (readFailed)
            {
                frmMain.SetToolStripUserOperText("工作状态: 接收的数据不正确");
            }

            tmpFrmStruct = null;
            curModuleCon = 0;
            // Reattached even after an exception, because the catch above swallows it.
            hciCom.DataReceivedEvent -= new HCICom.DataReceived(IoT_recv);
            hciCom.DataReceivedEvent += new HCICom.DataReceived(IoT_recv);

            frmMain.SetToolStripUserOperText("运行状态: 退出 IoT_recv()...");
        }

        //每逢10的倍数日备份数据表
        private void SetTaskAtFixedTime()
        {
            // Fires on days 10, 20 and 30 of each month.
            if (DateTime.Now.Day % 10 == 0)
            {
                frmMain.sQLUp.BackUP_table();
            }

                
        }

        //回发按钮
        private void BtnSend_Click(object sender, EventArgs e)
        {
            // Builds a frame from the panel contents and sends it to the IMSI shown in the panel.
            frmMain.SetToolStripUserOperText("运行状态: 进入 BtnSend_Click()...");

            int i;
            string mSend_IMSI = "";                                  //回发的IMSI号

            // The first text box must hold a key that exists in g_commandsFrame, or the lookup
            // throws. The template object is shared with IoT_recv, and the loop below overwrites
            // its values in place.
            FrameData commandFrmStruct = frmMain.g_commandsFrame[dTextbox[0].Text];


            frmMain.SetToolStripUserOperText("运行状态: 正在回发数据...");
            for (i = 0; i < commandFrmStruct.Parameter.Count; i++)
            {
                // If the frame has no IMSI parameter, the target stays an empty string.
                if (commandFrmStruct.Parameter[i].name == "IMSI") mSend_IMSI = dTextbox[i].Text;
                if (commandFrmStruct.Parameter[i].name == "currentTime")
                {
                    // The timestamp is the number of seconds from the local-time form of
                    // 1970-01-01 to the current time moved forward eight hours.
                    DateTime year1970 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

                    ulong beijingTimes = (ulong)(DateTime.Now.AddHours(8) - year1970).TotalSeconds;
                    commandFrmStruct.Parameter[i].value = beijingTimes.ToString();
                }
                else if (commandFrmStruct.Parameter[i].name == "mcuTemp")
                {   // 去掉小数点

                    // Reverses the display formatting, e.g. "25.3" becomes "253".
                    string mcuTempValue = dTextbox[i].Text;

                    mcuTempValue = mcuTempValue.Replace(".", "");
                    commandFrmStruct.Parameter[i].value = mcuTempValue;
                }
                else
                {
                    if (commandFrmStruct.Parameter[i].type == "byte[]")
                    {
                        commandFrmStruct.Parameter[i].value = "";
                        commandFrmStruct.Parameter[i].value = dTextbox[i].Text;
                    }
                    else
                        commandFrmStruct.Parameter[i].value = dTextbox[i].Text;
                }
            }
            
          
            // A non-zero result from Send is treated as a lost connection and closes the
            // application.
            Byte[] BsendFrame = commandFrmStruct.structToByte();

            if (hciCom.Send(mSend_IMSI, BsendFrame) != 0)
            {   
                MessageBox.Show("与云平台断开连接, 请检查网络！！", "金葫芦友情提示 (回发按钮)：", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Application.Exit();
            }
            else
            {


            }

            frmMain.SetToolStripUserOperText("运行状态: 数据回发成功");

            frmMain.SetToolStripUserOperText("运行状态: 退出 BtnSend_Click()...");

        }

        /// <summary>
        /// 清空显示按钮添加清空屏显信息数据
        /// </summary>
        private void button_clear_Click(object sender, EventArgs e)
        {
            // Empties the panel and the received text, zeroes both gauges and closes the reply
            // window.
            frmMain.SetToolStripUserOperText("运行状态: 进入 button_clear_Click()...");

            TextRecv.Text = "";

            // Emptying the first text box also means the next decoded frame differs from it, so
            // IoT_recv rebuilds the panel.
            for (int i = 0; i < dTextbox.Count(); i++)
            {
                dTextbox[i].Text = "";
            }

            TextReAsk.Text = "";

            TempControl11.CurValue = 0;
            TempControl11.Refresh();
            // light meter - UI control. @2019-12-27
            ucMeter1.Value = 0;

            replyTime = -1;
            BtnSend.Enabled = false;
            frmMain.SetToolStripUserOperText("运行状态: 清空接收框成功！");

            frmMain.SetToolStripUserOperText("运行状态: 退出 button_clear_Click()...");

            return;
        }

        /// <summary>
        /// 每1s定时读取数据处理
        /// </summary>
        private void timer_FrmRealtimeData_1S_Tick(object sender, EventArgs e)
        {
            //超过一定时间【30S】的再不理会
            // Walked from the end, so removing an expired IMSI skips none of the others.
            for (int i = activedIMSI.Count - 1; i >= 0; i--)
            {
                // The key is taken by position, and the value is looked up again below by that
                // same position.
                string item = activedIMSI.ElementAt(i).Key;
                if (reSendData.ContainsKey(item))
                {

                    // A queued reply is sent only while its IMSI is active, i.e. the device sent a
                    // frame within MaxTime. It is then recorded through sQLDown and removed.
                    hciCom.Send(item, reSendData[item].structToByte());

                    frmMain.sQLDown.insertFrame(reSendData[item]);

                    reSendData.Remove(item);
                }
                // % binds tighter than -, so the stored time is used as it is unless it equals
                // ulong.MaxValue. Example: g_TimeSec 100 and last seen 65 gives 35 > 30, so the
                // IMSI is dropped.
                if (frmMain.g_TimeSec - activedIMSI.ElementAt(i).Value % ulong.MaxValue > MaxTime)
                {
                    activedIMSI.Remove(item);
                }
            }
            // More than 100 waiting replies discards all of them at once.
            if (reSendData.Count > 100) reSendData.Clear();

            try
            {

                // replyTime is -1 when idle and MaxTime right after a parsed frame. On reaching 0 it
                // is forced back to -1, so the "cannot reply" notice shows once per window.
                replyTime--;
                // Example: a decoded frame sets 30; the countdown shows 29, 28, ... and on the
                // 30th tick hits 0. While no IMSI is active and the count is still positive, no
                // branch runs and it keeps counting silently.
                if (replyTime > 0 && activedIMSI.Count != 0)
                {
                    frmMain.SetToolStripUserOperText("运行状态: 解析完成      您有 " + replyTime.ToString() + " 秒来回发");

                    BtnSend.Enabled = true;
                }
                else if (replyTime == 0)
                {
                    replyTime = -1;
                    frmMain.SetToolStripUserOperText("运行状态: 现在无法回发, 请等待下一帧数据！");

                    BtnSend.Enabled = false;
                }
                else if (replyTime < 0)
                    replyTime = -1;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MessageBox.Show("数据库操作错误" + ex.ToString(), "金葫芦友情提示 (实时数据 1S 定时器)：", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Dispose();
                Application.Exit();
            }
        }

        /// <summary>
        /// 将配置文件中的各个UE上发的数据更新到TextBox中
        /// </summary>
        /// <param name="frame1"></param>
        public void createLabel(object frame1)
        {
            // Rebuilds the panel with one label and text box per parameter but leaves the boxes
            // empty. Its object parameter lets it be passed to SynchronizationContext.Send.
            frmMain.SetToolStripUserOperText("运行状态: 进入 createLabel()...");

            FlowPanelRealData.Controls.Clear();

            int i;
            FrameData tmpframe = (FrameData)frame1;
            // With no parameters the panel stays empty and the old arrays are kept, so their
            // length no longer matches what is shown.
            if (tmpframe.Parameter.Count > 0)
            {
                dTextbox = new TextBox[tmpframe.Parameter.Count];
                dLabel = new Label[tmpframe.Parameter.Count];
                dPanel = new Panel[tmpframe.Parameter.Count];

                FlowPanelRealData.BackColor = Color.AliceBlue;
                for (i = 0; i < tmpframe.Parameter.Count; i++)
                {
                    try
                    {
                        //标签或文本框颜色区分  byte、unit、int等

                        if (i % 3 == 0)
                        {   // 修改3项参数 @2019-11-26
                            // Panel widths cycle 310, 350, 280 by position modulo 3. A new panel's
                            // Left is 0, so each text box starts just after its label's width.
                            dPanel[i] = new Panel();
                            dPanel[i].Width = 310;
                            dPanel[i].Height = 25;
                            dLabel[i] = new Label();
                            dLabel[i].Width = 120;
                            dLabel[i].Height = 25;
                            dLabel[i].Font = new Font("宋体", 10.8f, FontStyle.Bold);
                            dLabel[i].TextAlign = ContentAlignment.MiddleRight;
                            dLabel[i].Text = tmpframe.Parameter[i].otherName;

                            dTextbox[i] = new TextBox();
                            dTextbox[i].Width = 210;
                            dTextbox[i].Height = 25;
                            dTextbox[i].Font = new Font("宋体", 10.8f, FontStyle.Bold);
                            dTextbox[i].Left = dPanel[i].Left + 120;
                            dTextbox[i].ForeColor = Color.White;
                        }
                        else if (i % 3 == 1)
                        {
                            dPanel[i] = new Panel();
                            dPanel[i].Width = 350;
                            dPanel[i].Height = 25;
                            dLabel[i] = new Label();
                            dLabel[i].Width = 120;
                            dLabel[i].Height = 25;
                            dLabel[i].Font = new Font("宋体", 10.8f, FontStyle.Bold);
                            dLabel[i].TextAlign = ContentAlignment.MiddleRight;
                            dLabel[i].Text = tmpframe.Parameter[i].otherName;

                            dTextbox[i] = new TextBox();
                            dTextbox[i].Width = 230;
                            dTextbox[i].Height = 25;
                            dTextbox[i].Font = new Font("宋体", 10.8f, FontStyle.Bold);
                            dTextbox[i].Left = dPanel[i].Left + 120;
                            dTextbox[i].ForeColor = Color.White;
                        }
                        else
                        {   
                            dPanel[i] = new Panel();
                            dPanel[i].Width = 280;
                            dPanel[i].Height = 25;
                            dLabel[i] = new Label();
                            dLabel[i].Width = 100;
                            dLabel[i].Height = 25;
                            dLabel[i].Font = new Font("宋体", 10.8f, FontStyle.Bold);
                            dLabel[i].TextAlign = ContentAlignment.MiddleRight;
                            dLabel[i].Text = tmpframe.Parameter[i].otherName;

                            dTextbox[i] = new TextBox();
                            dTextbox[i].Width = 200;
                            dTextbox[i].Height = 25;
                            dTextbox[i].Font = new Font("宋体", 10.8f, FontStyle.Bold);
                            dTextbox[i].Left = dPanel[i].Left + 100;
                            dTextbox[i].ForeColor= Color.White;
                        }

                        // Background colour encodes the parameter type; only the 32-bit types
                        // switch to black text so it stays readable on yellow.
                        switch (tmpframe.Parameter[i].type)
                        {
                            case "uint_8":
                            case "int_8":
                            case "byte":
                            case "sbyte":
                                dTextbox[i].BackColor = Color.Red;
                                break;
                            case "uint_16":
                            case "int_16":
                            case "short":
                            case "ushort":
                                dTextbox[i].BackColor = Color.Orange;
                                break;
                            case "uint_32":
                            case "int_32":
                            case "int":
                            case "uint":
                                dTextbox[i].BackColor = Color.Yellow;
                                dTextbox[i].ForeColor = Color.Black;
                                break;
                            case "uint_64":
                            case "int_64":
                            case "long":
                            case "ulong":
                                dTextbox[i].BackColor = Color.Green;
                                break;
                            case "float":
                                dTextbox[i].BackColor = Color.Cyan;
                                break;
                            case "double":
                                dTextbox[i].BackColor = Color.DarkBlue;
                                break;
                            case "uint_8[]":
                            case "byte[]":
                                dTextbox[i].BackColor = Color.Purple;
                                break;
                            default:
                                // Fixed-length forms such as "byte[16]" get the array colour; any
                                // other unknown type keeps the default background.
                                if (tmpframe.Parameter[i].type.Contains("byte[") || tmpframe.Parameter[i].type.Contains("uint_8["))
                                {
                                    dTextbox[i].BackColor = Color.Purple;
                                }
                                else
                                {
                                }
                                break;
                        }

                        // Read-only parameters are greyed and disabled, overriding the type
                        // colour.
                        if (tmpframe.Parameter[i].wr == "read")
                        {
                            dTextbox[i].BackColor = Color.LightGray;
                            dTextbox[i].Enabled = false;
                        }

                        dTextbox[i].Parent = dPanel[i];
                        dLabel[i].Parent = dPanel[i];
                        FlowPanelRealData.Controls.Add(dPanel[i]);
                    }
                    catch
                    {
                        // A failure on one parameter shows a message and moves on to the next,
                        // which leaves a null slot in the arrays.
                        MessageBox.Show("自动创建文本框和标签框失败！");
                    }
                }
            }

            frmMain.SetToolStripUserOperText("运行状态: 退出 createLabel()...");
        }

        /// <summary>
        /// 刷新控件
        /// </summary>
        public void refreshControl()
        {
            LabelImsi.Refresh();
        }

        /// <summary>
        /// 显示网络传输数据情况
        /// </summary>
        /// <param name="message"></param>
        /// <param name="flag"></param>
        /// <param name="nameSource"></param>
        public void showMessage(string message, string flag, string nameSource)
        {
            // Writes message into the box chosen by flag; any other flag value is ignored. For
            // TextAsk the colour toggles and the group title changes only when called off the UI
            // thread. For TextResponse the colour toggles on every call.
            if (flag.Equals("TextAsk"))
            {
                if (TextAsk.InvokeRequired)
                {
                    if (TextAsk.ForeColor == Color.Red)
                    {
                        TextAsk.ForeColor = Color.Green;
                    }
                    else
                    {
                        TextAsk.ForeColor = Color.Red;
                    }
                    TextAsk.Invoke(new Action(() =>
                    {
                        GroupboxAsk.Text = "数据来自 [" + nameSource + "]";
                        TextAsk.Text = message;
                    }));
                }
                else
                    TextAsk.Text = message;
            }

            if (flag.Equals("TextResponse"))
            {
                if (TextResponse.ForeColor == Color.Red)
                {
                    TextResponse.ForeColor = Color.Green;
                }
                else
                    TextResponse.ForeColor = Color.Red;

                if (TextResponse.InvokeRequired)
                {
                    TextResponse.Invoke(new Action(() =>
                    {
                        GroupboxResponse.Text = "发送数据到 [" + nameSource + "]";
                        TextResponse.Text = message;
                    }));
                }
                else
                    TextResponse.Text = message;
            }

            else
            {

            }
        }

        private void FrmRealtimeData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the WebSocket server, then Environment.Exit ends the whole process, so closing
            // this form closes the application. If WsServer is null because Load never ran, the
            // catch exits with the current exit code.
            frmMain.SetToolStripUserOperText("运行状态: 进入 FrmRealtimeData_FormClosing()...");

            try
            {
                WsServer.RemoveWebSocketService(frmMain.g_wsDirection);
                WsServer.Stop();
                Environment.Exit(0);
                this.Dispose();
                this.Close();
            }
            catch
            {
                Environment.Exit(Environment.ExitCode);
                this.Dispose();
                this.Close();
            }


            frmMain.SetToolStripUserOperText("运行状态: 退出 FrmRealtimeData_FormClosing()...");
        }

        private void ucMeter1_Load(object sender, EventArgs e)
        {

        }
    }
}
