/*
 * Opens a workbook file as an EPPlus package and hands out sheet wrappers; callers must call
 * Dispose to release the package and remove any temporary conversion copy.
 */
using System;
using System.IO;
using OfficeOpenXml;

namespace Lib.Excel;

public sealed class ExcelWorkbook : IDisposable
{
   private readonly ExcelPackage _package;
   private readonly string _tempFileName;

   static ExcelWorkbook()
   {
      // Runs once before the first ExcelWorkbook is used, so the license context is set before any
      // package is created.
      ExcelPackage.LicenseContext = LicenseContext.Commercial;
   }

   public ExcelWorkbook(string filename)
   {
      // Existing .xls files are first converted to a temporary .xlsx, so Save writes to that copy
      // rather than the original; Dispose deletes the copy.
      if (Path.GetExtension(filename).Equals(".xls", StringComparison.OrdinalIgnoreCase) && File.Exists(filename))
      {
         _tempFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
         ExcelHelper.SaveToXlsx(filename, _tempFileName);
         filename = _tempFileName;
      }

      _package = new ExcelPackage(filename);
   }

   public IExcelSheet GetSheet(int index)
   {
      // Each call returns a new wrapper over the same worksheet, and no wrapper is cached.
      return new ExcelSheet(_package.Workbook.Worksheets[index]);
   }

   public IExcelSheet AddSheet(string name)
   {
      return new ExcelSheet(_package.Workbook.Worksheets.Add(name));
   }

   public int SheetCount => _package.Workbook.Worksheets.Count;

   public void Save()
   {
      _package.Save();
   }
   public void Dispose()
   {
      _package.Dispose();
      // This stays null unless the constructor converted an existing .xls file.
      if (_tempFileName != null)
      {
         File.Delete(_tempFileName);
      }
   }
}
