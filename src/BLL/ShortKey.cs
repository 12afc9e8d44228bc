/*
 * Keeps keyboard shortcut bindings in one SQLite table, each binding tied to a business code, by
 * building SQL text and running it through SqlLiteHelper. String values pass through escape before
 * they go inside quotes, and the three modifier flags are written as 1 or 0. update works as an
 * upsert: it asks hasRecord about the bizcode and calls add when no row exists. Every read goes
 * through query_by_sql, which turns the first returned row back into a model.
 */
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.Model;
using System;
using System.Collections;
using System.Windows.Forms;

namespace Obremex.LuckyDraw.BLL
{
    public class ShortKey
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal; for
        /// example O'Neil becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static bool add(LuckyDraw.Model.ShortKey model)
        {
            string strSql = "";
            // The Keys value is formatted by its enum name, for example F5, and stored quoted, so
            // query_by_sql can read it back with Enum.Parse.
            strSql = string.Format("insert into {0}(bizcode, keycode, control, alt, shift) values('{1}', '{2}', {3}, {4}, {5})",
                LuckyDraw.Model.ShortKey.TableName,
                escape(model.BizCode),
                model.KeyCode,
                model.Control ? 1 : 0,
                model.Alt ? 1 : 0,
                model.Shift ? 1 : 0);

            return SqlLiteHelper.Instance.executeNonQuery(strSql);
        }

        public static bool clear()
        {
            // With no where clause, every stored binding is removed.
            string strSql = string.Format("delete from {0} ",
                LuckyDraw.Model.ShortKey.TableName);
            return SqlLiteHelper.Instance.executeNonQuery(strSql);
        }

        public static bool update(LuckyDraw.Model.ShortKey model)
        {
            string strSql = "";

            if (hasRecord(model.BizCode))
            {
                // The row is matched by bizcode, so bizcode serves as the key of a binding; the id
                // column is not written here.
                strSql = string.Format("update {0} set bizcode='{2}', keycode='{3}', control={4}, alt={5}, shift={6} WHERE bizcode='{2}'",
               LuckyDraw.Model.ShortKey.TableName,
               model.Id,
               escape(model.BizCode),
               model.KeyCode.ToString(),
                model.Control ? 1 : 0,
                model.Alt ? 1 : 0,
                model.Shift ? 1 : 0);
            }
            else
            {
                // No row holds this bizcode yet, so the binding is inserted instead of updated.
                return add(model);
            }

            return SqlLiteHelper.Instance.executeNonQuery(strSql);
        }


        public static bool delete(int id)
        {
            string strSql = "";

            strSql = string.Format("delete from {0} where id='{1}' ",
                LuckyDraw.Model.ShortKey.TableName,
                id);
            return SqlLiteHelper.Instance.executeNonQuery(strSql);
        }

        public static bool delete(string bizcode)
        {
            string strSql = "";

            strSql = string.Format("delete from {0} where bizcode='{1}' ",
                LuckyDraw.Model.ShortKey.TableName,
                escape(bizcode));
            return SqlLiteHelper.Instance.executeNonQuery(strSql);
        }

        public static bool hasRecord(string bizcode)
        {
            string strSql = string.Format(@"SELECT * from {0} where bizcode='{1}'  ",
               LuckyDraw.Model.ShortKey.TableName,
                escape(bizcode));

            // Whether a row is found decides if update changes an existing binding or adds a new
            // one.
            return SqlLiteHelper.Instance.hasRecord(strSql);
        }


        public static LuckyDraw.Model.ShortKey query_by_sql(string sql)
        {
            Hashtable ht = SqlLiteHelper.Instance.query_first(sql);
            // A null result and an empty row both give null, so callers see null as "not found".
            if (ht == null)
            {
                return null;
            }
            if (ht.Count == 0)
            {
                return null;
            }

            LuckyDraw.Model.ShortKey model = new LuckyDraw.Model.ShortKey();
            model.Id = int.Parse(ht["id"].ToString());
            model.BizCode = ht["bizcode"].ToString();
            // Stored text such as "F5" parses back to Keys.F5; Enum.Parse throws when the text
            // names no member.
            model.KeyCode = (Keys)Enum.Parse(typeof(Keys), ht["keycode"].ToString());
            // Flags were stored as 1 or 0, so any value other than 1 reads as false.
            model.Control = int.Parse(ht["control"].ToString()) == 1;
            model.Alt = int.Parse(ht["alt"].ToString()) == 1;
            model.Shift = int.Parse(ht["shift"].ToString()) == 1;
            return model;
        }


        public static LuckyDraw.Model.ShortKey query_by_bizcode(string bizcode)
        {
            string strSql = string.Format(@"SELECT * from {0} where bizcode='{1}'  ",
                LuckyDraw.Model.ShortKey.TableName,
                 escape(bizcode));

            return ShortKey.query_by_sql(strSql);
        }

        public static LuckyDraw.Model.ShortKey query_by_keycode(string keycode, bool control, bool alt, bool shift)
        {
            // Ctrl+Shift+F5 becomes keycode='F5' and control=1 and alt=0 and shift=1; limit 1
            // keeps a single match when several rows share that combination.
            string strSql = string.Format(@"SELECT * from {0} where keycode='{1}' and control={2} and alt={3} and shift={4} limit 1  ",
               LuckyDraw.Model.ShortKey.TableName,
                escape(keycode),
                control ? 1 : 0,
                alt ? 1 : 0,
                shift ? 1 : 0);
            return ShortKey.query_by_sql(strSql);
        }
    }
}
