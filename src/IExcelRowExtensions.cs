/*
 * Shortcuts that look up a cell on a row and read or write it in one call; each call builds a
 * fresh cell wrapper, and the column rules are those of IExcelRow.GetCell.
 */
namespace Lib.Excel;

public static class IExcelRowExtensions
{
   public static T GetCellValue<T>(this IExcelRow row, string columnName)
   {
      return row.GetCell(columnName).GetValue<T>();
   }

   public static T GetCellValue<T>(this IExcelRow row, int columnNumber)
   {
      return row.GetCell(columnNumber).GetValue<T>();
   }

   public static void SetCellValue<T>(this IExcelRow row, string columnName, T value)
   {
      row.GetCell(columnName).SetValue(value);
   }

   public static void SetCellValue<T>(this IExcelRow row, int columnNumber, T value)
   {
      row.GetCell(columnNumber).SetValue(value);
   }
}
