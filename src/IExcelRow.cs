/*
 * Row access: outline level, row-wide styling, and cells by letter or by 1-based number.
 */
namespace Lib.Excel;

public interface IExcelRow
{
   int OutlineLevel { get; }

   IExcelRange Range { get; }

   IExcelCell GetCell(string columnName);
   IExcelCell GetCell(int columnNumber);
}
