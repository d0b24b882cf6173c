/*
 * Reads and writes cells of an EPPlus row by column letters, passing on the zero-based index that
 * ExcelHelper.ExcelColNameToIndex returns.
 */
using OfficeOpenXml;

namespace Lib.Excel;

internal static class ExcelRangeRowExtensions
{
   public static T GetCellValue<T>(this ExcelRangeRow me, string columnName)
   {
      return me.Range.GetCellValue<T>(ExcelHelper.ExcelColNameToIndex(columnName));
   }

   public static void SetCellValue<T>(this ExcelRangeRow me, string columnName, T value)
   {
      me.Range.SetCellValue(0, ExcelHelper.ExcelColNameToIndex(columnName), value);
   }
}
