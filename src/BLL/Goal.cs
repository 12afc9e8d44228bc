/*
 * Stores and reads lucky-draw goal records in a SQLite table by building SQL text and running it
 * through the shared SqlLiteHelper singleton. Writes go through sql_add and sql_update, and reads
 * go through query_by_sql, which maps each returned Hashtable row to a model with hash2model. A
 * goal moves between statuses held in the Flag column: confirm turns New rows into Confirm, cancel
 * marks a row Cancel, and append gives a replacement row the cancelled row's index and marks the
 * cancelled row Deleted. String values pass through Escape before being placed inside quoted
 * literals.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Obremex.CommonLib.Model;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw.BLL
{
    public class Goal
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, for example
        /// O'Neil becomes O''Neil. A null input stays null, and string.Format then writes it as an
        /// empty string.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region hash <=> model
        /// <summary>
        /// Maps table columns to model fields: ConfigNumber to LuckyItemNumber, Number to
        /// ShowNumber, Prompt to BatchId, No to Index, and Flag to Status. A null hash returns
        /// null, and the get_last_* methods rely on that to detect an empty result.
        /// </summary>
        protected static Model.Goal hash2model(Hashtable hash)
        {
            if (hash == null)
                return null;

            Model.Goal model = new Model.Goal();
            // Every listed column must be present and non-null, and the numeric and date columns
            // must parse, or this method throws.
            model.Id = int.Parse(hash["Id"].ToString());
            model.LuckyItemNumber = hash["ConfigNumber"].ToString();
            model.ShowNumber = hash["Number"].ToString();
            model.Col1 = hash["Col1"].ToString();
            model.Col2 = hash["Col2"].ToString();
            model.Col3 = hash["Col3"].ToString();
            model.Col4 = hash["Col4"].ToString();
            model.Col5 = hash["Col5"].ToString();
            model.Col6 = hash["Col6"].ToString();
            model.Col7 = hash["Col7"].ToString();
            model.Col8 = hash["Col8"].ToString();
            model.Col9 = hash["Col9"].ToString();
            model.Col10 = hash["Col10"].ToString();
            model.BatchId = int.Parse(hash["Prompt"].ToString());
            model.Index = int.Parse(hash["No"].ToString());
            model.NumberId = int.Parse(hash["NumberId"].ToString());
            model.Time = DateTime.Parse(hash["Time"].ToString());
            // The parse ignores case, so a Flag stored as 'new' still maps to GoalStatus.New.
            model.Status = (GoalStatus)
                        Enum.Parse(typeof(GoalStatus), hash["Flag"].ToString(), true);
            return model;
        }
        #endregion

        #region query
        public static List<Obremex.LuckyDraw.Model.Goal> query_by_sql(string sql)
        {
            List<Hashtable> list = SqlLiteHelper.Instance.query(sql);
            // Logs the SQL with the raw row count here and the mapped count further down, so the
            // two log lines can be compared.
            Obremex.CommonLib.App.Log.OutputInfo(sql + " size =" + list.Count);
            List<Obremex.LuckyDraw.Model.Goal> listGoal = new List<Obremex.LuckyDraw.Model.Goal>();
            Obremex.LuckyDraw.Model.Goal goal;
            foreach (Hashtable hash in list)
            {
                goal = Goal.hash2model(hash);
                listGoal.Add(goal);
            }
            Obremex.CommonLib.App.Log.OutputInfo(sql + " count =" + listGoal.Count);
            return listGoal;
        }

        #endregion

        #region sql
        /// <summary>
        /// Id is not part of the insert. Numeric fields go in unquoted, text fields are escaped and
        /// quoted, Time is written with milliseconds, and Status is written as its enum name so
        /// that hash2model can parse it back.
        /// </summary>
        public static string sql_add(Model.Goal model)
        {
            string sql = string.Format(@"insert into {0} " +
                "(ConfigNumber,Prompt,No,Number,NumberId,Time,Flag,Col1,Col2,Col3,Col4,Col5,Col6,Col7,Col8,Col9,Col10) values " +
                "('{1}',{2},{3},'{4}',{5},'{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}')",
                Model.Goal.TableName,
                Escape(model.LuckyItemNumber),
                model.BatchId,
                model.Index,
                Escape(model.ShowNumber),
                model.NumberId,
                model.Time.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                model.Status.ToString(),
                Escape(model.Col1),
                Escape(model.Col2),
                Escape(model.Col3),
                Escape(model.Col4),
                Escape(model.Col5),
                Escape(model.Col6),
                Escape(model.Col7),
                Escape(model.Col8),
                Escape(model.Col9),
                Escape(model.Col10)
                );
            return sql;
        }

        /// <summary>
        /// Updates every column except ConfigNumber and Id, and matches the row by Id, so the model
        /// must carry the Id read from the database.
        /// </summary>
        public static string sql_update(Model.Goal model)
        {
            string sql = string.Format(@"update {0} " + "set " +
                "Prompt={2},No={3},Number='{4}',NumberId={5},Time='{6}',Flag='{7}',Col1='{8}',Col2='{9}',Col3='{10}',Col4='{11}',Col5='{12}',Col6='{13}',Col7='{14}',Col8='{15}',Col9='{16}',Col10='{17}' " +
                "where Id ={1} "
                , Model.Goal.TableName,
                model.Id,
                model.BatchId,
                model.Index,
                Escape(model.ShowNumber),
                model.NumberId,
                model.Time.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                model.Status.ToString(),
                Escape(model.Col1),
                Escape(model.Col2),
                Escape(model.Col3),
                Escape(model.Col4),
                Escape(model.Col5),
                Escape(model.Col6),
                Escape(model.Col7),
                Escape(model.Col8),
                Escape(model.Col9),
                Escape(model.Col10)
                );
            return sql;
        }

        /// <summary>
        /// Matches rows by config number, show number and index rather than by Id. When cancel
        /// calls this, ShowNumber already ends in "X", so it matches the row that cancel has just
        /// updated.
        /// </summary>
        public static string sql_cancel(Model.Goal model)
        {
            string sql = string.Format(@"update {0} " + "set " +
               "deleted =No " +
               "where ConfigNumber ='{1}' and  Number ='{3}' and No = {2}"
               , Model.Goal.TableName,
               Escape(model.LuckyItemNumber),
               model.Index,
               Escape(model.ShowNumber));
            return sql;
        }
        #endregion

        #region add
        /// <summary>
        /// When repeats are not allowed and the NumberId is already stored, this returns true
        /// without inserting anything, so the caller sees the same result as for a successful
        /// insert.
        /// </summary>
        public static bool add(Model.Goal model, bool isAllowRepeat)
        {
            string sql = "";
            if (!isAllowRepeat && IsExistRepeat(model.NumberId))
            {
                //已存在 号码
                return true;
            }
            sql = sql_add(model);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool IsExistRepeat(int nameId)
        {
            // NumberId is compared against a quoted literal of the integer.
            string sql = string.Format(@"select * from {0} where NumberId = '{1}' ", Model.Goal.TableName, nameId);
            if (SqlLiteHelper.Instance.hasRecord(sql))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds one insert per model and passes the whole list to batchInsert in a single call.
        /// An empty models list passes an empty list.
        /// </summary>
        public static bool batch_add(List<Obremex.LuckyDraw.Model.Goal> models)
        {
            List<string> listSql = new List<string>();
            string sql;
            foreach (Obremex.LuckyDraw.Model.Goal model in models)
            {
                sql = sql_add(model);
                listSql.Add(sql);
            }
            return SqlLiteHelper.Instance.batchInsert(listSql);
        }
        #endregion

        #region delete
        //清除配置的号码
        public static bool clear()
        {
            // Removes every goal row, whatever its config number or status.
            string sql = string.Format(@"delete from {0}", Model.Goal.TableName);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        //清除
        public static bool clear_prepare(string LIName)
        {
            // Only Prepare rows of the given config number are removed. New, Confirm and other
            // rows are kept.
            string sql = string.Format(@"delete from {0} where ConfigNumber = '{1}' and Flag = 'Prepare' ", Model.Goal.TableName, Escape(LIName));
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }
        #endregion

        #region update
        public static bool update(Obremex.LuckyDraw.Model.Goal model)
        {
            string sql = Goal.sql_update(model);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool delete(int id)
        {
            string sql = string.Format(@"delete from {0} where Id={1}"
                , Model.Goal.TableName, id);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }
        #endregion

        #region cancel confirm 
        /// <summary>
        /// Mutates the passed goal before writing: Status becomes Cancel and "X" is appended to
        /// ShowNumber, for example "0123" becomes "0123X". The object stays changed even if a write
        /// fails.
        /// </summary>
        public static bool cancel(Obremex.LuckyDraw.Model.Goal goal)
        {
            goal.Status = GoalStatus.Cancel;
            goal.ShowNumber += "X";
            string sql = sql_update(goal);
            // The second statement runs only if the first reports success, and the method returns
            // false as soon as a step fails.
            if (!SqlLiteHelper.Instance.executeNonQuery(sql))
            {
                return false;
            }
            sql = sql_cancel(goal);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        /// <summary>
        /// The replacement takes the cancelled goal's Index so that it fills the same slot. The
        /// cancelled row is then marked Deleted. Both updates are sent together through
        /// batch_execute, and both passed objects are mutated.
        /// </summary>
        public static bool append(Obremex.LuckyDraw.Model.Goal model, Obremex.LuckyDraw.Model.Goal cancel)
        {
            model.Status = GoalStatus.Append;
            model.Index = cancel.Index;
            List<string> listSql = new List<string>();
            string sql = sql_update(model);
            listSql.Add(sql);
            cancel.Status = GoalStatus.Deleted;
            sql = sql_update(cancel);
            listSql.Add(sql);
            return SqlLiteHelper.Instance.batch_execute(listSql);
        }

        //是否有 配置的号码
        public static bool hasGoal()
        {
            // An empty condition counts all rows in the table.
            return SqlLiteHelper.Instance.get_count(Model.Goal.TableName, "") > 0;
        }

        public static bool hasGoal(string LuckyItemNumber)
        {
            string sql = string.Format(@"select * from {0} where ConfigNumber = '{1}'", Model.Goal.TableName, Escape(LuckyItemNumber));
            // query_first yields null when no row matches, which becomes false here.
            Hashtable hash = SqlLiteHelper.Instance.query_first(sql);
            return !(hash == null);
        }

        public static bool confirm(string LuckyItemNumber)
        {
            // Step one promotes this config's New rows to Confirm. If it reports failure, the
            // method returns without running step two.
            string sql = string.Format(@"update {0} " + "set " +
              "Flag ='Confirm' " +
              "where ConfigNumber ='{1}' and Flag = 'New' "
              , Model.Goal.TableName, Escape(LuckyItemNumber));
            if (!SqlLiteHelper.Instance.executeNonQuery(sql))
            {
                return false;
            }

            // Step two stamps this config's Prepare rows with the database's local current time.
            sql = string.Format(@"update {0} " + "set " +
              "Time =datetime('now','localtime') " +
              "where ConfigNumber ='{1}' and Flag = 'Prepare'  "
              , Model.Goal.TableName
              , Escape(LuckyItemNumber)
              );
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        #endregion

        #region  query only goal
        public static List<Obremex.LuckyDraw.Model.Goal> query(string LuckyItemNumber, int lastCount)
        {
            // Sorting by No descending returns the newest lastCount rows first.
            string sql = string.Format(@"select * from {0} where ConfigNumber ='{1}' order by No desc  limit {2}"
                , Model.Goal.TableName, Escape(LuckyItemNumber), lastCount);
            return query_by_sql(sql);
        }

        /// <summary>
        /// The WHERE clause starts from "1 = 1" so each filter can be appended with "and". The
        /// status part starts from "1 = 0" so each status can be appended with "or". For [New,
        /// Confirm] the result is " 1 = 1 and ( 1 = 0 or Flag='New' or Flag='Confirm' )". An empty
        /// status list adds no status filter, and a null list throws. A count of 0 or less adds no
        /// limit.
        /// </summary>
        public static List<Obremex.LuckyDraw.Model.Goal> query(string LuckyItemNumber, List<GoalStatus> listStatus, int count = -1)
        {
            string sql = string.Format(@"select * from {0} where "
                , Model.Goal.TableName);
            string sqlWhere = @" 1 = 1 ";
            if (!string.IsNullOrEmpty(LuckyItemNumber))
            {
                sqlWhere += string.Format(@" and ConfigNumber ='{0}' ", Escape(LuckyItemNumber));
            }
            if (listStatus.Count > 0)
            {
                string status = @" 1 = 0 ";
                foreach (GoalStatus s in listStatus)
                {
                    status += string.Format(@" or Flag='{0}' ", s.ToString());
                }
                sqlWhere += string.Format(@" and ({0}) ", status);
            }
            sql = sql + sqlWhere + " order by No ";
            if (count > 0)
            {
                sql += string.Format(@" limit {0}", count);
            }
            return Goal.query_by_sql(sql);
        }

        public static List<Obremex.LuckyDraw.Model.Goal> query_all(string order = "")
        {
            // Returns every row ordered by No.
            string sql = string.Format(@"select * from {0}", Model.Goal.TableName);
            sql += @" order by No ";
            return Goal.query_by_sql(sql);
        }
        #endregion

        /// <summary>
        /// Builds the same condition as the status query, without the SELECT part, and passes it to
        /// get_count as the filter.
        /// </summary>
        public static int get_goal_count(string LuckyItemNumber, List<GoalStatus> listStatus)
        {
            string sql = string.Format(@" 1 = 1 ");
            if (!string.IsNullOrEmpty(LuckyItemNumber))
            {
                sql += string.Format(@" and ConfigNumber ='{0}' ", Escape(LuckyItemNumber));
            }
            if (listStatus.Count > 0)
            {
                string status = @" 1 = 0 ";
                foreach (GoalStatus s in listStatus)
                {
                    status += string.Format(@" or Flag='{0}' ", s.ToString());
                }
                sql += string.Format(@" and ({0}) ", status);
            }
            return SqlLiteHelper.Instance.get_count(Model.Goal.TableName, sql);
        }

        public static List<Obremex.LuckyDraw.Model.Goal> query_by_batch(string LuckyItemNumber, int batchId)
        {
            string sql = string.Format(@"select * from {0} where ConfigNumber ='{1}' and Prompt = {2} order by No "
             , Model.Goal.TableName, Escape(LuckyItemNumber), batchId);
            return query_by_sql(sql);
        }

        public static List<Obremex.LuckyDraw.Model.Goal> query_lastest_batch(string LuckyItemNumber)
        {
            // When the config has no rows, get_last_batch returns 1, so this queries batch 1 and
            // returns an empty list.
            return query_by_batch(LuckyItemNumber, get_last_batch(LuckyItemNumber));
        }

        //最大index
        public static int get_last_index(bool isPrepare)
        {
            string sql = @" 1 = 1 ";
            // With isPrepare set, only Deleted rows are considered. Otherwise only Prepare,
            // Confirm and Append rows are considered. The query does not filter by config number.
            sql += isPrepare ? @" and Flag = 'Deleted' " : @" and Flag in ('Prepare','Confirm','Append') ";

            sql = string.Format(@"select * from {0} where {1} order by No desc limit 1", Model.Goal.TableName, sql);
            Hashtable hash = SqlLiteHelper.Instance.query_first(sql);
            Obremex.LuckyDraw.Model.Goal goal = hash2model(hash);
            if (goal == null)//0至少不为 null 了，若为null, 则index只能 = 1
                return 0;

            return goal.Index;
        }

        /// <summary>
        /// Takes the highest No among this config's rows that are not Prepare, and returns 0 when
        /// there are none.
        /// </summary>
        public static int get_last_index(string LuckyItemNumber)
        {
            string sql = string.Format(@"select * from {0} where ConfigNumber = '{1}' and Flag <> 'Prepare' order by No desc limit 1", Model.Goal.TableName, Escape(LuckyItemNumber));
            Hashtable hash = SqlLiteHelper.Instance.query_first(sql);
            Obremex.LuckyDraw.Model.Goal goal = hash2model(hash);
            if (goal == null)//0至少不为 null 了，若为null, 则index只能 = 1
                return 0;

            return goal.Index;
        }

        /// <summary>
        /// Returns the BatchId of the row with the highest No for this config, or 1 when the config
        /// has no rows.
        /// </summary>
        public static int get_last_batch(string LuckyItemNumber)
        {
            string sql = string.Format(@" select * from {0} where ConfigNumber = '{1}' order by No desc limit 1"
             , Model.Goal.TableName, Escape(LuckyItemNumber));
            Hashtable hash = SqlLiteHelper.Instance.query_first(sql);
            Obremex.LuckyDraw.Model.Goal goal = hash2model(hash);
            if (goal == null)//0至少不为 null 了，若为null, 则index只能 = 1
                return 1;

            return goal.BatchId;
        }

        public static int get_count_by_batch(string LuckyItemNumber, int batch)
        {
            // The condition is passed to get_count without a WHERE keyword, in the same way as
            // get_goal_count.
            string sql = string.Format(@" ConfigNumber= '{0}' and Prompt ={1} ", Escape(LuckyItemNumber), batch);
            return SqlLiteHelper.Instance.get_count(Model.Goal.TableName, sql);
        }
    }
}
