/*
 * Maps a model type T onto one SQLite table by reflection, treating each public property of T as
 * the column of the same name. Reads build SQL text, fill a DataTable and copy its first row into
 * a new T. Writes build INSERT or UPDATE text from the property names and bind every property as
 * an @Name parameter. Each call opens and disposes its own connection, and the first Open for each
 * T runs the schema script.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using Mono.Data.Sqlite;

namespace EvreTix.BLL
{
    /// <summary>
    /// 一张客户表的读写。列名即模型的成员名，主键为自增的 Flow。
    /// 数据库为 App_Data/EvreTix.db（环境变量 EVRETIX_DB 可另指一个文件），首次打开时按 App_Data/schema.sql 建表。
    /// </summary>
    public class B_Table<T> where T : new()
    {
        /// <summary>
        /// Because this is static in a generic class, each closed B_Table&lt;T&gt; has its own
        /// flag, so schema.sql runs once per model type per app domain and must succeed against
        /// tables that already exist.
        /// </summary>
        private static bool created;
        private readonly string table;
        private readonly PropertyInfo[] columns = typeof(T).GetProperties();

        protected B_Table(string table)
        {
            this.table = table;
        }

        private static SqliteConnection Open()
        {
            string appData = Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data");
            // EVRETIX_DB replaces only the database file; schema.sql is still read from App_Data.
            string file = Environment.GetEnvironmentVariable("EVRETIX_DB") ?? Path.Combine(appData, "EvreTix.db");
            SqliteConnection conn = new SqliteConnection("Data Source=" + file);
            conn.Open();
            if (!created)
            {
                using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Path.Combine(appData, "schema.sql")), conn))
                {
                    cmd.ExecuteNonQuery();
                }
                created = true;
            }
            // The caller owns the open connection and must dispose it.
            return conn;
        }

        public DataTable Select_Where(string where, string fields, string order)
        {
            // where, fields and order go into the text as given, and WHERE is always emitted,
            // which is why Select_All passes "1=1".
            string sql = "SELECT " + fields + " FROM " + table + " WHERE " + where;
            if (!string.IsNullOrEmpty(order))
            {
                sql += " ORDER BY " + order;
            }
            DataTable dt = new DataTable();
            using (SqliteConnection conn = Open())
            using (SqliteDataAdapter da = new SqliteDataAdapter(sql, conn))
            {
                da.Fill(dt);
            }
            return dt;
        }

        public T GetSelect(int flow)
        {
            return GetFirst("Flow=" + flow);
        }

        /// <summary>
        /// 按客户编号取一行，没有则为 null
        /// </summary>
        protected T GetByCode(string code)
        {
            // Single quotes are doubled, so a'b becomes Code='a''b'; a null code throws from
            // Replace.
            return GetFirst("Code='" + code.Replace("'", "''") + "'");
        }

        /// <summary>
        /// 按条件取第一行，没有则为 null
        /// </summary>
        private T GetFirst(string where)
        {
            DataTable dt = Select_Where(where, "*", "");
            if (dt.Rows.Count == 0)
            {
                return default(T);
            }
            T model = new T();
            foreach (PropertyInfo p in columns)
            {
                // Every property must exist as a column in the result or this indexer throws, and
                // a DBNull value leaves the property at its default.
                object value = dt.Rows[0][p.Name];
                if (value != DBNull.Value)
                {
                    p.SetValue(model, Convert.ChangeType(value, p.PropertyType));
                }
            }
            return model;
        }

        public bool GetInsert(T model)
        {
            // Flow is left out so the database assigns it, and the model's Flow is not updated
            // after the insert.
            PropertyInfo[] fields = columns.Where(p => p.Name != "Flow").ToArray();
            return Execute("INSERT INTO " + table + " (" + string.Join(",", fields.Select(p => p.Name)) + ") VALUES ("
                + string.Join(",", fields.Select(p => "@" + p.Name)) + ")", model);
        }

        public bool GetUpdate(T model)
        {
            // A model whose Flow is still 0 matches no row, so nothing changes and the result is
            // false.
            return Execute("UPDATE " + table + " SET " + string.Join(",", columns.Where(p => p.Name != "Flow").Select(p => p.Name + "=@" + p.Name))
                + " WHERE Flow=@Flow", model);
        }

        protected bool Execute(string sql, T model)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                foreach (PropertyInfo p in columns)
                {
                    // Every property is bound even where the SQL does not name it, and a null
                    // value becomes DBNull.
                    cmd.Parameters.AddWithValue("@" + p.Name, p.GetValue(model) ?? DBNull.Value);
                }
                return cmd.ExecuteNonQuery() > 0;
            }
        }
    }
}
