// Stand-in for the reporting product (GrapeCity ActiveReports, section reports), which no registry
// here serves. Only the members this project calls, under the product's names; not the product.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;

namespace GrapeCity.ActiveReports.Export.Pdf.Section
{
    // PDF 1.4 を書く。文字は埋め込まない CID フォント（HeiseiKakuGo-W5, UniJIS-UCS2-HW-H）で、
    // 文字列は UCS-2 (UTF-16BE) の 16 進で書く
    public class PdfExport
    {
        /// <summary>
        /// This stub draws only text and straight lines, and it writes every piece of text in one
        /// fixed, unembedded Japanese CID font whatever font the control names. ActiveReports
        /// exports with the report's own fonts and embeds them according to its export settings.
        /// </summary>
        public void Export(SectionDocument document, string filePath)
        {
            var lstObj = new List<string>();
            int intPages = document.Pages.Count;
            var sbKids = new StringBuilder();
            for (int i = 0; i < intPages; i++) sbKids.Append(6 + i * 2).Append(" 0 R ");

            lstObj.Add("<< /Type /Catalog /Pages 2 0 R >>");
            lstObj.Add("<< /Type /Pages /Kids [" + sbKids + "] /Count " + intPages + " >>");
            lstObj.Add("<< /Type /Font /Subtype /Type0 /BaseFont /HeiseiKakuGo-W5 /Encoding /UniJIS-UCS2-HW-H /DescendantFonts [4 0 R] >>");
            lstObj.Add("<< /Type /Font /Subtype /CIDFontType0 /BaseFont /HeiseiKakuGo-W5" +
                       " /CIDSystemInfo << /Registry (Adobe) /Ordering (Japan1) /Supplement 2 >>" +
                       " /FontDescriptor 5 0 R /DW 1000 /W [231 389 500] >>");
            lstObj.Add("<< /Type /FontDescriptor /FontName /HeiseiKakuGo-W5 /Flags 4 /FontBBox [-92 -250 1010 922]" +
                       " /ItalicAngle 0 /Ascent 880 /Descent -120 /CapHeight 737 /StemV 114 >>");
            for (int i = 0; i < intPages; i++)
            {
                Page page = document.Pages[i];
                string strContent = strPage(page);
                lstObj.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + N(page.mfltWidth * 72F) + " " + N(page.mfltHeight * 72F) + "]" +
                           " /Resources << /Font << /F1 3 0 R >> >> /Contents " + (7 + i * 2) + " 0 R >>");
                lstObj.Add("<< /Length " + Encoding.ASCII.GetByteCount(strContent) + " >>\nstream\n" + strContent + "endstream");
            }

            using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                var lstPos = new List<long>();
                Write(fs, "%PDF-1.4\n");
                for (int i = 0; i < lstObj.Count; i++)
                {
                    lstPos.Add(fs.Position);
                    Write(fs, (i + 1) + " 0 obj\n" + lstObj[i] + "\nendobj\n");
                }
                long lngXref = fs.Position;
                var sb = new StringBuilder("xref\n0 " + (lstObj.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long lng in lstPos) sb.Append(lng.ToString("0000000000")).Append(" 00000 n \n");
                sb.Append("trailer\n<< /Size " + (lstObj.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + lngXref + "\n%%EOF\n");
                Write(fs, sb.ToString());
            }
        }

        // ページの中身（座標はポイント、原点は左下）
        private static string strPage(Page page)
        {
            var sb = new StringBuilder();
            float fltH = page.mfltHeight * 72F;
            foreach (Page.Item item in page.mlstItems)
            {
                if (item.blnLine)
                {
                    sb.Append("0.5 w " + N(item.fltX * 72F) + " " + N(fltH - item.fltY * 72F) + " m " +
                              N((item.fltX + item.fltW) * 72F) + " " + N(fltH - (item.fltY + item.fltH) * 72F) + " l S\n");
                    continue;
                }
                float fltX;
                string strText = Page.strFit(item, out fltX);
                if (strText.Length == 0) continue;
                // ベースラインは枠の縦中央から文字高の 0.35 下
                float fltBase = (item.fltY + item.fltH / 2F) * 72F + item.fltSize * 0.35F;
                // 半角空白は字送り（-500）にする（代わりのフォントでは空白が豆腐になるため）
                var sbHex = new StringBuilder("<");
                foreach (char c in strText) sbHex.Append(c == ' ' ? "> -500 <" : ((int)c).ToString("X4"));
                sb.Append("BT /F1 " + N(item.fltSize) + " Tf 1 0 0 1 " + N(fltX * 72F) + " " + N(fltH - fltBase) + " Tm [" + sbHex + ">] TJ ET\n");
            }
            return sb.ToString();
        }

        private static string N(float flt) { return flt.ToString("0.##", CultureInfo.InvariantCulture); }

        private static void Write(Stream st, string str)
        {
            byte[] byt = Encoding.ASCII.GetBytes(str);
            st.Write(byt, 0, byt.Length);
        }
    }
}
