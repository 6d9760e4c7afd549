/*
 * Runs the inventory-difference aggregation as a modal progress dialog. Before ShowDialog the
 * caller resets the parameters with subPara_new and then sets gcnnMate, gintTanaDate, the
 * gPara基本/gPara取得/gPara明細 flags and the selection arrays. On Shown, each needed source number
 * builds one grouped SQL query on a worker thread. Its rows are merged into a single DataTable
 * through mdic行, keyed by the group column values, so every source adds into the same row for the
 * same key. The finished table is sorted by the group order and stored in gudtOutTable_1, and
 * DialogResult closes the dialog. The stop button sets gblnCancel and cancels the running command
 * through mcmd実行中.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Npgsql;

namespace H0710ASK
{
    // 集計明細（集計処理と進捗画面）
    // ShowDialog で表示されると取得元ごとに集計 SQL を実行して gudtOutTable_1 を作り、自分で閉じる。
    // 同じインスタンスを何度も ShowDialog するので、閉じるときは DialogResult で隠すだけにする。
    public class Frm集計明細 : Form
    {
        /// <summary>
        /// Indexed by item number, for example 1 for the date range, 3 for store and 26 for HINBAN.
        /// It holds that item's range filter and its group position, where -1 means the item is not
        /// grouped.
        /// </summary>
        public struct Para基本
        {
            public bool blnWhereFlag;
            public long lngFrom;
            public long lngTo;
            public int intGroup;
        }

        /// <summary>
        /// Indexed by source number, up to 41. blnGetFlag adds the source into TOT1 using the
        /// weight intTotal41.
        /// </summary>
        public struct Para取得
        {
            public bool blnGetFlag;
            public int intTotal41;
        }

        /// <summary>
        /// Indexes 1 to 3 turn on the detail columns for the previous stock, purchase, and movement
        /// or sales groups.
        /// </summary>
        public struct Para明細
        {
            public bool blnGetFlag;
        }

        public NpgsqlConnection gcnnMate;
        public int gintDataTableNo;
        public int gintBaraType;
        public bool gblnFrmDisp;
        public int gintTanaDate;
        /// <summary>
        /// Set by the stop button or by an error. It is checked between sources and decides whether
        /// the result is Cancel.
        /// </summary>
        public bool gblnCancel;
        /// <summary>
        /// A length of 31 covers item numbers up to 30, and 42 covers source number 41.
        /// </summary>
        public Para基本[] gPara基本 = new Para基本[31];
        public Para取得[] gPara取得 = new Para取得[42];
        public Para明細[] gPara明細 = new Para明細[4];
        public string gstrHINBANFrom = "";
        public string gstrHINBANTo = "";
        public DataTable gudtOutTable_1 = new DataTable();

        /// <summary>
        /// Chosen codes are used only when the matching Free flag is true, and then only the first
        /// *_Free_MAX entries. The same rule applies to the four arrays below.
        /// </summary>
        public int[] mudtTENPO_SET = new int[0];
        public int mintTENPO_Free_MAX;
        public bool mblnTenpoFree;
        public int[] mudtBUMON_SET = new int[0];
        public int mintBUMON_Free_MAX;
        public bool mblnBumonFree;
        public int[] mudtSIIRE_SET = new int[0];
        public int mintSIIRE_Free_MAX;
        public bool mblnSiireFree;
        public int[] mudtMAKER_SET = new int[0];
        public int mintMAKER_Free_MAX;
        public bool mblnMakerFree;
        public int[] mudtKISETU_SET = new int[0];
        public int mintKISETU_Free_MAX;
        public bool mblnKisetuFree;

        // 集計キー（gPara基本の番号、出力列、SQL の式）
        private static readonly (int intNo, string strCol, string strExpr)[] mudtグループ項目 =
        {
            (3, "GTENPO", "X.TENPO"),
            (6, "GBUMON", "COALESCE(S.BUMON, 0)"),
            (8, "GMAKER", "COALESCE(S.MAKER, 0)"),
            (16, "GTANA", "COALESCE(S.TANABAN, 0)"),
            (10, "GSYOHN", "X.SYOHN"),
        };

        // 範囲で絞り込む項目（gPara基本の番号、列）。X は取得元、S はその商品行
        private static readonly (int intNo, string strCol)[] mudt絞込み項目 =
        {
            (3, "X.TENPO"), (4, "S.DAIBUN"), (5, "S.BUNRUI"), (6, "S.BUMON"), (7, "S.SIIRE"),
            (8, "S.MAKER"), (9, "S.CLASS"), (10, "X.SYOHN"), (11, "X.TANTO"), (15, "X.TANMATU"),
            (16, "S.TANABAN"), (19, "S.ITAK"), (27, "S.COLONO"), (28, "S.SIZENO"), (29, "S.KISETU"),
        };

        // 数量・原価の集計列（どの回も全列を作る）
        private static readonly string[] mstr集計列 =
        {
            "TOT1_KOSU", "TOT1_DKEI", "SZAI_TA_KOSU", "SSIR_KOSU", "SSIR_B_KOSU", "SSIR_N_KOSU",
            "SIDO_KOSU", "SURI_KOSU", "SURI_N_KOSU", "EZAI_TY_KOSU", "EZAI_TY_DKEI", "EZAI_TA_KOSU", "EZAI_TA_DKEI",
        };

        // 取得元を読む順（41 在庫を最初に）
        private static readonly int[] mint取得元 = { 41, 1, 7, 8, 9, 10, 11, 12, 31, 32, 33, 34, 35, 36, 37, 4, 5 };

        // 前回棚卸更新日 P：棚卸日付より前の最新の TANA_KOSIN（無ければ 0）
        private const string mstr前回更新日 =
            "COALESCE((SELECT MAX(K.TANA_DATE) FROM TANA_KOSIN K WHERE K.KAISYA = X.KAISYA AND K.TENPO = X.TENPO " +
            "AND K.SYOHN = X.SYOHN AND K.TANA_DATE < @tdate), 0)";

        private readonly Label lbl進捗 = new Label();
        private readonly ProgressBar pbr進捗 = new ProgressBar();
        private readonly Button btn中止 = new Button();
        /// <summary>
        /// Written on the worker thread and read by the stop button on the UI thread, hence
        /// volatile.
        /// </summary>
        private volatile NpgsqlCommand mcmd実行中;
        /// <summary>
        /// Exists only during one run. It lets a key that several sources return add into one row
        /// instead of creating duplicates.
        /// </summary>
        private Dictionary<string, DataRow> mdic行;

        public Frm集計明細()
        {
            Text = "集計中";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 110);
            lbl進捗.SetBounds(12, 10, 296, 24);
            pbr進捗.SetBounds(12, 38, 296, 20);
            btn中止.SetBounds(214, 70, 94, 28);
            btn中止.Text = "中止";
            btn中止.Click += btn中止_Click;
            Controls.AddRange(new Control[] { lbl進捗, pbr進捗, btn中止 });
        }

        // パラメータ初期化（gintTanaDate はそのまま）
        public void subPara_new()
        {
            gPara基本 = new Para基本[31];
            for (int i = 0; i < gPara基本.Length; i++)
            {
                // -1 marks each item as not grouped. Without it, the default 0 would make every
                // key item a group column.
                gPara基本[i].intGroup = -1;
            }
            gPara取得 = new Para取得[42];
            gPara明細 = new Para明細[4];
            gstrHINBANFrom = "";
            gstrHINBANTo = "";
            mudtTENPO_SET = new int[0]; mintTENPO_Free_MAX = 0; mblnTenpoFree = false;
            mudtBUMON_SET = new int[0]; mintBUMON_Free_MAX = 0; mblnBumonFree = false;
            mudtSIIRE_SET = new int[0]; mintSIIRE_Free_MAX = 0; mblnSiireFree = false;
            mudtMAKER_SET = new int[0]; mintMAKER_Free_MAX = 0; mblnMakerFree = false;
            mudtKISETU_SET = new int[0]; mintKISETU_Free_MAX = 0; mblnKisetuFree = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 進捗を出さないときは透明のまま処理する
            Opacity = gblnFrmDisp ? 1.0 : 0.0;
        }

        // 表示されたら集計し、終わったら閉じる
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Reset at the start of each run so that an earlier stop does not end this one.
            gblnCancel = false;
            btn中止.Enabled = true;
            var tbl = subOutTable_作成();
            mdic行 = new Dictionary<string, DataRow>();
            // Keeps the mint取得元 order, so source 41 is read first, and drops the sources that no
            // flag needs.
            var lst取得元 = mint取得元.Where(fnc取得要否).ToList();
            // Max with 1 keeps Maximum valid when no source is needed. In that case the bar stays
            // at 0.
            pbr進捗.Maximum = Math.Max(lst取得元.Count, 1);
            pbr進捗.Value = 0;
            try
            {
                foreach (int intSrc in lst取得元)
                {
                    // Checked only between sources. A source that is already running is stopped
                    // through the command's Cancel instead.
                    if (gblnCancel) break;
                    lbl進捗.Text = "データ取得中です。 " + fnc取得元名(intSrc);
                    // One source runs at a time and the await resumes on the UI thread, so tbl and
                    // mdic行 are never touched by two threads at once, and the label and bar update
                    // safely.
                    await Task.Run(() => sub取得元集計(intSrc, tbl));
                    pbr進捗.Value += 1;
                }
            }
            catch (Exception ex)
            {
                // 中止ボタンによるキャンセル以外はエラーを知らせて中止扱い
                if (!gblnCancel)
                {
                    // Errors raised after a stop, such as the one from the cancelled command, are
                    // not shown.
                    MessageBox.Show(ex.Message, Text);
                    gblnCancel = true;
                }
            }
            mcmd実行中 = null;
            mdic行 = null;

            // キーの順（intGroup 順）に並べる
            var view = tbl.DefaultView;
            // Sorts on the group columns in intGroup order. With no group columns the sort string
            // is empty and rows keep the order they were added.
            view.Sort = string.Join(", ", fncグループ().Select(g => g.strCol));
            // Stored even after a stop, so the caller must check DialogResult before using it.
            gudtOutTable_1 = view.ToTable("OutTable_1");
            DialogResult = gblnCancel ? DialogResult.Cancel : DialogResult.OK;
        }

        private void btn中止_Click(object sender, EventArgs e)
        {
            // The flag is set before Cancel so that the exception from the cancelled command is
            // treated in OnShown as a stop and not as an error.
            gblnCancel = true;
            btn中止.Enabled = false;
            try
            {
                // The command is null between sources, and Cancel on a finished command may throw,
                // which is ignored.
                mcmd実行中?.Cancel();
            }
            catch (Exception)
            {
                // 実行が終わっていれば何もしない
            }
        }

        // 出力表：グループ列５つ（集計しない列は 0）と集計列
        private DataTable subOutTable_作成()
        {
            var tbl = new DataTable("OutTable_1");
            // Grouped columns come first in group order, then the ungrouped ones, which keep the
            // default 0. For example, with GSYOHN at 0 and GTENPO at 1 the order is GSYOHN,
            // GTENPO, GBUMON, GMAKER, GTANA.
            foreach (var g in fncグループ().Concat(mudtグループ項目.Where(g => gPara基本[g.intNo].intGroup < 0)))
            {
                // Item 10, the product code, is long. The other keys are int.
                tbl.Columns.Add(g.strCol, g.intNo == 10 ? typeof(long) : typeof(int)).DefaultValue = 0;
            }
            foreach (string strCol in mstr集計列)
            {
                // A decimal default of 0 lets sub列加算 cast and add without meeting DBNull.
                tbl.Columns.Add(strCol, typeof(decimal)).DefaultValue = 0m;
            }
            return tbl;
        }

        // 集計キーの項目（intGroup 順）
        private IEnumerable<(int intNo, string strCol, string strExpr)> fncグループ()
        {
            return mudtグループ項目.Where(g => gPara基本[g.intNo].intGroup >= 0).OrderBy(g => gPara基本[g.intNo].intGroup);
        }

        // 取得元を読むか：取得フラグか、それを使う明細のフラグ
        private bool fnc取得要否(int intSrc)
        {
            // A source is read when its own flag is set, or when a detail group that shows it is
            // switched on.
            if (gPara取得[intSrc].blnGetFlag) return true;
            switch (intSrc)
            {
                case 41: return gPara明細[1].blnGetFlag;
                case 1: case 7: case 8: return gPara明細[2].blnGetFlag;
                case 9: case 10: case 11: case 12: return gPara明細[3].blnGetFlag;
                default: return false;
            }
        }

        private static string fnc取得元名(int intSrc)
        {
            switch (intSrc)
            {
                case 41: return "前回棚卸";
                case 1: case 7: case 8: return "仕入";
                case 9: case 10: return "移動";
                case 11: case 12: return "売上";
                case 31: case 32: return "棚卸";
                case 4: case 5: return "棚卸更新";
                // Covers sources 33 to 37.
                default: return "補正";
            }
        }

        // 取得元１つ分を SQL で集計し、キーごとの行に加える（作業スレッドで実行）
        private void sub取得元集計(int intSrc, DataTable tbl)
        {
            using (var cmd = new NpgsqlCommand { Connection = gcnnMate })
            {
                cmd.CommandText = fncSQL作成(intSrc, cmd);
                // Published only after the SQL is built, so the stop button cancels a real
                // command.
                mcmd実行中 = cmd;
                var grp = fncグループ().ToList();
                using (var rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // Key values are taken in group order and joined with commas. Store 3 with
                        // product 1001 gives "3,1001". With no groups the key is empty and all
                        // sources add into one total row.
                        var objKey = grp.Select(g => rdr[g.strCol]).ToArray();
                        string strKey = string.Join(",", objKey);
                        if (!mdic行.TryGetValue(strKey, out DataRow row))
                        {
                            row = tbl.NewRow();
                            for (int i = 0; i < grp.Count; i++)
                            {
                                row[grp[i].strCol] = objKey[i];
                            }
                            tbl.Rows.Add(row);
                            mdic行.Add(strKey, row);
                        }
                        sub値加算(intSrc, row, Convert.ToDecimal(rdr["KOSU"]), Convert.ToDecimal(rdr["DKEI"]));
                    }
                }
                mcmd実行中 = null;
            }
        }

        // 取得元の数量・原価を合計（TOT1）と明細列に振り分ける
        private void sub値加算(int intSrc, DataRow row, decimal decKosu, decimal decDkei)
        {
            // 合計：41 は日付範囲の To があるときだけ基数、他は intTotal41 倍
            int intWeight;
            if (intSrc == 41)
            {
                // Source 41 counts once in TOT1, and only when it is flagged and the date range
                // has a nonzero To value. Otherwise it feeds only its detail column.
                intWeight = gPara取得[41].blnGetFlag && gPara基本[1].lngTo != 0 ? 1 : 0;
            }
            else
            {
                // The source's own weight is applied. For example, KOSU 5 with intTotal41 = -1
                // adds -5 to TOT1_KOSU, and an unflagged source adds 0.
                intWeight = gPara取得[intSrc].blnGetFlag ? gPara取得[intSrc].intTotal41 : 0;
            }
            sub列加算(row, "TOT1_KOSU", intWeight * decKosu);
            sub列加算(row, "TOT1_DKEI", intWeight * decDkei);

            // 明細
            switch (intSrc)
            {
                case 41:
                    // Detail columns take the raw quantity, not the weighted one.
                    if (gPara明細[1].blnGetFlag) sub列加算(row, "SZAI_TA_KOSU", decKosu);
                    break;
                case 1:
                    if (gPara明細[2].blnGetFlag) sub列加算(row, "SSIR_KOSU", decKosu);
                    break;
                case 7:
                    if (gPara明細[2].blnGetFlag) sub列加算(row, "SSIR_B_KOSU", decKosu);
                    break;
                case 8:
                    if (gPara明細[2].blnGetFlag) sub列加算(row, "SSIR_N_KOSU", decKosu);
                    break;
                case 9:
                case 10:
                    if (gPara明細[3].blnGetFlag) sub列加算(row, "SIDO_KOSU", decKosu);
                    break;
                case 11:
                    if (gPara明細[3].blnGetFlag) sub列加算(row, "SURI_KOSU", decKosu);
                    break;
                case 12:
                    // 売上返品は売上を減らす
                    if (gPara明細[3].blnGetFlag) sub列加算(row, "SURI_N_KOSU", -decKosu);
                    break;
                case 4:
                    // The update result columns are controlled by the source flag, not by a detail
                    // flag.
                    if (gPara取得[4].blnGetFlag)
                    {
                        sub列加算(row, "EZAI_TY_KOSU", decKosu);
                        sub列加算(row, "EZAI_TY_DKEI", decDkei);
                    }
                    break;
                case 5:
                    if (gPara取得[5].blnGetFlag)
                    {
                        sub列加算(row, "EZAI_TA_KOSU", decKosu);
                        sub列加算(row, "EZAI_TA_DKEI", decDkei);
                    }
                    break;
            }
        }

        private static void sub列加算(DataRow row, string strCol, decimal decValue)
        {
            // Needs the column to hold a decimal, which subOutTable_作成 guarantees through the 0m
            // default.
            row[strCol] = (decimal)row[strCol] + decValue;
        }

        // 取得元の集計 SQL（値はすべてパラメータ）
        private string fncSQL作成(int intSrc, NpgsqlCommand cmd)
        {
            string strTable, strKosu, strDkei, strWhere;
            switch (intSrc)
            {
                case 1: case 7: case 8: case 9: case 10: case 11: case 12:
                    // 伝票明細：期間内の種別
                    strTable = "MEISAI";
                    strKosu = "X.KOSU";
                    strDkei = "X.DKEI";
                    // For the MEISAI sources the source number itself is the SYUBETU value.
                    strWhere = "X.SYUBETU = @syubetu AND " + fnc期間("X.DENDATE", cmd);
                    cmd.Parameters.AddWithValue("syubetu", intSrc);
                    break;
                case 31: case 32:
                    // 棚卸数：棚卸日付の実数、原価は商品の原単価（32 は委託品を除く）
                    strTable = "TANA";
                    strKosu = "X.KOSU";
                    // Cost is quantity times the product's DKIN, rounded to 2 places. A missing
                    // product row counts as cost 0.
                    strDkei = "ROUND(X.KOSU * COALESCE(S.DKIN, 0), 2)";
                    // The COALESCE keeps counts whose product row is missing when filtering out
                    // ITAK 1.
                    strWhere = "X.TANA_DATE = @tdate" + (intSrc == 32 ? " AND COALESCE(S.ITAK, 0) <> 1" : "");
                    break;
                case 33: case 34: case 35: case 36: case 37:
                    // 棚卸補正：棚卸日付当日の移動入・移動出・仕入・売上・売上返品（返品は符号反転）
                    int[] intSyubetu = { 9, 10, 1, 11, 12 };
                    // Only source 37 has its quantity and cost negated.
                    string strSign = intSrc == 37 ? "-" : "";
                    strTable = "MEISAI";
                    strKosu = strSign + "X.KOSU";
                    strDkei = strSign + "X.DKEI";
                    strWhere = "X.SYUBETU = @syubetu AND X.DENDATE = @tdate";
                    cmd.Parameters.AddWithValue("syubetu", intSyubetu[intSrc - 33]);
                    break;
                case 4: case 5:
                    // 棚卸更新結果：期間内の帳簿（TY）・実棚（TA）
                    string strKind = intSrc == 4 ? "TY" : "TA";
                    strTable = "TANA_KOSIN";
                    strKosu = "X." + strKind + "_KOSU";
                    strDkei = "X." + strKind + "_DKEI";
                    strWhere = fnc期間("X.TANA_DATE", cmd);
                    break;
                default:
                    // 41 在庫：前回棚卸更新日 P の実棚
                    strTable = "TANA_KOSIN";
                    strKosu = "X.TA_KOSU";
                    strDkei = "X.TA_DKEI";
                    // Matches rows on the latest update date before @tdate. When there is none, it
                    // compares TANA_DATE with 0.
                    strWhere = "X.TANA_DATE = " + mstr前回更新日;
                    break;
            }

            var grp = fncグループ().ToList();
            var sb = new StringBuilder("SELECT ");
            foreach (var g in grp)
            {
                sb.Append(g.strExpr).Append(" AS ").Append(g.strCol).Append(", ");
            }
            // COALESCE turns the NULL sum of an empty group into 0.
            sb.Append("COALESCE(SUM(").Append(strKosu).Append("), 0) AS KOSU, COALESCE(SUM(").Append(strDkei).Append("), 0) AS DKEI");
            // 商品行は clsSyohn と同じく、自店ロックなら店舗の行、それ以外は会社の行（TENPO 0）
            sb.Append(" FROM ").Append(strTable).Append(" X LEFT JOIN SYOHN S ON S.KAISYA = X.KAISYA")
              .Append(" AND S.TENPO = CASE WHEN @lock = 1 THEN X.TENPO ELSE 0 END AND S.CD = X.SYOHN");
            sb.Append(" WHERE X.KAISYA = @kaisya AND ").Append(strWhere);
            // Only TANA_KOSIN sources skip the staff and terminal filters. MEISAI and TANA get
            // them.
            sb.Append(fnc絞込み(cmd, strTable != "TANA_KOSIN"));
            if (grp.Count > 0)
            {
                // Groups by column position, 1 to n, which are the key expressions selected first.
                sb.Append(" GROUP BY ").Append(string.Join(", ", Enumerable.Range(1, grp.Count)));
            }
            // Without GROUP BY an aggregate over no rows still returns one row. HAVING drops it,
            // so a source with no data adds no total row.
            sb.Append(" HAVING COUNT(*) > 0");

            // Named parameters can be added after the SQL text, so their order here does not
            // matter.
            cmd.Parameters.AddWithValue("kaisya", ModH0710ASK_Main.gintIni会社);
            cmd.Parameters.AddWithValue("lock", ModH0710ASK_Main.gintSyohnTenpoLock);
            cmd.Parameters.AddWithValue("tdate", gintTanaDate);
            return sb.ToString();
        }

        // 日付の期間：日付範囲の指定があればその範囲、無ければ前回棚卸更新日の翌日から棚卸日付まで
        private string fnc期間(string strCol, NpgsqlCommand cmd)
        {
            // The item 1 date range overrides the default period.
            if (gPara基本[1].blnWhereFlag)
            {
                cmd.Parameters.AddWithValue("dfrom", gPara基本[1].lngFrom);
                cmd.Parameters.AddWithValue("dto", gPara基本[1].lngTo);
                return strCol + " BETWEEN @dfrom AND @dto";
            }
            // With no range, the period runs from after the last update before @tdate up to and
            // including @tdate.
            return strCol + " > " + mstr前回更新日 + " AND " + strCol + " <= @tdate";
        }

        // 絞込み条件（担当者・端末はそれを持つ取得元だけ）
        private string fnc絞込み(NpgsqlCommand cmd, bool bln担当端末)
        {
            var sb = new StringBuilder();
            foreach (var f in mudt絞込み項目)
            {
                if (!gPara基本[f.intNo].blnWhereFlag) continue;
                // Items 11 and 15 are skipped when the source has no staff or terminal column.
                if (!bln担当端末 && (f.intNo == 11 || f.intNo == 15)) continue;
                int[] intList = fnc選択リスト(f.intNo);
                if (intList != null)
                {
                    // A chosen list becomes an array parameter compared with = ANY instead of a
                    // range.
                    sb.Append(" AND ").Append(f.strCol).Append(" = ANY(@l").Append(f.intNo).Append(")");
                    cmd.Parameters.AddWithValue("l" + f.intNo, intList);
                }
                else
                {
                    // Each item gets its own parameter names, for example @f8 and @t8 for maker.
                    sb.Append(" AND ").Append(f.strCol).Append(" BETWEEN @f").Append(f.intNo).Append(" AND @t").Append(f.intNo);
                    cmd.Parameters.AddWithValue("f" + f.intNo, gPara基本[f.intNo].lngFrom);
                    cmd.Parameters.AddWithValue("t" + f.intNo, gPara基本[f.intNo].lngTo);
                }
            }
            // Item 26 filters on the product's HINBAN as a text range.
            if (gPara基本[26].blnWhereFlag)
            {
                sb.Append(" AND S.HINBAN BETWEEN @hfrom AND @hto");
                // A null bound is sent as an empty string.
                cmd.Parameters.AddWithValue("hfrom", gstrHINBANFrom ?? "");
                cmd.Parameters.AddWithValue("hto", gstrHINBANTo ?? "");
            }
            return sb.ToString();
        }

        // 選択画面で選んだコード（選択指定でない項目は null）
        private int[] fnc選択リスト(int intNo)
        {
            switch (intNo)
            {
                // Take stops at the array length when the count is larger than the array.
                case 3: return mblnTenpoFree ? mudtTENPO_SET.Take(mintTENPO_Free_MAX).ToArray() : null;
                case 6: return mblnBumonFree ? mudtBUMON_SET.Take(mintBUMON_Free_MAX).ToArray() : null;
                case 7: return mblnSiireFree ? mudtSIIRE_SET.Take(mintSIIRE_Free_MAX).ToArray() : null;
                case 8: return mblnMakerFree ? mudtMAKER_SET.Take(mintMAKER_Free_MAX).ToArray() : null;
                case 29: return mblnKisetuFree ? mudtKISETU_SET.Take(mintKISETU_Free_MAX).ToArray() : null;
                default: return null;
            }
        }
    }
}
