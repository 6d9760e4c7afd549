/*
 * Runs the program with its print-range dialog and checks the dialog's defaults, function keys,
 * entry validation, F3 reset, operator change, and the hand-over of its entries to the aggregation
 * form. Start resets the database and settings and deletes the screen definition so that defaults
 * apply. Definition runs the program once to have that file written, then edits item flags in it.
 * The form callback given to TestApp.Run answers the selection, operator and settings forms the
 * dialog opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Frmプリント範囲;
using Xunit;

namespace H0710ASK.Tests
{
    // The shared print-range dialog, driven inside the program as it runs.
    public class DialogTests
    {
        static void Start()
        {
            TestDb.Reset();
            TestApp.Settings();
            File.Delete(TestApp.DefinitionFile);
        }

        /// <summary>
        /// Reads a message's text from MSG so the footer can be compared with it.
        /// </summary>
        static string Msg(int no) => (string)TestDb.Scalar("SELECT MSG_1 FROM MSG WHERE MSG_NO = @p0", no);

        static string[] Footer(mFrmプリント範囲 dlg) => dlg.CntFP.Controls.OfType<Button>().Select(b => b.Text).ToArray();

        // Sets the flag (third field) of the named items in the written screen definition.
        static void Definition(params (string item, string flag)[] flags)
        {
            TestApp.Run(dlg => { });
            var sjis = Encoding.GetEncoding("Shift_JIS");
            string xml = File.ReadAllText(TestApp.DefinitionFile, sjis);
            foreach (var (item, flag) in flags)
            {
                // Group 1 keeps the item tag and its first two comma-separated fields, so only the
                // digits of the third field are replaced.
                xml = Regex.Replace(xml, "(<Xml" + item + ">[^,]*,[^,]*,)[0-9]+", "${1}" + flag);
            }
            // Written back in Shift_JIS, the encoding it was read in.
            File.WriteAllText(TestApp.DefinitionFile, xml, sjis);
        }

        [Fact]
        public void DefaultDefinitionShowsItemsGroupsHeaderAndFooter()
        {
            Start();
            TestApp.Run(dlg =>
            {
                // Store 1 to 1, today's date, 部門 0 to 9999 and the アイテム order are the defaults.
                // Operator 1 appears as 00001 in header slot 8.
                Assert.Equal(new[] { "1", "1" }, new[] { dlg.txt店舗From.Text, dlg.txt店舗To.Text });
                Assert.Equal(DateTime.Today.ToString("yyyy/MM/dd"), dlg.txt日付From.Text);
                Assert.True(dlg.txt店舗To.Visible && dlg.txt日付From.Visible && !dlg.txt日付To.Visible && dlg.txt部門To.Visible && dlg.txtメーカーTo.Visible);
                Assert.False(dlg.txt大分類From.Visible || dlg.txt品番From.Visible);
                Assert.Equal(new[] { "0", "9999" }, new[] { dlg.txt部門From.Text, dlg.txt部門To.Text });
                Assert.Equal(new[] { "差異０は対象外", "在庫管理対象外は除く" }, new[] { dlg.chk1_1.Text, dlg.chk1_2.Text });
                Assert.True(dlg.chk1_2.Visible && !dlg.chk1_3.Visible && !dlg.chk2_1.Visible && !dlg.rbn2_1.Visible);
                Assert.Equal(new[] { "棚番号", "アイテム", "ブランド" }, new[] { dlg.rbn1_1.Text, dlg.rbn1_2.Text, dlg.rbn1_3.Text });
                Assert.True(dlg.rbn1_2.Checked && dlg.rbn3_1.Checked);
                Assert.Equal("00001", dlg.CntHP.mcntHP_NAME[8]);
                Assert.Equal(1, dlg.glngIni担当者);
                // Twelve footer slots, blank where a key has no job; with Shift the labels switch
                // to the shifted set.
                Assert.Equal(new[] { "F1\n終了", "", "F3\n中止", "", "F5\n表示", "F6\n即印字", "F7\nＰＤＦ", "F8\nＣＳＶ", "", "", "", "" }, Footer(dlg));
                dlg.CntFP.cntsubFP_Shift(true);
                Assert.Equal(new[] { "F1\n担当者", "", "", "", "F5\n設定" }, Footer(dlg).Take(5));
                dlg.CntFP.cntsubFP_Shift(false);
            });
        }

        [Fact]
        public void KeysAndFooterButtonsReachOutOnlyWhereFkeyIsOn()
        {
            Start();
            var got = new List<int>();
            string msg = null;
            TestApp.Run(dlg =>
            {
                // fncFkey_No maps F1 to F12 onto 1 to 12 and adds 12 with Shift (Shift+F5 = 17),
                // while Enter and Ctrl+F5 give 0.
                Assert.Equal(new[] { 1, 5, 8, 12, 13, 17, 0, 0 }, new[] { Keys.F1, Keys.F5, Keys.F8, Keys.F12, Keys.Shift | Keys.F1,
                    Keys.Shift | Keys.F5, Keys.Enter, Keys.Control | Keys.F5 }.Select(mFrmプリント範囲.fncFkey_No));
                dlg.Frmプリント範囲_Out += got.Add;
                dlg.mblnERR_On = true;          // the host's jobs stop at their condition check
                // Of these only 5 to 8 reach the Out event. 2, 9 and 12 have blank footer slots,
                // 14 has a blank shifted slot, and none of them is raised.
                foreach (int n in new[] { 5, 6, 7, 8, 2, 9, 12, 14 })
                {
                    dlg.subFkey_Click(n);
                }
                // With the error flag on, the footer shows message 17.
                msg = dlg.CntFP.mcntFPstrMsg;
                // Fkey[6] false keeps F6 from being raised. Clicking the F8 button raises 8, just
                // as the key does.
                dlg.Fkey[6] = false;
                dlg.subFkey_Click(6);
                dlg.CntFP.Controls.OfType<Button>().First(b => b.Text.StartsWith("F8")).PerformClick();
                // 17 opens the settings form, which the callback closes. F1 raises 1 and hides the
                // dialog.
                dlg.subFkey_Click(17);
                dlg.subFkey_Click(1);
                Assert.False(dlg.Visible);
            }, f => { if (f is FrmH0710ASK_設定) f.Close(); return f is FrmH0710ASK_設定; });
            Assert.Equal(new[] { 5, 6, 7, 8, 8, 17, 1 }, got);
            Assert.Equal(Msg(17), msg);
        }

        [Fact]
        public void BadEntryShowsItsMessageAndStopsF5UntilMended()
        {
            Start();
            var forms = new List<Form>();
            TestApp.Run(dlg =>
            {
                // Focus moves on after typing so that the entry's validation runs.
                void Enter(TextBox txt, string text, TextBox next) { txt.Focus(); txt.Text = text; next.Focus(); }

                Enter(dlg.txt部門From, "abc", dlg.txt部門To);
                Assert.True(dlg.mblnERR_On);
                Assert.Equal(dlg.gudt項目Data[6].mstrMemo1.Trim(), dlg.CntFP.mcntFPstrMsg);
                // F5 is refused while an entry is in error: message 17 appears and no form opens.
                dlg.subFkey_Click(5);
                Assert.Equal(Msg(17), dlg.CntFP.mcntFPstrMsg);
                Enter(dlg.txt部門From, "12", dlg.txt部門To);
                Assert.False(dlg.mblnERR_On);
                Assert.Equal("", dlg.CntFP.mcntFPstrMsg);

                // February 2024 has no 30th day.
                Enter(dlg.txt日付From, "2024/02/30", dlg.txt部門From);
                Assert.True(dlg.mblnERR_On);
                Assert.Equal(dlg.gudt項目Data[3].mstrMemo1.Trim(), dlg.CntFP.mcntFPstrMsg);
                // Eight digits are accepted and reformatted with slashes.
                Enter(dlg.txt日付From, "20240228", dlg.txt部門From);
                Assert.Equal("2024/02/28", dlg.txt日付From.Text);
                Assert.Equal("2024/02/28", dlg.txt日付To.Text);      // the hidden To follows From
                Assert.False(dlg.mblnERR_On);

                Enter(dlg.txt店舗From, "0", dlg.txt日付From);       // below NnsMinValue 1: the host's NnsMsg
                Assert.Equal("入力は,1-99999です。", dlg.CntFP.mcntFPstrMsg);
                Enter(dlg.txt店舗From, "3", dlg.txt日付From);
                Assert.False(dlg.mblnERR_On);
            }, f => { forms.Add(f); return false; });
            // No form was opened and no message box was shown in all of this.
            Assert.Empty(forms);
            Assert.Empty(TestApp.Messages);
        }

        [Fact]
        public void F3PutsEntriesBackAndFocusesWhereTheHostSays()
        {
            Start();
            TestApp.Run(dlg =>
            {
                dlg.txt部門To.Focus();
                dlg.txt部門To.Text = "x";
                dlg.txtメーカーFrom.Focus();
                dlg.txt店舗From.Text = "5";
                dlg.txt店舗To.Text = "6";
                dlg.rbn1_3.Checked = true;
                dlg.chk1_1.Checked = true;
                // F3 puts back the defaults, clears the error flag and the message, and focuses
                // the first store entry.
                dlg.subFkey_Click(3);
                Assert.Equal(new[] { "1", "1", "9999", "0" }, new[] { dlg.txt店舗From.Text, dlg.txt店舗To.Text, dlg.txt部門To.Text, dlg.txtメーカーFrom.Text });
                Assert.True(dlg.rbn1_2.Checked && !dlg.rbn1_3.Checked && !dlg.chk1_1.Checked);
                Assert.False(dlg.mblnERR_On);
                Assert.Equal("", dlg.CntFP.mcntFPstrMsg);
                Assert.Same(dlg.txt店舗From, dlg.ActiveControl);

                // With Fkey[3] off, F3 changes nothing.
                dlg.Fkey[3] = false;
                dlg.txt店舗From.Text = "5";
                dlg.subFkey_Click(3);
                Assert.Equal("5", dlg.txt店舗From.Text);
            });
        }

        [Fact]
        public void OperatorChangeTakesOnlyCodesInTanto()
        {
            Start();
            TestDb.Exec("INSERT INTO TANTO (KAISYA, TANTO, NM) VALUES (1, 7, '山田')");
            // Answers given in turn to the operator form: 8, which is not in TANTO, then 7.
            var codes = new Queue<string>(new[] { "8", "7" });
            TestApp.Run(dlg =>
            {
                // Shift+F1 opens the operator form. Code 8 is refused, the operator stays 1 and
                // the footer message names 8.
                dlg.subFkey_Click(13);
                Assert.Equal(1, dlg.glngIni担当者);
                Assert.Equal("00001", dlg.CntHP.mcntHP_NAME[8]);
                Assert.Contains("8", dlg.CntFP.mcntFPstrMsg);
                dlg.subFkey_Click(13);
                Assert.Equal(7, dlg.glngIni担当者);
                Assert.Equal("00007", dlg.CntHP.mcntHP_NAME[8]);
                dlg.subFkey_Click(1);
            }, f =>
            {
                // Answers only while the form is still open (DialogResult None).
                if (f is Frm担当者入力 frm && frm.DialogResult == DialogResult.None)
                {
                    frm.txt担当者.Text = codes.Dequeue();
                    frm.btnOK.PerformClick();
                }
                return f is Frm担当者入力;
            });
            // A fresh settings object on the program's folder shows that 00007 was saved.
            var db = new clsCommDB { mstrPATH = TestApp.Dir };
            Assert.True(db.pfc共通開始());
            Assert.Equal("00007", db.Xml初期設定.Xml担当者);
        }

        [Fact]
        public void SwitchedOnItemsAndTickedListsReachTheAggregation()
        {
            Start();
            // Three stores fill the store list, and the two SNAME entries under 7 become the 季節
            // list.
            TestDb.Exec("INSERT INTO TENPO (KAISYA, TENPO, NM) VALUES (1, 1, '本店'), (1, 2, '二号店'), (1, 3, '三号店')");
            TestDb.Exec("INSERT INTO SNAME (KAISYA, MAIN, SUB, NM) VALUES (1, 7, 1, '春'), (1, 7, 2, '夏')");
            Frm集計明細 agg = null;
            try
            {
                // 0010 makes an item a selection list and 0001 a from–to range, as the visibility
                // checks below show.
                Definition(("店舗", "0010"), ("大分類", "0001"), ("品番", "0001"), ("季節", "0010"));
                TestApp.Run(dlg =>
                {
                    Assert.False(dlg.txt店舗From.Visible || dlg.txt季節From.Visible);
                    Assert.True(dlg.txt大分類From.Visible && dlg.txt大分類To.Visible && dlg.txt品番to.Visible);
                    Assert.Equal(new[] { "", "zzzzzzzzzzzzzzz" }, new[] { dlg.txt品番From.Text, dlg.txt品番to.Text });
                    Assert.Equal(3, dlg.gFrm店舗選択.mintTenpo_Max);
                    // Opens the store list. The callback unticks the second entry, store 2, and
                    // presses OK.
                    dlg.sub選択画面_Show(1);
                    dlg.txt大分類From.Text = "3";
                    dlg.txt大分類To.Text = "5";
                    dlg.txt品番From.Text = "A100";
                    dlg.txt品番to.Text = "A199";
                    dlg.subFkey_Click(5);
                    // The reference is kept so its parameters can be checked after the program
                    // ends.
                    agg = ModH0710ASK_Main.gFrm集計明細;
                }, f =>
                {
                    if (f is Frm店舗選択 sel && sel.DialogResult == DialogResult.None)
                    {
                        sel.lst選択.SetItemChecked(1, false);
                        sel.btnOK.PerformClick();
                    }
                    return f is Frm店舗選択;
                });
            }
            finally
            {
                // The edited definition is removed even on failure, so later tests start from the
                // default.
                File.Delete(TestApp.DefinitionFile);
            }
            Assert.True(agg.mblnTenpoFree && agg.gPara基本[3].blnWhereFlag);
            // Stores 1 and 3 stay ticked, and the untouched 季節 list passes both of its entries.
            Assert.Equal(new[] { 1, 3 }, agg.mudtTENPO_SET);
            Assert.True(agg.mblnKisetuFree);
            Assert.Equal(new[] { 1, 2 }, agg.mudtKISETU_SET);
            Assert.True(agg.gPara基本[4].blnWhereFlag);
            Assert.Equal(new[] { 3L, 5L }, new[] { agg.gPara基本[4].lngFrom, agg.gPara基本[4].lngTo });
            Assert.Equal(new[] { "A100", "A199" }, new[] { agg.gstrHINBANFrom, agg.gstrHINBANTo });
        }
    }
}
