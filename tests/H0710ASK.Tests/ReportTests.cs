/*
 * Drives the whole program through TestApp to produce the stock-count difference report, then
 * reads it back as text lines to check. Data seeds one store with three products and empties the
 * output folder. Lines exports a report document to PDF, and Pdf turns that file into one string
 * per printed line, top to bottom. AssertRows checks those lines against gdtbMain. The first three
 * tests press F5, F6 or F7 on the dialog, while Report builds the report directly over rows made
 * by Rows, under global flags that each later test changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Export.Pdf.Section;
using GrapeCity.ActiveReports.Viewer.Win;
using Xunit;

namespace H0710ASK.Tests
{
    // The report (F5 preview, F6 print, F7 PDF) and its own rules.
    public class ReportTests
    {
        /// <summary>
        /// Shared by every test here. Data deletes and recreates it, so a test only finds the files
        /// it wrote itself.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "h0710ask-rpt");

        // Store 1 本店, products 1001..1003 (アイテム 10, 10, 20): 10 bought, 8/10/9 counted.
        private static void Data(Action<clsCommDB> settings = null)
        {
            // Reset comes first so the inserts below never collide with rows left by an earlier
            // test.
            TestDb.Reset();
            TestDb.Exec("INSERT INTO TENPO (KAISYA, TENPO, NM) VALUES (1, 1, '本店')");
            for (int i = 1; i <= 3; i++)
            {
                // BUMON is 10 for the first two products and 20 for the third, which gives the two
                // アイテム groups checked in the F5 test.
                TestDb.Exec("INSERT INTO SYOHN (KAISYA, TENPO, CD, NM, UKIN, DKIN, BUMON, MAKER, TANABAN) " +
                            "VALUES (1, 0, @p0, @p1, 1000, 600, @p2, 100, 5)", 1000L + i, "シャツ" + i, i < 3 ? 10 : 20);
                TestDb.Exec("INSERT INTO MEISAI (KAISYA, TENPO, SYOHN, DENDATE, SYUBETU, KOSU, DKEI) VALUES (1, 1, @p0, 20261120, 1, 10, 6000)", 1000L + i);
                // The counts 8, 10 and 9 are picked by i - 1, so against 10 bought each the
                // differences are -2, 0 and -1.
                TestDb.Exec("INSERT INTO TANA (KAISYA, TENPO, SYOHN, TANA_DATE, TANA, KOSU) VALUES (1, 1, @p0, 20261201, 5, @p1)", 1000L + i, new[] { 8, 10, 9 }[i - 1]);
            }
            // Applied after the rows; the optional callback changes settings before the run, as
            // the F7 test does for the PDF folder.
            TestApp.Settings(settings);
            // Recreated empty so that Single() over the spool files and the cancelled-export check
            // see only this test's output.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
        }

        // The lines of a PDF the stand-in wrote, page after page: the texts of a line left to
        // right joined by " | ".
        private static List<string> Pdf(string file)
        {
            // Latin-1 maps every byte to one char, so binary parts of the file cannot fail the
            // read.
            string pdf = File.ReadAllText(file, Encoding.GetEncoding("iso-8859-1"));
            var lines = new List<string>();
            // Only plain, uncompressed content streams match, each holding the text operators of a
            // page.
            foreach (Match s in Regex.Matches(pdf, @"stream\n(.*?)endstream", RegexOptions.Singleline))
            {
                // Each text item is placed by a Tm with the identity matrix. Items are grouped by
                // rounded y, highest first because PDF y grows upward, then joined left to right
                // by x. Inside a TJ array each <hex> string is read four digits per UTF-16 char,
                // so <00410042> gives "AB", and a -500 kern gives a space.
                lines.AddRange(Regex.Matches(s.Groups[1].Value, @"1 0 0 1 ([\d.]+) ([\d.]+) Tm \[(.*?)\] TJ").Cast<Match>()
                    .GroupBy(m => Math.Round(Num(m.Groups[2].Value))).OrderByDescending(g => g.Key)
                    .Select(g => string.Join(" | ", g.OrderBy(m => Num(m.Groups[1].Value))
                        .Select(m => string.Concat(Regex.Matches(m.Groups[3].Value, @"<([0-9A-F]*)>|-500").Cast<Match>()
                            .Select(t => t.Value == "-500" ? " " : string.Concat(Enumerable.Range(0, t.Groups[1].Length / 4)
                                .Select(i => (char)Convert.ToInt32(t.Groups[1].Value.Substring(i * 4, 4), 16)))))))));
            }
            return lines;
        }

        /// <summary>
        /// Invariant culture keeps the decimal point of PDF numbers readable under any machine
        /// locale.
        /// </summary>
        private static double Num(string str) => double.Parse(str, CultureInfo.InvariantCulture);

        // The lines of a document, through the PDF export.
        private static List<string> Lines(GrapeCity.ActiveReports.Document.SectionDocument doc)
        {
            // A fresh GUID name per call keeps several exports within one test from overwriting
            // each other.
            string file = Path.Combine(Folder, Guid.NewGuid() + ".pdf");
            new PdfExport().Export(doc, file);
            return Pdf(file);
        }

        // Every row of gdtbMain, in order, starts a line.
        private static void AssertRows(List<string> lines)
        {
            // The product codes in table order, as the report is expected to print them.
            var codes = ModH0710ASK_Main.gdtbMain.Rows.Cast<DataRow>().Select(r => r["SYOHN"].ToString()).ToList();
            Assert.Equal(3, codes.Count);
            // Takes the first cell of every line, keeps those equal to a code, and requires that
            // sequence to equal the codes. So each row starts exactly one line, in table order,
            // while header and total lines drop out because their first cell is no code.
            Assert.Equal(codes, lines.Select(l => l.Split(new[] { " | " }, StringSplitOptions.None)[0]).Where(codes.Contains));
        }

        [Fact]
        public void F5PreviewShowsHeaderGroupsRowsAndTotalsAndReturnsToTheDialog()
        {
            Data();
            List<string> lines = null;
            bool back = false;
            // The first callback acts on the dialog; the second sees each form the program opens
            // and returns true for the one it handles.
            TestApp.Run(dlg =>
            {
                dlg.txt日付From.Text = "2026/12/01";
                dlg.subFkey_Click(5);
                // The preview has already been read and closed by the second callback, and the
                // dialog must be showing again.
                back = dlg.Visible;
            }, f =>
            {
                if (!(f is mFrmRptPrint)) return false;
                lines = Lines(f.Controls.OfType<Viewer>().Single().Document);
                f.Close();
                return true;
            });
            Assert.True(back);
            AssertRows(lines);
            Assert.Equal("棚卸差異表(更新前)", lines[0]);
            Assert.Equal("株式会社サンプル商事 | 1 / 1 頁", lines[1]);
            Assert.Equal("棚卸日付：2026/12/01", lines[2]);
            Assert.Equal("商品コード | 商品名称 | ｱｲﾃﾑ | ブランド | 委託 | 売価 | 原価 | 前回棚卸 | 仕入 | 移動 | 売上 | 帳簿数 | 棚卸数 | " +
                         "差異 | 差異原価 | 品番 | カラー | サイズ | 季節", lines[3]);
            Assert.Equal("店舗： | 1 | 本店", lines[4]);
            Assert.Equal("アイテム： | 10", lines[5]);
            // Worked row: book 10, counted 8, difference -2, times cost 600 gives -1,200.
            Assert.Equal("1001 | シャツ1 | 10 | 100 | 0 | 1,000 | 600 | 10 | 10 | 8 | -2 | -1,200 | 0", lines[6]);
            // Products 1001 and 1002 give 20 bought, 20 on the book, 18 counted and -2. Product
            // 1003 gives 10, 10, 9 and -1, costed at 600 as -600. The grand total adds both
            // groups.
            Assert.Equal(new[] { "小計 | 20 | 20 | 18 | -2 | -1,200", "小計 | 10 | 10 | 9 | -1 | -600", "総合計 | 30 | 30 | 27 | -3 | -1,800" },
                         lines.Where(l => l.Contains("計 |")));
        }

        [Fact]
        public void F6PrintsWithoutADialogIntoTheSpoolFolderOfThePrinter()
        {
            Data();
            // Pointing the spool variable at Folder is what puts the printed output there as a
            // PDF, found below by its PRINTER1_ prefix.
            Environment.SetEnvironmentVariable("H0710ASK_SPOOL", Folder);
            string msg = null;
            bool shown = false;
            TestApp.Run(dlg =>
            {
                dlg.txt日付From.Text = "2026/12/01";
                dlg.subFkey_Click(6);
                msg = dlg.CntFP.mcntFPstrMsg;
            }, f => shown |= f is mFrmRptPrint);
            // Cleared after the run so the setting does not carry into later tests.
            Environment.SetEnvironmentVariable("H0710ASK_SPOOL", null);
            Assert.False(shown);
            Assert.Equal("印刷が完了しました。", msg);
            string file = Directory.GetFiles(Folder, "PRINTER1_*.pdf").Single();
            AssertRows(Pdf(file));
        }

        [Fact]
        public void F7WritesThePdfChosenFromThePdfFolderAndCancelWritesNothing()
        {
            // The PDF folder set here is what the save dialog must offer as its initial directory.
            Data(db => db.Xml初期設定.XmlPDF_PATH = Folder);
            string file = Path.Combine(Folder, "out.PDF");
            string msg = null, cancelled = null, initial = null;
            TestApp.Run(dlg =>
            {
                dlg.txt日付From.Text = "2026/12/01";
                // Queues the path the next file dialog returns; the returned object exposes the
                // dialog's properties after it was shown.
                var answer = TestApp.AnswerFileDialog(file);
                dlg.subFkey_Click(7);
                msg = dlg.CntFP.mcntFPstrMsg;
                initial = answer.InitialDirectory;
                // Moving the output away lets the cancelled second export be checked by the file's
                // absence.
                File.Move(file, file + ".1");
                // A null answer makes the next file dialog end as cancelled.
                TestApp.AnswerFileDialog(null);
                dlg.subFkey_Click(7);
                cancelled = dlg.CntFP.mcntFPstrMsg;
            });
            Assert.Equal(Folder, initial);
            Assert.Equal("ＰＤＦ出力が完了しました。", msg);
            Assert.Equal("処理を中止しました。", cancelled);
            Assert.False(File.Exists(file));
            AssertRows(Pdf(file + ".1"));
        }

        // Rows in the host's table layout: store, product, 棚番号, book, counted, 前回棚卸.
        private static void Rows()
        {
            // The report reads its rows and flags from the program's globals, so this only works
            // inside TestApp.Run with the main form open.
            var main = Application.OpenForms.OfType<mFrmF0710ASK>().First();
            // The private table setup is called by reflection to give gdtbMain the program's own
            // columns before rows are added.
            typeof(mFrmF0710ASK).GetMethod("subMainDataTable_Set", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
            var t = ModH0710ASK_Main.gdtbMain;
            // Each array is store, product, 棚番号, book, counted, previous count. Store 1 has two
            // shelves and store 2 has one.
            foreach (var r in new[] { new[] { 1, 101, 1, 10, 8, 0 }, new[] { 1, 102, 1, 5, 6, 5 }, new[] { 1, 103, 2, 3, 3, 3 }, new[] { 2, 201, 1, 7, 4, 0 } })
            {
                var row = t.NewRow();
                row["TENPO"] = r[0]; row["SYOHN"] = (long)r[1]; row["TANA"] = r[2]; row["SYOHN_NM"] = "商品" + r[1];
                // Purchases are book minus previous, so 102 with book 5 and previous 5 shows 0
                // bought.
                row["UKIN"] = 1980m; row["DKIN"] = 100m; row["ZEN_TANA_KOSU"] = (decimal)r[5]; row["SIIRE_KOSU"] = (decimal)(r[3] - r[5]);
                row["TYO_KOSU"] = (decimal)r[3]; row["TANA_KOSU"] = (decimal)r[4];
                // Cost amounts use a unit cost of 100, so 101 is 1,000 on the book and 800
                // counted.
                row["TYO_DKEI"] = r[3] * 100m; row["TANA_DKEI"] = r[4] * 100m; row["SSDATE"] = 20260115;
                t.Rows.Add(row);
            }
            // Restored on every call, so each Report starts from the same state before its set
            // callback overrides a flag.
            ModH0710ASK_Main.gintRbnFlag = 1;
            ModH0710ASK_Main.gintRbn3_Type = 1;
            ModH0710ASK_Main.gblnChk2_Flag1 = ModH0710ASK_Main.gblnChk2_Flag2 = false;
        }

        // The report alone over those rows, inside the program.
        private static List<string> Report(Action set)
        {
            List<string> lines = null;
            TestApp.Run(dlg =>
            {
                Rows();
                set();
                var rpt = new rpt棚卸差異表();
                // Run lays the report out before its document is exported.
                rpt.Run();
                lines = Lines(rpt.Document);
            });
            return lines;
        }

        [Fact]
        public void SubtotalsPerKeyStoreTotalsWhereTickedAndAGrandTotal()
        {
            Data();
            // Flag2 turns on the 店舗合計 lines. Grouping is by store, then by 棚番号.
            var lines = Report(() => ModH0710ASK_Main.gblnChk2_Flag2 = true);
            Assert.Equal(new[] { "店舗： | 1 | 本店", "棚番号： | 1", "棚番号： | 2", "店舗： | 2", "棚番号： | 1" },
                         lines.Where(l => l.StartsWith("店舗：") || l.StartsWith("棚番号：")));
            // Shelf 1 of store 1 sums 101 and 102: previous 0+5, bought 10+0, book 10+5, counted
            // 8+6, difference -1, cost -100. The grand total is 8, 17, 25, 21, -4 and -400. Some
            // zero totals print no cell, so those lines are shorter.
            Assert.Equal(new[] { "小計 | 5 | 10 | 15 | 14 | -1 | -100", "小計 | 3 | 3 | 3 | 0", "店舗合計 | 8 | 10 | 18 | 17 | -1 | -100",
                                 "小計 | 7 | 7 | 4 | -3 | -300", "店舗合計 | 7 | 7 | 4 | -3 | -300", "総合計 | 8 | 17 | 25 | 21 | -4 | -400" },
                         lines.Where(l => l.Contains("計 |")));
            Assert.Contains("101 | 商品101 | 0 | 0 | 0 | 1,980 | 100 | 10 | 10 | 8 | -2 | -200 | 0", lines);

            lines = Report(() => ModH0710ASK_Main.gblnChk2_Flag2 = false);
            Assert.DoesNotContain(lines, l => l.StartsWith("店舗合計"));
            // Without store totals, only the three shelf subtotals and the grand total remain.
            Assert.Equal(4, lines.Count(l => l.StartsWith("小計") || l.StartsWith("総合計")));
        }

        [Fact]
        public void CostBlankWhereHidden_ZeroQuantitiesOnlyWhenTicked_LastColumnAsChosen()
        {
            Data();
            // With cost display 0, the unit cost and the cost difference are left out of both rows
            // and totals.
            var lines = Report(() => ModH0710ASK_Main.gintIni下代表示 = 0);
            Assert.Contains("101 | 商品101 | 0 | 0 | 0 | 1,980 | 10 | 10 | 8 | -2 | 0", lines);
            Assert.Contains("総合計 | 8 | 17 | 25 | 21 | -4", lines);

            // With Flag1 set, the previous, move and sales columns print 0 instead of nothing.
            lines = Report(() => ModH0710ASK_Main.gblnChk2_Flag1 = true);
            Assert.Contains("101 | 商品101 | 0 | 0 | 0 | 1,980 | 100 | 0 | 10 | 0 | 0 | 10 | 8 | -2 | -200 | 0", lines);
            Assert.Contains("103 | 商品103 | 0 | 0 | 0 | 1,980 | 100 | 3 | 0 | 0 | 0 | 3 | 3 | 0 | 0 | 0", lines);

            // Type 2 adds a 最初仕入日 column after 差異, filled from SSDATE.
            lines = Report(() => { ModH0710ASK_Main.gintRbn3_Type = 2; ModH0710ASK_Main.gintIni下代表示 = 0; });
            Assert.Contains("101 | 商品101 | 0 | 0 | 0 | 1,980 | 10 | 10 | 8 | -2 | 2026/01/15 | 0", lines);
            Assert.Contains(lines, l => l.StartsWith("商品コード") && l.Contains("| 棚卸数 | 差異 | 最初仕入日 | 品番 |"));
        }
    }
}
