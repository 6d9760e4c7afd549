// Stand-in for the reporting product (GrapeCity ActiveReports, section reports), which no registry
// here serves. Only the members this project calls, under the product's names; not the product.
using System.Collections.Generic;

namespace GrapeCity.ActiveReports.Document
{
    // 出来上がったページの集まり
    public class SectionDocument
    {
        /// <summary>
        /// This stub keeps the finished pages in a plain list that Run clears and refills; Pages
        /// wraps that same list rather than a copy, so a PagesCollection obtained earlier reflects
        /// a later Run.
        /// </summary>
        internal readonly List<Section.Page> mlstPages = new List<Section.Page>();

        public Section.PagesCollection Pages => new Section.PagesCollection(mlstPages);
        public Printing.Printer Printer { get; } = new Printing.Printer();
    }
}

namespace GrapeCity.ActiveReports.Document.Section
{
    public enum PageOrientation
    {
        Default,
        Landscape
    }

    public enum TextAlignment
    {
        Left,
        Center,
        Right
    }

    public class PagesCollection
    {
        private readonly List<Page> mlstPages;
        internal PagesCollection(List<Page> lst) { mlstPages = lst; }
        public int Count => mlstPages.Count;
        public Page this[int index] => mlstPages[index];
    }

    // 1 ページ: 文字と罫線の並び（位置はインチ、用紙の左上から）
    public class Page
    {
        internal sealed class Item
        {
            public float fltX, fltY, fltW, fltH, fltSize;
            public string strText = "";
            public TextAlignment enmAlign;
            public bool blnLine, blnPageInfo;
        }

        internal readonly List<Item> mlstItems = new List<Item>();
        internal readonly float mfltWidth, mfltHeight;

        internal Page(float fltWidth, float fltHeight) { mfltWidth = fltWidth; mfltHeight = fltHeight; }

        // 半角（ASCII・半角カナ）は 0.5 em、それ以外は 1 em とする
        internal static float fltEm(char c)
        {
            // Text width is estimated here as half an em for ASCII and half-width katakana and a
            // full em for every other character, rather than measured from the actual font as
            // ActiveReports does, so fitting and alignment can differ from the real product.
            return (c >= ' ' && c <= '~') || (c >= '\uFF61' && c <= '\uFF9F') ? 0.5F : 1F;
        }

        // 枠に収まる文字と、左端からの書き出し位置（インチ）
        internal static string strFit(Item item, out float fltX)
        {
            float fltSize = item.fltSize / 72F, fltW = 0F;
            int intLen = 0;
            foreach (char c in item.strText)
            {
                if (fltW + fltEm(c) * fltSize > item.fltW + 0.001F) break;
                fltW += fltEm(c) * fltSize;
                intLen++;
            }
            fltX = item.fltX;
            if (item.enmAlign == TextAlignment.Right) fltX += item.fltW - fltW;
            else if (item.enmAlign == TextAlignment.Center) fltX += (item.fltW - fltW) / 2F;
            return item.strText.Substring(0, intLen);
        }
    }
}

namespace GrapeCity.ActiveReports.Printing
{
    public class Printer
    {
        public string PrinterName { get; set; } = "";
    }

    public class Margins
    {
        public float Left { get; set; } = 1F;
        public float Right { get; set; } = 1F;
        public float Top { get; set; } = 1F;
        public float Bottom { get; set; } = 1F;
    }
}

namespace GrapeCity.ActiveReports.Data
{
    public class Field
    {
        public object Value { get; set; }
    }

    // データ項目の集まり（データソースの列と、DataInitialize で足した項目）
    public class FieldCollection
    {
        private readonly Dictionary<string, Field> mdicFields = new Dictionary<string, Field>();

        public void Add(string fieldName)
        {
            if (!mdicFields.ContainsKey(fieldName)) mdicFields[fieldName] = new Field();
        }

        public Field this[string name] => mdicFields[name];

        internal void Clear() { mdicFields.Clear(); }

        internal object Value(string strName)
        {
            Field fld;
            return !string.IsNullOrEmpty(strName) && mdicFields.TryGetValue(strName, out fld) ? fld.Value : null;
        }
    }
}
