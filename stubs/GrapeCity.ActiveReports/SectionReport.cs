// Stand-in for the reporting product (GrapeCity ActiveReports, section reports), which no registry
// here serves. Only the members this project calls, under the product's names; not the product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

namespace GrapeCity.ActiveReports
{
    // セクションレポート: Run() で DataSource の行を順に読み、セクションをページに並べる
    public class SectionReport
    {
        public delegate void FetchEventHandler(object sender, FetchEventArgs eArgs);

        public class FetchEventArgs : EventArgs
        {
            /// <summary>
            /// The eof argument is ignored and this stub has no EOF property. In ActiveReports, a
            /// FetchData handler sets EOF to end an unbound report; here rows come only from the
            /// DataTable loop in Run.
            /// </summary>
            public FetchEventArgs(bool eof) { }
        }

        public event EventHandler ReportStart;
        public event EventHandler DataInitialize;
        public event FetchEventHandler FetchData;

        public SectionCollection Sections { get; } = new SectionCollection();
        public FieldCollection Fields { get; } = new FieldCollection();
        public SectionDocument Document { get; } = new SectionDocument();
        public PageSettings PageSettings { get; } = new PageSettings();
        public object DataSource { get; set; }
        public float PrintWidth { get; set; } = 6.5F;

        // 実行中の状態（単位はインチ）
        private Page mobjPage;
        private float mfltY, mfltBottom;
        private PageHeader mobjPH;
        private readonly Dictionary<TextBox, decimal> mdicSum = new Dictionary<TextBox, decimal>();

        public void Run()
        {
            ReportStart?.Invoke(this, EventArgs.Empty);
            Document.mlstPages.Clear();
            Fields.Clear();
            // Only a DataTable is read as a data source; any other object, such as a DataView, a
            // DataSet or a list, gives no columns and no rows here, whereas ActiveReports binds to
            // those as well.
            var dtb = DataSource as DataTable;
            if (dtb != null)
            {
                foreach (DataColumn col in dtb.Columns) Fields.Add(col.ColumnName);
            }
            DataInitialize?.Invoke(this, EventArgs.Empty);

            // セクションの仕分け（グループフッタは内側から並ぶ）
            ReportFooter rf = null; Detail dt = null;
            var lstGH = new List<GroupHeader>();
            var lstGF = new List<GroupFooter>();
            mobjPH = null;
            mdicSum.Clear();
            foreach (SectionReportModel.Section s in Sections)
            {
                if (s is PageHeader) mobjPH = (PageHeader)s;
                else if (s is ReportFooter) rf = (ReportFooter)s;
                else if (s is GroupHeader) lstGH.Add((GroupHeader)s);
                else if (s is GroupFooter) lstGF.Add((GroupFooter)s);
                else if (s is Detail) dt = (Detail)s;
                foreach (ARControl c in s.Controls)
                {
                    var tb = c as TextBox;
                    if (tb != null && tb.SummaryType != SummaryType.None) mdicSum[tb] = 0m;
                }
            }
            lstGF.Reverse();

            NewPage();

            var objLast = new object[lstGH.Count];
            bool blnFirst = true;
            IEnumerable rows = dtb != null ? (IEnumerable)dtb.Rows : new object[0];
            foreach (DataRow row in rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                foreach (DataColumn col in dtb.Columns) Fields[col.ColumnName].Value = row[col];
                FetchData?.Invoke(this, new FetchEventArgs(false));

                // 変わった一番外側のグループから閉じて開き直す
                int intBreak = lstGH.Count;
                for (int i = 0; i < lstGH.Count; i++)
                {
                    object obj = Fields.Value(lstGH[i].DataField);
                    if (blnFirst || !Equals(obj, objLast[i])) { intBreak = i; break; }
                }
                if (!blnFirst)
                {
                    for (int i = lstGH.Count - 1; i >= intBreak; i--)
                    {
                        if (i < lstGF.Count) Place(lstGF[i]);
                    }
                }
                for (int i = intBreak; i < lstGH.Count; i++)
                {
                    objLast[i] = Fields.Value(lstGH[i].DataField);
                    foreach (TextBox tb in new List<TextBox>(mdicSum.Keys))
                    {
                        if (tb.SummaryType == SummaryType.SubTotal && tb.SummaryGroup == lstGH[i].Name) mdicSum[tb] = 0m;
                    }
                    Place(lstGH[i]);
                }
                blnFirst = false;

                foreach (TextBox tb in new List<TextBox>(mdicSum.Keys))
                {
                    object obj = Fields.Value(tb.DataField);
                    if (obj != null && !(obj is DBNull)) mdicSum[tb] += Convert.ToDecimal(obj);
                }
                if (dt != null) Place(dt);
            }
            if (!blnFirst)
            {
                for (int i = lstGH.Count - 1; i >= 0; i--)
                {
                    if (i < lstGF.Count) Place(lstGF[i]);
                }
            }
            if (rf != null) Place(rf);

            // ページ番号・総ページ数を埋める
            int intCount = Document.mlstPages.Count;
            for (int i = 0; i < intCount; i++)
            {
                foreach (Page.Item item in Document.mlstPages[i].mlstItems)
                {
                    if (item.blnPageInfo)
                    {
                        item.strText = item.strText.Replace("{PageNumber}", (i + 1).ToString()).Replace("{PageCount}", intCount.ToString());
                    }
                }
            }
        }

