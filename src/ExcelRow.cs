/*
 * Presents one EPPlus row as an IExcelRow, building cell wrappers on the owning worksheet at the
 * row's StartRow.
 */
using Lib.NetExtension;
using OfficeOpenXml;

namespace Lib.Excel;

internal sealed class ExcelRow : IExcelRow
{
   private readonly ExcelRangeRow _row;
   private readonly ExcelWorksheet _worksheet;

   public ExcelRow(ExcelRangeRow row, ExcelWorksheet worksheet)
   {
      _row = row;
      _worksheet = worksheet;
   }

   public int OutlineLevel => _row.OutlineLevel;

   public IExcelRange Range => new ExcelRange(_row.Range);

   public IExcelCell GetCell(string columnName)
   {
      // Letter indexes from ExcelHelper are zero-based, hence the 1 +: "B" gives column 2.
      return new ExcelCell(_worksheet, _row.StartRow, 1 + ExcelHelper.ExcelColNameToIndex(columnName));
   }

   public IExcelCell GetCell(int columnNumber)
   {
      // Column numbers are 1-based, and anything below 1 is rejected.
      ArgumentValidation.GreaterOrEqual(columnNumber, 1, nameof(columnNumber));
      return new ExcelCell(_worksheet, _row.StartRow, columnNumber);
   }
}
