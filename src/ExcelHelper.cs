/*
 * Converts workbooks through the Excel application and turns column letters into zero-based
 * indexes, which the row and sheet wrappers raise by 1 to get EPPlus column numbers.
 */
using System;
using System.IO;
using XlInterop = Microsoft.Office.Interop.Excel;

namespace Lib.Excel;

public static class ExcelHelper
{
   public static void SaveToXlsx(string sourceFileName, string outputFileName)
   {
      if (File.Exists(outputFileName))
      {
         File.Delete(outputFileName);
      }

      // Starts a separate office-suite process; Quit below ends it even when opening or saving
      // throws.
      var excelApp = new XlInterop.ApplicationClass();
      // Stays null if Open throws, so the finally block closes it with ?. and still quits the
      // application.
      XlInterop.Workbook workbook = null;
      try
      {
         workbook = excelApp.Workbooks.Open(sourceFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
            Type.Missing);

         workbook.SaveAs(outputFileName, XlInterop.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
            XlInterop.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
      }
      finally
      {
         workbook?.Close(Type.Missing, Type.Missing, Type.Missing);
         excelApp.Quit();
      }
   }

   private static int ExcelColNameToIndex(char name)
   {
      // Case does not matter: 'a' and 'A' both give 0, and 'Z' gives 25.
      return char.ToUpper(name) - 'A';
   }

   internal static int ExcelColNameToIndex(string name)
   {
      if (name.Length == 1)
      {
         return ExcelColNameToIndex(name[0]);
      }

      if (name.Length == 2)
      {
         // The first letter counts blocks of 26 after the single letters, so "AB" gives (0 + 1) *
         // 26 + 1 = 27 and "ZZ" gives 701.
         int offset = (ExcelColNameToIndex(name[0]) + 1) * 26;
         return offset + ExcelColNameToIndex(name[1]);
      }

      // Empty names and names of three or more letters end here.
      throw new NotSupportedException();
   }
}
