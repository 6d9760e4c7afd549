/*
 * Runs the program's F8 CSV export for one stocked product and reads the written file back in
 * Shift_JIS. RunF8 applies the settings, enters the stock-take date, answers the file dialog with
 * the given path (null cancels) and presses F8, then records the footer message. The tests check
 * the file's layout and values and the message of each failure path.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace H0710ASK.Tests
{
    public class CsvTests
    {
        /// <summary>
        /// All output goes to one folder under the temp path, created by Data.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "h0710ask-csv");

        // Store 1 本店, product 1001: 10 bought before the stock-take date, 8 counted on it.
        private static void Data()
        {
            TestDb.Reset();
            TestDb.Exec("INSERT INTO TENPO (KAISYA, TENPO, NM) VALUES (1, 1, '本店')");
            TestDb.Exec("INSERT INTO SYOHN (KAISYA, TENPO, CD, NM, UKIN, DKIN, BUMON, MAKER, TANABAN, SSDATE, HINBAN) " +
                        "VALUES (1, 0, 1001, 'シャツ', 1000, 600, 10, 100, 5, 20261101, 'A-1')");
            // Bought 10 at 6000 on 2026/11/20, before the 2026/12/01 date that RunF8 enters, and
            // counted 8 on that date.
            TestDb.Exec("INSERT INTO MEISAI (KAISYA, TENPO, SYOHN, DENDATE, SYUBETU, KOSU, DKEI) VALUES (1, 1, 1001, 20261120, 1, 10, 6000)");
            TestDb.Exec("INSERT INTO TANA (KAISYA, TENPO, SYOHN, TANA_DATE, TANA, KOSU) VALUES (1, 1, 1001, 20261201, 5, 8)");
            Directory.CreateDirectory(Folder);
        }

        /// <summary>
        /// Static, so that after the run a test can check where the file dialog opened.
        /// </summary>
        private static FileAnswer Dialog;

        private static string[] RunF8(string answer, Action<clsCommDB> settings = null)
        {
            TestApp.Settings(settings);
            string msg = null;
            TestApp.Run(dlg =>
            {
                dlg.txt日付From.Text = "2026/12/01";
                Dialog = TestApp.AnswerFileDialog(answer);
                dlg.subFkey_Click(8);
                msg = dlg.CntFP.mcntFPstrMsg;
            });
            TestApp.Messages.Add(msg);
            // Null when the answer is null or names no existing file, such as a directory.
            return answer != null && File.Exists(answer) ? File.ReadAllLines(answer, Encoding.GetEncoding("Shift_JIS")) : null;
        }

        [Fact]
        public void F8WritesTitleHeadingsAndRowsInShiftJis()
        {
            Data();
            var file = Path.Combine(Folder, "out.csv");
            File.Delete(file);
            // With CSV_WRITE_Last 0 the dialog does not start in the last folder and opens in
            // /tmp.
            var lines = RunF8(file, db => db.Xml初期設定.XmlCSV_WRITE_Last = "0");
            Assert.Equal("/tmp", Dialog.InitialDirectory);
            Assert.Equal("ＣＳＶ書出しが完了しました。", TestApp.Messages.Last());
            Assert.Equal("棚卸差異表(更新前)(H0710ASK)", lines[0]);
            Assert.Equal("店舗,店舗名称,商品コード,商品名称,アイテム,ブランド,品番,カラー,サイズ,季節,委託,棚番号,売価,原価," +
                         "前回棚卸,仕入,移動,売上,帳簿数,棚卸数,差異,差異原価,", lines[1]);
            // Fields follow the headings: 0 store to 13 原価, then from 14 the eight quantities and
            // the difference cost.
            var f = lines[2].Split(',');
            Assert.Equal(new[] { "1", "本店", "1001", "シャツ", "10", "100", "A-1" }, f.Take(7));
            Assert.Equal("5", f[11]);
            decimal[] n = f.Skip(14).Take(8).Select(decimal.Parse).ToArray();
            // Opening 0, bought 10, book 10, counted 8, difference 8 - 10 = -2, valued at cost 600
            // as -1200.
            Assert.Equal(new decimal[] { 0, 10, 0, 0, 10, 8, -2, -1200 }, n);
            // Title, headings and the one product row, with no total line.
            Assert.Equal(3, lines.Length);
        }

        [Fact]
        public void F8StatusPathsAndHiddenCost()
        {
            Data();
            // cancelled: message 21, nothing written
            Assert.Null(RunF8(null));
            Assert.Equal("処理を中止しました。", TestApp.Messages.Last());
            // a folder that does not exist: message 23
            Assert.Null(RunF8("/nonexistent-folder/out.csv"));
            Assert.Equal("ＣＳＶの出力先フォルダが正しくありません。", TestApp.Messages.Last());
            // a file that cannot be written: message 20
            var dir = Path.Combine(Folder, "taken.csv");
            Directory.CreateDirectory(dir);
            // A directory of that name cannot be opened as a file.
            RunF8(dir);
            // Matched anywhere in the recorded messages, not only as the last one.
            Assert.Contains("書出しでエラーが発生しました。", TestApp.Messages);
            // cost hidden (下代表示 0): 原価 and 差異原価 empty, the dialog starts in the last folder
            var file = Path.Combine(Folder, "nocost.csv");
            var lines = RunF8(file, db =>
            {
                db.Xml初期設定.Xml下代表示 = "0";
                db.Xml初期設定.XmlCSV_WRITE_Last = "1";
                db.Xml初期設定.XmlCSV_WRITE_PATHLast = Folder;
            });
            Assert.Equal(Folder, Dialog.InitialDirectory);
            var f = lines[2].Split(',');
            Assert.Equal("", f[13]);
            Assert.Equal("", f[21]);
            // 売価 is still written: 1000, from UKIN.
            Assert.Equal("1000", decimal.Parse(f[12]).ToString("0"));
        }
    }
}
