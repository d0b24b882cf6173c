/*
 * Addresses one worksheet cell by row and column number to read, write or style it, indexing the
 * worksheet's Cells again on each call instead of holding a cell object.
 */
using OfficeOpenXml;

namespace Lib.Excel;

internal sealed class ExcelCell : IExcelCell
{
   private readonly ExcelWorksheet _worksheet;
   private readonly int _row;
   private readonly int _column;

   public ExcelCell(ExcelWorksheet worksheet, int row, int column)
   {
      _worksheet = worksheet;
      _row = row;
      _column = column;
   }

   public T GetValue<T>()
   {
      return _worksheet.Cells[_row, _column].GetCellValue<T>();
   }

   public void SetValue<T>(T value)
   {
      _worksheet.Cells[_row, _column].SetCellValue(0, 0, value);
   }

   public IExcelRange Range => new ExcelRange(_worksheet.Cells[_row, _column]);
}
