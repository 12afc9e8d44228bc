/*
 * Loads the people for the draw from the database, an Excel sheet or a text file, and writes
 * imported lists back to the database one group at a time. Slow loads run as a callback inside a
 * WaitForm: the public method stores its inputs on the form, registers the callback, shows the
 * form, then reads the list from OutputParam. Both file loaders keep the first entry per KeyValue,
 * set later duplicates aside, and stop at 30 unique entries unless IsReg("LoadNames") holds.
 * Photos found beside the source file are cached per KeyValue in a shared table that Reload
 * empties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Data;

using Obremex.CommonLib.App;

using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.BLL;
using Log = Obremex.CommonLib.App.Log;
using Obremex.LuckyDraw.UI;

using Obremex.CommonLib.Util;
using System.IO;
using System.Drawing;

namespace Obremex.LuckyDraw
{
    public static class NameManager
    {
        private static object _lockInitNames;
        private static object _lockRunNames;

        /// <summary>
        /// Maps a person's KeyValue to the Bitmap loaded for them; loadImageFromImageFile adds or
        /// replaces entries, and Reload releases and removes all of them.
        /// </summary>
        private static Hashtable htImage;

        /// <summary>
        /// Runs once before the class is first used, so htImage exists for the first load.
        /// </summary>
        static NameManager()
        {
            _lockInitNames = new object();
            _lockRunNames = new object();

            htImage = new Hashtable();
        }

        /// <summary>
        /// 获得剩余人员
        /// </summary>
        public static int RunNameNoGoalCount  //待抽中的人员数
        {
            get
            {
                // The count comes straight from LuckyName on each read, so nothing is cached here.
                return LuckyName.get_nogoal_count(true);
            }
        }

        /// <summary>
        /// 重新加载名单
        /// </summary>
        public static bool Reload()
        {
            // Photos are dropped (and released) before reloading, so only photos found by a fresh
            // import stay mapped afterwards.
            foreach (Bitmap bmp in htImage.Values)
            {
                bmp.Dispose();
            }
            htImage.Clear();
            // Reads names for the default group -1 behind a progress dialog; the import below only
            // runs when the database gives back no rows.
            List<Obremex.LuckyDraw.Model.Number> names = LoadNamesFromDB();
            if (names.Count == 0)
            {
                if (MessageBox.Show(ResourceTools.GetString("$NameCore_0"), "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
                // The resource string is a format whose placeholder is filled with the root path
                // to build the default Excel file name. If no such file exists, nothing is
                // imported and the method still returns true; only answering No gives false.
                string excelFileName = string.Format(ResourceTools.GetString("$NameCore_1"), Global.Instance.RootPath);
                if (System.IO.File.Exists(excelFileName))
                {
                    names = LoadNamesFromExcel(excelFileName, -1);
                    if (Obremex.CommonLib.App.Global.IsDebugMode)
                    {
                        Log.OutputInfo(ResourceTools.GetString("$NameCore_2") + names.Count);
                    }
                    // The imported list replaces whatever group -1 held, even when the import came
                    // back empty.
                    SaveNamesToDB(names,-1);
                }
            }
            return true;
        }

        /// <summary>
        /// 从数据库中加载人员名单
        /// </summary>
        public static List<Obremex.LuckyDraw.Model.Number> LoadNamesFromDB(int groupId=-1)
        {
            // InputParam1 carries the group to CallbackFunction_FromDB, and the list is read from
            // OutputParam once ShowDialog returns.
            WaitForm progress = new WaitForm();
            progress.InputParam1= groupId;
            progress.Begin(new WaitForm.CallbackFunction(CallbackFunction_FromDB));
            progress.ShowDialog();

            // The as cast gives null rather than an exception if the callback left something other
            // than a list in OutputParam.
            return progress.OutputParam as List<Number>;
        }

        private static object CallbackFunction_FromDB(WaitForm form)
        {
            // InputParam1 must hold a boxed int, or this unboxing cast throws.
            int groupId = (int)form.InputParam1;
            form.OutputParam = LuckyName.query(form.progress, groupId, "");
            // IsOver is set only after OutputParam is filled, so the result is in place before the
            // progress is flagged as done.
            form.progress.IsOver = true;

            return form.OutputParam as List<Number>;
        }

        /// <summary>
        /// 从Excel表格加载人员
        /// </summary>
        public static bool ImportExcelNamesToDB(string filepath,int groupId)
        {
            // A declined duplicate prompt, an empty sheet and a read error all come back as an
            // empty list. That returns false below before SaveNamesToDB runs, so the group's
            // stored names stay untouched.
            List<Number> names = NameManager.LoadNamesFromExcel(filepath,groupId);

            if (Obremex.CommonLib.App.Global.IsDebugMode)
            {
                Log.OutputInfo(ResourceTools.GetString("$NameCore_2") + names.Count);
            }

            if (names.Count == 0)
            {
                return false;
            }
            return SaveNamesToDB(names,groupId);
        }

        /// <summary>
        /// 保存人员名单到数据库
        /// </summary>
        public static bool SaveNamesToDB(List<Number> names, int groupId)
        {
            if (Obremex.CommonLib.App.Global.IsDebugMode)
            {
                Log.OutputInfo("Save Name Begin,group="+ groupId);
            }

            // The group is cleared first and the new list added after, so a save replaces the
            // group rather than merging into it. If clearing fails, nothing is added and false is
            // returned.
            if (LuckyName.clear(groupId))
            {
                if (Obremex.CommonLib.App.Global.IsDebugMode)
                {
                    Log.OutputInfo("Begin Save New Names!" + names.Count);
                }
                // A false from batch_add arrives after the clear has already run.
                return LuckyName.batch_add(names);
            }
            return false;
        }

        /// <summary>
        /// 加载人员名单 
        /// </summary>
        public static List<Number> LoadNamesFromExcel(string filepath,int groupId)
        {
            WaitForm progress = new WaitForm();
            progress.InputParam1 = filepath;
            // The group id travels boxed on the form and is unboxed as an int by
            // CallbackFunction_ImportExcel.
            progress.InputParam2 = groupId;
            progress.Begin(new WaitForm.CallbackFunction(CallbackFunction_ImportExcel));
            progress.ShowDialog();

            return progress.OutputParam as List<Number>;
        }

        /// <summary>
        /// Duplicates are listed in one Yes/No prompt. Answering No returns an empty list, as
        /// when nothing is found.
        /// </summary>
        private static object CallbackFunction_ImportExcel(WaitForm form)
        {            
            string filepath = form.InputParam1.ToString();
            int groupId = (int)form.InputParam2;

            List<Number> repeatNames = new List<Number>();
            if (Obremex.CommonLib.App.Global.IsDebugMode)
            {
                Log.OutputInfo("currentFileName: " + filepath);
            }
            // The loader's list goes into OutputParam first; repeatNames is filled through the out
            // parameter and only read afterwards to build the prompt.
            form.OutputParam = _LoadNamesFromExcelFile(filepath, out repeatNames, form.progress,groupId);
            string msg = ""; 
            foreach (Number name in repeatNames)
            {
                // Each duplicate shows its first three columns separated by tabs, one per line;
                // Col1 already carries the suffix the loader added.
                msg += string.Format("  {0} \t {1}\t {2}\r\n",name.Col1,name.Col2,name.Col3);
            }
            if (!string.IsNullOrEmpty(msg))
            {
                msg = string.Format("有重复姓名：\r\n {0} 你确定要加载吗？",msg);
                if (MessageBox.Show(msg, "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    form.progress.IsOver = true;
                    return new List<Number>();
                }
            }
            // Answering Yes, or having no duplicates, keeps the loader's list, which holds only
            // first occurrences and none of the set-aside duplicates.
            form.progress.IsOver = true;

            return form.OutputParam as List<Number>;
        }

        /// <summary>
        /// 从Excel文件加载人员名单
        /// </summary>
        /// <param name="filepath">文件路径</param>
        /// <param name="repeatNames">返回的重复人员名单</param>
        /// <param name="progressInfo">进度条</param>
        private static List<Number> _LoadNamesFromExcelFile(string filepath, out List<Number> repeatNames, ProgressInfo progressInfo, int groupId)
        {
            // The configured sheet name is read, and "Sheet1" is used when it is absent. The
            // parsed value is what goes to the loaders as the maximum column count (0, all
            // columns, when it is not a number).
            string sheetname = Obremex.CommonLib.App.Global.config.getValue("default_load_excel_sheetname");
            if (string.IsNullOrEmpty(sheetname))
            {
                sheetname = "Sheet1";
            }
            int maxColumnCount = 0;
            int.TryParse(sheetname, out maxColumnCount);

            string defaultValue = "";
            // TryParse overwrites the initial 1, so a missing or unparsable setting yields 0.
            string emptyRowCountString = Obremex.CommonLib.App.Global.config.getValue("default_load_excel_emptyRowCount");
            int emptyRowCount = 1;
            int.TryParse(emptyRowCountString,out emptyRowCount);

            // Each counted row adds one "0\t", so a count of 3 gives "0\t0\t0\t". A count of 0 or
            // less skips the loop and falls back to a single "0\t".
            for(int i=0;i<emptyRowCount;i++)
            {
                defaultValue += "0\t";
            }

            if (string.IsNullOrEmpty(defaultValue))
            {
                defaultValue = "0\t";
            }

            repeatNames = new List<Number>();
            List<Number> names = new List<Number>();
            List<Number> returnNames = new List<Number>();

            try
            {
                if (progressInfo != null)
                {
                    progressInfo.Message = "加载带格式化的名单数据...";
                }

                if (Obremex.CommonLib.App.Global.IsDebugMode)
                {
                    Log.OutputInfo("Call: LoadNamesFromExcel()  FileName= " + filepath);
                }

                DataTable dt = new DataTable();
                string ext = Obremex.CommonLib.IO.Path.getExtName(filepath);
                // Only an extension equal to ".xlsx", ignoring case, goes to Load07File; any other
                // extension, including ".xls", goes to Load03File.
                if (ext.ToLower() == ".xlsx")
                {
                    dt = ExcelIOHelper.Instance.Load07File(filepath, maxColumnCount);
                }
                else
                {
                    dt = ExcelIOHelper.Instance.Load03File(filepath, maxColumnCount);
                }
                if (Obremex.CommonLib.App.Global.IsDebugMode)
                {
                    Log.OutputInfo("LoadNamesFromExcel()  complete: " + dt.Rows.Count);
                }

                if (progressInfo != null)
                {
                    progressInfo.Message = "加载名单数据成功...";
                }

                // An empty table is reported to the user, and the still-empty list is returned
                // before any duplicate or limit check.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("加载失败！没有任何数据.");
                    return returnNames;
                }

                // Every row becomes one Number tagged with the target group, and its photo is
                // looked up before it joins the list.
                foreach (DataRow row in dt.Rows)
                {
                    Number name = new Number();
                    // Columns map by position to Col1 through Col10. With 12 columns, the 11th and
                    // 12th are read but not stored; with 3 columns, Col4 onward stay unset by this
                    // loop.
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        string tempValue = row[i].ToString();
                        if (i == 0)
                        {
                            name.Col1 = tempValue;
                        }
                        else if (i == 1)
                        {
                            name.Col2 = tempValue;
                        }
                        else if (i == 2)
                        {
                            name.Col3 = tempValue;
                        }
                        else if (i == 3)
                        {
                            name.Col4 = tempValue;
                        }
                        else if (i == 4)
                        {
                            name.Col5 = tempValue;
                        }
                        else if (i == 5)
                        {
                            name.Col6 = tempValue;
                        }
                        else if (i == 6)
                        {
                            name.Col7 = tempValue;
                        }
                        else if (i == 7)
                        {
                            name.Col8 = tempValue;
                        }
                        else if (i == 8)
                        {
                            name.Col9 = tempValue;
                        }
                        else if (i == 9)
                        {
                            name.Col10 = tempValue;
                        }
                    }
                    name.GroupId = groupId;
                    loadImage(name, filepath);
                    names.Add(name);
                }

                if (Obremex.CommonLib.App.Global.IsDebugMode)
                {
                    Log.OutputInfo("Begin Save Names!" + names.Count);
                }


                if (progressInfo != null)
                {
                    progressInfo.Message = "查找相同姓名的人员...";
                }

                // The id stays 1 throughout, so every duplicate's Col1 ends with "_1".
                long id = 1;
                Hashtable htKeyUser = new Hashtable();
                // Registration is checked once, before the loop, and decides whether the 30-entry
                // cap applies.
                bool isReg = Global.Instance.IsReg("LoadNames");
                foreach (Number user in names)
                {
                    // A later row whose KeyValue was already seen is set aside in repeatNames and
                    // left out of the result, so the first one seen is the one kept.
                    if (htKeyUser.Contains(user.KeyValue))
                    {
                        user.Col1 = user.Col1 + "_" + id.ToString();
                        repeatNames.Add(user);
                    }
                    else
                    {
                        htKeyUser.Add(user.KeyValue, user);
                        // When unregistered, 30 unique entries are accepted and the 31st unique
                        // one stops the loop. With 40 unique names, 30 are returned, and rows
                        // after the stop are not checked for duplicates either.
                        bool canAdd = false;
                        if (isReg)
                        {
                            canAdd = true;
                        }
                        else if (returnNames.Count < 30)
                        {
                            canAdd = true;
                        }
                        if (canAdd)
                        {
                            returnNames.Add(user);
                        }
                        else
                        {
                            // The OEM flag only changes the wording of the message; both branches
                            // stop the loop.
                            if (Global.Instance.IsOEM)
                            {
                                MessageBox.Show("未注册版本最多只能加载30个人员名单！");
                                break;
                            }
                            MessageBox.Show("未注册版本最多只能加载30个人员名单，请注册正式版本！");
                            break;
                        }
                    }
                }

                if (progressInfo != null)
                {
                    progressInfo.Message = "正在保存名单数据到库...";
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and no names are returned, so a failed read saves no
                // partial list over the group.
                Log.OutputException(ex);
                returnNames.Clear();
            }

            return returnNames;
        }

        /// <summary>
        /// Loads one name per non-empty line of a text file into Col1 only, then applies the same
        /// duplicate and 30-entry rules as the Excel loader. Unlike the Excel path, it does not
        /// prompt about duplicates; the caller gets them through repeatNames. An exception is
        /// logged, and whatever was accepted before it is returned.
        /// </summary>
        public static List<Number> LoadNamesFromTxtFile(string filepath, out List<Number> repeatNames, ProgressInfo progressInfo, int groupId)
        {
            repeatNames = new List<Number>();
            List<Number> names = new List<Number>();
            List<Number> returnNames = new List<Number>();

            try
            {
                if (progressInfo != null)
                {
                    progressInfo.Message = "加载黏贴过来的文本数据...";
                }

                string encodingType = Obremex.CommonLib.App.Global.config.getValue("load_names_file_encode_type");
                Encoding encoding = null;
                // An empty setting falls back to Encoding.Default. A name that GetEncoding does
                // not know throws, and since nothing has been accepted yet, the catch below
                // returns an empty list.
                if (string.IsNullOrEmpty(encodingType))
                {
                    encoding = System.Text.Encoding.Default;
                }
                else
                {
                    encoding = System.Text.Encoding.GetEncoding(encodingType);
                }

                string fileText = Obremex.CommonLib.IO.File.readEntireFileContent(filepath, encoding);
                if (progressInfo != null)
                {
                    progressInfo.Message = "匹配文本数据...";
                }

                string[] lines = fileText.Split(new char[] { '\n' });

                foreach (string line in lines)
                {
                    string formatLine = line.Replace("\r\n","");
                    // Splitting on '\n' leaves a trailing '\r' on lines from files with Windows
                    // line endings; Trim removes it.
                    formatLine = formatLine.Trim();
                    Number name = new Number();
                    name.Col1 = formatLine;
                    name.GroupId = groupId;
                    // The photo lookup runs even for blank lines, before the empty check below
                    // drops them.
                    loadImage(name, filepath);

                    if (!string.IsNullOrEmpty(name.Col1))
                    {
                        names.Add(name);
                    }
                }

                if (progressInfo != null)
                {
                    progressInfo.Message = "查找相同姓名的人员...";
                }

                long id = 1;
                Hashtable htKeyUser = new Hashtable();
                bool isReg = Global.Instance.IsReg("LoadNames");
                foreach (Number user in names)
                {
                    // Entries whose KeyValue is empty are skipped entirely: they are neither kept
                    // nor reported as duplicates.
                    if (string.IsNullOrEmpty(user.KeyValue))
                    {
                        continue;
                    }
                    if (htKeyUser.Contains(user.KeyValue))
                    {
                        user.Col1 = user.Col1 + "_" + id.ToString();
                        repeatNames.Add(user);
                    }
                    else
                    {
                        htKeyUser.Add(user.KeyValue, user);
                        bool canAdd = false;
                        if (isReg)
                        {
                            canAdd = true;
                        }
                        else if (returnNames.Count < 30)
                        {
                            canAdd = true;
                        }
                        if (canAdd)
                        {
                            returnNames.Add(user);
                        }
                        else
                        {
                            if (Global.Instance.IsOEM)
                            {
                                MessageBox.Show("未注册版本最多只能加载30个人员名单！");
                                break;
                            }
                            MessageBox.Show("未注册版本最多只能加载30个人员名单，请注册正式版本！");
                            break;
                        }
                    }
                }

                if (progressInfo != null)
                {
                    progressInfo.Message = "正在保存名单数据到库...";
                }
            }
            catch (Exception ex)
            {
                Log.OutputException(ex);
            }

            return returnNames;
        }

        /// <summary>
        /// Returns false if the file is missing or cannot be decoded. On success, the bitmap
        /// replaces (and releases) any earlier one stored under the same KeyValue.
        /// </summary>
        private static bool loadImageFromImageFile(Number name, string image_file)
        {
            Bitmap image = null;
            if (!System.IO.File.Exists(image_file))
            {
                return false;
            }
            // Decoding is left to the controller; a null result counts as failure and leaves the
            // cache as it was.
            image = Manager.Instance.Controller.LoadImageFromFile(image_file);
            if (image == null)
            {
                return false;
            }
            if (htImage.Contains(name.KeyValue))
            {
                ((Bitmap)htImage[name.KeyValue]).Dispose();
                htImage[name.KeyValue] = image;
            }
            else
            {
                htImage.Add(name.KeyValue, image);
            }
            return true;
        }

        /// <summary>
        /// Tries photo paths in the source file's folder and stops at the first that loads, so
        /// earlier patterns win. With folder P, file name F and KeyValue K, the order is
        /// P\name_F_K.jpg, P\name_K.jpg, P\name_F_K.png, P\name_K.png, then P\K.jpg.
        /// </summary>
        private static void loadImage(Number name, string filepath)
        {
            // The file name piece from the path helper is placed unchanged into the first and
            // third patterns.
            string path = Obremex.CommonLib.IO.Path.getFolder(filepath);
            string filename = Obremex.CommonLib.IO.Path.getFileName(filepath);

            //1.
            string imageFile1 = string.Format(@"{0}\name_{1}_{2}.jpg", path, filename, name.KeyValue);
            if (!loadImageFromImageFile(name, imageFile1))
            {
                //2.
                string imageFile2 = string.Format(@"{0}\name_{2}.jpg", path, filename, name.KeyValue);
                if (!loadImageFromImageFile(name, imageFile2))
                {
                    //3.
                    string imageFile3 = string.Format(@"{0}\name_{1}_{2}.png", path, filename, name.KeyValue);
                    if (!loadImageFromImageFile(name, imageFile3))
                    {
                        //4.
                        string imageFile4 = string.Format(@"{0}\name_{2}.png", path, filename, name.KeyValue);
                        if (!loadImageFromImageFile(name, imageFile4))
                        {
                            //5.
                            string imageFile5 = string.Format(@"{0}\{2}.jpg", path, filename, name.KeyValue);
                            if (!loadImageFromImageFile(name, imageFile5))
                            {
                                imageFile1 = string.Format(@"{0}\name_{1}_{2}.jpg", path, filename, name.KeyValue);
                                loadImageFromImageFile(name, imageFile1);
                            }
                        }
                    }

                }
            }
        }
    }
}
