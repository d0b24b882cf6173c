/*
 * Style members shared by cell and row wrappers, plus alignment enums whose member order matches
 * EPPlus's, because ExcelRange converts between them by numeric value.
 */
using System.Drawing;

namespace Lib.Excel;

public enum ExcelVerticalAlignment
{
   // 文字紧贴在单元格的顶边上
   Top,
   // 文字位于单元格高度的中间位置
   Center,
   // 文字紧贴单元格的底边
   Bottom,
   // 文本在单元格内均匀分布在整个高度上，如果单个词过长，则该端对齐不会生效
   Distributed,
   // 文字均匀地分布在整个单元格高度
   Justify
}

public enum ExcelHorizontalAlignment
{
   General,
   // 文本将对齐到单元格的左边缘
   Left,
   // 文本居中对齐
   Center,
   // 文本以跨合并单元格的形式居中对齐，这将不会跨之前使用此对齐方式的合并单元格
   CenterContinuous,
   // 要对齐右边缘的文本
   Right,
   // 重复一个单元格的内容填充整个宽度
   Fill,
   // 在整个宽度内均匀分布文字
   Distributed,
   // 在整个宽度内均匀分布文字
   Justify
}

/// <summary>
/// A row's range styles the whole row, while a cell's range styles only that cell.
/// </summary>
public interface IExcelRange
{
   Color Background { get; set; }
   bool WrapText { get; set; }
   bool IsFontBold { get; set; }
   ExcelHorizontalAlignment HorizontalAlignment { get; set; }
   ExcelVerticalAlignment VerticalAlignment { get; set; }
}
