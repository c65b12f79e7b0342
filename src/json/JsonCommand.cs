/*
 * Plain carriers for command messages. Every shape has command, source and password strings, and
 * the rest varies by message: JsonCommand and JsonTemp hold a single value, with JsonTemp adding
 * begin and end times plus gateway and node; JsonCommand2 carries FrameData.ParameterInfo lists
 * with row counts; JsonCommand3 and JsonCommand4 carry string lists.
 */
using cn.edu.allarel.obvavel.iot.data;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace cn.edu.allarel.obvavel.iot.json
{
    [DataContract]
    public class JsonCommand
    {
        public string command { get; set; }
        public string source { get; set; }
        public string password { get; set; }
        public string value { get; set; }
    }
    [DataContract]
    public class JsonCommand2
    {
        public string command { get; set; }
        public string source { get; set; }
        public string dest { get; set; }
        public string password { get; set; }
        public int currentRow { get; set; }
        public int totalRows { get; set; }
        /// <summary>
        /// data holds one flat list of parameters, while dataResult nests lists of the same element
        /// type.
        /// </summary>
        public List<FrameData.ParameterInfo> data { get; set; }
        public List<List<FrameData.ParameterInfo>> dataResult { get; set; }
    }
    public class JsonCommand3
    {
        public string command { get; set; }
        public string source { get; set; }
        public string password { get; set; }
        public int totalRows { get; set; }
        /// <summary>
        /// These lists are public fields created empty, so a new instance can be appended to at
        /// once without a null check.
        /// </summary>
        public List<string> temp = new List<string>();
        public List<string> time = new List<string>();
        public List<string> signalpower = new List<string>();
    }
    public class JsonCommand4
    {
        public string command { get; set; }
        public string source { get; set; }
        public string password { get; set; }
        public int totalRows { get; set; }
        public List<string> imsilist = new List<string>();
    }
    public class JsonTemp
    {
        public string command { get; set; }
        public string source { get; set; }
        public string password { get; set; }
        public string value { get; set; }
        public string begintime { get; set; }
        public string endtime { get; set; }
        public string gateway { get; set; }
        public string node { get; set; }
    }
}
