/*
 * Shows a small dialog with two drop-down lists for the inventory settings, kept in SNAME under
 * MAIN 999 as SUB 11 and SUB 12. On Load each list is filled from the company's stored VALUE1
 * through the shared gobjSNAME lookup. OK writes both values back, updating the existing row or
 * inserting one when none exists, and then copies them into ModH0710ASK_Main.gintIni棚卸Type and
 * gintIni棚卸補正 so the running program uses the new values at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;

namespace H0710ASK
{
    // 棚卸差異表の設定（SNAME 999: 11 棚卸Type、12 棚卸補正）
    public class FrmH0710ASK_設定 : Form
    {
        public ComboBox cmb棚卸Type = new ComboBox();
        public ComboBox cmb棚卸補正 = new ComboBox();
        public Button btnOK = new Button();
        public Button btnCancel = new Button();

        public FrmH0710ASK_設定()
        {
            this.Text = "棚卸差異表 設定";
            this.ClientSize = new Size(420, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            this.Controls.Add(new Label { Text = "棚卸Type", Location = new Point(20, 23), AutoSize = true });
            // DropDownList allows only the listed items, so the selected index is the value that
            // gets stored (the "0:" and "1:" prefixes match the index).
            cmb棚卸Type.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb棚卸Type.Items.AddRange(new object[] { "0:通常", "1:委託商品を除く" });
            cmb棚卸Type.SetBounds(120, 20, 280, 24);
            this.Controls.Add(new Label { Text = "棚卸補正", Location = new Point(20, 63), AutoSize = true });
            cmb棚卸補正.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb棚卸補正.Items.AddRange(new object[] { "0:補正しない", "1:当日の移動・仕入・売上で補正", "2:当日の売上で補正" });
            cmb棚卸補正.SetBounds(120, 60, 280, 24);

            btnOK.Text = "ＯＫ";
            btnOK.SetBounds(200, 105, 95, 30);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "キャンセル";
            btnCancel.SetBounds(305, 105, 95, 30);
            // Cancel closes the dialog through its DialogResult without saving, so the stored rows
            // and the globals keep their old values.
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { cmb棚卸Type, cmb棚卸補正, btnOK, btnCancel });
            // Enter runs btnOK_Click. The dialog closes only because that handler sets
            // DialogResult.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;

            Load += FrmH0710ASK_設定_Load;
        }

        // 現在の設定値を表示
        private void FrmH0710ASK_設定_Load(object sender, EventArgs e)
        {
            // A stored value above the last option is shown as the last option. For example, a
            // 棚卸補正 value of 3 gives Math.Min(3, 2) = 2.
            cmb棚卸Type.SelectedIndex = Math.Min(fnc設定_Get(11), 1);
            cmb棚卸補正.SelectedIndex = Math.Min(fnc設定_Get(12), 2);
        }

        // 保存
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both rows are saved before the globals change. If a save throws, the globals are
            // untouched and the dialog stays open.
            sub設定_Save(11, "棚卸Type", cmb棚卸Type.SelectedIndex);
            sub設定_Save(12, "棚卸補正", cmb棚卸補正.SelectedIndex);
            ModH0710ASK_Main.gintIni棚卸Type = cmb棚卸Type.SelectedIndex;
            ModH0710ASK_Main.gintIni棚卸補正 = cmb棚卸補正.SelectedIndex;
            this.DialogResult = DialogResult.OK;
        }

        private int fnc設定_Get(long lngSub)
        {
            // Uses the program-wide SNAME object. The key goes into its first record, the result
            // is read back from that same record, and whatever the record held before is
            // overwritten.
            var objSNAME = ModH0710ASK_Main.gobjSNAME;
            objSNAME.mudtSNAME[0].mintKAISYA = ModH0710ASK_Main.gintIni会社;
            objSNAME.mudtSNAME[0].mintMAIN = 999;
            objSNAME.mudtSNAME[0].mlngSUB = lngSub;
            // When no row is found the value is 0, the first option. Convert.ToInt32 rounds a
            // fractional VALUE1 to the nearest integer.
            return objSNAME.fncその他名_get() ? Convert.ToInt32(objSNAME.mudtSNAME[0].mdecVALUE1) : 0;
        }

        // 行があれば更新、無ければ追加
        private void sub設定_Save(long lngSub, string strNM, int intValue)
        {
            // Runs on the shared connection held by gobjCommDB, which must already be open.
            var cnn = ModH0710ASK_Main.gobjCommDB.mcnnMate;
            using (var cmd = new NpgsqlCommand("UPDATE SNAME SET VALUE1 = @v WHERE KAISYA = @k AND MAIN = 999 AND SUB = @s", cnn))
            {
                cmd.Parameters.AddWithValue("v", (decimal)intValue);
                cmd.Parameters.AddWithValue("k", ModH0710ASK_Main.gintIni会社);
                cmd.Parameters.AddWithValue("s", lngSub);
                // A count of zero means no row matched the company, MAIN 999 and SUB, so the code
                // falls through to the insert.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    return;
                }
                // The same command is reused, so @v, @k and @s stay bound and only the name
                // parameter is added.
                cmd.CommandText = "INSERT INTO SNAME (KAISYA, MAIN, SUB, NM, VALUE1) VALUES (@k, 999, @s, @n, @v)";
                cmd.Parameters.AddWithValue("n", strNM);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
