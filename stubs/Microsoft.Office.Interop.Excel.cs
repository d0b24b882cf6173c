// Stand-in for the office suite's interop (Microsoft.Office.Interop.Excel), a host program that this
// machine lacks: only the members that ExcelHelper calls. It really converts, reading every sheet
// with ExcelDataReader and writing it with ClosedXML.
using System.IO;
using System.Text;
using ClosedXML.Excel;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel;

public enum XlFileFormat
{
   xlOpenXMLWorkbook = 51
}

public enum XlSaveAsAccessMode
{
   xlNoChange = 1
}

public class ApplicationClass
{
   public Workbooks Workbooks { get; } = new();

   public void Quit()
   {
   }
}

public sealed class Workbooks
{
   /// <summary>
   /// A missing file throws FileNotFoundException as the workbook opens it.
   /// </summary>
   public Workbook Open(string fileName, params object[] options)
   {
      return new Workbook(fileName);
   }
}

/// <summary>
/// Like the office suite, an open workbook keeps its file open until Close.
/// </summary>
public sealed class Workbook
{
   private readonly FileStream _stream;

   public Workbook(string fileName)
   {
      _stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
   }

   /// <summary>
   /// Writes each sheet under its own name, every cell value at the same row and column.
   /// </summary>
   public void SaveAs(string fileName, params object[] options)
   {
      Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
      _stream.Position = 0;
      using var reader = ExcelReaderFactory.CreateReader(_stream, new ExcelReaderConfiguration { LeaveOpen = true });
      using var book = new XLWorkbook();
      do
      {
         IXLWorksheet sheet = book.AddWorksheet(reader.Name);
         for (int row = 1; reader.Read(); row++)
         {
            for (int column = 0; column < reader.FieldCount; column++)
            {
               sheet.Cell(row, column + 1).Value = XLCellValue.FromObject(reader.GetValue(column));
            }
         }
      } while (reader.NextResult());

      book.SaveAs(fileName);
   }

   public void Close(params object[] options)
   {
      _stream.Dispose();
   }
}
