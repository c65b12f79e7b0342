/*
 * Turns one gateway frame into a daily per-node status row and raises alerts. Dealjson reads ten
 * nodes' type codes, readings and bounds from fixed positions in the frame's parameter list,
 * classifies each node, then inserts or updates the State row for that gateway and day.
 * Out-of-range nodes are gathered into an HTML warning that is mailed to the addresses in the Mail
 * table, with getmailinformation appending the last day's history, and can be texted through
 * SendMessage to the numbers in the Phone table. Static timestamps shared by all instances
 * throttle mail and texts separately.
 */
using cn.edu.allarel.obvavel.iot.data;
using cn.edu.allarel.obvavel.iot.form;
using cn.edu.allarel.obvavel.iot.util;
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace cn.edu.allarel.obvavel.iot.state
{
    class myState
    {
        /// <summary>
        /// Per-node type name and status code for the ten nodes, refilled on each Dealjson call; a
        /// node whose type code matches nothing keeps the name from the previous call on this
        /// instance.
        /// </summary>
        private String[] NodeCharType = { "", "", "", "", "", "", "", "", "", "" };
        private String[] NodeState = { "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Type codes are matched by position: a code equal to NumType[j] names the node
        /// CharType[j], so both arrays must keep the same length and order.
        /// </summary>
        private String[] NumType = { "71", "80", "84", "86" };
        private String[] CharType = { "Infrared-Temp", "PH-Sensor", "Contact-Temp", "Voltage" };
        /// <summary>
        /// Gateway address, hardware address and yyyyMMdd day key from the latest Dealjson call.
        /// </summary>
        public string gatewayaddr;
        public string gatewayhardaddr;
        public string datetime;
        /// <summary>
        /// Static throttling state shared by every instance: the mail stamp is yyyyMMddHHmm, the
        /// phone stamp yyyyMMddHH, and empty means nothing sent yet. Texts go out only while
        /// phoneflag is exactly "ON", and mailinterval is the minimum gap between mails in hours.
        /// </summary>
        public static string lastsendmailtime = "";
        private static string lastsendphonetime = "";
        public static string phoneflag = "OFF";
        public static float mailinterval=1F;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null passes
        /// through as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [Obsolete]
        public void Dealjson(FrameData data)
        {            
            StringBuilder NodeWarnings = new StringBuilder();
            bool flash = false;
            SQLCommand command = new SQLCommand(ConfigurationManager.AppSettings["connectionString"], "State");

            string sql = "";

            command.szh_selectmaxdate();
            // Day key that gives one State row per gateway per day, so every save on the same day
            // lands in the same row.
            datetime = DateTime.Now.ToString("yyyyMMdd");
            // Frame layout as read here: position 23 holds the gateway address and position 26 its
            // hardware address.
            gatewayaddr = data.Parameter[23].value;
            gatewayhardaddr = data.Parameter[26].value;
            
            // Each node owns eight parameters from position 27: its type code first, its reading
            // three later, then its upper and lower bound. For node index 2 that is type 43,
            // reading 46, max 47, min 48.
            for (int i = 0; i < 10; i++)
            {
                for(int j=0; j< 4; j++)
                {
                    if (data.Parameter[i * 8 + 27].value.Trim() == NumType[j])
                    {
                        NodeCharType[i] = CharType[j];
                    }
                }
            }
            for (int i = 0; i < 10; i++)
            {
                int dataaddress = i * 8 + 30;
                // double.Parse throws on a reading or bound that is not a number, which ends the
                // call before anything is saved.
                double nodedata = double.Parse(data.Parameter[dataaddress].value);
                double nodemax = double.Parse(data.Parameter[dataaddress+1].value);
                double nodemin = double.Parse(data.Parameter[dataaddress + 2].value);                
                // Status codes: "0" for a reading at or below 0.01, "2" inside [min, max]
                // inclusive, "3" otherwise. With min 20 and max 30, a reading of 25 gives "2" and
                // 31 gives "3"; the starting "1" is always replaced here.
                NodeState[i] = "1";
                if (nodedata <= 0.01)
                {
                    NodeState[i] = "0";
                }else if (nodedata >= nodemin && nodedata <= nodemax)
                {
                    NodeState[i] = "2";
                }else
                {
                    NodeState[i] = "3";
                }
            }
            
            sql = "select * from State where gatewayhardaddr = '" + SqlText(gatewayhardaddr) + "' and iotime = '" + datetime + "'";
            DataTable gw;
            gw = command.ExecuteQueryReturnDT(sql);
            // A row already exists for this gateway and day, so it is updated in place rather than
            // a second one inserted.
            if (gw.Rows.Count != 0)
            {
                sql = "UPDATE State SET gatewayaddr = '" + SqlText(gatewayaddr) + "',";
                sql = sql + "gatewayhardaddr='" + SqlText(gatewayhardaddr) + "',";
                for (int i = 0; i < 10; ++i)
                { 
                    // Column i+2 of the stored row is read as node i+1's earlier status. A node
                    // that had a nonzero status earlier today but now reads near zero is stored as
                    // "1", so "0" remains only while every save of the day read zero.
                    if (gw.Rows[0][i+2].ToString()!="0" && NodeState[i] == "0")
                    {
                        NodeState[i] = "1";
                    }
                    // The last column omits the trailing comma so the SET list is well formed.
                    if (i < 9)
                        sql = sql + "node" + (i + 1) + "='" + NodeState[i] + "',";
                    else
                        sql = sql + "node" + (i + 1) + "='" + NodeState[i] + "'";
                }
                sql = sql + " WHERE gatewayhardaddr = '" + SqlText(gatewayhardaddr) + "'";
                sql = sql + " and iotime = '" + datetime + "'";
            }
            else
            {
                // First save of the day for this gateway: a fresh row with all ten statuses.
                sql = "INSERT INTO State (gatewayaddr, gatewayhardaddr,iotime,node1,node2,node3,node4,node5,node6,node7,node8,node9,node10) VALUES (";
                sql = sql + "'" + SqlText(gatewayaddr) + "',";
                sql = sql + "'" + SqlText(gatewayhardaddr) + "',";
                sql = sql + "'" + datetime + "',";
                for (int i = 0; i < 10; ++i)
                {
                    if (i < 9)
                        sql = sql + "'" + NodeState[i] + "',";
                    else
                        sql = sql + "'" + NodeState[i] + "'";
                }
                sql += ")";
            }

            command.ExecuteNonQuery(sql);
            
            // Only status "3" nodes are reported; readings and bounds are HTML-encoded because
            // they go into an HTML mail body.
            for (int i = 0; i < 10; i++)
            {
                if (NodeState[i] == "3")
                {
                    int dataaddress = i * 8 + 30;
                    String nodedata = data.Parameter[dataaddress].value;
                    String nodemax = data.Parameter[dataaddress + 1].value;
                    String nodemin = data.Parameter[dataaddress + 2].value;
                    NodeWarnings.Append("Node:Node" + (i + 1) + "<br>NodeType:" + NodeCharType[i] + "<br>Current Data:" + WebUtility.HtmlEncode(nodedata) + "<br>Max Data:"+ WebUtility.HtmlEncode(nodemax) + "<br>Min Data:" + WebUtility.HtmlEncode(nodemin) + "<br>");
                    flash = true;
                }
            }

            // Publishes the latest gateway's hardware address through a static on FrmMain.
            FrmMain.myhardaddr = gatewayhardaddr;

            if (flash)
            {
                flash = false;
                string sql3 = "select * from Phone";
                SQLCommand command1 = new SQLCommand(ConfigurationManager.AppSettings["connectionString"], "Phone");
                DataTable dataall = command1.ExecuteQueryReturnDT(sql3);
                
                StringBuilder telephoneall = new StringBuilder();
                // Phone numbers come from the first column of each Phone row, joined by commas,
                // which SendMessage splits again.
                for (int i = 0; i < dataall.Rows.Count; i++)
                {
                    if (i == dataall.Rows.Count - 1)
                    {
                        telephoneall.Append(dataall.Rows[i][0].ToString());
                        break;
                    }
                    else
                        telephoneall.Append(dataall.Rows[i][0].ToString() + ",");
                }
                string telephone = telephoneall.ToString();
                //*****************send message*****************
                System.Web.Mail.MailMessage mailMessage = new System.Web.Mail.MailMessage();
                mailMessage.Subject = "Node Warning";
                mailMessage.BodyFormat = System.Web.Mail.MailFormat.Html;
                // The body combines this frame's warnings with getmailinformation's list of
                // out-of-range readings over the last day.
                mailMessage.Body = "<b>" + 
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + 
                    "</b> <br>The Lastest warning Node:Gateway" + 
                    WebUtility.HtmlEncode(gatewayhardaddr) + "<br>Floor:" +
                    WebUtility.HtmlEncode(gatewayaddr) + "<br>" +
                    NodeWarnings + 
                    "<br>Warnings Info:<br>" +
                    getmailinformation() + "【Site Warning】";
                mailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                mailMessage.Priority = System.Web.Mail.MailPriority.Normal;
                mailMessage.From = "EHS_alarm@mail.example";
                mailMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", "0");
                mailMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", "25");
                mailMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpusessl", "false");
                System.Web.Mail.SmtpMail.SmtpServer = "smtp-relay.example";

                string sql2 = "select * from Mail";
                SQLCommand command2 = new SQLCommand(ConfigurationManager.AppSettings["connectionString"], "Mail");
                DataTable dt= command2.ExecuteQueryReturnDT(sql2);
                
                // The first send is seeded one interval back so the check below passes at once.
                if (lastsendmailtime=="") lastsendmailtime = DateTime.Now.AddHours(0-mailinterval).ToString("yyyyMMddHHmm");
                // Stamps are yyyyMMddHHmm read as integers, so later times compare larger, across
                // a new year too. With an interval of 1, a mail at 14:30 blocks further mail until
                // 15:30.
                if ((long.Parse(lastsendmailtime)) <=long.Parse(DateTime.Now.AddHours(0-mailinterval).ToString("yyyyMMddHHmm")))
                {
                    // The stamp moves before sending, so a failed send still blocks the next mail
                    // for a full interval; errors from Send are swallowed.
                    lastsendmailtime = DateTime.Now.ToString("yyyyMMddHHmm");
                    string all="";
                    // Recipients come from the first column of each Mail row, joined with
                    // semicolons.
                    for(int i = 0;i<dt.Rows.Count;i++)
                    {
                        if (i == dt.Rows.Count - 1) all = all+dt.Rows[i][0].ToString();
                        else all = all + dt.Rows[i][0].ToString() + ";";
                    }
                    mailMessage.To = all;
                    try
                    {
                        System.Web.Mail.SmtpMail.Send(mailMessage);
                    }
                    catch (Exception)
                    {
                    }
                }            
                // The text-alert limit works on whole hours, stamped yyyyMMddHH, and the first call
                // is seeded to the previous hour.
                if (lastsendphonetime== "") lastsendphonetime = DateTime.Now.AddHours(-1).ToString("yyyyMMddHH");

                // At most one text per clock hour: a text at 14:50 stamps hour 14, and the next is
                // allowed from 15:00, when one hour back reaches 14.
                if ((long.Parse(lastsendphonetime)) <= long.Parse(DateTime.Now.AddHours(-1).ToString("yyyyMMddHH")))
                {
                    lastsendphonetime = DateTime.Now.ToString("yyyyMMddHH");
                    try
                    {
                        string message = "<b>" +
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                            "\nThe Lastestwarning Node:Gateway" +
                            gatewayhardaddr + "<br>Floor:" +
                            gatewayaddr + "<br>" +
                            NodeWarnings +
                            "【Site Warning】";
                        // Nothing is texted unless phoneflag is "ON", yet the hour stamp above has
                        // already moved.
                        if (phoneflag=="ON") SendMessage(telephone, message);
                    }
                    catch(Exception)
                    {
                    }
                }        
            }
        }

        /// <summary>
        /// Sends content to every comma-separated number in one GET request and returns true only
        /// when the reply's returnstatus reads "Success". The whole list goes in mobile, and its
        /// count after dropping empty entries fills mobilenumber and countnumber; for "a,b,,c" that
        /// count is 3. Any network or XML error returns false.
        /// </summary>
        public static bool SendMessage(string telephone,string content)
        {
            bool flash=false;
            string[] telephones = telephone.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            string sendUrl = "https://sms.106vip.com/sms.aspx?action=send";
            sendUrl = sendUrl + "&userid=YOUR_USER_ID";
            sendUrl = sendUrl + "&account=YOUR_ACCOUNT";
            sendUrl = sendUrl + "&password=YOUR_PASSWORD";
            sendUrl = sendUrl + "&mobile=" + Uri.EscapeDataString(telephone);
            sendUrl = sendUrl + "&content=" + Uri.EscapeDataString(content);
            sendUrl = sendUrl + "&sendTime=";
            sendUrl = sendUrl + "&taskName=[BMM短信]";
            sendUrl = sendUrl + "&checkcontent=1";
            sendUrl = sendUrl + "&mobilenumber=" + telephones.Length;
            sendUrl = sendUrl + "&countnumber=" + telephones.Length;
            sendUrl = sendUrl + "&telephonenumber=0";
            try
            {
                System.Net.HttpWebRequest webReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(sendUrl);
                webReq.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";//用户代理
                webReq.Method = "GET";
                webReq.Timeout = 30 * 60 * 1000;//30min
                //获取httpWebResponse
                using (System.Net.WebResponse webRes = webReq.GetResponse())
                {
                    //获取httpWebResponse的响应流
                    System.IO.Stream stream = webRes.GetResponseStream();
                    // The reply is decoded with the system's default code page before readxml
                    // parses it.
                    System.IO.StreamReader reader = new System.IO.StreamReader(stream, System.Text.Encoding.Default);
                    string[] statu = readxml(reader.ReadToEnd());
                    if (statu.Length != 0 && statu[0] == "Success")
                    {
                        flash = true;
                    }
                }
            }
            catch (Exception)
            {
            }    
            return flash;
        }
        /// <summary>
        /// Pulls five fields of a returnsms reply into fixed slots: returnstatus, message,
        /// remainpoint, taskID, successCounts. A missing element leaves its slot empty and a
        /// repeated one keeps its last value. LoadXml throws on malformed text, which SendMessage
        /// catches.
        /// </summary>
        public static string[] readxml(string smsxml)
        {
            string[] statuscode = { "", "", "", "", "" };
            XmlDocument xmldoc = new XmlDocument();
            // With a null resolver LoadXml does not fetch any external DTD or entity.
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(smsxml);
            XmlNodeList nodereturnstatus = null;
            nodereturnstatus = xmldoc.SelectNodes("returnsms/returnstatus");
            foreach (XmlNode node in nodereturnstatus)
            {
                statuscode[0] = node.InnerText;
            }
            nodereturnstatus = xmldoc.SelectNodes("returnsms/message");
            foreach (XmlNode node in nodereturnstatus)
            {
                statuscode[1] = node.InnerText;
            }
            nodereturnstatus = xmldoc.SelectNodes("returnsms/remainpoint");
            foreach (XmlNode node in nodereturnstatus)
            {
                statuscode[2] = node.InnerText;
            }
            nodereturnstatus = xmldoc.SelectNodes("returnsms/taskID");
            foreach (XmlNode node in nodereturnstatus)
            {
                statuscode[3] = node.InnerText;
            }
            nodereturnstatus = xmldoc.SelectNodes("returnsms/successCounts");
            foreach (XmlNode node in nodereturnstatus)
            {
                statuscode[4] = node.InnerText;
            }

            return statuscode;
        }

        /// <summary>
        /// Builds an HTML list of out-of-range readings from the Up table with one query per node 1
        /// to 10, covering yesterday from 0000 through today at 2400, newest first. Numbering runs
        /// across all nodes, so the list stops after 100 warnings.
        /// </summary>
        public string getmailinformation()
        {
            int count=1;
            string str = "";
            string sql = "";
            for (int i = 1; i <= 10; i++)
            {
                string node = i.ToString();
                // Columns are picked per node by suffix, so each row reads as time, type, address,
                // upper bound, lower bound, reading, gateway; indexes 0 to 6 below follow this
                // order.
                sql = "select currentTime,nodetype" + node + ",nodeaddr" + node + ",upperbound" + node + ",lowerbound" + node + ",nodedata" + node + ",gatewayhardaddr from Up where currentTime>='" +
                    DateTime.Now.AddDays(-1).ToString("yyyyMMdd") + "0000' and currentTime<='" + DateTime.Now.ToString("yyyyMMdd") + "2400' order by currentTime desc";
                DataTable dt = new SQLCommand(ConfigurationManager.AppSettings["connectionString"], "Up").ExecuteQueryReturnDT(sql);//查询数据
                if (dt.Rows.Count > 0)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (count > 100)
                        {
                            break;
                        }
                        // The text check skips only an exact "0"; the nodedata == 0 test below
                        // also passes forms such as "0.0".
                        if (dt.Rows[j][5].ToString() == "0") continue;
                        float nodedata = float.Parse(dt.Rows[j][5].ToString());
                        float nodemax = float.Parse(dt.Rows[j][3].ToString());
                        float nodemin = float.Parse(dt.Rows[j][4].ToString());
                        if (nodedata >= nodemin && nodedata <= nodemax || nodedata == 0)
                        {
                        }
                        else
                        {
                            string strTime = dt.Rows[j][0].ToString();//第一步获取的原时间为20140916051226格式
                            // Reshapes a yyyyMMddHHmmss stamp into yyyy-MM-dd HH:mm:ss, keeping
                            // anything past the seconds; a stamp under 12 characters makes
                            // Substring throw.
                            string sNewDateTime = strTime.Substring(0, 4) + "-" + strTime.Substring(4, 2) + "-" + strTime.Substring(6, 2) + " " + strTime.Substring(8, 2) + ":" + strTime.Substring(10, 2) + ":" + strTime.Substring(12, strTime.Length - 12);
                            str = str + "Warning" + count +
                                ", Gateway" + WebUtility.HtmlEncode(dt.Rows[j][6]?.ToString()) + "Node";
                            str = str + i + ", " + WebUtility.HtmlEncode(sNewDateTime) +
                                ",Data:" + nodedata +
                                ",Max Data:" + nodemax +
                                ",Min Data:" + nodemin + "<br>";
                            count++;
                        }
                    }
                }
            }
            return str;
        }
        /// <summary>
        /// Same scan as getmailinformation, but capped at three warnings, written as plain text
        /// with newlines, and parsed as integers.
        /// </summary>
        public string getphoneinformation()
        {
            int count=1;
            string str = "";
            String sql;
            for (int i = 1; i <= 10; i++)
            {
                // Stops querying further nodes once three warnings are collected.
                if (count > 3)
                {
                    break;
                }
                string node = i.ToString();
                sql = "select currentTime,nodetype" + node + ",nodeaddr" + node + ",upperbound" + node + ",lowerbound" + node + ",nodedata" + node + ",gatewayhardaddr from Up where currentTime>='" +
                      DateTime.Now.AddDays(-1).ToString("yyyyMMdd") + "0000' and currentTime<='" + DateTime.Now.ToString("yyyyMMdd") + "2400' order by currentTime desc";
                DataTable dt = new SQLCommand(ConfigurationManager.AppSettings["connectionString"], "Up").ExecuteQueryReturnDT(sql);//查询数据
                if (dt.Rows.Count > 0)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if(count>3)
                        {
                            break;
                        }
                        if (dt.Rows[j][5].ToString() == "0") continue;
                        int nodedata = int.Parse(dt.Rows[j][5].ToString());
                        // Bounds are scaled by 100 before comparing, so the raw reading counts in
                        // hundredths: with bounds 20 and 30, a reading of 2500 is in range and
                        // 3100 raises a warning. A non-integer value makes int.Parse throw.
                        int nodemax = int.Parse(dt.Rows[j][3].ToString()) * 100;
                        int nodemin = int.Parse(dt.Rows[j][4].ToString()) * 100;
                        if (nodedata >= nodemin && nodedata <= nodemax)
                        {
                        }
                        else
                        {
                            string strTime = dt.Rows[j][0].ToString();//第一步获取的原时间为20140916051226格式
                            string sNewDateTime = strTime.Substring(0, 4) + "-" + strTime.Substring(4, 2) + "-" + strTime.Substring(6, 2) + " " + strTime.Substring(8, 2) + ":" + strTime.Substring(10, 2) + ":" + strTime.Substring(12, strTime.Length - 12);
                            str = str + "Warning" + count +
                                ", Gateway" + dt.Rows[j][6] + "  Node";
                            str = str + i + ",  " + sNewDateTime + 
                                "\n";
                            count++;
                        }
                    }
                }
            }
            return str;
        }
    }
}
