/*
 * Checks the settings form opened by key code 17 on the dialog. OK stores the chosen 棚卸補正 index in
 * SNAME row SUB 12, and the next fetch counts with it; Cancel stores nothing. Each test seeds the
 * database, runs the program through TestApp, and answers the settings form from the form
 * callback.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace H0710ASK.Tests
{
    public class SettingsTests
    {
        // Shift+F5 opens the settings form; OK saves (update, or insert where the row is missing)
        // and the next fetch counts with the new correction.
        [Fact]
        public void ShiftF5SavesCorrectionAndNextFetchUsesIt()
        {
            TestDb.Reset();
            // Removing the SUB 12 row makes OK take the insert path rather than the update.
            TestDb.Exec("DELETE FROM SNAME WHERE KAISYA = 1 AND MAIN = 999 AND SUB = 12");
            // The SUB 11 value 1 is what the form must show as 棚卸Type index 1, and it must survive
            // the save unchanged.
            TestDb.Exec("UPDATE SNAME SET VALUE1 = 1 WHERE KAISYA = 1 AND MAIN = 999 AND SUB = 11");
            TestDb.Exec("INSERT INTO SYOHN (KAISYA, TENPO, CD, NM, DKIN) VALUES (1, 0, 1001, 'シャツ', 100)");
            // The 2 pieces dated on the count day are what turn the counted 10 into 8 once
            // correction 2 is chosen.
            TestDb.Exec("INSERT INTO MEISAI (KAISYA, TENPO, SYOHN, DENDATE, SYUBETU, KOSU, DKEI) VALUES " +
                        "(1, 1, 1001, 20261120, 1, 10, 1000), (1, 1, 1001, 20261201, 11, 2, 200)");
            TestDb.Exec("INSERT INTO TANA (KAISYA, TENPO, SYOHN, TANA_DATE, KOSU) VALUES (1, 1, 1001, 20261201, 10)");
            TestApp.Settings();
            int shownType = -1, shownCorrection = -1;
            decimal before = 0, after = 0;
            TestApp.Run(dlg =>
            {
                dlg.txt日付From.Text = "2026/12/01";
                Assert.True(TestApp.Fetch());
                before = (decimal)ModH0710ASK_Main.gdtbMain.Rows[0]["TANA_KOSU"];
                // 17 opens the settings form. The callback below picks correction 2 and presses OK
                // before this call returns.
                dlg.subFkey_Click(17);
                Assert.Equal(2, ModH0710ASK_Main.gintIni棚卸補正);
                Assert.True(TestApp.Fetch());
                after = (decimal)ModH0710ASK_Main.gdtbMain.Rows[0]["TANA_KOSU"];
            }, f =>
            {
                if (!(f is FrmH0710ASK_設定 frm)) return false;
                shownType = frm.cmb棚卸Type.SelectedIndex;
                shownCorrection = frm.cmb棚卸補正.SelectedIndex;
                frm.cmb棚卸補正.SelectedIndex = 2;
                frm.btnOK.PerformClick();
                return true;
            });
            Assert.Equal(1, shownType);
            Assert.Equal(0, shownCorrection);
            Assert.Equal(10m, before);
            Assert.Equal(8m, after);
            // Read straight from the database, so the saved row is checked and not just the
            // global.
            Assert.Equal(2m, (decimal)TestDb.Scalar("SELECT VALUE1 FROM SNAME WHERE KAISYA = 1 AND MAIN = 999 AND SUB = 12"));
            Assert.Equal(1m, (decimal)TestDb.Scalar("SELECT VALUE1 FROM SNAME WHERE KAISYA = 1 AND MAIN = 999 AND SUB = 11"));
        }

        [Fact]
        public void CancelChangesNothing()
        {
            TestDb.Reset();
            TestApp.Settings();
            TestApp.Run(dlg => dlg.subFkey_Click(17), f =>
            {
                if (!(f is FrmH0710ASK_設定 frm)) return false;
                frm.cmb棚卸補正.SelectedIndex = 1;
                frm.btnCancel.PerformClick();
                return true;
            });
            // Reset leaves SUB 12 at 0, so 0 here shows that Cancel wrote nothing.
            Assert.Equal(0m, (decimal)TestDb.Scalar("SELECT VALUE1 FROM SNAME WHERE KAISYA = 1 AND MAIN = 999 AND SUB = 12"));
        }
    }
}
