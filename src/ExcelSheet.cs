/*
 * Wraps one EPPlus worksheet, handing out row wrappers and setting column widths by letter or by
 * 1-based number.
 */
using Lib.NetExtension;
using OfficeOpenXml;

namespace Lib.Excel;

internal sealed class ExcelSheet : IExcelSheet
{
   private readonly ExcelWorksheet _worksheet;

   public ExcelSheet(ExcelWorksheet worksheet)
   {
      _worksheet = worksheet;
   }

   public string Name => _worksheet.Name;

   public IExcelRow GetRow(int number)
   {
      ArgumentValidation.GreaterOrEqual(number, 1, nameof(number));
      return new ExcelRow(_worksheet.Rows[number], _worksheet);
   }

   /// <summary>
   /// Dimension is null on an empty sheet, which gives 0; otherwise this is the last used row
   /// number, so data in rows 3 to 10 gives 10.
   /// </summary>
   public int RowCount => _worksheet.Dimension?.End.Row ?? 0;

   public void SetColumnWidth(string columnName, double width)
   {
      _worksheet.Column(1 + ExcelHelper.ExcelColNameToIndex(columnName)).Width = width;
   }

   public void SetColumnWidth(int columnNumber, double width)
   {
      ArgumentValidation.GreaterOrEqual(columnNumber, 1, nameof(columnNumber));
      _worksheet.Column(columnNumber).Width = width;
   }
}
