// Stand-in for Obremex.CommonLib.Util.ExcelIOHelper and its Table/CellStyle/CellFormat/CellResultState (maker's Excel helper), on NPOI.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Obremex.CommonLib.Model;

namespace Obremex.CommonLib.Model
{
    public enum CellStyle { Default }

    public enum CellFormat { Default }

    public enum CellResultState { Read }

    public class Table
    {
        internal class Cell
        {
            public int Col;
            public int Row;
            public string Text;
            public int Width;
        }

        internal readonly List<Cell> Cells = new List<Cell>();

        public void add_column(int col, int row, string text, int width, CellResultState state)
        {
            Cells.Add(new Cell { Col = col, Row = row, Text = text, Width = width });
        }

        public void add_cell(int col, int row, string text, CellStyle style, CellFormat format)
        {
            Cells.Add(new Cell { Col = col, Row = row, Text = text });
        }
    }
}

namespace Obremex.CommonLib.Util
{
    public class ExcelIOHelper
    {
        public static readonly ExcelIOHelper Instance = new ExcelIOHelper();

        public DataTable Load03File(string filepath, int maxColumnCount)
        {
            using (FileStream fs = File.OpenRead(filepath))
            {
                return Load(new HSSFWorkbook(fs), maxColumnCount);
            }
        }

        public DataTable Load07File(string filepath, int maxColumnCount)
        {
            using (FileStream fs = File.OpenRead(filepath))
            {
                return Load(new XSSFWorkbook(fs), maxColumnCount);
            }
        }

        public bool Save03File(string filepath, DataTable dt)
        {
            return Save(new HSSFWorkbook(), filepath, dt);
        }

        public bool Save07File(string filepath, DataTable dt)
        {
            return Save(new XSSFWorkbook(), filepath, dt);
        }

        public bool Save07File(string filepath, Table table, string sheetName)
        {
            try
            {
                IWorkbook wb = new XSSFWorkbook();
                ISheet sheet = wb.CreateSheet(sheetName);
                foreach (Table.Cell c in table.Cells)
                {
                    IRow row = sheet.GetRow(c.Row) ?? sheet.CreateRow(c.Row);
                    row.CreateCell(c.Col).SetCellValue(c.Text);
                    if (c.Width > 0)
                    {
                        sheet.SetColumnWidth(c.Col, Math.Min(c.Width, 255) * 256);
                    }
                }
                Write(wb, filepath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // The first row of the first sheet names the columns; every later non-blank row is a data row.
        private static DataTable Load(IWorkbook wb, int maxColumnCount)
        {
            DataTable dt = new DataTable();
            ISheet sheet = wb.GetSheetAt(0);
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            if (header == null)
            {
                return dt;
            }
            DataFormatter formatter = new DataFormatter();
            IFormulaEvaluator evaluator = wb.GetCreationHelper().CreateFormulaEvaluator();
            int colCount = header.LastCellNum;
            if (maxColumnCount > 0 && colCount > maxColumnCount)
            {
                colCount = maxColumnCount;
            }
            for (int i = 0; i < colCount; i++)
            {
                string name = formatter.FormatCellValue(header.GetCell(i), evaluator).Trim();
                if (name.Length == 0 || dt.Columns.Contains(name))
                {
                    name = "Column" + (i + 1);
                }
                dt.Columns.Add(name);
            }
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                {
                    continue;
                }
                DataRow dr = dt.NewRow();
                bool blank = true;
                for (int i = 0; i < colCount; i++)
                {
                    string text = formatter.FormatCellValue(row.GetCell(i), evaluator).Trim();
                    dr[i] = text;
                    if (text.Length > 0)
                    {
                        blank = false;
                    }
                }
                if (!blank)
                {
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        private static bool Save(IWorkbook wb, string filepath, DataTable dt)
        {
            try
            {
                ISheet sheet = wb.CreateSheet(string.IsNullOrEmpty(dt.TableName) ? "Sheet1" : dt.TableName);
                IRow header = sheet.CreateRow(0);
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    header.CreateCell(i).SetCellValue(dt.Columns[i].ColumnName);
                }
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    IRow row = sheet.CreateRow(r + 1);
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        row.CreateCell(i).SetCellValue(dt.Rows[r][i].ToString());
                    }
                }
                Write(wb, filepath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void Write(IWorkbook wb, string filepath)
        {
            using (FileStream fs = new FileStream(filepath, FileMode.Create, FileAccess.Write))
            {
                wb.Write(fs);
            }
        }
    }
}
