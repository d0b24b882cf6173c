/*
 * Wraps an EPPlus range and exposes its fill colour, text wrapping, bold font and alignment
 * through the library's own types, with every get and set going straight to the range's Style.
 */
using Lib.NetExtension.Extensions;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;

namespace Lib.Excel;

internal sealed class ExcelRange : IExcelRange
{
   private readonly ExcelRangeBase _range;

   public ExcelRange(ExcelRangeBase range)
   {
      _range = range;
   }

   public Color Background
   {
      get
      {
         string colorStr = _range.Style.Fill.BackgroundColor.Rgb;
         // A range with no fill colour reports Color.Transparent.
         if (colorStr.IsNullOrEmpty())
         {
            return Color.Transparent;
         }

         // ColorTranslator.FromHtml takes HTML-style colours, so "FF0000" becomes "#FF0000" first.
         if (!colorStr.StartsWith('#'))
         {
            colorStr = '#' + colorStr;
         }

         return ColorTranslator.FromHtml(colorStr);
      }

      set => _range.Style.Fill.SetBackground(value, ExcelFillStyle.Solid);
   }

   public bool WrapText
   {
      get => _range.Style.WrapText;
      set => _range.Style.WrapText = value;
   }

   public bool IsFontBold
   {
      get => _range.Style.Font.Bold;
      set => _range.Style.Font.Bold = value;
   }

   public ExcelHorizontalAlignment HorizontalAlignment
   {
      // Converts by numeric value, so the local enum members must stay in the same order as the
      // EPPlus ones; reordering them would map to a different alignment.
      get => (ExcelHorizontalAlignment)_range.Style.HorizontalAlignment;
      set => _range.Style.HorizontalAlignment = (OfficeOpenXml.Style.ExcelHorizontalAlignment)value;
   }

   public ExcelVerticalAlignment VerticalAlignment
   {
      get => (ExcelVerticalAlignment)_range.Style.VerticalAlignment;
      set => _range.Style.VerticalAlignment = (OfficeOpenXml.Style.ExcelVerticalAlignment)value;
   }
}
