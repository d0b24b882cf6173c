/*
 * Value access and styling for a single cell, implemented by ExcelCell.
 */
namespace Lib.Excel;

public interface IExcelCell
{
   T GetValue<T>();
   void SetValue<T>(T value);

   IExcelRange Range { get; }
}
