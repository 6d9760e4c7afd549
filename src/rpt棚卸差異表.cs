/*
 * Builds a landscape A4 stock-count difference report in code. The constructor lays out a page
 * header, a store group, a summary-unit group, the detail row and three total bands, all placed
 * from the parallel column tables. At run time, ReportStart binds the shared gdtbMain table and
 * sets headings, bindings, visibility and number formats from the screen's settings.
 * DataInitialize declares three computed fields that FetchData fills for each row, and the total
 * boxes sum those same fields. Rows must arrive ordered by TENPO and then by the chosen key, since
 * each group breaks whenever its field value changes.
 */
using System;
using System.Drawing;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

namespace H0710ASK
{
    // 棚卸差異表（セクションレポート）
    // 店舗グループ > 集計単位グループ（棚番号・アイテム・ブランド） > 明細。
    // 集計単位ごとの小計、店舗合計（チェック 2-2）、総合計。データは実行時の gdtbMain（並び替え済み）。
    public class rpt棚卸差異表 : SectionReport
    {
        // 列の種類
        private const int TEXT = 0;      // 文字（左寄せ）
        private const int CODE = 1;      // コード（右寄せ）
        private const int KIN = 2;       // 金額
        private const int KOSU = 3;      // 数量（小計あり）

        // 列定義（見出しは帳票ヘッダーA の 1～19 番）: データ項目、幅（インチ）、種類
        private static readonly string[] mstrField = { "SYOHN", "SYOHN_NM", "BUMON", "MAKER", "ITAK", "UKIN", "DKIN",
            "ZEN_TANA_KOSU", "SIIRE_KOSU", "FURI_KOSU", "URI_KOSU", "TYO_KOSU", "TANA_KOSU", "SAI", "SAI_GENKA",
            "HINBAN", "COLONM", "SIZENM", "KISETU" };
        /// <summary>
        /// The field, width and kind arrays are parallel and must all stay at 19 entries, matching
        /// lblHead and txtDetail; index i describes the same column in each. The widths add up to
        /// 10.54 in, plus 18 gaps of 0.02, so the last column ends at 10.90, just inside
        /// PrintWidth.
        /// </summary>
        private static readonly float[] mfltWidth = { 0.8F, 1.35F, 0.38F, 0.55F, 0.28F, 0.55F, 0.55F,
            0.5F, 0.45F, 0.45F, 0.45F, 0.5F, 0.5F, 0.45F, 0.65F, 0.8F, 0.55F, 0.5F, 0.28F };
        private static readonly int[] mintKind = { TEXT, TEXT, CODE, CODE, CODE, KIN, KIN,
            KOSU, KOSU, KOSU, KOSU, KOSU, KOSU, KOSU, KIN, TEXT, TEXT, TEXT, CODE };
        /// <summary>
        /// Index 6 is DKIN and index 14 is SAI_GENKA in mstrField; ReportStart rebinds index 14 and
        /// may hide index 6, so reordering the arrays means moving these too.
        /// </summary>
        private const int COL_GENKA = 6;       // 原価
        private const int COL_LAST = 14;       // 差異原価 / 最初仕入日
        private const float GAP = 0.02F;

        private static readonly Font mfntTitle = new Font("ＭＳ ゴシック", 14F);
        private static readonly Font mfntHead = new Font("ＭＳ ゴシック", 9F);
        private static readonly Font mfntBody = new Font("ＭＳ ゴシック", 7F);

