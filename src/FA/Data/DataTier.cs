/*
 * Reads and writes one PostgreSQL table. ReadData builds a single SELECT from Where, Order, Group
 * and First, numbers the filtered rows, and then adds any LEFT JOINs registered through
 * SetDataRelation, so joined lookup columns arrive in the requested order. SaveData turns each
 * added, modified or deleted row of a change table into a parameterized INSERT, UPDATE or DELETE,
 * with the columns and primary key taken from the database catalogs. Both methods report through
 * Exception and AffectedRecords instead of throwing. Table only passes the table name to DataTier.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FA.Global;
using Npgsql;

namespace FA.Data
{
    public class DataTier
    {
        /// <summary>
        /// Join clauses and their select expressions build up with each SetDataRelation call and
        /// are never cleared, so every later ReadData includes them.
        /// </summary>
        private readonly List<string> joins = new List<string>();
        private readonly List<string> joinFields = new List<string>();

        public string TableName { get; private set; }
        public string Where { get; set; }
        public string Order { get; set; }
        public string Group { get; set; }
        public int First { get; set; }
        public Exception Exception { get; set; }
        public int AffectedRecords { get; set; }

        public DataTier(string tableName)
        {
            TableName = tableName;
            // A negative First adds no LIMIT; 0 would give LIMIT 0 and return no rows.
            First = -1;
            // This virtual call runs inside the base constructor, before the body of any subclass
            // constructor.
            ConstructDataAdapter();
        }

        protected virtual void ConstructDataAdapter()
        {
        }

        /// <summary>
        /// Each call gets the next alias (j0, j1, ...). The keys and joinKeys lists pair by
        /// position, as do fields and names, so each pair of lists needs equal lengths. Example:
        /// keys "ma_vt", joinKeys "ma_vt", fields "ten_vt", names "ten", joinTable dmvt adds " LEFT
        /// JOIN (SELECT ma_vt, ten_vt FROM dmvt) j0 ON a.ma_vt = j0.ma_vt" and the select item
        /// "j0.ten_vt AS ten".
        /// </summary>
        public void SetDataRelation(string fields, string names, string table, string keys, string joinTable, string joinKeys,
            string owner, string filter, object parent, bool distinct)
        {
            string alias = "j" + joins.Count;
            string[] keyList = keys.Split(','), joinKeyList = joinKeys.Split(','), fieldList = fields.Split(','), nameList = names.Split(',');
            List<string> on = new List<string>();
            for (int i = 0; i < keyList.Length; i++)
                on.Add(string.Format("a.{0} = {1}.{2}", keyList[i].Trim(), alias, joinKeyList[i].Trim()));
            for (int i = 0; i < fieldList.Length; i++)
                joinFields.Add(string.Format("{0}.{1} AS {2}", alias, fieldList[i].Trim(), nameList[i].Trim()));
            joins.Add(string.Format(" LEFT JOIN (SELECT {0}{1}, {2} FROM {3}{4}) {5} ON {6}", distinct ? "DISTINCT " : "", joinKeys, fields,
                joinTable, string.IsNullOrEmpty(filter) ? "" : " WHERE " + filter, alias, string.Join(" AND ", on.ToArray())));
        }

        public DataTable ReadData()
        {
            // "1" sorts by the first column when no Order is given.
            string order = string.IsNullOrEmpty(Order) ? "1" : Order;
            // The inner query filters, groups, sorts, limits and numbers rows with row_number over
            // the same order; the outer query adds the joins and sorts again by row_order__,
            // because the joins do not keep the inner order. With First = 10 and no Where, the
            // inner part ends "WHERE 1=1 ORDER BY 1 LIMIT 10".
            string sql = string.Format("SELECT a.*{0} FROM (SELECT *, row_number() OVER (ORDER BY {1}) AS row_order__ FROM {2} WHERE {3}{4} ORDER BY {1}{5}) a{6} ORDER BY a.row_order__",
                joinFields.Count == 0 ? "" : ", " + string.Join(", ", joinFields.ToArray()), order, TableName,
                string.IsNullOrEmpty(Where) ? "1=1" : Where, string.IsNullOrEmpty(Group) ? "" : " GROUP BY " + Group,
                First >= 0 ? " LIMIT " + First : "", string.Join("", joins.ToArray()));
            DataSet ds = new DataSet();
            Exception = null;
            // A failed query is recorded in Exception; no exception is raised here.
            if (!Sql.SQLRetrieve(Public.cn, sql, TableName, ref ds))
                Exception = new Exception("Cannot read " + TableName);
            DataTable dt = ds.Tables[TableName];
            // The numbering helper is removed, so callers see only the table columns and the
            // joined columns.
            dt.Columns.Remove("row_order__");
            // The table is detached from its temporary DataSet so the caller can add it to another
            // DataSet, since a DataTable belongs to at most one.
            ds.Tables.Remove(dt);
            AffectedRecords = dt.Rows.Count;
            return dt;
        }

        /// <summary>
        /// Expects rows that carry row states, such as the result of GetChanges; unchanged rows are
        /// skipped. The first failing statement ends the loop, and AffectedRecords then counts only
        /// the rows written before it.
        /// </summary>
        public void SaveData(DataTable changes)
        {
            Exception = null;
            AffectedRecords = 0;
            try
            {
                // Only columns that exist in the public schema and also in changes are written, so
                // joined columns from ReadData are left out.
                List<string> columns = Names("SELECT column_name FROM information_schema.columns WHERE table_schema = 'public' AND table_name = '{0}'");
                // Primary-key columns are kept out of SET and placed in WHERE with their original
                // values, so a row whose key was edited is still found.
                List<string> keys = Names("SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY(i.indkey) WHERE i.indrelid = '{0}'::regclass AND i.indisprimary");
                foreach (DataRow row in changes.Rows)
                {
                    NpgsqlCommand cmd = new NpgsqlCommand("", Public.cn);
                    List<string> names = new List<string>(), values = new List<string>(), sets = new List<string>(), where = new List<string>();
                    foreach (string column in columns)
                    {
                        if (!changes.Columns.Contains(column)) continue;
                        if (row.RowState != DataRowState.Deleted)
                        {
                            object value = row[column];
                            // DBNull becomes the DEFAULT keyword instead of a parameter. Names
                            // follow the running parameter count: for columns id (key) and ten on
                            // a modified row, id takes @p0, its key test takes @k1 and ten takes
                            // @p2, giving "UPDATE t SET ten = @p2 WHERE id = @k1".
                            string param = value == DBNull.Value ? "DEFAULT" : "@p" + cmd.Parameters.Count;
                            if (value != DBNull.Value) cmd.Parameters.AddWithValue(param, value);
                            names.Add(column);
                            values.Add(param);
                            if (!keys.Contains(column)) sets.Add(column + " = " + param);
                        }
                        // Added rows have no original version, and deleted rows have only that
                        // version, so key tests are built for modified and deleted rows only.
                        if (keys.Contains(column) && row.RowState != DataRowState.Added)
                        {
                            where.Add(column + " = @k" + cmd.Parameters.Count);
                            // The count is read while it is unchanged since the WHERE text was
                            // built, so the parameter name matches that text.
                            cmd.Parameters.AddWithValue("@k" + (cmd.Parameters.Count), row[column, DataRowVersion.Original]);
                        }
                    }
                    if (row.RowState == DataRowState.Added)
                        cmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", TableName, string.Join(", ", names.ToArray()), string.Join(", ", values.ToArray()));
                    else if (row.RowState == DataRowState.Modified)
                        cmd.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2}", TableName, string.Join(", ", sets.ToArray()), string.Join(" AND ", where.ToArray()));
                    else if (row.RowState == DataRowState.Deleted)
                        cmd.CommandText = string.Format("DELETE FROM {0} WHERE {1}", TableName, string.Join(" AND ", where.ToArray()));
                    else
                        continue;
                    // Adds the row count reported by the database for each statement.
                    AffectedRecords += cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
        }

        /// <summary>
        /// Puts TableName into {0} and collects the first column of each result row; if the query
        /// fails, the missing table throws inside SaveData's try block.
        /// </summary>
        private List<string> Names(string sql)
        {
            DataSet ds = new DataSet();
            Sql.SQLRetrieve(Public.cn, string.Format(sql, TableName), "names", ref ds);
            List<string> names = new List<string>();
            foreach (DataRow row in ds.Tables["names"].Rows)
                names.Add(Public.Get_String(row[0]));
            return names;
        }
    }

    /// <summary>
    /// Passes the table name to DataTier and adds nothing else.
    /// </summary>
    public class Table : DataTier
    {
        public Table(string tableName)
            : base(tableName)
        {
        }
    }
}
