/*
 * xUnit tests that write through the Lib.Excel interfaces, save to a fresh temporary file, reopen
 * it and check what comes back. Some tests read fixtures from a data folder beside the test
 * binary. Others check the saved file directly with ClosedXML. A few cover converting .xls input
 * through ExcelHelper, and the rejection of row and column numbers that are out of range.
 */
using System;
using System.Drawing;
using System.IO;
using ClosedXML.Excel;
using Xunit;

namespace Lib.Excel.Tests;

public class ExcelWorkbookTests
{
   private static string Data(string name) => Path.Combine(AppContext.BaseDirectory, "data", name);

   /// <summary>
   /// A GUID file name keeps tests from colliding on one path, and the extension can be set to .xls
   /// for inputs that need converting.
   /// </summary>
   private static string NewPath(string extension = ".xlsx") => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);

   /// <summary>
   /// Runs write on a new workbook with one sheet, saves it, and hands the reopened first sheet to read.
   /// </summary>
   private static void SaveAndReopen(Action<IExcelSheet> write, Action<IExcelSheet> read, string path = null)
   {
      // A caller passes its own path when it needs to inspect the saved file afterwards.
      path ??= NewPath();
      // The first workbook is disposed before reopening, so the second one reads only what Save
      // wrote.
      using (var workbook = new ExcelWorkbook(path))
      {
         write(workbook.AddSheet("Data"));
         workbook.Save();
      }

      using var reopened = new ExcelWorkbook(path);
      // Sheets are indexed from 0, while rows and columns start at 1.
      read(reopened.GetSheet(0));
   }

   [Fact]
   public void CreatesSavesAndReopensSheets()
   {
      string path = NewPath();
      using (var workbook = new ExcelWorkbook(path))
      {
         workbook.AddSheet("First");
         workbook.AddSheet("Second");
         workbook.Save();
      }

      using var reopened = new ExcelWorkbook(path);
      Assert.Equal(2, reopened.SheetCount);
      Assert.Equal("First", reopened.GetSheet(0).Name);
      Assert.Equal("Second", reopened.GetSheet(1).Name);
   }

   [Fact]
   public void WritesAndReadsCellsByLetterAndNumber()
   {
      SaveAndReopen(sheet =>
      {
         IExcelRow row = sheet.GetRow(2);
         row.SetCellValue("A", "apple");
         row.SetCellValue(2, 3);
         row.GetCell("ZZ").SetValue(1.5);
         sheet.GetRow(4).GetCell(28).SetValue("AB");
      }, sheet =>
      {
         Assert.Equal("apple", sheet.GetCellValue<string>(2, "A"));
         Assert.Equal(3.0, sheet.GetCellValue<double>(2, 2));
         // The number 3 written above is read back as the string "3".
         Assert.Equal("3", sheet.GetRow(2).GetCellValue<string>(2));
         Assert.Equal(1.5, sheet.GetCellValue<double>(2, 702));
         Assert.Equal("AB", sheet.GetRow(4).GetCell("ab").GetValue<string>());
         // Column C was never written, and a blank cell yields default(int), 0, rather than
         // throwing.
         Assert.Equal(0, sheet.GetCellValue<int>(2, "C"));
         // RowCount is the last used row, 4, even though rows 1 and 3 are empty.
         Assert.Equal(4, sheet.RowCount);
      });
   }

   [Fact]
   public void ReadsRowCountAndOutlineLevel()
   {
      using (var workbook = new ExcelWorkbook(NewPath()))
      {
         Assert.Equal(0, workbook.AddSheet("Empty").RowCount);
      }

      // The fixture groups rows 2 and 3 one outline level below row 1.
      using var grouped = new ExcelWorkbook(Data("grouped.xlsx"));
      IExcelSheet sheet = grouped.GetSheet(0);
      Assert.Equal("Summary", sheet.Name);
      Assert.Equal(0, sheet.GetRow(1).OutlineLevel);
      Assert.Equal(1, sheet.GetRow(2).OutlineLevel);
      Assert.Equal(1, sheet.GetRow(3).OutlineLevel);
   }

   [Fact]
   public void SetsColumnWidthsByLetterAndNumber()
   {
      string path = NewPath();
      SaveAndReopen(sheet =>
      {
         sheet.SetColumnWidth("B", 20);
         sheet.SetColumnWidth(28, 30);
      }, _ => { }, path);

      // Opening the file with ClosedXML confirms the widths were saved, not only held in memory.
      using var book = new XLWorkbook(path);
      Assert.Equal(20, book.Worksheet(1).Column(2).Width);
      Assert.Equal(30, book.Worksheet("Data").Column("AB").Width);
   }

   [Fact]
   public void StylesCellsAndRows()
   {
      static void Style(IExcelRange range, Color color)
      {
         range.Background = color;
         range.WrapText = true;
         range.IsFontBold = true;
         range.HorizontalAlignment = ExcelHorizontalAlignment.CenterContinuous;
         range.VerticalAlignment = ExcelVerticalAlignment.Distributed;
      }

      static void AssertStyled(IExcelRange range, Color color)
      {
         // Comparing ARGB values avoids Color equality, which also compares whether a color is a
         // named one.
         Assert.Equal(color.ToArgb(), range.Background.ToArgb());
         Assert.True(range.WrapText);
         Assert.True(range.IsFontBold);
         Assert.Equal(ExcelHorizontalAlignment.CenterContinuous, range.HorizontalAlignment);
         Assert.Equal(ExcelVerticalAlignment.Distributed, range.VerticalAlignment);
      }

      SaveAndReopen(sheet =>
      {
         sheet.GetRow(1).SetCellValue("B", "cell");
         Style(sheet.GetRow(1).GetCell("B").Range, Color.Red);
         // This styles the whole of row 3, not one cell.
         Style(sheet.GetRow(3).Range, Color.Blue);
      }, sheet =>
      {
         AssertStyled(sheet.GetRow(1).GetCell("B").Range, Color.Red);
         AssertStyled(sheet.GetRow(3).Range, Color.Blue);
         // Cell D of row 3 was never styled directly, so this shows that a row's style reaches its
         // cells.
         AssertStyled(sheet.GetRow(3).GetCell("D").Range, Color.Blue);
         // An unstyled cell reports Color.Transparent as its background.
         Assert.Equal(Color.Transparent, sheet.GetRow(1).GetCell("A").Range.Background);
      });
   }

   [Fact]
   public void SaveToXlsxReplacesTheOutput()
   {
      string output = NewPath();
      // The output already holds non-workbook text, so this checks that the conversion replaces
      // it.
      File.WriteAllText(output, "old");

      ExcelHelper.SaveToXlsx(Data("sample.xls"), output);

      using var workbook = new ExcelWorkbook(output);
      Assert.Equal("Prices", workbook.GetSheet(0).Name);
      Assert.Equal("pear", workbook.GetSheet(0).GetCellValue<string>(3, "A"));
      Assert.Equal(2, workbook.GetSheet(0).GetCellValue<double>(3, "B"));

      // A source that fails to convert is still closed, so it can be opened alone afterwards.
      string corrupt = NewPath(".xls");
      File.WriteAllText(corrupt, "not a workbook");
      Assert.ThrowsAny<Exception>(() => ExcelHelper.SaveToXlsx(corrupt, output));
      // FileShare.None makes this open throw if any other handle to the file is still open.
      using (File.Open(corrupt, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
      {
      }
   }

   [Fact]
   public void OpensXlsAsAConvertedCopy()
   {
      string xls = NewPath(".xls");
      File.Copy(Data("sample.xls"), xls);
      // These bytes are compared after Save, to show that the .xls itself is never written.
      byte[] before = File.ReadAllBytes(xls);

      using (var workbook = new ExcelWorkbook(xls))
      {
         Assert.Equal(2, workbook.SheetCount);
         IExcelSheet prices = workbook.GetSheet(0);
         Assert.Equal("price", prices.GetCellValue<string>(1, 2));
         Assert.Equal(1.5, prices.GetCellValue<double>(2, "B"));
         Assert.Equal(3, prices.RowCount);
         Assert.Equal("Notes", workbook.GetSheet(1).Name);
         Assert.True(workbook.GetSheet(1).GetCellValue<bool>(1, "B"));
         // Row 4 is new and is saved through the converted copy.
         prices.GetRow(4).SetCellValue("A", "plum");
         workbook.Save();
      }

      Assert.Equal(before, File.ReadAllBytes(xls));
   }

   [Fact]
   public void RejectsRowsAndColumnsOutOfRange()
   {
      using var workbook = new ExcelWorkbook(NewPath());
      IExcelSheet sheet = workbook.AddSheet("Data");

      // Rows and columns start at 1, so 0 is rejected, and the exception names the offending
      // parameter.
      Assert.Equal("number", Assert.Throws<ArgumentOutOfRangeException>(() => sheet.GetRow(0)).ParamName);
      Assert.Equal("columnNumber", Assert.Throws<ArgumentOutOfRangeException>(() => sheet.GetRow(1).GetCell(0)).ParamName);
      Assert.Throws<ArgumentOutOfRangeException>(() => sheet.SetColumnWidth(0, 10));
      // A three-letter column name throws NotSupportedException, not ArgumentOutOfRangeException.
      Assert.Throws<NotSupportedException>(() => sheet.GetRow(1).GetCell("AAA"));
      Assert.Throws<NotSupportedException>(() => sheet.SetColumnWidth("AAA", 10));
   }
}
