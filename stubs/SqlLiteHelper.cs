// Stand-in for Obremex.CommonLib.Util.SqlLiteHelper (maker's SQLite helper), on Mono.Data.Sqlite.
using System;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Obremex.CommonLib.Util
{
    public class SqlLiteHelper
    {
        public static readonly SqlLiteHelper Instance = new SqlLiteHelper();

        private readonly object _lock = new object();
        private SqliteConnection _conn;

        private static string LocalPath(string filepath)
        {
            return filepath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        public bool createNewDb(string filepath)
        {
            lock (_lock)
            {
                try
                {
                    SqliteConnection.CreateFile(LocalPath(filepath));
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool connectToDatabase(string filepath)
        {
            lock (_lock)
            {
                try
                {
                    if (_conn != null)
                    {
                        _conn.Close();
                    }
                    _conn = new SqliteConnection("Data Source=" + LocalPath(filepath) + ";Version=3");
                    _conn.Open();
                    return true;
                }
                catch (Exception)
                {
                    _conn = null;
                    return false;
                }
            }
        }

        public bool executeNonQuery(string sql)
        {
            lock (_lock)
            {
                try
                {
                    using (SqliteCommand cmd = new SqliteCommand(sql, _conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public List<Hashtable> query(string sql)
        {
            return read(sql, int.MaxValue);
        }

        public Hashtable query_first(string sql)
        {
            List<Hashtable> rows = read(sql, 1);
            return rows.Count > 0 ? rows[0] : null;
        }

        public bool hasRecord(string sql)
        {
            return read(sql, 1).Count > 0;
        }

        public int get_count(string table, string where)
        {
            string sql = "select count(*) as cnt from " + table;
            if (!string.IsNullOrWhiteSpace(where))
            {
                sql += " where " + where;
            }
            Hashtable row = query_first(sql);
            return row == null ? 0 : Convert.ToInt32(row["cnt"]);
        }

        public bool batchInsert(List<string> sqls)
        {
            return batch_execute(sqls);
        }

        public bool batch_execute(List<string> sqls)
        {
            lock (_lock)
            {
                SqliteTransaction tran = null;
                try
                {
                    tran = _conn.BeginTransaction();
                    foreach (string sql in sqls)
                    {
                        using (SqliteCommand cmd = new SqliteCommand(sql, _conn, tran))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tran.Commit();
                    return true;
                }
                catch (Exception)
                {
                    if (tran != null)
                    {
                        tran.Rollback();
                    }
                    return false;
                }
            }
        }

        private List<Hashtable> read(string sql, int max)
        {
            List<Hashtable> rows = new List<Hashtable>();
            lock (_lock)
            {
                try
                {
                    using (SqliteCommand cmd = new SqliteCommand(sql, _conn))
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (rows.Count < max && reader.Read())
                        {
                            Hashtable row = new Hashtable(StringComparer.OrdinalIgnoreCase);
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                row[reader.GetName(i)] = cell(reader, i);
                            }
                            rows.Add(row);
                        }
                    }
                }
                catch (Exception)
                {
                    rows.Clear();
                }
            }
            return rows;
        }

        private static object cell(SqliteDataReader reader, int i)
        {
            if (reader.IsDBNull(i))
            {
                return null;
            }
            try
            {
                return reader.GetValue(i);
            }
            catch (Exception)
            {
                return reader.GetString(i);
            }
        }
    }
}
