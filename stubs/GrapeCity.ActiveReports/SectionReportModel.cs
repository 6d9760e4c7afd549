// Stand-in for the reporting product (GrapeCity ActiveReports, section reports), which no registry
// here serves. Only the members this project calls, under the product's names; not the product.
using System;
using System.Collections;
using System.Drawing;
using GrapeCity.ActiveReports.Document.Section;

namespace GrapeCity.ActiveReports.SectionReportModel
{
    // セクション（高さ・表示・コントロール）
    public abstract class Section
    {
        public string Name { get; set; } = "";
        public float Height { get; set; }
        public bool Visible { get; set; } = true;
        public ControlCollection Controls { get; } = new ControlCollection();

        internal void Render(Page page, float fltLeft, float fltTop)
        {
            foreach (ARControl c in Controls)
            {
                if (c.Visible) c.Render(page, fltLeft, fltTop);
            }
        }
    }

    public class PageHeader : Section { }
    public class ReportFooter : Section { }
    public class Detail : Section { }
    public class GroupFooter : Section { }

    public class GroupHeader : Section
    {
        public string DataField { get; set; } = "";
    }

    public class ControlCollection : CollectionBase
    {
        public int Add(ARControl control) { return List.Add(control); }
    }

    // コントロールの基底（位置と大きさはインチ）
    public abstract class ARControl
    {
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public bool Visible { get; set; } = true;

        internal abstract void Render(Page page, float fltLeft, float fltTop);

        internal static Page.Item Item(Page page, float fltX, float fltY, float fltW, float fltH, string strText, Font font, TextAlignment align)
        {
            var item = new Page.Item
            {
                fltX = fltX, fltY = fltY, fltW = fltW, fltH = fltH, strText = strText ?? "",
                fltSize = font != null ? font.SizeInPoints : 9F, enmAlign = align
            };
            page.mlstItems.Add(item);
            return item;
        }
    }

    public class Label : ARControl
    {
        public string Text { get; set; } = "";
        public Font Font { get; set; }
        public TextAlignment Alignment { get; set; } = TextAlignment.Left;

        internal override void Render(Page page, float fltLeft, float fltTop)
        {
            Item(page, fltLeft + Left, fltTop + Top, Width, Height, Text, Font, Alignment);
        }
    }

    public class TextBox : ARControl
    {
        public string Text { get; set; } = "";
        public string DataField { get; set; } = "";
        public string OutputFormat { get; set; } = "";
        public Font Font { get; set; }
        public TextAlignment Alignment { get; set; } = TextAlignment.Left;
        public SummaryType SummaryType { get; set; } = SummaryType.None;
        public string SummaryGroup { get; set; } = "";

        // 値を OutputFormat（.NET の書式文字列）で文字にする
        internal string FormatValue(object obj)
        {
            if (obj == null || obj is DBNull) return "";
            var fmt = obj as IFormattable;
            if (fmt != null && !string.IsNullOrEmpty(OutputFormat)) return fmt.ToString(OutputFormat, null);
            return Convert.ToString(obj);
        }

        internal override void Render(Page page, float fltLeft, float fltTop)
        {
            // Only Text is printed here, and DataField, OutputFormat and SummaryType are not
            // applied; the real TextBox shows the bound field's value, formatted, or its running
            // summary.
            Item(page, fltLeft + Left, fltTop + Top, Width, Height, Text, Font, Alignment);
        }
    }

    // ページ番号などを FormatString（{PageNumber}, {PageCount}）で出す
    public class ReportInfo : ARControl
    {
        public string FormatString { get; set; } = "";
        public Font Font { get; set; }
        public TextAlignment Alignment { get; set; } = TextAlignment.Left;

        internal override void Render(Page page, float fltLeft, float fltTop)
        {
            // The format string goes into the item unexpanded and only marked with blnPageInfo;
            // the real ReportInfo control prints it with the page number and count filled in.
            Item(page, fltLeft + Left, fltTop + Top, Width, Height, FormatString, Font, Alignment).blnPageInfo = true;
        }
    }

    public class Line : ARControl
    {
        public float X1 { get; set; }
        public float Y1 { get; set; }
        public float X2 { get; set; }
        public float Y2 { get; set; }

        internal override void Render(Page page, float fltLeft, float fltTop)
        {
            page.mlstItems.Add(new Page.Item
            {
                blnLine = true, fltX = fltLeft + X1, fltY = fltTop + Y1, fltW = X2 - X1, fltH = Y2 - Y1
            });
        }
    }

    public enum SummaryType
    {
        None,
        GrandTotal,
        SubTotal
    }
}
