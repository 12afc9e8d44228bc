/*
 * Appends draw-log lines to the log table and reads them back by type. Each line stores its
 * LogType as an integer, its message quoted after single quotes are doubled, and the local time as
 * text to the millisecond. query returns the lines of one type in Id order and parses the time
 * text back into a DateTime.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw.BLL
{
    /// <summary>
    /// The draw log kept in the database, one row per line with its LogType as a number.
    /// </summary>
    public class Log
    {
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The time is taken when the statement is built. In batch_add each line therefore gets its
        /// own build time, not one shared time.
        /// </summary>
        public static string sql_add(LogType type, string message)
        {
            // The fixed yyyy-MM-dd HH:mm:ss.fff layout keeps milliseconds and sorts correctly as
            // text.
            return string.Format(@"insert into {0} (Type,Message,Time) values ({1},'{2}','{3}')",
                Model.Log.TableName, (int)type, Escape(message), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
        }

        public static bool add(LogType type, string message)
        {
            return SqlLiteHelper.Instance.executeNonQuery(sql_add(type, message));
        }

        /// <summary>
        /// Each message becomes one insert of the same type, and all of them are sent together to
        /// batchInsert.
        /// </summary>
        public static bool batch_add(LogType type, List<string> messages)
        {
            List<string> listSql = new List<string>();
            foreach (string message in messages)
            {
                listSql.Add(sql_add(type, message));
            }
            return SqlLiteHelper.Instance.batchInsert(listSql);
        }

        public static bool clear(LogType type)
        {
            // Removes every line of the given type and leaves the other types untouched.
            string sql = string.Format(@"delete from {0} where Type = {1}", Model.Log.TableName, (int)type);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        /// <summary>
        /// The lines of one type, oldest first.
        /// </summary>
        public static List<Model.Log> query(LogType type)
        {
            string sql = string.Format(@"select * from {0} where Type = {1} order by Id", Model.Log.TableName, (int)type);
            List<Hashtable> list = SqlLiteHelper.Instance.query(sql);
            List<Model.Log> listLog = new List<Model.Log>();
            foreach (Hashtable hash in list)
            {
                Model.Log model = new Model.Log();
                // The stored time text is parsed back into a DateTime, and the row's Type is not
                // copied into the model.
                model.Time = DateTime.Parse(hash["Time"].ToString());
                model.Message = hash["Message"].ToString();
                listLog.Add(model);
            }
            return listLog;
        }
    }
}
