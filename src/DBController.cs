using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.BLL;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Opens or creates the local database file and keeps its schema version.
    /// </summary>
    public class DBController
    {
        /// <summary>
        /// Current database version
        /// </summary>
        private static int _curDbVersion = 201801;
        /// <summary>
        /// Connect database 
        /// </summary>
        public static bool connect_db()
        {
            // The database file sits beside the executable, and whether it exists decides whether
            // the schema is created.
            string filepath = string.Format(@"{0}\data.dat", Application.StartupPath);
            if (!File.Exists(filepath))
            {
                // For a new file the connect result is ignored. The return value comes from
                // create_new_schema.
                SqlLiteHelper.Instance.createNewDb(filepath);
                SqlLiteHelper.Instance.connectToDatabase(filepath);

                return create_new_schema(filepath);
            }
            else
            {
                // An existing file is only connected here. No tables are created and the version
                // is not touched.
                return SqlLiteHelper.Instance.connectToDatabase(filepath);
            }
        }

        /// <summary>
        /// Get current database version
        /// </summary>
        /// <returns></returns>
        public static int getDbVersion()
        {
            // Returns 0 when the setting is missing or empty, and also when it is not an integer,
            // since TryParse sets 0 on failure.
            int ver = 0;
            string ret = Setting.get_setting_value("db_version");
            if (string.IsNullOrEmpty(ret))
            {
                return ver;
            }

            int.TryParse(ret, out ver);
            return ver;
        }

        /// <summary>
        /// Builds every statement first and runs them in one batch. Tables come before the rows
        /// inserted into them. Returns true whatever the batch reports.
        /// </summary>
        public static bool create_new_schema(string filepath)
        {
            List<string> sqls = new List<string>();
            string sql = string.Format(@"CREATE TABLE [{0}] (
	                            [id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	                            [key] VARCHAR NOT NULL,
	                            [value] VARCHAR,
	                            [groupCode] VARCHAR,
	                            [remark] VARCHAR
 )", Model.Setting.TableName);
            sqls.Add(sql);

            sql = string.Format(@"CREATE TABLE [{0}] (
	                            [id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	                            [num] int NOT NULL default(0),
	                            [status] int DEFAULT(0),
	                            [hasLucked] int DEFAULT(0),
	                            [lot] int,
	                            [poollot] int
 )", Model.Number.TableName);
            sqls.Add(sql);

            sql = string.Format(@"CREATE TABLE [{0}] (
	                            [id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	                            [groupCode] varchar(50) NOT NULL,
	                            [groupName] varchar(225) default(null),
	                            [groupUnit] varchar(225) default(null),
	                            [groupCount] int default(0),
	                            [isDefault] int default(0), 
	                            [params] TEXT default(null)
 )", Model.NameGroup.TableName);
            sqls.Add(sql);

            sql = string.Format(@"  CREATE TABLE [{0}] (
	                        [id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	                        [luckyItemNumber] int NOT NULL default(0),
	                        [numberId] int NOT NULL default(0),
	                        [showNumber] varchar default(0),
	                        [name] varchar default(0),
	                        [NameType] int DEFAULT(0),
	                        [index] int NOT NULL,
	                        [luckyTime] datetime default(null),
                            [luckyTimeIndex] INTEGER default(0),
	                        [status] int DEFAULT(0)
 )", Model.Goal.TableName);
            sqls.Add(sql);

            sql = string.Format(@"  CREATE TABLE [{0}] (
	                            [id] INTEGER NOT NULL ON CONFLICT FAIL AUTOINCREMENT,
	                            [type] INTEGER DEFAULT 0,
	                            [log] VARCHAR,
	                            [logTime] DATE
 )", Model.Log.TableName);
            sqls.Add(sql);


            // Create shortkey table
            sql = string.Format(@"CREATE TABLE [{0}] (
	                                        [id] int NOT NULL ON CONFLICT FAIL AUTOINCREMENT,
	                                        [name] VARCHAR,
	                                        [key] INTEGER,
	                                        [ctrl] INTEGER,
	                                        [alt] INTEGER,
	                                        [shift] INTEGER
 )", Model.ShortKey.TableName);
            sqls.Add(sql);

            // Key holds the integer value of the Keys enum, and ctrl/alt/shift hold 1 or 0. For
            // example, refresh and refresh_all share F5 and differ only in ctrl = 1.
            string template = @"INSERT INTO [{0}] ([name], [key], [ctrl], [alt], [shift]) VALUES ('{1}', {2}, {3}, {4}, {5})";
            // Space
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "start_stop", (int)Keys.Space, 0, 0, 0));
            // Next
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "next_item", (int)Keys.Next, 0, 0, 0));
            // Enter
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "confirm", (int)Keys.Return, 0, 0, 0));
            // F5
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "refresh", (int)Keys.F5, 0, 0, 0));
            // ctrl+F5
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "refresh_all", (int)Keys.F5, 1, 0, 0));
            // ctrl+Q
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "quit", (int)Keys.Q, 1, 0, 0));
            // ctrl+R
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "result", (int)Keys.R, 1, 0, 0));
            // ctrl+M
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "manage", (int)Keys.M, 1, 0, 0));
            // ctrl+S
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "setting", (int)Keys.S, 1, 0, 0));
            // F4
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "fullscreen", (int)Keys.F4, 0, 0, 0));

            // Create index
            template = @"CREATE INDEX IF NOT EXISTS [{0}] ON [{0}] ({1})";
            sqls.Add(string.Format(template, Model.NameGroup.TableName,"'groupCode ASC'"));
            SqlLiteHelper.Instance.batch_execute(sqls);
            return true;
        }

        /// <summary>
        /// Writes db_version only when the stored version is below the target and no setting row
        /// exists yet. An existing row is not rewritten. In every other case it returns true.
        /// </summary>
        public static bool update_schema()
        {
            int curVer = getDbVersion();
            if (curVer < _curDbVersion)
            {
                
                // Refresh database version
                Model.Setting ss = Setting.get_setting("db_version");
                if (ss == null)
                {
                    ss = new Model.Setting();
                    ss.GroupCode = "system";
                    ss.Key = "db_version";
                    ss.Value = _curDbVersion.ToString();
                    ss.Remark = "database version";
                    return Setting.update_setting(ss);
                }
            }
            return true;
        }

    }
}
