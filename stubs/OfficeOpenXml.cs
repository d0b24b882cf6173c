// Stand-in for EPPlus 5+ (OfficeOpenXml), which is not served here: only the members that Lib.Excel
// calls, handing the reading and writing of .xlsx files to ClosedXML.
using System;
using System.IO;
using ClosedXML.Excel;
using OfficeOpenXml.Style;

namespace OfficeOpenXml;

public enum LicenseContext
{
   NonCommercial,
   Commercial
}

public sealed class ExcelPackage : IDisposable
{
   private readonly string _path;
   private readonly XLWorkbook _book;

   public ExcelPackage(string path)
   {
      if (LicenseContext == null)
      {
         throw new InvalidOperationException("Set ExcelPackage.LicenseContext before opening a package.");
      }

      _path = path;
      _book = File.Exists(path) ? new XLWorkbook(path) : new XLWorkbook();
      Workbook = new ExcelWorkbook(_book);
   }

   public static LicenseContext? LicenseContext { get; set; }

   public ExcelWorkbook Workbook { get; }

   public void Save() => _book.SaveAs(_path);

   public void Dispose() => _book.Dispose();
}

public sealed class ExcelWorkbook
{
   public ExcelWorkbook(XLWorkbook book)
   {
      Worksheets = new ExcelWorksheets(book);
   }

   public ExcelWorksheets Worksheets { get; }
}

/// <summary>
/// Zero-based, as EPPlus 5 is by default.
/// </summary>
public sealed class ExcelWorksheets
{
   private readonly XLWorkbook _book;

   public ExcelWorksheets(XLWorkbook book)
   {
      _book = book;
   }

   public ExcelWorksheet this[int index] => new(_book.Worksheet(index + 1));

   public ExcelWorksheet Add(string name) => new(_book.AddWorksheet(name));

   public int Count => _book.Worksheets.Count;
}

public sealed record ExcelCellAddress(int Row);

public sealed record ExcelAddressBase(ExcelCellAddress End);

public sealed class ExcelWorksheet
{
   private readonly IXLWorksheet _sheet;

   public ExcelWorksheet(IXLWorksheet sheet)
   {
      _sheet = sheet;
   }

   public string Name => _sheet.Name;

   public ExcelRangeRows Rows => new(_sheet);

   public ExcelAddressBase Dimension => _sheet.LastRowUsed() is { } last ? new(new(last.RowNumber())) : null;

   public IXLColumn Column(int column) => _sheet.Column(column);

   public ExcelRangeBase Cells => new(_sheet.Cell(1, 1), _sheet.Style);
}

public sealed class ExcelRangeRows
{
   private readonly IXLWorksheet _sheet;

   public ExcelRangeRows(IXLWorksheet sheet)
   {
      _sheet = sheet;
   }

   /// <summary>
   /// Wraps the row itself, so that a style set on it reaches the row's cells.
   /// </summary>
   public ExcelRangeRow this[int row] => new(_sheet.Row(row));
}

public sealed class ExcelRangeRow
{
   private readonly IXLRow _row;

   public ExcelRangeRow(IXLRow row)
   {
      _row = row;
   }

   public int StartRow => _row.RowNumber();

   public int OutlineLevel => _row.OutlineLevel;

   public ExcelRangeBase Range => new(_row.Cell(1), _row.Style);
}

/// <summary>
/// Holds the range's first cell and the style of the cell or row itself: ClosedXML reads no style back
/// through a range made over them.
/// </summary>
public class ExcelRangeBase
{
   private readonly IXLCell _first;
   private readonly IXLStyle _style;

   public ExcelRangeBase(IXLCell first, IXLStyle style)
   {
      _first = first;
      _style = style;
   }

   public ExcelRangeBase(IXLCell cell) : this(cell, cell.Style)
   {
   }

   public ExcelRangeBase this[int row, int column] => new(_first.Worksheet.Cell(row, column));

   public ExcelStyle Style => new(_style);

   public T GetCellValue<T>(int columnOffset = 0)
   {
      IXLCell cell = Cell(0, columnOffset);
      return cell.Value.IsBlank ? default : cell.GetValue<T>();
   }

   public void SetCellValue<T>(int rowOffset, int columnOffset, T value)
   {
      Cell(rowOffset, columnOffset).Value = XLCellValue.FromObject(value);
   }

   private IXLCell Cell(int rowOffset, int columnOffset)
   {
      return _first.Worksheet.Cell(_first.Address.RowNumber + rowOffset, _first.Address.ColumnNumber + columnOffset);
   }
}
