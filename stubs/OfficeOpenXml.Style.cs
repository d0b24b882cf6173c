// Stand-in for EPPlus 5+ (OfficeOpenXml.Style): only the members that Lib.Excel calls, over
// ClosedXML's styles.
using System;
using System.Drawing;
using ClosedXML.Excel;

namespace OfficeOpenXml.Style;

public enum ExcelFillStyle
{
   None,
   Solid
}

public enum ExcelVerticalAlignment
{
   Top,
   Center,
   Bottom,
   Distributed,
   Justify
}

public enum ExcelHorizontalAlignment
{
   General,
   Left,
   Center,
   CenterContinuous,
   Right,
   Fill,
   Distributed,
   Justify
}

public sealed class ExcelStyle
{
   private readonly IXLStyle _style;

   public ExcelStyle(IXLStyle style)
   {
      _style = style;
   }

   public ExcelFill Fill => new(_style.Fill);

   public IXLFont Font => _style.Font;

   public bool WrapText
   {
      get => _style.Alignment.WrapText;
      set => _style.Alignment.WrapText = value;
   }

   // ClosedXML names every alignment as these enums do, so values map by name.
   public ExcelHorizontalAlignment HorizontalAlignment
   {
      get => Enum.Parse<ExcelHorizontalAlignment>(_style.Alignment.Horizontal.ToString());
      set => _style.Alignment.Horizontal = Enum.Parse<XLAlignmentHorizontalValues>(value.ToString());
   }

   public ExcelVerticalAlignment VerticalAlignment
   {
      get => Enum.Parse<ExcelVerticalAlignment>(_style.Alignment.Vertical.ToString());
      set => _style.Alignment.Vertical = Enum.Parse<XLAlignmentVerticalValues>(value.ToString());
   }
}

public sealed class ExcelFill
{
   private readonly IXLFill _fill;

   public ExcelFill(IXLFill fill)
   {
      _fill = fill;
   }

   public ExcelColor BackgroundColor => new(_fill.PatternType == XLFillPatternValues.None ? "" : _fill.BackgroundColor.Color.ToArgb().ToString("X8"));

   public void SetBackground(Color color, ExcelFillStyle fillStyle)
   {
      _fill.BackgroundColor = XLColor.FromColor(color);
      _fill.PatternType = Enum.Parse<XLFillPatternValues>(fillStyle.ToString());
   }
}

/// <summary>
/// Rgb is ARGB hex without '#', e.g. "FFFF0000"; empty when there is no fill.
/// </summary>
public sealed record ExcelColor(string Rgb);