        /// <summary>
        /// These sections only take effect once they are added to Sections at the end of the
        /// constructor; ghKey has no DataField until ReportStart picks one.
        /// </summary>
        private readonly PageHeader pageHeader = new PageHeader { Name = "pageHeader", Height = 0.95F };
        private readonly GroupHeader ghTenpo = new GroupHeader { Name = "ghTenpo", Height = 0.24F, DataField = "TENPO" };
        private readonly GroupHeader ghKey = new GroupHeader { Name = "ghKey", Height = 0.2F };
        private readonly Detail detail = new Detail { Name = "detail", Height = 0.17F };
        private readonly GroupFooter gfKey = new GroupFooter { Name = "gfKey", Height = 0.24F };
        private readonly GroupFooter gfTenpo = new GroupFooter { Name = "gfTenpo", Height = 0.26F };
        private readonly ReportFooter reportFooter = new ReportFooter { Name = "reportFooter", Height = 0.3F };

        private readonly Label lblTitle, lblKaisya, lblDate, lblKey;
        private readonly ReportInfo riPage;
        private readonly Label[] lblHead = new Label[19];
        private readonly TextBox[] txtDetail = new TextBox[19];
        private readonly TextBox txtKey;
        // 小計・店舗合計・総合計（数量列と差異原価）
        private readonly TextBox[][] txtSum = new TextBox[3][];

        // 店舗名の読み直しを避ける
        private int mintTenpo_Last = -1;
        /// <summary>
        /// Holds the store name last fetched for mintTenpo_Last; the -1 start forces a lookup on
        /// the first row.
        /// </summary>
        private string mstrTenpo_Nm = "";

        public rpt棚卸差異表()
        {
            PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            PageSettings.Orientation = PageOrientation.Landscape;
            PageSettings.Margins.Left = 0.35F;
            PageSettings.Margins.Right = 0.35F;
            PageSettings.Margins.Top = 0.4F;
            PageSettings.Margins.Bottom = 0.4F;
            // PrintWidth must be set before the title label and the NewLine calls below, which
            // size themselves from it.
            PrintWidth = 10.95F;

            // ページヘッダー: 表題、会社名、棚卸日付、ページ、列見出し
            lblTitle = NewLabel(pageHeader, 0F, 0F, PrintWidth, 0.3F, mfntTitle, TextAlignment.Center);
            lblKaisya = NewLabel(pageHeader, 0F, 0.34F, 4F, 0.18F, mfntHead, TextAlignment.Left);
            lblDate = NewLabel(pageHeader, 0F, 0.52F, 4F, 0.18F, mfntHead, TextAlignment.Left);
            riPage = new ReportInfo { Left = PrintWidth - 2F, Top = 0.34F, Width = 2F, Height = 0.18F, Font = mfntHead, Alignment = TextAlignment.Right };
            pageHeader.Controls.Add(riPage);
            // fltLeft is the running left edge; each column advances it by its width plus GAP, so
            // a heading and its detail box share one x position.
            float fltLeft = 0F;
            for (int i = 0; i < mstrField.Length; i++)
            {
                // 数字の列の後の文字の列は少し離す
                float fltPad = mintKind[i] == TEXT && i > 0 ? 0.06F : 0F;
                // Example: column 1 starts at 0.8 + 0.02 = 0.82. It is a text column after another
                // column, so its heading and detail box start at 0.88 with width 1.35 − 0.06 =
                // 1.29.
                lblHead[i] = NewLabel(pageHeader, fltLeft + fltPad, 0.72F, mfltWidth[i] - fltPad, 0.18F, mfntBody,
                                      mintKind[i] == TEXT ? TextAlignment.Left : TextAlignment.Right);
                txtDetail[i] = NewText(detail, mstrField[i], fltLeft + fltPad, 0F, mfltWidth[i] - fltPad, mfntBody, mintKind[i]);
                fltLeft += mfltWidth[i] + GAP;
            }
            NewLine(pageHeader, 0.92F);

            // 店舗グループ: 店舗コードと名称
            NewLabel(ghTenpo, 0F, 0.03F, 0.4F, 0.16F, mfntHead, TextAlignment.Left).Text = "店舗：";
            NewText(ghTenpo, "TENPO", 0.4F, 0.03F, 0.5F, mfntHead, TEXT);
            NewText(ghTenpo, "TENPO_NM", 0.95F, 0.03F, 3F, mfntHead, TEXT);

            // 集計単位グループ: 見出しとキー（DataField は ReportStart で決める）
            lblKey = NewLabel(ghKey, 0.1F, 0.01F, 0.6F, 0.16F, mfntBody, TextAlignment.Left);
            // Left unbound here; ReportStart binds it to the same field as ghKey.
            txtKey = NewText(ghKey, "", 0.7F, 0.01F, 1F, mfntBody, TEXT);

            // 小計・店舗合計・総合計
            Section[] secSum = { gfKey, gfTenpo, reportFooter };
            string[] strSum = { "小計", "店舗合計", "総合計" };
            // j picks the band: 0 is the key subtotal, 1 the store total and 2 the grand total.
            // txtSum[j] stays indexed like mstrField, so columns without a total hold null.
            for (int j = 0; j < 3; j++)
            {
                NewLine(secSum[j], 0.02F);
                NewLabel(secSum[j], 0.1F, 0.04F, 1.5F, 0.16F, mfntBody, TextAlignment.Left).Text = strSum[j];
                txtSum[j] = new TextBox[mstrField.Length];
                for (int i = 0; i < mstrField.Length; i++)
                {
                    // Only quantity columns 7 to 13 and column 14 get total boxes. They reuse
                    // txtDetail[i].Left at full width, which lines up because none of them is a
                    // padded text column.
                    if (mintKind[i] != KOSU && i != COL_LAST) continue;
                    TextBox txt = NewText(secSum[j], mstrField[i], txtDetail[i].Left, 0.04F, mfltWidth[i], mfntBody, mintKind[i]);
                    txt.SummaryType = j == 2 ? SummaryType.GrandTotal : SummaryType.SubTotal;
                    // SummaryGroup takes the Name of the group header whose change resets the
                    // subtotal; the grand total needs no group.
                    txt.SummaryGroup = j == 0 ? ghKey.Name : j == 1 ? ghTenpo.Name : "";
                    txtSum[j][i] = txt;
                }
            }

            // The order of adding sets the nesting: the store header sits outside the key header,
            // and the key footer comes before the store footer, so each subtotal prints inside its
            // store.
            Sections.Add(pageHeader);
            Sections.Add(ghTenpo);
            Sections.Add(ghKey);
            Sections.Add(detail);
            Sections.Add(gfKey);
            Sections.Add(gfTenpo);
            Sections.Add(reportFooter);

            ReportStart += rpt棚卸差異表_ReportStart;
            DataInitialize += rpt棚卸差異表_DataInitialize;
            FetchData += rpt棚卸差異表_FetchData;
        }

