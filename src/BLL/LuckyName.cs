/*
 * Stores and reads draw entrants in the SQLite table named by Number.TableName, building each SQL
 * statement as text and handing it to SqlLiteHelper.Instance. Every method is static: rows come
 * back as Hashtables, Hash2Model maps them to Number objects, and query_by_sql is the shared path
 * for list reads. Text values pass through Escape and id lists through JoinIds before they are
 * placed in SQL, and a sort column is used only if IsColumnName accepts it. Two static caches hold
 * state across calls: htNumberCache for lookups by group and display order, and cacheSqlFormat for
 * filter templates read from settings. Winner exclusion works by matching ids against the numberId
 * column of the goal table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using System.Collections;
using Obremex.LuckyDraw.Model;
using Obremex.CommonLib.Util;
using System.Collections.Concurrent;
using Obremex.CommonLib.App;

namespace Obremex.LuckyDraw.BLL
{
    public class LuckyName
    {
        /// <summary>
        /// Sentinel meaning every group; clear and the progress-reporting query test the literal -1
        /// rather than this constant.
        /// </summary>
        public const int default_group_id = -1;
        /// <summary>
        /// Maps keys of the form groupId_ShowOrder to results of query(int,int). Only successful
        /// lookups are stored, and entries stay until ClearNumberCache or ClearCache runs.
        /// </summary>
        private static Hashtable htNumberCache = new Hashtable();
        /// <summary>
        /// Holds SQL filter templates keyed by setting name, filled on first use by getSqlFormat;
        /// ClearCache does not empty it.
        /// </summary>
        private static SmartCache<string> cacheSqlFormat = new SmartCache<string>();
        private static List<Number> cacheNames = new List<Number>();
        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, for example it's
        /// becomes it''s. Null stays null, which string.Format then writes as an empty string.
        /// </summary>
        private static string Escape(string v)
        {
            return v == null ? null : v.Replace("'", "''");
        }
        /// <summary>
        /// Keeps only the entries that parse as integers, trimmed and re-rendered, so " 3, x,07"
        /// becomes "3,7". Null or empty input comes back unchanged, and input with no valid ids
        /// yields an empty string.
        /// </summary>
        private static string JoinIds(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            List<string> list = new List<string>();
            foreach (string s in ids.Split(','))
            {
                int id;
                if (int.TryParse(s.Trim(), out id))
                {
                    list.Add(id.ToString());
                }
            }
            return string.Join(",", list.ToArray());
        }
        /// <summary>
        /// Accepts only ASCII letters, digits and underscores, with at least one character, so the
        /// name can go unquoted into an order by clause; "Col3" passes while "Col3 desc" fails on
        /// the space.
        /// </summary>
        private static bool IsColumnName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            foreach (char c in name)
            {
                if (!((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_'))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// group_id goes in unquoted as an integer, and the ten text columns are escaped and
        /// quoted, so a null column is stored as an empty string rather than NULL. Id and ShowOrder
        /// are not written.
        /// </summary>
        public static string _sql_insert(Number model)
        {
            return string.Format("insert into {0} (`group_id`,`Col1`,`Col2`,`Col3`,`Col4`,`Col5`,`Col6`,`Col7`,`Col8`,`Col9`,`Col10`) values ({1},'{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')"
                , Number.TableName, model.GroupId, Escape(model.Col1), Escape(model.Col2), Escape(model.Col3), Escape(model.Col4), Escape(model.Col5), Escape(model.Col6), Escape(model.Col7), Escape(model.Col8), Escape(model.Col9), Escape(model.Col10));
        }
        /// <summary>
        /// A missing id, group_id or col key makes ToString throw, and int.Parse throws on
        /// non-integer id or group_id. showorder alone is optional; when it is absent, ShowOrder
        /// stays 0.
        /// </summary>
        public static Number Hash2Model(Hashtable ht)
        {
            Number model = new Number();
            model.Id = int.Parse(ht["id"].ToString());
            model.Col1 = ht["col1"].ToString();
            model.Col2 = ht["col2"].ToString();
            model.Col3 = ht["col3"].ToString();
            model.Col4 = ht["col4"].ToString();
            model.Col5 = ht["col5"].ToString();
            model.Col6 = ht["col6"].ToString();
            model.Col7 = ht["col7"].ToString();
            model.Col8 = ht["col8"].ToString();
            model.Col9 = ht["col9"].ToString();
            model.Col10 = ht["col10"].ToString(); 
            model.GroupId = int.Parse(ht["group_id"].ToString());
            if (ht["showorder"] != null)
            {
                model.ShowOrder = int.Parse(ht["showorder"].ToString());
            }
            return model;
        }
        public static bool add(Number model)
        {
            string sql = _sql_insert(model);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }
        /// <summary>
        /// Checks the key column, Col followed by Setting.DBKey, within one group; with DBKey 3 the
        /// filter reads `Col3`='value' and group_id=groupId.
        /// </summary>
        public static bool IsExistRepeat(string colValue,int groupId)
        {
            string sql = string.Format("select * from {0} where `Col{3}`='{1}' and group_id={2}",Number.TableName,Escape(colValue),groupId,Setting.DBKey);
            return SqlLiteHelper.Instance.hasRecord(sql);
        }
        /// <summary>
        /// Generates one insert per model in list order and passes all of them to batchInsert in a
        /// single call, returning its result.
        /// </summary>
        public static bool batch_add(List<Number> models)
        {
            List<string> sqls = new List<string>();
            foreach (Number model in models)
            {
                string sql = _sql_insert(model);
                sqls.Add(sql);
            }
            return SqlLiteHelper.Instance.batchInsert(sqls);
        }
        /// <summary>
        /// -1 deletes every row in the table; any other value deletes only that group's rows.
        /// </summary>
        public static bool clear(int groupId)
        {
            string sql = "";
            if (groupId == -1)
            {
                sql = string.Format("delete from {0}", Number.TableName);
            }
            else
            {
                sql = string.Format("delete from {0} where group_id={1}", Number.TableName, groupId);
            }
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }
        /// <summary>
        /// Rewrites only the ten text columns of the row matching model.Id. GroupId and ShowOrder
        /// keep their stored values, and a null column becomes an empty string.
        /// </summary>
        public static bool update(Number model)
        {
            string sql = string.Format("update {0} set `Col1`='{2}',`Col2`='{3}',`Col3`='{4}',`Col4`='{5}',`Col5`='{6}',`Col6`='{7}',`Col7`='{8}',`Col8`='{9}',`Col9`='{10}',`Col10`='{11}' where id={1}"
                , Number.TableName, model.Id, Escape(model.Col1), Escape(model.Col2), Escape(model.Col3), Escape(model.Col4), Escape(model.Col5), Escape(model.Col6), Escape(model.Col7), Escape(model.Col8), Escape(model.Col9), Escape(model.Col10));
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }
        public static bool delete(int id)
        {
            string sql = string.Format("delete from {0} where id={1}", Number.TableName, id);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }
        /// <summary>
        /// 获得未中奖数量
        /// </summary>
        /// <param name="isIncludePrepare"></param>
        /// <returns></returns>
        public static int get_nogoal_count(bool isIncludePrepare)
        {
            string sql = "";
            if (isIncludePrepare)
            {
                // Counts entrants with no goal row at all. The other branch excludes only goals
                // with Flag New, so rows in any other state count as not yet won.
                sql = string.Format("select count(*) as cnt from {0} where id not in (select numberId from {1})", Number.TableName,Model.Goal.TableName);
            }
            else
            {
                sql = string.Format("select count(*) as cnt from {0} where id not in (select numberId from {1} where Flag='New')", Number.TableName,Model.Goal.TableName);
            }
            List<Hashtable> hts = SqlLiteHelper.Instance.query(sql);
            // Only the first row's cnt is read; with no rows the count stays 0.
            int count = 0;
            foreach(Hashtable ht in hts)
            {
                count = int.Parse(ht["cnt"].ToString());
                break;
            }
            return count;
        }
        public static int get_all_count()
        {
            string sql = string.Format("select count(*) as cnt from {0}", Number.TableName);
            List<Hashtable> hts = SqlLiteHelper.Instance.query(sql);
            int count = 0;
            foreach (Hashtable ht in hts)
            {
                count = int.Parse(ht["cnt"].ToString());
                break;
            }
            return count;
        }
        /// <summary>
        /// Runs the SQL text exactly as given and maps each returned row through Hash2Model, so the
        /// statement must select every column that method reads.
        /// </summary>
        public static List<Number> query_by_sql(string sql)
        {
            List<Hashtable> hts = SqlLiteHelper.Instance.query(sql);
            List<Number> models = new List<Number>();
            foreach (Hashtable ht in hts)
            {
                Number model = Hash2Model(ht);
                models.Add(model);
            }
            return models;
        }
        public static void ClearNumberCache()
        {
            htNumberCache.Clear();
        }
        /// <summary>
        /// Checks htNumberCache before querying; groupId 2 with ShowOrder 5 uses key "2_5". A
        /// groupId of 0 or less drops the group filter, so 0 and -1 search the same rows but cache
        /// under different keys. When several rows match, the first is kept. When none match, null
        /// is returned and nothing is cached, so the next call queries again.
        /// </summary>
        public static Number query(int groupId,int ShowOrder)
        {
            Number model = null;
            string key = groupId + "_" + ShowOrder;
            if (htNumberCache.Contains(key))
            {
                model = htNumberCache[key] as Number;
            }
            else
            {
                string sql = string.Format("select * from {0} where 1=1 ",Number.TableName);
                if (groupId > 0)
                {
                    sql += string.Format(" and group_id={0}", groupId);
                }
                sql += string.Format(" and ShowOrder={0}",ShowOrder);
                List<Number> models = query_by_sql(sql);
                if (models.Count == 0)
                {
                    model = null;
                }
                else
                {
                    model = models[0];
                    htNumberCache.Add(key, model);
                }
            }
            return model;
        }
        /// <summary>
        /// Writes each model's ShowOrder to its row by id in one batch. htNumberCache is not
        /// touched, so earlier position lookups keep their cached entries until a cache clear.
        /// </summary>
        public static bool BatchSetShowOrder(List<Number> models)
        {
            List<string> ls = new List<string>();
            foreach (var v in models)
            {
                string sql = string.Format("update {0} set ShowOrder={2} where id={1}",Number.TableName,v.Id,v.ShowOrder);
                ls.Add(sql);
            }
            return SqlLiteHelper.Instance.batch_execute(ls);
        }
        /// <summary>
        /// Returns the first entrant in any group whose key column (Col plus Setting.DBKey) equals
        /// value exactly, or null when none does.
        /// </summary>
        public static Number query(string value)
        {
            string sql = string.Format("select * from {0} where `Col{1}`='{2}'", Number.TableName,Setting.DBKey, Escape(value));
            List<Number> models = query_by_sql(sql);
            if (models.Count == 0)
            {
                return null;
            }
            else
            {
                return models[0];
            }
        }

        public static Number query(int id)
        {
            string sql = string.Format("select * from {0} where id={1}", Number.TableName, id);
            List<Number> models = query_by_sql(sql);
            if (models.Count == 0)
            {
                return null;
            }
            else
            {
                return models[0];
            }
        }
        /// <summary>
        /// Reads a format string from settings the first time a key is requested and serves later
        /// calls from cacheSqlFormat.
        /// </summary>
        private static string getSqlFormat(string key)
        {
            string sqlFormat = "";
            if(cacheSqlFormat.IsInCache(key))
            {
                sqlFormat = cacheSqlFormat.GetValue(key);
            }
            else
            {
                sqlFormat = Setting.get_setting_value(key);
                cacheSqlFormat.Enqueue(key, sqlFormat);
            }
            return sqlFormat;
        }
        /// <summary>
        /// Empties the entrant lookup cache and the name list together; cacheSqlFormat is left as
        /// it is.
        /// </summary>
        public static void ClearCache()
        {
            htNumberCache.Clear();
            cacheNames.Clear();
        }
        /// <summary>
        /// Returns up to count random entrants. With isAllowRepeat false, winners are excluded.
        /// isPrepare widens this to any goal row, not only Flag New.
        /// </summary>
        public static List<Number> query_random(int count,bool isAllowRepeat,bool isPrepare,string except_ids="",string include_ids="",string group_name="")
        {
            except_ids = JoinIds(except_ids);
            string sqlIncludeIds = JoinIds(include_ids);
            string sql = string.Format("select * from {0} where 1=1 ", Number.TableName);
            if (!isAllowRepeat)
            {
                if (isPrepare)
                {
                    sql += string.Format(" and id not in (select numberId from {0})", Model.Goal.TableName);
                }
                else
                {
                    sql += string.Format(" and id not in (select numberId from {0} where Flag='New')",Model.Goal.TableName);
                }
            }
            // The except and include filters come from setting templates, with {0} replaced by the
            // normalised id list.
            if (!string.IsNullOrEmpty(except_ids))
            {
                sql += string.Format(getSqlFormat("sql_except_id_format"), except_ids);
                // Include ids that are also excepted are dropped: with except "1,2" and include
                // "2,3,4", the include list becomes "3,4". Remove takes one occurrence per except
                // id, so an id given twice in include_ids survives once. This subtraction runs
                // only when except_ids is non-empty.
                if (!string.IsNullOrEmpty(sqlIncludeIds))
                {
                    List<string> listIncludeIds = new List<string>(sqlIncludeIds.Split(','));
                    List<string> listExceptIds = new List<string>(except_ids.Split(','));
                    foreach(string str in listExceptIds)
                    {
                        listIncludeIds.Remove(str);
                    }
                    sqlIncludeIds = "";
                    foreach(string str in listIncludeIds)
                    {
                        sqlIncludeIds = sqlIncludeIds + str + ",";
                    }
                    // If every include id was excepted, the list is now empty and no include
                    // filter is appended below.
                    if (!string.IsNullOrEmpty(sqlIncludeIds))
                    {
                        sqlIncludeIds = sqlIncludeIds.Substring(0, sqlIncludeIds.Length - 1);
                    }
                }
            }
            if (!string.IsNullOrEmpty(sqlIncludeIds))
            {
                sql += string.Format(getSqlFormat("sql_include_id_format"), sqlIncludeIds);
            }
            // The group template gets the group table name as {0} and the escaped group name as
            // {1}.
            if (!string.IsNullOrEmpty(group_name))
            {
                sql += string.Format(getSqlFormat("sql_group_format"),Obremex.LuckyDraw.Model.NameGroup.TableName,Escape(group_name));
            }
            // SQLite's random() shuffles the matching rows and limit caps them at count, so fewer
            // rows come back when fewer match.
            sql += string.Format(" order by random() limit {0}", count);
            // In debug mode the final SQL text is written to the log.
            if (Obremex.CommonLib.App.Global.IsDebugMode)
            {
                Obremex.CommonLib.App.Log.OutputInfo(sql);
            }
            return query_by_sql(sql);
        }
        /// <summary>
        /// Loads all entrants, or a single group's when groupId is not -1, sorted by orderColName,
        /// and reports progress through pi. Unlike query(int,int), a groupId of 0 here filters to
        /// group 0.
        /// </summary>
        public static List<Number> query(UI.ProgressInfo pi,int groupId = -1,string orderColName="")//按编号排序
        {
            // A sort name that fails IsColumnName, including the default empty string, falls back
            // to Id.
            if (!IsColumnName(orderColName))
            {
                orderColName = "Id";
            }
            List<Number> models = new List<Number>();
            string sql = "";
            if (groupId == -1)
            {
                sql = string.Format(@"select *,id from {0} order by {1} ", Number.TableName,orderColName);
            }
            else
            {
                sql = string.Format(@"select *,id from {0} where group_id={1} order by {2} ", Number.TableName,groupId,orderColName);
            }
            pi.Message = "开始载入Sqlite";
            List<Hashtable> hts = SqlLiteHelper.Instance.query(sql);
            int i = 0;
            // pi.Max is the row count, and pi.Cur is set before i increments, so for 4 rows Cur
            // runs from 0 to 3 and the last message reads 3/4.
            pi.Max = hts.Count;
            foreach (Hashtable ht in hts)
            {
                Number model = Hash2Model(ht);
                models.Add(model);
                pi.Cur=i;
                pi.Message=string.Format("{0}/{1}", i, hts.Count);
                i++;
            }
            return models;
        }
    }
}
