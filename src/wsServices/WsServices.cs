/*
 * Answers JSON commands that arrive over a WebSocket connection. Each message is deserialized into
 * a command, echoed to the real-time data window and dispatched by its command string. Most
 * handlers read data through the static main form's SQL helper and frame templates, and send a
 * reply built by serializing a JSON command object or by concatenating JSON text. Every failure
 * jumps to one exit that sends a status object whose value holds a "NOT COMMAND n" code. The
 * static frmMain must be assigned before any message arrives, because the data commands reach the
 * database only through it.
 */
using cn.edu.allarel.obvavel.iot.data;
using cn.edu.allarel.obvavel.iot.form;
using cn.edu.allarel.obvavel.iot.json;
using cn.edu.allarel.obvavel.iot.util;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace cn.edu.allarel.obvavel.iot.wsServices
{
    /// <summary>
    /// One instance handles the messages of a connection; the reply goes back through Send on that
    /// same connection.
    /// </summary>
    public class WsServices : WebSocketBehavior
    {
        /// <summary>
        /// Shared by all instances; the data commands read its sQLUp helper and g_commandsFrame
        /// templates, so a null here makes them fail into the error replies.
        /// </summary>
        public static cn.edu.allarel.obvavel.iot.form.FrmMain frmMain = null;
        /// <summary>
        /// Signature of the display callback, which receives the raw text, a direction tag
        /// ("TextAsk" or "TextResponse") and the client's source name.
        /// </summary>
        public delegate void showInfor(string Message, string flag, string nameSource);

        /// <summary>
        /// Signature of the handler that receives a frame together with the target string taken
        /// from the request's dest field.
        /// </summary>
        public delegate void UeReSend(string imsi, FrameData frame);

        /// <summary>
        /// The FrmRealtimeData.getInstance() result, stored when the display callback is first
        /// bound.
        /// </summary>
        public FrmRealtimeData frmRealData;       //接收实时数据的窗口

        /// <summary>
        /// Bound lazily on the first message this instance handles; each later call to it reuses
        /// that binding.
        /// </summary>
        private showInfor showMessage;

        /// <summary>
        /// Holds the text of the latest reply built for the send, runningtime, updaterunningtime
        /// and warningsperday commands, and is cleared at the start of each message.
        /// </summary>
        public string restr = "";

        public static string myhardaddr = "";

        /// <summary>
        /// Static, so handlers subscribed once receive "send" requests from every connection.
        /// </summary>
        public static event UeReSend ueReSendEvent;

        /// <summary>
        /// Runs in two phases: parse and display the request, then dispatch on the command.
        /// Successful branches send their own reply and skip to end; failures set sendBack.value
        /// and jump to returnMess. Codes: 1 parse or display failed, 2 no matching data, 3 a
        /// failure inside a data branch, 4 unknown command, 5 any other failure.
        /// </summary>
        protected override void OnMessage(MessageEventArgs e)
        {
            // Default status reply, sent only on the error path at returnMess.
            JsonCommand sendBack = new JsonCommand();
            JsonCommand receiveCommand = null;
            JavaScriptSerializer jsonUtil = null;
            String sendString = "";
            sendBack.command = "status";
            sendBack.source = "CS-Monitor";
            sendBack.password = "";
            // Cleared here so it never carries text from an earlier message.
            restr = "";
            DateTime currentTime = DateTime.Now;
            try
            {//普通消息全部来自于这里，即少数几种命令全部来自于这里。
                jsonUtil = new JavaScriptSerializer();
                // Malformed JSON throws here and gives "NOT COMMAND 1" before any dispatch.
                receiveCommand = jsonUtil.Deserialize<JsonCommand>(e.Data);

                String source = receiveCommand.source;
                // The callback is bound here on first use, and the same check is repeated before
                // each later call.
                if (showMessage == null)
                {
                    frmRealData = FrmRealtimeData.getInstance();
                    showMessage += new showInfor(frmRealData.showMessage);
                }
                showMessage(e.Data, "TextAsk", source);
            }
            catch
            {
                sendBack.value = "NOT COMMAND 1";
                goto returnMess;
            }

            try
            {//每条命令都需要单独单独分开。
                switch (receiveCommand.command)
                {//以下是客户端发起的命令，注意应答一定要加换行符
                    // Returns one stored row chosen by the client's value, where 0 means the row
                    // number equal to the total row count.
                    case "ask":
                        try
                        {
                            // A non-numeric value throws and lands in the branch catch as "NOT
                            // COMMAND 3".
                            int num = Convert.ToInt32(receiveCommand.value);

                            int totalRows = frmMain.sQLUp.count();

                            // For example with 50 stored rows, value "0" becomes 50, value "20"
                            // stays 20, and value "60" fails the next check.
                            if (num == 0)
                                num = totalRows;

                            if (totalRows < num)
                            {
                                sendBack.value = "NOT COMMAND 2";
                                goto returnMess;
                            }

                            DataTable lastData = frmMain.sQLUp.selectRow(num);

                            if (lastData == null || lastData.Rows.Count == 0)
                            {
                                sendBack.value = "NOT COMMAND 2";
                                goto returnMess;
                            }
                            DataRow res = lastData.Rows[0];
                            FrameData frame = null;
                            // The row's cmd column chooses which frame template is used to decode
                            // it; an unknown cmd gives "NOT COMMAND 2".
                            String cmd = res["cmd"].ToString();
                            if (frmMain.g_commandsFrame.ContainsKey(cmd))
                            {
                                // The clone returned here is filled, not the template held in
                                // g_commandsFrame.
                                frame = frmMain.g_commandsFrame[cmd].Clone();
                            }
                            else
                            {
                                sendBack.value = "NOT COMMAND 2";
                                goto returnMess;
                            }
                            frame.dataRowToStruct(res);
                            JsonCommand2 jsonBack = new JsonCommand2();
                            jsonBack.command = "reAsk";
                            jsonBack.source = "CS-Monitor";
                            // The reply carries both the requested row number and the total so the
                            // client can page through rows.
                            jsonBack.currentRow = num;
                            jsonBack.totalRows = totalRows;
                            jsonBack.password = "";
                            jsonBack.data = frame.Parameter;
                            String sendStr = jsonUtil.Serialize(jsonBack);
                            String sourceString = receiveCommand.source;
                            Send(sendStr);

                            if (showMessage == null)
                            {
                                frmRealData = FrmRealtimeData.getInstance();
                                showMessage += new showInfor(frmRealData.showMessage);
                            }

                            showMessage(sendStr, "TextResponse", sourceString);
                        }
                        catch
                        {
                            sendBack.value = "NOT COMMAND 3";
                            goto returnMess;
                        }
                        break;
                    // Returns every row found for one IMSI; command names are case-sensitive, so
                    // this is a different command from "askImsi" below.
                    case "askIMSI":
                        try
                        {
                            string imsi = receiveCommand.value;
                            DataTable dt = frmMain.sQLUp.selectRowByIMSI(imsi);
                            
                            if (dt == null || dt.Rows.Count == 0)
                            {
                                sendBack.value = "NOT COMMAND 2";
                                goto returnMess;
                            }

                            List<List<FrameData.ParameterInfo>> Parameter = new List<List<FrameData.ParameterInfo>>();

                            JsonCommand2 jsonBack = new JsonCommand2();

                            // Rows whose cmd has no template are skipped, so the result list can
                            // be shorter than dt.Rows.Count and can even be empty.
                            for (int i=0; i<dt.Rows.Count; i++)
                            {
                                DataRow res = dt.Rows[i];
                                FrameData frame = null;
                                String cmd = res["cmd"].ToString();
                                if (frmMain.g_commandsFrame.ContainsKey(cmd))
                                {
                                    frame = frmMain.g_commandsFrame[cmd].Clone();
                                }
                                else
                                    continue;

                                frame.dataRowToStruct(res);

                                // Each decoded row adds its own parameter list, giving a list of
                                // lists in dataResult.
                                Parameter.Add(frame.Parameter);
                            }

                            jsonBack.dataResult = Parameter;

                            jsonBack.command = "reAskimsi";
                            jsonBack.source = "CS-Monitor";
                            jsonBack.password = "";
                            
                            String sendStr = jsonUtil.Serialize(jsonBack);
                            String sourceString = receiveCommand.source;
                            Send(sendStr);
                            if (showMessage == null)
                            {
                                frmRealData = FrmRealtimeData.getInstance();
                                showMessage += new showInfor(frmRealData.showMessage);
                            }
                            showMessage(sendStr, "TextResponse", sourceString);
                            
                        }
                        catch
                        {
                            sendBack.value = "NOT COMMAND 3";
                            goto returnMess;
                        }
                        break;
                    // Returns up to the last ten rows of history for one IMSI, newest first, as
                    // parallel time, temp and signal power lists.
                    case "askHty"://请求历史数据
                        try
                        {
                            string imsi = receiveCommand.value;
                            DataTable dt = frmMain.sQLUp.selectIMSI(imsi);
                            // dt.Rows is read here before the null test that follows, so a null
                            // table throws and gives "NOT COMMAND 3" rather than "NOT COMMAND 2".
                            int totalRows = dt.Rows.Count;
                            
                            if (dt == null || dt.Rows.Count == 0)
                            {
                                sendBack.value = "NOT COMMAND 2";
                                goto returnMess;
                            }
                            int selectRow = 0;
                            // Caps the output at ten rows: 4 stored rows give 4, 25 stored rows
                            // give 10.
                            if (totalRows < 10)
                            {
                                selectRow = totalRows;
                            }
                            else selectRow = 10;

                            JsonCommand3 jsonBack = new JsonCommand3();
                            jsonBack.command = "reAskHty";
                            jsonBack.source = "CS-Monitor";
                            jsonBack.password = "";
                            // totalRows reports every matching row, not just the ones sent.
                            jsonBack.totalRows = totalRows;

                            for (int i = 0; i < selectRow; i++)
                            {
                                // Walks backwards from the last row: with 25 rows, i = 0..9 reads
                                // indexes 24 down to 15.
                                DataRow res = dt.Rows[totalRows-i-1];
                                FrameData frame = null;
                                String cmd = res["cmd"].ToString();
                                if (frmMain.g_commandsFrame.ContainsKey(cmd))
                                {
                                    // The template is used only to skip rows with an unknown cmd;
                                    // the values sent come straight from the first three columns
                                    // of the row.
                                    frame = frmMain.g_commandsFrame[cmd];
                                }
                                else
                                    continue;


                                // The three lists are appended together, so entry k of each
                                // belongs to the same row.
                                jsonBack.time.Add(Convert.ToString(res[0]));
                                jsonBack.temp.Add(Convert.ToString(res[1]));
                                jsonBack.signalpower.Add(Convert.ToString(res[2]));
                            }

                            String sendStr = jsonUtil.Serialize(jsonBack);
                            String sourceString = receiveCommand.source;
                            Send(sendStr);
                            if (showMessage == null)
                            {
                                frmRealData = FrmRealtimeData.getInstance();
                                showMessage += new showInfor(frmRealData.showMessage);
                            }
                            showMessage(sendStr, "TextResponse", sourceString);

                        }
                        catch
                        {
                            sendBack.value = "NOT COMMAND 3";
                            goto returnMess;
                        }
                        break;
                    // Returns the IMSI list with a fixed first entry placed before the stored
                    // values.
                    case "askImsi"://请求IMSI列表
                        try
                        {
                            DataTable dt = frmMain.sQLUp.selectIMSIlist();

                            JsonCommand4 jsonBack = new JsonCommand4();
                            jsonBack.command = "reAskIMSI";
                            jsonBack.source = "CS-Monitor";
                            jsonBack.password = "";
                            // This fixed entry is counted in totalRows, so 3 stored IMSIs give
                            // totalRows 4.
                            jsonBack.imsilist.Add("手动输入");

                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Values are trimmed because the column may hold padded text.
                                jsonBack.imsilist.Add(dt.Rows[i]["IMSI"].ToString().Trim());
                            }
                            jsonBack.totalRows = jsonBack.imsilist.Count;

                            String sendStr = jsonUtil.Serialize(jsonBack);
                            String sourceString = receiveCommand.source;
                            Send(sendStr);
                            if (showMessage == null)
                            {
                                frmRealData = FrmRealtimeData.getInstance();
                                showMessage += new showInfor(frmRealData.showMessage);
                            }
                            showMessage(sendStr, "TextResponse", sourceString);

                        }
                        catch
                        {
                            sendBack.value = "NOT COMMAND 3";
                            goto returnMess;
                        }
                        break;
                    // Forwards the client's parameter data as a new frame to the ueReSendEvent
                    // subscribers, using the request's dest field as the target.
                    case "send":
                        // The same message is deserialized again as JsonCommand2, because the
                        // first pass as JsonCommand does not keep the dest and data fields.
                        JsonCommand2 jsonSend = jsonUtil.Deserialize<JsonCommand2>(e.Data);
                        FrameData frameSend = new FrameData();
                        frameSend.Parameter = jsonSend.data;

                        // Subscribers run synchronously here, so one that throws turns the reply
                        // into "NOT COMMAND 5"; with no subscriber the client still gets SUCCESS.
                        if (ueReSendEvent != null) ueReSendEvent(jsonSend.dest, frameSend);

                        sendBack.command = "status";
                        sendBack.source = "CS-Monitor";
                        sendBack.password = "";
                        sendBack.value = "SUCCESS";
                        restr = jsonUtil.Serialize(sendBack);
                        Send(restr);
                        break;
                    // 处理应用软件端发送的数据
                    case "runningtime":
                        string runningtime = "";
                        // Checks INFORMATION_SCHEMA so the table is created only when it is not
                        // there yet.
                        string sql = "select TABLE_NAME  from INFORMATION_SCHEMA.Tables where TABLE_NAME='RunningTime'";
                        DataTable tempdt = frmMain.sQLUp.ExecuteQueryReturnDT(sql);
                        if(tempdt.Rows.Count == 0)
                        {
                            sql = "CREATE TABLE [dbo].[RunningTime] ([Time] NVARCHAR(50) NOT NULL, PRIMARY KEY CLUSTERED ([Time] ASC));";
                            frmMain.sQLUp.ExecuteNonQuery(sql);
                        }
                        // A second helper bound to the RunningTime table, built from the
                        // connectionString app setting.
                        SQLCommand sQLUp2 = new SQLCommand(ConfigurationManager.AppSettings["connectionString"], "RunningTime");
                        // Time is an NVARCHAR key, so the order is by text; equal-length digit
                        // strings still sort as numbers.
                        sql = "select TOP(1)* from RunningTime order by Time desc";
                        tempdt = sQLUp2.ExecuteQueryReturnDT(sql);
                        if(tempdt.Rows.Count == 0)
                        {
                            currentTime = DateTime.Now;
                            currentTime = currentTime.ToUniversalTime();
                            // 621355968000000000 is the tick count of the Unix epoch and one
                            // second is 10,000,000 ticks, so this yields whole UTC seconds since
                            // 1970.
                            runningtime = Convert.ToString((currentTime.Ticks - 621355968000000000) / 10000000);
                            sql = "insert into RunningTime values('" + runningtime + "')";
                            sQLUp2.ExecuteNonQuery(sql);
                        }
                        else
                        {
                            runningtime = tempdt.Rows[0][0].ToString();
                        }
                        
                        // Reply text is built by hand in the shape shown in the example below the
                        // next branch.
                        restr = "{\"command\":\"rerunningtime\",\"timestamp\":\"" + runningtime + "\"}";
                        Send(restr);
                        break;
                    // Resets the running-time start to now: all rows are deleted and one new row
                    // is inserted, so a later "runningtime" returns this value.
                    case "updaterunningtime":
                        
                        // Relies on the table already existing; if it is missing, the delete
                        // throws and the client gets "NOT COMMAND 5".
                        SQLCommand sQLUp = new SQLCommand(ConfigurationManager.AppSettings["connectionString"], "RunningTime");
                        currentTime = DateTime.Now;
                        currentTime = currentTime.ToUniversalTime();
                        int timenum = Convert.ToInt32(((currentTime.Ticks - 621355968000000000)) / 10000000);
                        string time = timenum.ToString();
                        sql = "delete from RunningTime";
                        sQLUp.ExecuteNonQuery(sql);
                        sql = "insert into RunningTime values('" + time + "')";
                        sQLUp.ExecuteNonQuery(sql);

                        restr = "{\"command\":\"rerunningtime\",\"timestamp\":\"" + time + "\"}";
                        Send(restr);
                        break;
                    //{"command":"rerunningtime","timestamp":"1610766921"}
                    case "warningsperday":
                        int num2 = 0;
                        int i_week = 0;

                        currentTime = DateTime.Now;
                        int date = int.Parse(currentTime.ToString("yyyyMMdd"));
                        StringBuilder str_push = new StringBuilder();
                        string selectstring = "";
                        //获取当前为一周的第几天
                        restr = currentTime.DayOfWeek.ToString();
                        // Maps today to 1..7 so that decrementing walks back through earlier days.
                        switch (currentTime.DayOfWeek.ToString())
                        {
                            case "Monday":
                                i_week = 1;
                                break;
                            case "Tuesday":
                                i_week = 2;
                                break;
                            case "Wednesday":
                                i_week = 3;
                                break;
                            case "Thursday":
                                i_week = 4;
                                break;
                            case "Friday":
                                i_week = 5;
                                break;
                            case "Saturday":
                                i_week = 6;
                                break;
                            case "Sunday":
                                i_week = 7;
                                break;

                        }
                        str_push.Append("{\"command\":\"rewarningsperday\",\"data\":[");
                        // Each pass looks at the day y days before today; for example, on a
                        // Wednesday (3) the labels come out as 2, 1, 7, 6, 5, 4, 3.
                        for (int y = 1; y <= 7; y++)
                        {

                            i_week--;


                            // Wraps from Monday back to Sunday.
                            if (i_week <= 0)
                                i_week = 7;
                            // Matches currentTime values that fall between the date followed by
                            // "000000" and the date followed by "999999" for that one day, as
                            // text.
                            selectstring = "select nodedata1,nodedata2,nodedata3,nodedata4,nodedata5,nodedata6,nodedata7,nodedata8,nodedata9,nodedata10,upperbound1,upperbound2,upperbound3,upperbound4,upperbound5,upperbound6,upperbound7,upperbound8,upperbound9,upperbound10,lowerbound1,lowerbound2,lowerbound3,lowerbound4,lowerbound5,lowerbound6,lowerbound7,lowerbound8,lowerbound9,lowerbound10 from Up where currentTime>='" + DateTime.Now.AddDays(-y).ToString("yyyyMMdd") + "000000' and currentTime<='" + DateTime.Now.AddDays(-y).ToString("yyyyMMdd") + "999999'";

                            DataTable dt = frmMain.sQLUp.ExecuteQueryReturnDT(selectstring);
                            for (int i2 = 0; i2 < dt.Rows.Count; i2++)
                            {
                                // Columns come in the select's order: 0-9 are node values, 10-19
                                // their upper bounds and 20-29 their lower bounds.
                                for (int j2 = 0; j2 < 10; j2++)
                                {
                                    // A null or non-numeric cell throws here and makes the whole
                                    // command fail with "NOT COMMAND 5".
                                    double data = Double.Parse(dt.Rows[i2][j2].ToString());
                                    double upper = Double.Parse(dt.Rows[i2][j2 + 10].ToString());
                                    double lower = Double.Parse(dt.Rows[i2][j2 + 20].ToString());
                                    if ((data < lower || data > upper) && data != 0)
                                        //用SQL判断太慢，还是先读出全部再判断的快
                                        //不判断这两个值的原因是如果是初值，说明没有任何设备接入返回了初值。
                                        num2++;
                                }
                            }
                            // Every day gets an entry, with num "0" when nothing is out of range,
                            // and the trailing comma is removed after the loop.
                            str_push.Append("{\"week\":\"" + i_week.ToString() + "\",");
                            str_push.Append("\"num\":\"" + num2.ToString() + "\"},");
                            // Reset so the next day's count starts from zero.
                            num2 = 0;

                        }
                        // Removes the trailing comma so the array is valid JSON.
                        if (str_push[str_push.Length - 1].ToString() == ",") str_push.Remove(str_push.Length - 1, 1);
                        str_push.Append("]}");
                        restr = str_push.ToString();

                        Send(restr);
                        break;
                    default:
                        // Any command not matched above, including ones that differ only in letter
                        // case, gets this status reply.
                        sendBack.value = "NOT COMMAND 4";
                        goto returnMess;
                }
            }
            catch
            {
                sendBack.value = "NOT COMMAND 5";
                goto returnMess;
            }
            // Successful branches have already sent their reply, so the status reply is skipped.
            goto end;
            // Common error exit: the status object holds the code set just before the jump.
            returnMess:
            sendString = jsonUtil.Serialize(sendBack);
            Send(sendString);
            end:;
        }

        /// <summary>
        /// Nothing is kept per connection, so the close, error and open events do nothing.
        /// </summary>
        protected override void OnClose(CloseEventArgs e)
        {
        }

        protected override void OnError(ErrorEventArgs e)
        {

        }

        protected override void OnOpen()
        {
        }
    }
}