        private void NewPage()
        {
            float fltH = PageSettings.fltPaperHeight();
            mobjPage = new Page(PageSettings.fltPaperWidth(), fltH);
            Document.mlstPages.Add(mobjPage);
            mfltY = PageSettings.Margins.Top;
            mfltBottom = fltH - PageSettings.Margins.Bottom;
            if (mobjPH != null && Format(mobjPH))
            {
                mobjPH.Render(mobjPage, PageSettings.Margins.Left, mfltY);
                mfltY += mobjPH.Height;
            }
        }

        // 値を入れ、収まらなければ改ページしてから置く
        private void Place(SectionReportModel.Section s)
        {
            if (!Format(s)) return;
            if (mfltY + s.Height > mfltBottom + 0.001F && mfltY > PageSettings.Margins.Top + (mobjPH != null ? mobjPH.Height : 0F) + 0.001F)
            {
                NewPage();
            }
            s.Render(mobjPage, PageSettings.Margins.Left, mfltY);
            mfltY += s.Height;
        }

        private bool Format(SectionReportModel.Section s)
        {
            foreach (ARControl c in s.Controls)
            {
                var tb = c as TextBox;
                if (tb == null) continue;
                if (tb.SummaryType != SummaryType.None) tb.Text = tb.FormatValue(mdicSum[tb]);
                else if (!string.IsNullOrEmpty(tb.DataField)) tb.Text = tb.FormatValue(Fields.Value(tb.DataField));
            }
            return s.Visible;
        }

    }

    // セクションの並び（追加した順）
    public class SectionCollection : CollectionBase
    {
        public int Add(SectionReportModel.Section section) { return List.Add(section); }
    }

    // 用紙の設定（単位はインチ）
    public class PageSettings
    {
        public System.Drawing.Printing.PaperKind PaperKind { get; set; } = System.Drawing.Printing.PaperKind.Letter;
        public PageOrientation Orientation { get; set; } = PageOrientation.Default;
        public Printing.Margins Margins { get; } = new Printing.Margins();

        internal float fltPaperWidth() { return Orientation == PageOrientation.Landscape ? Long() : Short(); }
        internal float fltPaperHeight() { return Orientation == PageOrientation.Landscape ? Short() : Long(); }
        /// <summary>
        /// Paper size is chosen only between A4 and Letter, so every PaperKind other than A4 is
        /// laid out at Letter size, unlike ActiveReports, which uses the size of the chosen paper
        /// kind.
        /// </summary>
        private float Short() { return PaperKind == System.Drawing.Printing.PaperKind.A4 ? 8.27F : 8.5F; }
        private float Long() { return PaperKind == System.Drawing.Printing.PaperKind.A4 ? 11.69F : 11F; }
    }

    // 印刷: 本物はプリンターへ送る。代役はスプールフォルダへプリンター名の PDF を書く
    public static class PrintExtension
    {
        private static int mintSeq;

        public static bool Print(this SectionDocument sectionDocument, bool showPrintDialog, bool showPrintProgressDialog, bool usePrintingThread)
        {
            // The three flags are ignored, and true is always returned after a PDF is written.
            // ActiveReports uses the flags to show a print dialog, a progress dialog and to print
            // on a separate thread, and it sends the pages to the printer.
            string strDir = Environment.GetEnvironmentVariable("H0710ASK_SPOOL");
            if (string.IsNullOrEmpty(strDir)) strDir = System.IO.Path.GetTempPath();
            System.IO.Directory.CreateDirectory(strDir);
            string strName = string.IsNullOrEmpty(sectionDocument.Printer.PrinterName) ? "default" : sectionDocument.Printer.PrinterName;
            foreach (char c in System.IO.Path.GetInvalidFileNameChars()) strName = strName.Replace(c, '_');
            strName = strName.Replace('\\', '_') + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + "_" + (++mintSeq) + ".pdf";
            new Export.Pdf.Section.PdfExport().Export(sectionDocument, System.IO.Path.Combine(strDir, strName));
            return true;
        }
    }
}
