/*
 * Runs the program's F5 data fetch, and the aggregation form behind it, against a small fixed
 * database, then checks the per-store, per-product rows it produces. Sample rebuilds the database
 * and settings before each test. Fetch fills the dialog's entries and runs the fetch inside
 * TestApp.Run, and Row and Keys then read the resulting main table. Settings held in
 * ModH0710ASK_Main statics and in the dialog's item data persist between fetches within one run,
 * so a test that changes one sets it back before the next fetch. Expected numbers are traced from
 * the sample rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using Xunit;
using Dlg = Frmプリント範囲.mFrmプリント範囲;

namespace H0710ASK.Tests
{
    // The aggregation passes (Frm集計明細) as F5 reaches them through Fncデータ取得実行, and the rules
    // they rest on. Stock-take date T = 2024/03/31.
    public class AggregationTests
    {
        private const int T = 20240331;

        // Products 1001 (アイテム 10, ブランド 100, 棚 5, cost 100), 1002 (10, 200, 棚 3, cost 50), 2001
        // (20 not stock-managed, 50, 棚 1, cost 10, consignment). Store 1 / 1001: updated 2023/12/31 and
        // 2024/02/29 (10, 1000), then bought 20, returned -2, discount -100, moved 5 and -3, sold 12,
        // sales return 1; on T bought 4, moved 2 and -1, sold 3, return 1; counted 10 + 6. Rows on the
        // update date, after T and counts of another day do not count.
        // Store 1 / 2001: never updated; bought 5 on 2024/01/01, counted 5.
        // Store 2 / 1002: updated 2024/03/15 (8, 400); sold 5 before it and 2 after; counted 6.
        // Store 2 / 1001: only counted, 3.
        private static void Sample()
        {
            // Resetting the database, rewriting the settings and deleting the screen definition
            // file make every test start from the default definition, whatever an earlier test
            // left.
            TestDb.Reset();
            TestApp.Settings();
            File.Delete(TestApp.DefinitionFile);
            // The last column is the one that differs for item 20 (2 against 0), and the later
            // exclusion of 2001 as not stock-managed depends on it.
            TestDb.Exec("INSERT INTO BUMON VALUES (1, 10, '衣料', 0), (1, 20, '預り', 2)");
            // Company-wide product rows have TENPO 0. DKIN is the unit cost behind every counted
            // cost below, e.g. 16 × 100 = 1600 for 1001. CLASS 7 and the HINBAN values are what
            // the class and 品番 ranges select on.
            TestDb.Exec("INSERT INTO SYOHN (KAISYA, TENPO, CD, DKIN, ITAK, BUMON, MAKER, TANABAN, CLASS, HINBAN) VALUES " +
                        "(1, 0, 1001, 100, 0, 10, 100, 5, 0, 'A1'), (1, 0, 1002, 50, 0, 10, 200, 3, 7, 'B1'), (1, 0, 2001, 10, 1, 20, 50, 1, 0, 'C1')");
            // If the 2023/12/31 update were taken, the opening stock of 1001 would be 99 rather
            // than the 10 of 2024/02/29 asserted below.
            TestDb.Exec("INSERT INTO TANA_KOSIN (KAISYA, TENPO, SYOHN, TANA_DATE, TY_KOSU, TA_KOSU, TA_DKEI) VALUES " +
                        "(1, 1, 1001, 20231231, 99, 99, 9900), (1, 1, 1001, 20240229, 12, 10, 1000), (1, 2, 1002, 20240315, 8, 8, 400)");
            // (store, product, date, 種別, quantity, cost)
            TestDb.Exec("INSERT INTO MEISAI (KAISYA, TENPO, SYOHN, DENDATE, SYUBETU, KOSU, DKEI) SELECT 1, * FROM (VALUES " +
                        "(1,1001,20240229,1,50,5000), (1,1001,20240305,1,20,2000), (1,1001,20240306,7,-2,-200), (1,1001,20240307,8,0,-100), " +
                        "(1,1001,20240310,9,5,500), (1,1001,20240311,10,-3,-300), (1,1001,20240315,11,12,1200), (1,1001,20240316,12,1,100), " +
                        "(1,1001,@p0,1,4,400), (1,1001,@p0,9,2,200), (1,1001,@p0,10,-1,-100), (1,1001,@p0,11,3,300), (1,1001,@p0,12,1,100), " +
                        "(1,1001,20240401,11,4,400), (1,2001,20240101,1,5,50), (2,1002,20240310,11,5,250), (2,1002,20240320,11,2,100)) v", T);
            // Counts on T add up per product (10 + 6 = 16 for store 1 / 1001), while the count of
            // 100 on 2024/03/30 must stay out.
            TestDb.Exec("INSERT INTO TANA (KAISYA, TENPO, SYOHN, TANA_DATE, TANA, KOSU) VALUES " +
                        "(1, 1, 1001, @p0, 1, 10), (1, 1, 1001, @p0, 2, 6), (1, 1, 1001, 20240330, 1, 100), " +
                        "(1, 1, 2001, @p0, 1, 5), (1, 2, 1002, @p0, 1, 6), (1, 2, 1001, @p0, 1, 3)", T);
        }

        // F5's data step (Fncデータ取得実行 of the host) with the sample's entries, then set(dlg).
        private static bool Fetch(Dlg dlg, Action<Dlg> set = null)
        {
            // Stores 1 to 2, date T and full アイテム and ブランド ranges take in every sample row, with
            // both check boxes off and the アイテム order chosen.
            dlg.txt店舗From.Text = "1"; dlg.txt店舗To.Text = "2";
            dlg.txt日付From.Text = "2024/03/31";
            dlg.txt部門From.Text = "0"; dlg.txt部門To.Text = "9999";
            dlg.txtメーカーFrom.Text = "0"; dlg.txtメーカーTo.Text = "999999999";
            dlg.chk1_1.Checked = false; dlg.chk1_2.Checked = false;
            dlg.rbn1_1.Checked = false; dlg.rbn1_3.Checked = false; dlg.rbn1_2.Checked = true;
            // set runs after the defaults, so a caller changes only what it names. Every call
            // rewrites all the entries, so nothing carries over from an earlier call.
            set?.Invoke(dlg);
            // True when rows were produced, false for no data or a cancelled run, as the last test
            // shows.
            return TestApp.Fetch();
        }

        // 前回棚卸, 仕入, 移動, 売上, 帳簿数, 帳簿原価, 棚卸数, 棚卸原価 of one gdtbMain row; null when absent.
        private static decimal[] Row(int tenpo, long syohn)
        {
            // Find needs gdtbMain's primary key to be (TENPO, SYOHN) in that order, and gives null
            // for a pair that produced no row.
            var r = ModH0710ASK_Main.gdtbMain.Rows.Find(new object[] { tenpo, syohn });
            // Columns come in the order listed above, so Skip(4) in later tests starts at the book
            // count.
            return r == null ? null : new[] { "ZEN_TANA_KOSU", "SIIRE_KOSU", "FURI_KOSU", "URI_KOSU", "TYO_KOSU", "TYO_DKEI", "TANA_KOSU", "TANA_DKEI" }
                .Select(c => (decimal)r[c]).ToArray();
        }

        /// <summary>
        /// Rows are listed in the table's own order, so comparing Keys checks the sort order as
        /// well as which rows exist.
        /// </summary>
        private static string Keys() =>
            string.Join(" ", ModH0710ASK_Main.gdtbMain.Rows.Cast<DataRow>().Select(r => r["TENPO"] + "/" + r["SYOHN"]));

        /// <summary>
        /// Lets expected values be written as integer literals that still compare as decimals.
        /// </summary>
        private static decimal[] D(params decimal[] v) => v;

        [Fact]
        public void Mode0GivesBookCountAndDifferenceSinceTheLastUpdate()
        {
            Sample();
            bool ok = false;
            TestApp.Run(dlg => ok = Fetch(dlg));
            Assert.True(ok);
            // 帳簿 22 = 10 + (20 - 2 + 0 + 4) + (5 - 3 + 2 - 1) - (12 + 3 - 1 - 1); cost 1000 + 2100 + 300 - 1300
            Assert.Equal(D(10, 22, 3, 13, 22, 2100, 16, 1600), Row(1, 1001));
            // 2001 has no update, so its opening is 0 and its book of 5 comes from the single
            // purchase. Counted cost is 5 × 10 = 50.
            Assert.Equal(D(0, 5, 0, 0, 5, 50, 5, 50), Row(1, 2001));
            // The 5 sold on 2024/03/10 falls before the 2024/03/15 update and is ignored, giving 8
            // - 2 = 6 at cost 400 - 100 = 300.
            Assert.Equal(D(8, 0, 0, 2, 6, 300, 6, 300), Row(2, 1002));
            // In mode 0 a count with no movements and no update still yields a row: 3 × 100 = 300.
            Assert.Equal(D(0, 0, 0, 0, 0, 0, 3, 300), Row(2, 1001));
            // Rows are ordered by store, then アイテム: in store 1 item 10 (1001) precedes item 20
            // (2001), and in store 2 both share item 10, with 1001 before 1002.
            Assert.Equal("1/1001 1/2001 2/1001 2/1002", Keys());
            Assert.Empty(TestApp.Messages);
        }

        [Fact]
        public void Mode1TakesBookAndCountFromTheUpdateOfThatDate()
        {
            Sample();
            // Updates dated T itself, with all eight columns in table order. The four values after
            // the date are the book count and cost and the counted count and cost that mode 1
            // reports.
            TestDb.Exec("INSERT INTO TANA_KOSIN VALUES (1, 1, 1001, @p0, 21, 2050, 17, 1650), (1, 2, 1002, @p0, 6, 300, 5, 250)", T);
            TestApp.Run(dlg =>
            {
                // gint処理タイプ is a static, assigned inside the run before Fetch so that this fetch
                // sees mode 1.
                ModH0710ASK_Main.gint処理タイプ = 1;
                Assert.True(Fetch(dlg));
            });
            // Movements are still summed from MEISAI as in mode 0 (22, 3, 13), and the opening 10
            // still comes from the 2024/02/29 update, not from T's.
            Assert.Equal(D(10, 22, 3, 13, 21, 2050, 17, 1650), Row(1, 1001));
            Assert.Equal(D(8, 0, 0, 2, 6, 300, 5, 250), Row(2, 1002));
            // Without an update on T, 2001 keeps its purchase of 5 but shows zero book and counted
            // stock.
            Assert.Equal(D(0, 5, 0, 0, 0, 0, 0, 0), Row(1, 2001));
            // A product with only a count and no update on T yields no row in mode 1.
            Assert.Null(Row(2, 1001));
        }

        // Single passes on the reused instance: each source's sign, the window, the detail columns.
        [Fact]
        public void SourcesWindowAndDetailColumns()
        {
            Sample();
            TestDb.Exec("INSERT INTO TANA_KOSIN VALUES (1, 1, 1001, @p0, 21, 2050, 17, 1650)", T);
            TestApp.Run(dlg =>
            {
                // The aggregation form is driven directly here, without the dialog, so each Pass
                // sets every parameter it needs.
                var f = ModH0710ASK_Main.gFrm集計明細;
                DataRow Pass(Action set, int tenpo = 1, long syohn = 1001)
                {
                    // Each pass starts with subPara_new. The lookup below reads the GTENPO and
                    // GSYOHN columns that the two group settings produce.
                    f.subPara_new();
                    f.gintTanaDate = T; f.gblnFrmDisp = true;
                    f.gPara基本[3].intGroup = 0; f.gPara基本[10].intGroup = 1;
                    set();
                    // ShowDialog must end with OK. SingleOrDefault gives null when no row matches
                    // and throws if more than one does.
                    Assert.Equal(DialogResult.OK, f.ShowDialog());
                    return f.gudtOutTable_1.Select("GTENPO = " + tenpo + " AND GSYOHN = " + syohn).SingleOrDefault();
                }
                decimal V(DataRow r, string c) => (decimal)r[c];

                // Movements since the last update, each counted once, on the opening stock (lngTo set).
                var r1 = Pass(() =>
                {
                    // With only the upper bound T set, the purchase of 50 on the 2024/02/29 update
                    // date and the sale of 4 after T stay out: SSIR_KOSU 24 = 20 + 4 and SURI_KOSU
                    // 15 = 12 + 3.
                    f.gPara基本[1].lngTo = T;
                    // intTotal41 = 1 adds each source into TOT1: 52 = 10 + 24 - 2 + 0 + (5 + 2) -
                    // (3 + 1) + 15 + (1 + 1), and 5100 is summed the same way from the costs.
                    // Sales returns thus enter TOT1 positive, although SURI_N_KOSU shows them as
                    // -2.
                    foreach (int k in new[] { 1, 7, 8, 9, 10, 11, 12, 41 }) { f.gPara取得[k].blnGetFlag = true; f.gPara取得[k].intTotal41 = 1; }
                    f.gPara明細[1].blnGetFlag = f.gPara明細[2].blnGetFlag = f.gPara明細[3].blnGetFlag = true;
                });
                Assert.Equal(D(10, 24, -2, 0, 3, 15, -2, 52, 5100, 0, 0),
                             new[] { "SZAI_TA_KOSU", "SSIR_KOSU", "SSIR_B_KOSU", "SSIR_N_KOSU", "SIDO_KOSU", "SURI_KOSU", "SURI_N_KOSU",
                                     "TOT1_KOSU", "TOT1_DKEI", "EZAI_TY_KOSU", "GBUMON" }.Select(c => Convert.ToDecimal(r1[c])));
                // 2/1001 is missing because it has only a count, and no count source is requested
                // in this pass.
                Assert.Equal("1/1001 1/2001 2/1002", string.Join(" ", f.gudtOutTable_1.Rows.Cast<DataRow>().Select(r => r["GTENPO"] + "/" + r["GSYOHN"])));

                // A date range replaces the window; 4 / 5 give book and counted stock of the update.
                var r3 = Pass(() =>
                {
                    // blnWhereFlag with From = To = T narrows the movements to day T, so TOT1 is
                    // only T's purchase of 4.
                    f.gPara基本[1] = new Frm集計明細.Para基本 { blnWhereFlag = true, lngFrom = T, lngTo = T, intGroup = -1 };
                    // Sources 4 and 5 read the book (21, 2050) and counted (17, 1650) values of
                    // the update dated T inserted above.
                    f.gPara取得[4].blnGetFlag = f.gPara取得[5].blnGetFlag = f.gPara取得[1].blnGetFlag = true;
                    f.gPara取得[1].intTotal41 = 1;
                });
                Assert.Equal(D(4, 21, 2050, 17, 1650), new[] { "TOT1_KOSU", "EZAI_TY_KOSU", "EZAI_TY_DKEI", "EZAI_TA_KOSU", "EZAI_TA_DKEI" }.Select(c => V(r3, c)));

                // Corrections 33..37: moves in/out, purchases, sales and (negated) sales returns of day T.
                var got = new[] { 33, 34, 35, 36, 37 }.Select(k => V(Pass(() => { f.gPara取得[k].blnGetFlag = true; f.gPara取得[k].intTotal41 = 1; }), "TOT1_KOSU"));
                // Each correction source runs alone on its own pass over T's rows for 1001: move
                // in 2, move out -1, purchase 4, sale 3, and the return of 1 negated to -1.
                Assert.Equal(D(2, -1, 4, 3, -1), got);

                // Counts: 31 all goods at cost, 32 without consignment goods.
                Assert.Equal(50m, V(Pass(() => { f.gPara取得[31].blnGetFlag = true; f.gPara取得[31].intTotal41 = 1; }, 1, 2001), "TOT1_DKEI"));
                // Count source 31 values 2001's five units at 10 each, giving 50. Source 32 leaves
                // out the consignment product (ITAK 1), so no row comes back.
                Assert.Null(Pass(() => { f.gPara取得[32].blnGetFlag = true; f.gPara取得[32].intTotal41 = 1; }, 1, 2001));
            });
        }

        [Fact]
        public void CountCorrectionsAndConsignmentType()
        {
            Sample();
            decimal[] c1 = null, c2 = null, t1 = null, t1own = null;
            TestApp.Run(dlg =>
            {
                // These settings are statics kept for the whole run, so each is assigned before
                // its own Fetch, and 補正 is set back to 0 before the consignment check.
                ModH0710ASK_Main.gintIni棚卸補正 = 1; Fetch(dlg); c1 = Row(1, 1001);
                ModH0710ASK_Main.gintIni棚卸補正 = 2; Fetch(dlg); c2 = Row(1, 1001);
                ModH0710ASK_Main.gintIni棚卸補正 = 0; ModH0710ASK_Main.gintIni棚卸Type = 1;
                Fetch(dlg); t1 = Row(1, 2001); t1own = Row(1, 1001);
            });
            // 補正 1: 16 + 2 - 1 + 4 - 3 + 1; 補正 2: 16 - 3 + 1; the book stays 22.
            Assert.Equal(D(22, 2100, 19, 1900), c1.Skip(4));
            Assert.Equal(D(22, 2100, 14, 1400), c2.Skip(4));
            // 棚卸Type 1 zeroes the counted columns of consignment product 2001 while its book of 5
            // stays. 1001 is not consignment and keeps 16 counted at 1600.
            Assert.Equal(D(5, 50, 0, 0), t1.Skip(4));
            Assert.Equal(D(16, 1600), t1own.Skip(6));
        }

        [Fact]
        public void RangesOtherItemsListsAndTheStoresProductRow()
        {
            Sample();
            // A store 2 row for product 1001 with its own cost 70 and アイテム 20. It matters only
            // once 商品自店ロック is on, as the アイテム 20 check without the lock shows.
            TestDb.Exec("INSERT INTO SYOHN (KAISYA, TENPO, CD, DKIN, BUMON) VALUES (1, 2, 1001, 70, 20)");
            var got = new List<string>();
            TestApp.Run(dlg =>
            {
                var item = ModH0710ASK_Main.gudt項目Data;
                void Keep(Action<Dlg> set) { Fetch(dlg, set); got.Add(Keys()); }
                // Each Keep starts from Fetch's defaults. Store 2 gives 2/1001 2/1002, アイテム 20
                // gives 1/2001 (store 2's own row is ignored without the lock), and ブランド 200 gives
                // 2/1002.
                Keep(d => d.txt店舗From.Text = "2");
                Keep(d => { d.txt部門From.Text = "20"; d.txt部門To.Text = "20"; });
                Keep(d => { d.txtメーカーFrom.Text = "200"; d.txtメーカーTo.Text = "200"; });
                // Class and 品番 filter only while their items are switched on, and each is switched
                // back off before the next fetch. Class 7 matches 1002 alone, and 品番 A to B takes
                // A1 but not B1, which sorts after B.
                item[12].mintFlag = 1; item[12].mintToTxtFlag = 1;
                Keep(d => { d.txtクラスFrom.Text = "7"; d.txtクラスTo.Text = "7"; });
                item[12].mintFlag = 0;
                item[16].mintFlag = 1; item[16].mintToTxtFlag = 1;
                Keep(d => { d.txt品番From.Text = "A"; d.txt品番to.Text = "B"; });
                item[16].mintFlag = 0;
                // mintFlag 10 turns アイテム into a selection list. Only entries with blnBSEL count,
                // so item 10, left unticked, is out and only 1/2001 remains.
                item[6].mintFlag = 10;
                dlg.gFrm部門選択.mintBumon_Max = 2;
                dlg.gFrm部門選択.mudtBUMON_SET = new Frmプリント範囲.Frm部門選択.BUMON_SET[2];
                dlg.gFrm部門選択.mudtBUMON_SET[0].intCd = 10;
                dlg.gFrm部門選択.mudtBUMON_SET[1] = new Frmプリント範囲.Frm部門選択.BUMON_SET { intCd = 20, blnBSEL = true };
                Keep(null);
                item[6].mintFlag = 1;
                // Store as a list with only store 2 ticked gives 2/1001 2/1002. Each list flag
                // goes back to 1 after its check.
                item[1].mintFlag = 10;
                dlg.gFrm店舗選択.mintTenpo_Max = 1;
                dlg.gFrm店舗選択.mudtTENPO_SET = new[] { new Frmプリント範囲.Frm店舗選択.TENPO_SET { intCd = 2, blnTSEL = true } };
                Keep(null);
                item[1].mintFlag = 1;
                // 商品自店ロック: the store's product row decides the アイテム and the cost.
                ModH0710ASK_Main.gintSyohnTenpoLock = 1;
                // With the lock, store 2 / 1001 takes アイテム 20 and cost 70 from its own row: it
                // alone passes アイテム 20, and its counted 3 is valued 3 × 70 = 210.
                Keep(d => { d.txt部門From.Text = "20"; d.txt部門To.Text = "20"; });
                got.Add(string.Join(",", Row(2, 1001).Skip(6).Select(v => v.ToString("0.##"))));
            });
            Assert.Equal(new[] { "2/1001 2/1002", "1/2001", "2/1002", "2/1002", "1/1001 2/1001", "1/2001", "2/1001 2/1002", "2/1001", "3,210" }, got);
        }

        [Fact]
        public void DifferenceZeroAndNotStockManagedAreLeftOutAndUnitOrders()
        {
            Sample();
            var got = new List<string>();
            TestApp.Run(dlg =>
            {
                void Keep(Action<Dlg> set) { Fetch(dlg, set); got.Add(Keys()); }
                // Each Keep starts with both boxes unticked and the アイテム order. 差異０は対象外 drops
                // 1/2001 (5 against 5) and 2/1002 (6 against 6), and 在庫管理対象外は除く drops 2001 of item
                // 20.
                Keep(d => d.chk1_1.Checked = true);
                Keep(d => d.chk1_2.Checked = true);
                // By 棚番号, store 1 has 2001 (棚 1) before 1001 (棚 5) and store 2 has 1002 (棚 3)
                // before 1001 (棚 5). By ブランド, 50 precedes 100 and 100 precedes 200.
                Keep(d => { d.rbn1_2.Checked = false; d.rbn1_1.Checked = true; });
                Keep(d => { d.rbn1_2.Checked = false; d.rbn1_3.Checked = true; });
            });
            Assert.Equal(new[] { "1/1001 2/1001", "1/1001 2/1001 2/1002",
                                 "1/2001 1/1001 2/1002 2/1001", "1/2001 1/1001 2/1001 2/1002" }, got);
        }

        [Fact]
        public void NoDataShowsMessage15AndCancelStopsTheRun()
        {
            Sample();
            // Each flag starts opposite to its expected value, so a fetch that never assigned it
            // fails the assertions.
            bool none = true, cancelled = true, again = false, cancelNow = false;
            // A second connection, outside the program, holds the lock.
            using (var cnn = new NpgsqlConnection(TestDb.Conn))
            {
                cnn.Open();
                TestApp.Run(dlg =>
                {
                    // Store 3 has no rows, so Fetch returns false, the table is empty and the
                    // no-data text is recorded.
                    none = Fetch(dlg, d => { d.txt店舗From.Text = "3"; d.txt店舗To.Text = "3"; });
                    Assert.Equal(0, ModH0710ASK_Main.gdtbMain.Rows.Count);
                    // A held lock keeps the first query waiting until 中止 is pressed.
                    using (var tx = cnn.BeginTransaction())
                    {
                        new NpgsqlCommand("LOCK TABLE MEISAI", cnn, tx).ExecuteNonQuery();
                        // cancelNow lets the form callback press the aggregation form's single
                        // button only during this fetch, which then returns false.
                        cancelNow = true;
                        cancelled = Fetch(dlg);
                        cancelNow = false;
                    }
                    // Disposing the uncommitted transaction rolls it back and releases the lock,
                    // so the same fetch succeeds again.
                    again = Fetch(dlg);
                }, f =>
                {
                    // Returns true only for the aggregation form it has cancelled, and false for
                    // every other form.
                    if (!cancelNow || !(f is Frm集計明細 frm)) return false;
                    frm.Controls.OfType<Button>().Single().PerformClick();
                    return true;
                });
            }
            Assert.False(none);
            // Cancelling adds no message, so only the no-data text is recorded.
            Assert.Equal(new[] { "該当するデータがありません。" }, TestApp.Messages);
            Assert.False(cancelled);
            Assert.True(again);
        }
    }
}