        // 実行時の条件（画面の選択・設定）をレイアウトに反映する
        private void rpt棚卸差異表_ReportStart(object sender, EventArgs e)
        {
            // データ取得で gdtbMain は並び替えた新しい表に置き換わるので、実行時に読む
            DataSource = ModH0710ASK_Main.gdtbMain;

            lblTitle.Text = ModH0710ASK_Main.gHeaderTitle;
            lblKaisya.Text = ModH0710ASK_Main.gstrSysNM;
            lblDate.Text = "棚卸日付：" + ModH0710ASK_Main.gFrmプリント範囲.txt日付From.Text;
            // When gintIniTotalPage is 1, the page box shows the number and the page count;
            // otherwise it shows only the number.
            riPage.FormatString = ModH0710ASK_Main.gintIniTotalPage == 1 ? "{PageNumber} / {PageCount} 頁" : "{PageNumber} 頁";

            // 列見出し（帳票ヘッダーA）。最後の値の列は表示項目（ラジオ 3）で 差異原価 / 最初仕入日
            var h = ModH0710ASK_Main.gudt帳票ヘッダー項目Data[1];
            string[] strHead = { h.mstrHeaderNm0, h.mstrHeaderNm1, h.mstrHeaderNm2, h.mstrHeaderNm3, h.mstrHeaderNm4,
                h.mstrHeaderNm5, h.mstrHeaderNm6, h.mstrHeaderNm7, h.mstrHeaderNm8, h.mstrHeaderNm9, h.mstrHeaderNm10,
                h.mstrHeaderNm11, h.mstrHeaderNm12, h.mstrHeaderNm13, h.mstrHeaderNm14, h.mstrHeaderNm15,
                h.mstrHeaderNm16, h.mstrHeaderNm17, h.mstrHeaderNm18, h.mstrHeaderNm19, h.mstrHeaderNm20 };
            bool blnSSDATE = ModH0710ASK_Main.gintRbn3_Type == 2;
            for (int i = 0; i < lblHead.Length; i++)
            {
                // strHead holds 21 names and heading i takes name i+1, so names 1 to 19 fill the
                // columns and name 0 is never shown. Name 20 replaces column 14's heading only
                // when that column shows SSDATE.
                lblHead[i].Text = strHead[i + 1] ?? "";
            }
            if (blnSSDATE)
            {
                lblHead[COL_LAST].Text = strHead[20] ?? "";
            }
            // When gintRbn3_Type is 2, the box reads SSDATE: an eight-digit number prints split by
            // slashes, and zero prints blank through the third format section. Otherwise it reads
            // SAI_GENKA with thousands separators.
            txtDetail[COL_LAST].DataField = blnSSDATE ? "SSDATE" : "SAI_GENKA";
            txtDetail[COL_LAST].OutputFormat = blnSSDATE ? "0000/00/00;-0;#" : "#,##0";

            // 集計単位（ラジオ 1）: 1 棚番号、2 アイテム、3 ブランド
            switch (ModH0710ASK_Main.gintRbnFlag)
            {
                // Any value other than 2 or 3 falls to the default and groups by TANA.
                case 2:
                    ghKey.DataField = "BUMON";
                    lblKey.Text = "アイテム：";
                    break;
                case 3:
                    ghKey.DataField = "MAKER";
                    lblKey.Text = "ブランド：";
                    break;
                default:
                    ghKey.DataField = "TANA";
                    lblKey.Text = "棚番号：";
                    break;
            }
            // The key box shows the same field that drives the group break, so the printed key
            // matches the group.
            txtKey.DataField = ghKey.DataField;

            // 店舗合計はチェック 2-2 のとき
            gfTenpo.Visible = ModH0710ASK_Main.gblnChk2_Flag2;

            // 下代表示 0 のときは原価の列を空ける（差異原価の合計は表示項目が差異原価のときだけ）
            bool bln下代 = ModH0710ASK_Main.gintIni下代表示 != 0;
            // When gintIni下代表示 is 0, the DKIN cost column is hidden, but column 14 stays visible
            // if it shows SSDATE.
            txtDetail[COL_GENKA].Visible = bln下代;
            txtDetail[COL_LAST].Visible = bln下代 || blnSSDATE;
            for (int j = 0; j < 3; j++)
            {
                // The total boxes stay bound to SAI_GENKA from the constructor, so they are hidden
                // whenever column 14 shows SSDATE.
                txtSum[j][COL_LAST].Visible = bln下代 && !blnSSDATE;
            }

            // 数量: 小数桁の設定どおり。チェック 2-1 がなければ 0 は空ける（書式の 3 つ目が 0 用）
            string strKosu = "#,##0" + (ModH0710ASK_Main.gint数量少数桁 > 0 ? "." + new string('0', ModH0710ASK_Main.gint数量少数桁) : "");
            // Example: 2 decimal places give "#,##0.00"; without check 2-1 this becomes
            // "#,##0.00;-#,##0.00;#". The explicit minus is needed because a separate negative
            // section drops the automatic sign.
            if (!ModH0710ASK_Main.gblnChk2_Flag1)
            {
                strKosu = strKosu + ";-" + strKosu + ";#";
            }
            for (int i = 0; i < mstrField.Length; i++)
            {
                // Only quantity boxes are reformatted here, and txtSum[j][i] is filled for every
                // KOSU column, so no null slot is read.
                if (mintKind[i] != KOSU) continue;
                txtDetail[i].OutputFormat = strKosu;
                for (int j = 0; j < 3; j++)
                {
                    txtSum[j][i].OutputFormat = strKosu;
                }
            }
            // Resetting the cache means a re-run of the report looks up the first store name again
            // instead of reusing the last one.
            mintTenpo_Last = -1;
        }

