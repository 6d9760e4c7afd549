/*
 * Covers program start and the settings files. F1 must write the screen definition and save the
 * operator and CSV folder, and the dialog must show its title and header texts. A broken
 * definition must raise a message. clsCommDB is also tested on its own for reading, writing and
 * opening the database. TestApp supplies the program folder, the definition file and the collected
 * messages.
 */
using System.IO;
using Xunit;

namespace H0710ASK.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheDialogAndF1SavesOperatorAndLastCsvFolder()
        {
            TestDb.Reset();
            TestDb.Exec("INSERT INTO TANTO (KAISYA, TANTO, NM) VALUES (1, 42, '山田')");
            TestApp.Settings(db => db.Xml初期設定.XmlCSV_WRITE_PATHLast = "/tmp");
            // Deleted first, so its presence at the end proves F1 wrote it.
            File.Delete(TestApp.DefinitionFile);
            string title = null, header = null, store = null;
            TestApp.Run(dlg =>
            {
                title = dlg.Text;
                header = dlg.CntHP.mcntHP_NAME[0];
                store = dlg.CntHP.mcntHP_NAME[4];
                // These differ from the seeded values, so the saved settings can only come from
                // F1.
                dlg.glngIni担当者 = 42;
                ModH0710ASK_Main.gstrIniCSV_WRITE_PATHLast = "/var/tmp";
                dlg.subFkey_Click(1);
            });
            Assert.Equal("H0710ASK棚卸差異表", title);
            Assert.Equal("棚卸差異表(更新前)", header);
            Assert.Equal("1", store);
            Assert.True(File.Exists(TestApp.DefinitionFile));
            // A separate clsCommDB rereads the settings from disk, proving they were written and
            // not just held in memory.
            var db2 = new clsCommDB { mstrPATH = TestApp.Dir };
            Assert.True(db2.pfc共通開始());
            // Operator 42 is saved zero-padded to five digits.
            Assert.Equal("00042", db2.Xml初期設定.Xml担当者);
            Assert.Equal("/var/tmp", db2.Xml初期設定.XmlCSV_WRITE_PATHLast);
        }

        [Fact]
        public void BrokenScreenDefinitionShowsMessage90()
        {
            TestDb.Reset();
            TestApp.Settings();
            File.WriteAllText(TestApp.DefinitionFile, "<broken");
            try
            {
                // The dialog is not expected to appear, since loading stops at the broken file.
                // finally removes the file even if Run throws, so later tests start without it.
                TestApp.Run(dlg => { }, shown: false);
            }
            finally
            {
                File.Delete(TestApp.DefinitionFile);
            }
            Assert.Contains("画面定義ファイルの読込みでエラーが発生しました。", TestApp.Messages);
        }

        [Fact]
        public void SettingsFileReadWriteAndMessages()
        {
            var dir = Path.Combine(Path.GetTempPath(), "h0710ask-ini");
            Directory.CreateDirectory(Path.Combine(dir, "INI"));
            File.Delete(Path.Combine(dir, "INI", "初期設定.Xml"));
            var db = new clsCommDB { mstrPATH = dir };
            // Without INI\初期設定.Xml under mstrPATH, the start fails.
            Assert.False(db.pfc共通開始());

            File.Copy(Path.Combine(TestApp.Dir, "INI", "初期設定.Xml"), Path.Combine(dir, "INI", "初期設定.Xml"));
            Assert.True(db.pfc共通開始());
            db.Xml初期設定.Xml端末名称 = "レジ２";
            // psb共通終了 writes the changed terminal name back, which the new instance then reads.
            db.psb共通終了();
            var again = new clsCommDB { mstrPATH = dir };
            Assert.True(again.pfc共通開始());
            Assert.Equal("レジ２", again.Xml初期設定.Xml端末名称);

            again.Xml初期設定.Xmlオラクル = "Host=localhost;Port=1;Database=none;Timeout=2";
            // An unreachable port with a short timeout makes the open fail instead of hang.
            Assert.False(again.pfcDBOpen());
            again.Xml初期設定.Xmlオラクル = TestDb.Conn;
            Assert.True(again.pfcDBOpen());
            // 15,15 finds its text in mstrMsg_1, while 1,14 finds none and returns false.
            Assert.True(again.FncGET_MSG(15, 15));
            Assert.Equal("該当するデータがありません。", again.mstrMsg_1);
            Assert.False(again.FncGET_MSG(1, 14));
            // Closed here because this test opened the connection itself, outside TestApp.
            again.mcnnMate.Close();
        }
    }
}
