/*
 * Keeps named setting values in a database table, read and written through SqlLiteHelper, and
 * caches them in a static Hashtable so that repeated reads do not query again. get_value loads a
 * missing key once through get_setting_value and serves it from the cache after that. set_setting
 * writes the row first and refreshes the cache only when the write succeeds. Every statement is
 * built by string formatting, with text values passed through sql_escape. The get_setting
 * overloads map result rows, which come back as Hashtables, onto Model.Setting objects.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Obremex.LuckyDraw.BLL
{
    using System.Linq;
    using Obremex.CommonLib.Util;

    public class Setting
    {
        /// <summary>
        /// Shared by all callers in the process and never cleared here. A key that has no row is
        /// cached as "", so it is not read again until it is set through update_value.
        /// </summary>
        static Hashtable htCache = new Hashtable();
        public const string KEY_RESOLUTION = "last_resolution";

        /// <summary>
        /// 获得配置值，优先从缓存获取
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string get_value(string key)
        {
            // On a miss the value is read once and stored even when it is "". Hashtable.Add throws
            // on a duplicate key, so the check must stay in front of it.
            if (!htCache.Contains(key))
            {
                string v = get_setting_value(key);
                htCache.Add(key, v);
            }

            return htCache[key].ToString();
        }

        /// <summary>
        /// 更新设置项
        /// </summary>
        /// <param name="key"></param>
        /// <param name="v"></param>
        static void update_value(string key,string v)
        {
            if (!htCache.Contains(key))
            {
                htCache.Add(key, v);
            }
            else
            {
                htCache[key] = v;
            }

            // Loading the existing row keeps its Id, so update_setting updates that row by id
            // instead of inserting a second row for the same key.
            Obremex.LuckyDraw.Model.Setting model = get_setting(key);


            if (model == null)
            {
                model = new Model.Setting();
            }

            model.Key = key;
            model.Value = v;

            // When called from set_setting, the row has just been written, so it is written a
            // second time here. For a new key, the first call inserts the row and this call finds
            // it and updates it by id.
            update_setting(model);
        }
        /// <summary>
        /// 获得int超值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int get_int_value(string key,int dv=0)
        {
            // For "" the default dv is returned and for "12" the result is 12. For "abc", TryParse
            // fails and iv stays 0, so 0 is returned rather than dv.
            string v = get_value(key);
            if (string.IsNullOrEmpty(v)) return dv;

            int iv = 0;
            int.TryParse(v, out iv);

            return iv;
        }


		 /// <summary>
        /// 组装成数据库路径
        /// </summary>
        public static string DBKey
        {
            // The getter reads through the cache. The setter writes both the cache and the row,
            // and a newly inserted row gets empty group_code and remark.
            get { return get_value("DBKey"); }
            set { update_value("DBKey",value); }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        static string sql_escape(string s)
        {
            // Doubles each single quote, so O'Neil becomes O''Neil. Null stays null, and
            // string.Format renders a null as empty text, which gives ''.
            return s == null ? null : s.Replace("'", "''");
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool update_setting(Model.Setting model)
        {
            // An Id above zero selects an update by id; otherwise a new row is inserted. The
            // result is whatever executeNonQuery returns.
            if (model.Id > 0)
            {
                string sql_string = string.Format(@"update {0} set code_value='{2}',group_code='{3}',code_key='{4}',remark='{5}' where id={1}",Model.Setting.TableName,model.Id,sql_escape(model.Value),sql_escape(model.GroupCode),sql_escape(model.Key),sql_escape(model.Remark));

                return SqlLiteHelper.Instance.executeNonQuery(sql_string);
            }

            string sql_string2 = string.Format(@"Insert into {0}(group_code,code_key,code_value,remark) values('{1}','{2}','{3}','{4}') ",
                Model.Setting.TableName,sql_escape(model.GroupCode),sql_escape(model.Key),sql_escape(model.Value),sql_escape(model.Remark));
            return SqlLiteHelper.Instance.executeNonQuery(sql_string2);
        }

        /// <summary>
        /// 清除某个分组
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public static bool clear_group(string group)
        {
            // Deletes every row whose group_code matches the given group.
            string sql = string.Format(@"delete from {0} where group_code='{1}'", Model.Setting.TableName,sql_escape(group));
           return  SqlLiteHelper.Instance.executeNonQuery(sql);
        }

        /// <summary>
        /// 设置项
        /// </summary>
        /// <param name="key"></param>
        /// <param name="v"></param>
        public static bool set_setting(string key,string v,string group="")
        {
            var model = get_setting(key);
            // For an existing row only Value changes, so the group argument is used only when a
            // new row is created.
            if (model != null)
            {
                model.Value = v;
            }
            else
            {
                model = new Model.Setting();
                model.Key = key;
                model.Value = v;
                model.GroupCode = group;
                model.Remark = "";
            }

            bool ret =  update_setting(model);
            // The cache is refreshed only after the database write reports success.
            if (ret)
            {
                update_value(key, v);
            }

            return ret;
        }
        /// <summary>
        /// 获得所有设置值
        /// </summary>
        /// <returns></returns>
        public static List<Model.Setting> get_setting()
        {
            string sql = string.Format(@"select * from {0}", Model.Setting.TableName);

            List<System.Collections.Hashtable> ls = SqlLiteHelper.Instance.query(sql);

            List<Model.Setting> list = new List<Model.Setting>();

            foreach (System.Collections.Hashtable ht in ls)
            {
                Model.Setting model = new Model.Setting();
                // Each column is converted with ToString and no null check, unlike
                // get_setting(key).
                model.Id = int.Parse(ht["id"].ToString());
                model.GroupCode = ht["group_code"].ToString();
                model.Key = ht["code_key"].ToString();
                model.Value = ht["code_value"].ToString();
                model.Remark = ht["remark"].ToString();

                list.Add(model);
            }

            return list;
        }

        public static Model.Setting get_setting(string key)
        {
            // Matches on code_key. The loop returns the first row, and null comes back when no row
            // matches.
            string sql = string.Format(@"select * from {0} where code_key='{1}' ", Model.Setting.TableName,sql_escape(key));

            List<System.Collections.Hashtable> ls = SqlLiteHelper.Instance.query(sql);

            List<Model.Setting> list = new List<Model.Setting>();

            foreach (System.Collections.Hashtable ht in ls)
            {
                Model.Setting model = new Model.Setting();
                model.Id = int.Parse(ht["id"].ToString());
                // Null columns are skipped, so those properties keep the defaults of the new
                // model.
                if (ht["group_code"] != null)
                {
                    model.GroupCode = ht["group_code"].ToString();
                }

                if (ht["code_key"] != null)
                {
                    model.Key = ht["code_key"].ToString();
                }

                if (ht["code_value"] != null)
                {
                    model.Value = ht["code_value"].ToString();
                }

                if (ht["remark"] != null)
                {
                    model.Remark = ht["remark"].ToString();
                }


                return model;
            }

            return null;
        }
		
        /// <summary>
        /// 仅获得code_value的值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string get_setting_value(string key)
        {
            string sql = string.Format(@"select code_value from {0} where code_key='{1}' ", Model.Setting.TableName, sql_escape(key));

            List<System.Collections.Hashtable> ls = SqlLiteHelper.Instance.query(sql);

            foreach (System.Collections.Hashtable ht in ls)
            {
                // Returns code_value from the first matching row. When there is no match, "" is
                // returned, and get_value caches that "".
                return ht["code_value"].ToString();
            }

            return "";
        }

    }
}
