/*
 * Writes a small workbook to the path in the first argument, with a bold green header row, then
 * prints every sheet of it and, if one is given, of a second workbook. A missing argument exits
 * with 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Lib.Excel;

if (args.Length < 1)
{
   Console.Error.WriteLine("usage: dotnet run --project example -- OUTPUT.xlsx [INPUT.xls]");
   return 1;
}

// File.Delete does nothing when the file is absent, so the first run needs no check.
File.Delete(args[0]);
using (var workbook = new ExcelWorkbook(args[0]))
{
   IExcelSheet sheet = workbook.AddSheet("Fruit");
   IExcelRow header = sheet.GetRow(1);
   header.SetCellValue("A", "item");
   header.SetCellValue("B", "price");
   header.Range.IsFontBold = true;
   header.Range.Background = Color.LightGreen;
   sheet.GetRow(2).SetCellValue("A", "apple");
   // Column 2 is B, so the price sits beside the name written to column A.
   sheet.GetRow(2).SetCellValue(2, 1.5);
   sheet.GetRow(3).SetCellValue("A", "pear");
   sheet.GetRow(3).SetCellValue(2, 2);
   sheet.SetColumnWidth("A", 20);
   workbook.Save();
}

Print(args[0]);
if (args.Length > 1)
{
   Print(args[1]);
}

return 0;

static void Print(string path)
{
   using var workbook = new ExcelWorkbook(path);
   for (int index = 0; index < workbook.SheetCount; index++)
   {
      IExcelSheet sheet = workbook.GetSheet(index);
      Console.WriteLine($"{path}: sheet {sheet.Name}, {sheet.RowCount} rows");
      for (int row = 1; row <= sheet.RowCount; row++)
      {
         var values = new List<string>();
         // Reads rightward from column 1 until a cell comes back null, so a blank cell ends the
         // row and hides any values after it.
         for (int column = 1; sheet.GetCellValue<string>(row, column) is { } value; column++)
         {
            values.Add(value);
         }

         Console.WriteLine("  " + string.Join(" | ", values));
      }
   }
}