        // 計算項目: 差異、差異原価、店舗名称
        private void rpt棚卸差異表_DataInitialize(object sender, EventArgs e)
        {
            // These fields are filled by FetchData for each row; the detail and total boxes bound
            // to SAI and SAI_GENKA read them, and the store header reads TENPO_NM.
            Fields.Add("SAI");
            Fields.Add("SAI_GENKA");
            Fields.Add("TENPO_NM");
        }

        private void rpt棚卸差異表_FetchData(object sender, FetchEventArgs eArgs)
        {
            // 差異は 棚卸数 − 帳簿数、差異原価も同じ向き（CSV と同じ）
            Fields["SAI"].Value = Convert.ToDecimal(Fields["TANA_KOSU"].Value) - Convert.ToDecimal(Fields["TYO_KOSU"].Value);
            // Example: TANA_KOSU 5 and TYO_KOSU 8 give a SAI of −3. SAI_GENKA subtracts TYO_DKEI
            // from TANA_DKEI in the same way, so a shortage shows as negative.
            Fields["SAI_GENKA"].Value = Convert.ToDecimal(Fields["TANA_DKEI"].Value) - Convert.ToDecimal(Fields["TYO_DKEI"].Value);
            int intTenpo = Convert.ToInt32(Fields["TENPO"].Value);
            // Because rows come grouped by store, FncTenpo_Nm_Get runs once per store rather than
            // once per row; an unordered source would only call it more often.
            if (intTenpo != mintTenpo_Last)
            {
                mstrTenpo_Nm = ModH0710ASK_Main.FncTenpo_Nm_Get(intTenpo);
                mintTenpo_Last = intTenpo;
            }
            Fields["TENPO_NM"].Value = mstrTenpo_Nm;
        }

