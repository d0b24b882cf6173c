/*
 * Reads a cell by row number and column letter or number by chaining GetRow with the row-level
 * GetCellValue extensions.
 */
namespace Lib.Excel;

public static class IExcelSheetExtensions
{
   public static T GetCellValue<T>(this IExcelSheet me, int rowNumber, string columnName)
   {
      return me.GetRow(rowNumber).GetCellValue<T>(columnName);
   }

   public static T GetCellValue<T>(this IExcelSheet me, int rowNumber, int columnNumber)
   {
      return me.GetRow(rowNumber).GetCellValue<T>(columnNumber);
   }
}
