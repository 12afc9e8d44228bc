/*
 * Opens the SQLite file data.dat in the application's startup folder, builds it on first run, and
 * tracks a schema version kept in the settings table. connect_db runs first. A missing file is
 * created, connected and filled by create_new_schema, which sends every table, default row and
 * index to batch_execute as one list. An existing file is only connected. update_schema then
 * compares the stored db_version with the built-in target and writes the target when the stored
 * one is lower. Both version methods go through BLL.Setting, so they need an open connection.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.BLL;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// The fresh schema written here carries no db_version row, so update_schema is what records
    /// the version on first run.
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
            // The path is fixed to data.dat beside the executable, so each install folder has its
            // own database.
            string filepath = string.Format(@"{0}\data.dat", Application.StartupPath);
            // Only a brand-new file gets a schema. An existing file is opened as it is, and its
            // tables are not checked here.
            if (!File.Exists(filepath))
            {
                SqlLiteHelper.Instance.createNewDb(filepath);
                // createNewDb only makes the file, so the connection has to be opened before
                // create_new_schema runs its statements.
                SqlLiteHelper.Instance.connectToDatabase(filepath);

                return create_new_schema(filepath);
            }
            else
            {
                // For an existing file, the result is whatever connectToDatabase reports.
                return SqlLiteHelper.Instance.connectToDatabase(filepath);
            }
        }

        /// <summary>
        /// Get current database version
        /// </summary>
        /// <returns></returns>
        public static int getDbVersion()
        {
            // A missing row, an empty value and unparsable text all give 0, since TryParse also
            // sets ver to 0 when it fails.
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
        /// Builds every statement into one list and runs them with a single batch_execute call,
        /// with the tables coming before the rows and index that use them.
        /// </summary>
        public static bool create_new_schema(string filepath)
        {
            List<string> sqls = new List<string>();
            // Key/value settings table. code_key is required and the other text columns default to
            // empty, which matches the system rows inserted below.
            string sql = string.Format(@"CREATE TABLE [{0}] (
	                            [id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	                            [code_key] VARCHAR NOT NULL,
	                            [code_value] VARCHAR default(''),
	                            [group_code] VARCHAR default(''),
	                            [remark] VARCHAR default('')
 )", Model.Setting.TableName);
            sqls.Add(sql);

            // group_id defaults to -1. Col1 to Col10 are generic text columns, and ShowOrder
            // defaults to 0.
            sql = string.Format(@"CREATE TABLE [{0}] (
	                            [id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	                            [group_id] int NOT NULL default(-1),
	                            [Col1] VARCHAR default(''),
	                            [Col2] VARCHAR default(''),
	                            [Col3] VARCHAR default(''),
	                            [Col4] VARCHAR default(''),
	                            [Col5] VARCHAR default(''),
	                            [Col6] VARCHAR default(''),
	                            [Col7] VARCHAR default(''),
	                            [Col8] VARCHAR default(''),
	                            [Col9] VARCHAR default(''),
	                            [Col10] VARCHAR default(''),
	                            [ShowOrder] int default(0)
 )", Model.Number.TableName);
            sqls.Add(sql);

            // GroupName is the column that sql_group_format matches on, and the index created at
            // the end covers it.
            sql = string.Format(@"CREATE TABLE [{0}] (
	                            [Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	                            [GroupName] VARCHAR NOT NULL
 )", Model.NameGroup.TableName);
            sqls.Add(sql);

            // Time is kept as text and Flag holds the GoalStatus name, as BLL.Goal writes them.
            sql = string.Format(@"  CREATE TABLE [{0}] (
	                        [Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	                        [ConfigNumber] VARCHAR NOT NULL,
	                        [Prompt] int default(0),
	                        [No] int default(0),
	                        [Number] VARCHAR default(''),
	                        [NumberId] int default(0),
	                        [Time] VARCHAR,
	                        [Flag] VARCHAR,
	                        [Col1] VARCHAR default(''),
	                        [Col2] VARCHAR default(''),
	                        [Col3] VARCHAR default(''),
	                        [Col4] VARCHAR default(''),
	                        [Col5] VARCHAR default(''),
	                        [Col6] VARCHAR default(''),
	                        [Col7] VARCHAR default(''),
	                        [Col8] VARCHAR default(''),
	                        [Col9] VARCHAR default(''),
	                        [Col10] VARCHAR default(''),
	                        [deleted] int default(0)
 )", Model.Goal.TableName);
            sqls.Add(sql);

            // Type is stored as an integer and Time as text.
            sql = string.Format(@"  CREATE TABLE [{0}] (
	                            [Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	                            [Type] int default(0),
	                            [Message] VARCHAR,
	                            [Time] VARCHAR
 )", Model.Log.TableName);
            sqls.Add(sql);

            // Index is bracket-quoted because INDEX is an SQLite keyword, and the brackets let it
            // serve as a column name.
            sql = string.Format(@"  CREATE TABLE [{0}] (
	                            [Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	                            [LuckyItemNumber] VARCHAR NOT NULL,
	                            [NumberId] int default(0),
	                            [ShowNumber] VARCHAR default(''),
	                            [Type] int default(0),
	                            [Index] int default(0),
	                            [GroupIndex] int default(0)
 )", Model.CheatMan.TableName);
            sqls.Add(sql);


            // Create shortkey table
            sql = string.Format(@"CREATE TABLE [{0}] (
	                                        [id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	                                        [bizcode] VARCHAR,
	                                        [keycode] VARCHAR,
	                                        [control] INTEGER default(0),
	                                        [alt] INTEGER default(0),
	                                        [shift] INTEGER default(0)
 )", Model.ShortKey.TableName);
            sqls.Add(sql);

            // keycode holds the name of the Keys value, and control/alt/shift hold 1 or 0. For
            // example, refresh and ShortKeyRestart share F5 and differ only in control = 1.
            string template = @"INSERT INTO [{0}] ([bizcode], [keycode], [control], [alt], [shift]) VALUES ('{1}', '{2}', {3}, {4}, {5})";
            // Space
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "ShortKeyStartScroll1", Keys.Space.ToString(), 0, 0, 0));
            // Next
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "ShortKeyStartScroll2", Keys.Next.ToString(), 0, 0, 0));
            // Enter
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "ShortKeyEndScroll", Keys.Return.ToString(), 0, 0, 0));
            // F5
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "refresh", Keys.F5.ToString(), 0, 0, 0));
            // ctrl+F5
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "ShortKeyRestart", Keys.F5.ToString(), 1, 0, 0));
            // ctrl+Q
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "quit", Keys.Q.ToString(), 1, 0, 0));
            // ctrl+R
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "ShortKeyBeginScrollResult", Keys.R.ToString(), 1, 0, 0));
            // ctrl+M
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "ShortKeyCallController", Keys.M.ToString(), 1, 0, 0));
            // ctrl+S
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "ShortKeyCallSetting", Keys.S.ToString(), 1, 0, 0));
            // F4
            sqls.Add(string.Format(template, Model.ShortKey.TableName, "fullscreen", Keys.F4.ToString(), 0, 0, 0));

            // Settings read by BLL.LuckyName.query_random: each fragment is string.Format-ed and
            // appended to "select * from number where 1=1". DBKey is the number of the key column.
            template = @"INSERT INTO [{0}] ([code_key], [code_value], [group_code], [remark]) VALUES ('{1}', '{2}', '{3}', '{4}')";
            // The fragments keep a leading and a trailing space so that appending one does not run
            // into the text before it. For example, "where 1=1" plus " and id not in (3,5) " stays
            // valid SQL.
            sqls.Add(string.Format(template, Model.Setting.TableName, "sql_except_id_format", " and id not in ({0}) ", "system", "ids left out of a draw"));
            sqls.Add(string.Format(template, Model.Setting.TableName, "sql_include_id_format", " and id in ({0}) ", "system", "ids a draw is limited to"));
            // The doubled quotes escape a single quote inside the quoted code_value, so the stored
            // fragment reads GroupName='{1}' and still leaves {0} and {1} open for later
            // formatting.
            sqls.Add(string.Format(template, Model.Setting.TableName, "sql_group_format", " and group_id in (select Id from {0} where GroupName=''{1}'') ", "system", "group table and group name a draw is limited to"));
            // The value is stored as the text "1", as are all code_value entries.
            sqls.Add(string.Format(template, Model.Setting.TableName, "DBKey", "1", "system", "key column number"));

            // Create index
            template = @"CREATE INDEX IF NOT EXISTS [idx_{0}_{1}] ON [{0}] ([{1}] ASC)";
            // IF NOT EXISTS lets this statement run again without an error. The index name is
            // built from the table and column, as in idx_{0}_GroupName.
            sqls.Add(string.Format(template, Model.NameGroup.TableName, "GroupName"));
            // Statements run in the order they were added, so each insert and the index come after
            // the table they target.
            SqlLiteHelper.Instance.batch_execute(sqls);
            return true;
        }

        /// <summary>
        /// Writes db_version when the stored version is below the target: a missing setting row
        /// is added, an existing one is rewritten. In every other case it returns true.
        /// </summary>
        public static bool update_schema()
        {
            // For a database just built by create_new_schema, no db_version row exists, so curVer
            // is 0. That is below 201801, so a row with the value 201801 is created.
            int curVer = getDbVersion();
            // A stored version equal to or above the target leaves the settings untouched.
            if (curVer < _curDbVersion)
            {
                
                // Refresh database version
                Model.Setting ss = Setting.get_setting("db_version");
                // A missing row is built with the system group, key and remark, so update_setting
                // has a complete record to store.
                if (ss == null)
                {
                    ss = new Model.Setting();
                    ss.GroupCode = "system";
                    ss.Key = "db_version";
                    ss.Remark = "database version";
                }
                // The version is written as text, the same form getDbVersion parses back.
                ss.Value = _curDbVersion.ToString();
                return Setting.update_setting(ss);
            }
            return true;
        }

    }
}
