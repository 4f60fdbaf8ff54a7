/*
 * Turns an Excel workbook stream into a DataTable of strings. The extension picks the NPOI reader,
 * the first row of the first sheet supplies the column names, and every later row that exists
 * becomes one DataRow. Any exception, including an unsupported extension, is caught and reported
 * through isSuccess and resultMsg, and an empty table is returned instead.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Data;
using System.IO;

namespace CaeKnowledge
{
    /// <summary>
    /// 用 NPOI 把 Excel 的第一个工作表读成 DataTable：第一行是列名，其后每行是一条由单元格文本组成的记录。
    /// </summary>
    public class NpoiExcelImportHelper
    {
        /// <summary>
        /// The class keeps no state, so this one shared instance serves every caller.
        /// </summary>
        public static NpoiExcelImportHelper Self { get; } = new NpoiExcelImportHelper();

        /// <summary>
        /// excelType 是带点的扩展名：".xls" 由 HSSF 读取，".xlsx" 由 XSSF 读取。失败时 isSuccess 为 false，
        /// resultMsg 说明原因，返回空表。
        /// </summary>
        public DataTable ExcelToDataTable(Stream stream, string excelType, out bool isSuccess, out string resultMsg)
        {
            try
            {
                IWorkbook workbook;
                // Lower-casing lets ".XLS" and ".Xlsx" match too; a null excelType throws here and
                // lands in the catch below.
                switch (excelType.ToLowerInvariant())
                {
                    case ".xls": workbook = new HSSFWorkbook(stream); break;
                    case ".xlsx": workbook = new XSSFWorkbook(stream); break;
                    // This exception is thrown inside the try, so the caller sees it only as
                    // isSuccess false with this text in resultMsg.
                    default: throw new NotSupportedException($"不支持的Excel文件类型：{excelType}");
                }

                var dt = new DataTable();
                var sheet = workbook.GetSheetAt(0);
                var header = sheet.GetRow(sheet.FirstRowNum);
                // LastCellNum is one past the last cell index, so the loop covers every header
                // cell. A missing cell passes null, which DataTable replaces with a default column
                // name.
                for (int j = 0; j < header.LastCellNum; j++)
                {
                    dt.Columns.Add(header.GetCell(j)?.ToString());
                }

                // Reading starts one past the header row, and LastRowNum is the index of the last
                // row, hence the <=.
                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                {
                    var row = sheet.GetRow(i);
                    // NPOI returns null for a row that was never created, so a blank row adds no
                    // empty record.
                    if (row == null)
                        continue;

                    var dataRow = dt.NewRow();
                    // Only as many cells as there are header columns are read. Cells to the right
                    // of the header are dropped, and missing cells become "".
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        dataRow[j] = row.GetCell(j)?.ToString() ?? "";
                    }
                    dt.Rows.Add(dataRow);
                }

                isSuccess = true;
                resultMsg = "读取Excel文件成功";
                return dt;
            }
            catch (Exception ex)
            {
                isSuccess = false;
                resultMsg = $"读取Excel文件错误：{ex.Message}";
                // The table is new and has no columns, so callers iterating its rows simply get
                // none.
                return new DataTable();
            }
        }
    }
}
