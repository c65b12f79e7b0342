using System;
using System.Data;
using System.Linq;
using cn.edu.allarel.obvavel.iot.data;
using MySqlConnector;

namespace cn.edu.allarel.obvavel.iot.util
{
    /// <summary>
    /// Operations on one table of the database. Each call opens its own connection. Values go in
    /// as parameters; the table and column names come from the program's own layout.
    /// </summary>
    public class SQLCommand
    {
        private string connectionString;
        private string tableName;

        public SQLCommand(string connectionString, string tableName)
        {
            this.connectionString = connectionString;
            this.tableName = tableName;
        }

        private DataTable query(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(command(conn, sql, values)))
            {
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        private int execute(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                return command(conn, sql, values).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The command with its values bound to @p0, @p1 and so on.
        /// </summary>
        private static MySqlCommand command(MySqlConnection conn, string sql, object[] values)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }

        public DataTable ExecuteQueryReturnDT(string sql)
        {
            return query(sql);
        }

        public int ExecuteNonQuery(string sql)
        {
            return execute(sql);
        }

        /// <summary>
        /// The table's row count, or -1 when the database can't be reached.
        /// </summary>
        public int count()
        {
            try
            {
                return Convert.ToInt32(query("select count(*) from `" + tableName + "`").Rows[0][0]);
            }
            catch
            {
                return -1;
            }
        }

        public DataTable select()
        {
            return query("select * from `" + tableName + "` order by ID");
        }

        public DataTable selectNeed(string column, string value)
        {
            return query("select * from `" + tableName + "` where `" + column + "` = @p0 order by ID", value);
        }

        /// <summary>
        /// The num-th row in ID order, counted from 1.
        /// </summary>
        public DataTable selectRow(int num)
        {
            return query("select * from `" + tableName + "` order by ID limit @p0, 1", num - 1);
        }

        public int deleteRow(int id)
        {
            return execute("delete from `" + tableName + "` where ID = @p0", id);
        }

        public int deleteAll()
        {
            return execute("delete from `" + tableName + "`");
        }

        /// <summary>
        /// Adds the column unless the table has it already.
        /// </summary>
        public void insertColumn(string name, string type)
        {
            if (query("show columns from `" + tableName + "` like @p0", name).Rows.Count == 0)
                execute("alter table `" + tableName + "` add `" + name + "` " + type);
        }

        /// <summary>
        /// Stores the frame as one row, each value in the column of its name, currentTime as
        /// yyyyMMddHHmmss. Returns the row count afterwards, i.e. the new row's number, or -1.
        /// </summary>
        public int insertFrame(FrameData frame)
        {
            try
            {
                object[] values = frame.Parameter.Select(p => p.name == "currentTime"
                    ? (object)new DateTime(1970, 1, 1).AddSeconds(Convert.ToUInt64(p.value)).ToString("yyyyMMddHHmmss")
                    : p.value).ToArray();
                execute("insert into `" + tableName + "` (" + string.Join(",", frame.Parameter.Select(p => "`" + p.name + "`")) + ") values ("
                    + string.Join(",", values.Select((v, i) => "@p" + i)) + ")", values);
                return count();
            }
            catch
            {
                return -1;
            }
        }

        public DataTable selectRowByIMSI(string imsi)
        {
            return selectNeed("IMSI", imsi);
        }

        public DataTable selectIMSI(string imsi)
        {
            return query("select currentTime, mcuTemp, signalPower, cmd from `" + tableName + "` where IMSI = @p0 order by ID", imsi);
        }

        public DataTable selectIMSIlist()
        {
            return query("select distinct IMSI from `" + tableName + "`");
        }

        /// <summary>
        /// Copies the table to a new one named after it and the day; once a day at most.
        /// </summary>
        public int BackUP_table()
        {
            return execute("create table if not exists `" + tableName + "_" + DateTime.Now.ToString("yyyyMMdd") + "` as select * from `" + tableName + "`");
        }

        /// <summary>
        /// The latest iotime of the table.
        /// </summary>
        public string szh_selectmaxdate()
        {
            return query("select max(iotime) from `" + tableName + "`").Rows[0][0].ToString();
        }
    }
}