        /// <summary>
        /// Adds a positioned label to the section and returns it so that callers can set Text.
        /// </summary>
        private static Label NewLabel(Section sec, float fltLeft, float fltTop, float fltWidth, float fltHeight, Font fnt, TextAlignment align)
        {
            var lbl = new Label { Left = fltLeft, Top = fltTop, Width = fltWidth, Height = fltHeight, Font = fnt, Alignment = align };
            sec.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// Adds a bound text box of fixed height 0.16. KIN columns get "#,##0" here; KOSU formats
        /// are set later in ReportStart, and text or code columns stay unformatted.
        /// </summary>
        private static TextBox NewText(Section sec, string strField, float fltLeft, float fltTop, float fltWidth, Font fnt, int intKind)
        {
            var txt = new TextBox
            {
                DataField = strField, Left = fltLeft, Top = fltTop, Width = fltWidth, Height = 0.16F, Font = fnt,
                Alignment = intKind == TEXT ? TextAlignment.Left : TextAlignment.Right,
                OutputFormat = intKind == KIN ? "#,##0" : ""
            };
            sec.Controls.Add(txt);
            return txt;
        }

        /// <summary>
        /// Draws a rule across the full PrintWidth at fltTop; this is an instance method because it
        /// reads PrintWidth.
        /// </summary>
        private void NewLine(Section sec, float fltTop)
        {
            sec.Controls.Add(new Line { X1 = 0F, Y1 = fltTop, X2 = PrintWidth, Y2 = fltTop });
        }
    }
}
