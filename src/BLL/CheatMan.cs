/*
 * Builds SQL text for the cheat-list table, runs it through the SqlLiteHelper singleton and turns
 * the returned Hashtable rows into Model.CheatMan objects. Reads go through query_by_sql, which
 * maps each row with hash2model. Writes build one statement per model with sql_add or sql_update
 * and send it alone or as a batch. Caller strings are quoted inline after Escape doubles their
 * single quotes, while numbers and the CheatType are written bare as integers. check_range_success
 * reads Global.CurSchema and checks each item's range list against the name table, every fixed
 * list and the goal table.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw.BLL
{
    /// <summary>
    /// The fixed, range and black lists of each prize item. LuckyItemNumber holds the item's
    /// caption and Type the CheatType as its number.
    /// </summary>
    public class CheatMan
    {
        /// <summary>
        /// Doubles each single quote so that a value like O'Neil becomes O''Neil and stays inside
        /// its '...' literal. A null passes through, and string.Format prints it as empty, which
        /// gives ''.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region hash <=> model
        /// <summary>
        /// A null row gives null. Each column is read through ToString and int.Parse, so a missing
        /// key throws NullReferenceException and non-numeric text throws FormatException.
        /// </summary>
        protected static Model.CheatMan hash2model(Hashtable hash)
        {
            if (hash == null)
                return null;

            Model.CheatMan model = new Model.CheatMan();
            model.Id = int.Parse(hash["Id"].ToString());
            model.LuckyItemNumber = hash["LuckyItemNumber"].ToString();
            model.NumberId = int.Parse(hash["NumberId"].ToString());
            model.ShowNumber = hash["ShowNumber"].ToString();
            model.Type = (CheatType)int.Parse(hash["Type"].ToString());
            model.Index = int.Parse(hash["Index"].ToString());
            model.GroupIndex = int.Parse(hash["GroupIndex"].ToString());
            return model;
        }
        #endregion

        #region sql
        /// <summary>
        /// Id is left out so the database assigns it. Index is bracketed because it is an SQL
        /// keyword. For example, a Range entry with NumberId 12 and Index 3 ends in "values
        /// ('First',12,'A012',1,3,0)".
        /// </summary>
        public static string sql_add(Model.CheatMan model)
        {
            string sql = string.Format(@"insert into {0} " +
                "(LuckyItemNumber,NumberId,ShowNumber,Type,[Index],GroupIndex) values " +
                "('{1}',{2},'{3}',{4},{5},{6})",
                Model.CheatMan.TableName,
                Escape(model.LuckyItemNumber),
                model.NumberId,
                Escape(model.ShowNumber),
                (int)model.Type,
                model.Index,
                model.GroupIndex);
            return sql;
        }

        /// <summary>
        /// Placeholder {1} is the Id and feeds the where clause, even though it is listed before
        /// the set values. Every other column is overwritten from the model, so model.Id must name
        /// an existing row.
        /// </summary>
        public static string sql_update(Model.CheatMan model)
        {
            string sql = string.Format(@"update {0} set " +
                "LuckyItemNumber='{2}',NumberId={3},ShowNumber='{4}',Type={5},[Index]={6},GroupIndex={7} " +
                "where Id ={1} ",
                Model.CheatMan.TableName,
                model.Id,
                Escape(model.LuckyItemNumber),
                model.NumberId,
                Escape(model.ShowNumber),
                (int)model.Type,
                model.Index,
                model.GroupIndex);
            return sql;
        }
        #endregion

        #region query
        /// <summary>
        /// Each row is mapped in the order the SQL returns it. An empty result gives an empty list,
        /// not null.
        /// </summary>
        public static List<Model.CheatMan> query_by_sql(string sql)
        {
            List<Hashtable> list = SqlLiteHelper.Instance.query(sql);
            List<Model.CheatMan> listCheat = new List<Model.CheatMan>();
            foreach (Hashtable hash in list)
            {
                listCheat.Add(hash2model(hash));
            }
            return listCheat;
        }

        /// <summary>
        /// The item's list of one type, in Index order.
        /// </summary>
        public static List<Model.CheatMan> query_by_number(string LuckyItemNumber, CheatType type)
        {
            // Entries with equal Index fall back to Id order, so the order stays stable.
            string sql = string.Format(@"select * from {0} where LuckyItemNumber ='{1}' and Type = {2} order by [Index], Id",
                Model.CheatMan.TableName, Escape(LuckyItemNumber), (int)type);
            return query_by_sql(sql);
        }

        /// <summary>
        /// Every item's entries of one type for one name.
        /// </summary>
        public static List<Model.CheatMan> query_by_nameId(int nameId, CheatType type)
        {
            // nameId is matched against NumberId across every prize item, not just one.
            string sql = string.Format(@"select * from {0} where NumberId = {1} and Type = {2} order by [Index], Id",
                Model.CheatMan.TableName, nameId, (int)type);
            return query_by_sql(sql);
        }
        #endregion

        #region add update delete
        /// <summary>
        /// Each model becomes its own insert statement, and all of them go to batchInsert together.
        /// </summary>
        public static bool batch_add(List<Model.CheatMan> models)
        {
            List<string> listSql = new List<string>();
            foreach (Model.CheatMan model in models)
            {
                listSql.Add(sql_add(model));
            }
            return SqlLiteHelper.Instance.batchInsert(listSql);
        }

        public static bool update(Model.CheatMan model)
        {
            return SqlLiteHelper.Instance.executeNonQuery(sql_update(model));
        }

        /// <summary>
        /// Each model becomes an update keyed by its own Id, and the statements are run together
        /// through batch_execute.
        /// </summary>
        public static bool batch_update(List<Model.CheatMan> models)
        {
            List<string> listSql = new List<string>();
            foreach (Model.CheatMan model in models)
            {
                listSql.Add(sql_update(model));
            }
            return SqlLiteHelper.Instance.batch_execute(listSql);
        }

        public static bool delete(int id)
        {
            string sql = string.Format(@"delete from {0} where Id={1}", Model.CheatMan.TableName, id);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        /// <summary>
        /// Removes one type's whole list for one item. For example, clearing Range leaves that
        /// item's Fix and Black rows in place.
        /// </summary>
        public static bool clear(string LuckyItemNumber, CheatType type)
        {
            string sql = string.Format(@"delete from {0} where LuckyItemNumber ='{1}' and Type = {2}",
                Model.CheatMan.TableName, Escape(LuckyItemNumber), (int)type);
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }
        #endregion

        /// <summary>
        /// For every item with a range list, the range names that can still be drawn (still in the
        /// name table, fixed to no item and, unless repeats are allowed, not drawn yet) must
        /// outnumber the places the item has left to draw.
        /// </summary>
        public static bool check_range_success()
        {
            // The first item that fails ends the check with false. A schema where no item has a
            // range list passes.
            foreach (LuckyItem li in Global.CurSchema.LuckyItems)
            {
                // Items with an empty range list have nothing to check.
                if (query_by_number(li.Title.Caption, CheatType.Range).Count == 0)
                {
                    continue;
                }

                // Counts the distinct names on this item's range list that still exist in the name
                // table and are not on any item's fixed list. The fixed-list subquery has no item
                // filter, so a name fixed to any item is excluded.
                string sql = string.Format(@"select count(distinct NumberId) as cnt from {0} where LuckyItemNumber ='{1}' and Type = {2} " +
                    "and NumberId in (select id from {3}) " +
                    "and NumberId not in (select NumberId from {0} where Type = {4}) ",
                    Model.CheatMan.TableName, Escape(li.Title.Caption), (int)CheatType.Range, Number.TableName, (int)CheatType.Fix);
                // When repeats are not allowed, a name with any goal row whose Flag is not
                // 'Prepare' is excluded as well.
                if (!li.IsAllowRepeatGoal)
                {
                    sql += string.Format(@"and NumberId not in (select NumberId from {0} where Flag <> 'Prepare') ", Model.Goal.TableName);
                }

                Hashtable hash = SqlLiteHelper.Instance.query_first(sql);
                // No row counts as zero drawable names.
                int count = hash == null ? 0 : int.Parse(hash["cnt"].ToString());
                // Drawable names must strictly outnumber the places left. With LuckyCount 10 and
                // DidCount 4 there are 6 places, so 6 names fail and 7 pass.
                if (count <= li.LuckyCount - li.DidCount)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
