/*
 * Stores and reads name groups through SqlLiteHelper, building SQL text with string.Format and
 * escaping group names by doubling single quotes. add_group and modify_group both look up the name
 * first. add_group treats an existing name as success, while modify_group treats it as failure.
 * get_group turns each returned Hashtable row into a model. delete_group works by Id alone.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw.BLL
{
    public class NameGroup
    {
        /// <summary>
        /// Doubles each single quote so a value such as O'Neil becomes O''Neil inside a quoted SQL
        /// literal. Null stays null, and string.Format writes it as an empty string.
        /// </summary>
        private static string Quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static bool add_group(Obremex.LuckyDraw.Model.NameGroup model)
        {
            string sql = string.Format("select GroupName from {0} where GroupName='{1}'", Obremex.LuckyDraw.Model.NameGroup.TableName, Quote(model.GroupName));
            // An existing name counts as success, so adding a duplicate returns true without
            // inserting a second row.
            if (SqlLiteHelper.Instance.hasRecord(sql))
                return true;

            sql = string.Format("insert into {0} (GroupName) values ('{1}')", Obremex.LuckyDraw.Model.NameGroup.TableName, Quote(model.GroupName));
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static List<Obremex.LuckyDraw.Model.NameGroup> get_group()
        {
            string sql = string.Format("select * from {0}", Obremex.LuckyDraw.Model.NameGroup.TableName);
            List<Hashtable> list = SqlLiteHelper.Instance.query(sql);
            List<Obremex.LuckyDraw.Model.NameGroup> groups = new List<Obremex.LuckyDraw.Model.NameGroup>();
            Obremex.LuckyDraw.Model.NameGroup temp = null;
            foreach (Hashtable row in list)
            {

                temp = new Obremex.LuckyDraw.Model.NameGroup();
                // Expects every row to carry Id and GroupName columns; Id goes through ToString
                // and int.Parse, so a non-numeric value throws.
                temp.Id = int.Parse(row["Id"].ToString());
                temp.GroupName = row["GroupName"].ToString();
                groups.Add(temp);
            }
            return groups;
        }

        public static bool modify_group(Obremex.LuckyDraw.Model.NameGroup model)
        {
            string sql = string.Format("select GroupName from {0} where GroupName='{1}'", Obremex.LuckyDraw.Model.NameGroup.TableName, Quote(model.GroupName));
            // Any existing row with the new name makes the rename fail, including the row being
            // modified, so saving an unchanged name returns false.
            if (SqlLiteHelper.Instance.hasRecord(sql))
                return false;

            sql = string.Format("update {0} set GroupName='{2}' where Id={1}", Obremex.LuckyDraw.Model.NameGroup.TableName, model.Id, Quote(model.GroupName));
            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        public static bool delete_group(Obremex.LuckyDraw.Model.NameGroup model)
        {
            // Only Id is used; the model's GroupName plays no part in the delete.
            string sql = string.Format("delete from {0} where Id={1}", Obremex.LuckyDraw.Model.NameGroup.TableName, model.Id);

            return SqlLiteHelper.Instance.executeNonQuery(sql);
        }
    }
}
