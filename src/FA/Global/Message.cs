/*
 * Caches sysmessage rows by trimmed msg_id and returns msg_e or msg_v according to M_LAN, or ""
 * for an unknown id. Message loads the current system's messages on first use; SysMessage keeps
 * its own cache for sysid "*". Options reads one setting by case-insensitive name on every call,
 * with no cache.
 */
using System.Collections.Generic;
using System.Data;

namespace FA.Global
{
    public class Message
    {
        private static Dictionary<string, DataRow> messages;

        public static void InitMessage(string sysId)
        {
            messages = Load(sysId);
        }

        public static string Str(string id)
        {
            // Loaded on first use; calling InitMessage again reloads the cache or switches it to
            // another system.
            if (messages == null) InitMessage(Public.SysID);
            return Text(messages, id);
        }

        internal static Dictionary<string, DataRow> Load(string sysId)
        {
            DataSet ds = new DataSet();
            Sql.SQLRetrieve(Public.syscn, "SELECT msg_id, msg_v, msg_e FROM sysmessage WHERE sysid = '" + sysId.Replace("'", "''") + "'", "sysmessage", ref ds);
            Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
            // A failed query leaves an empty, non-null cache, so every lookup returns "" and no
            // reload is tried.
            if (ds.Tables["sysmessage"] != null)
                foreach (DataRow row in ds.Tables["sysmessage"].Rows)
                    rows[Public.Get_String(row["msg_id"]).Trim()] = row;
            return rows;
        }

        internal static string Text(Dictionary<string, DataRow> rows, string id)
        {
            DataRow row;
            if (!rows.TryGetValue(id, out row)) return "";
            return Public.Get_String(row[Public.M_LAN == "E" ? "msg_e" : "msg_v"]);
        }
    }

    public class SysMessage
    {
        private static Dictionary<string, DataRow> messages;

        public static string Str(string id)
        {
            if (messages == null) messages = Message.Load("*");
            return Message.Text(messages, id);
        }
    }

    public class Options
    {
        public static string Str(string name)
        {
            return Public.Get_String(Sql.SQLExecuteScalar(Public.syscn, "SELECT val FROM options WHERE lower(name) = lower('" + name.Replace("'", "''") + "')"));
        }
    }
}
