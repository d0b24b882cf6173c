/*
 * Sheet access: name, rows by 1-based number, used-row count and column widths.
 */
namespace Lib.Excel;

public interface IExcelSheet
{
   string Name { get; }

   IExcelRow GetRow(int number);

   int RowCount { get; }

   void SetColumnWidth(string columnName, double width);
   void SetColumnWidth(int columnNumber, double width);
}
