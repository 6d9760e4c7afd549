/*
 * Provides a base selection dialog that lists master codes and names as checkboxes, plus one
 * subclass per master. Each subclass supplies a title and a query and keeps its own array of code
 * and selected pairs. sub一覧_Set loads the list with every item checked and hands that state to the
 * subclass through subArray_Set. OK copies the checkboxes into the subclass array. Each time the
 * dialog is shown, the checkboxes are rebuilt from that array through fncSel_Get, so changes made
 * before Cancel are dropped. Index i means the same entry in the list, in mintCd and in the
 * subclass array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;

namespace Frmプリント範囲
{
    // 選択画面の共通部分：マスタのコードと名称をチェック付き一覧で選ぶ
    public class Frm選択 : Form
    {
        public CheckedListBox lst選択 = new CheckedListBox();
        public Button btnOK = new Button();

        private readonly string mstrSQL;
        /// <summary>
        /// Codes in list order. Their count is the number of list items after sub一覧_Set.
        /// </summary>
        private int[] mintCd = new int[0];
        /// <summary>
        /// The selection as it was at load time (all true). sub選択_Clear goes back to it.
        /// </summary>
        private bool[] mblnInit = new bool[0];

        // strSQL は コード, 名称 を返し、@k に会社を受ける
        protected Frm選択(string strTitle, string strSQL)
        {
            mstrSQL = strSQL;
            Text = strTitle;
            ClientSize = new Size(360, 420);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            lst選択.Location = new Point(10, 10);
            lst選択.Size = new Size(340, 360);
            // One click toggles the checkbox instead of only selecting the row.
            lst選択.CheckOnClick = true;
            Controls.Add(lst選択);

            var btn全選択 = new Button { Text = "全選択", Location = new Point(10, 382), Size = new Size(80, 28) };
            var btn全解除 = new Button { Text = "全解除", Location = new Point(96, 382), Size = new Size(80, 28) };
            var btnCancel = new Button { Text = "キャンセル", Location = new Point(270, 382), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            btnOK.Text = "ＯＫ";
            btnOK.Location = new Point(184, 382);
            btnOK.Size = new Size(80, 28);
            btn全選択.Click += (s, e) => sub全件_Check(true);
            btn全解除.Click += (s, e) => sub全件_Check(false);
            // The checks are copied before DialogResult is set, so the subclass arrays already
            // hold the confirmed choice when ShowDialog returns.
            btnOK.Click += (s, e) => { subSel_From_List(); DialogResult = DialogResult.OK; };
            Controls.AddRange(new Control[] { btn全選択, btn全解除, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // 表示のたびに確定済みの選択を一覧へ戻す（キャンセルは確定しない）
            Shown += (s, e) =>
            {
                // Loops over mintCd.Length and relies on the list having exactly one item per
                // code, which sub一覧_Set guarantees.
                for (int i = 0; i < mintCd.Length; i++)
                {
                    lst選択.SetItemChecked(i, fncSel_Get(i));
                }
            };
        }

        // 一覧の読込み（全件を選択した状態で始める）
        public void sub一覧_Set(NpgsqlConnection cnn, int intKaisya)
        {
            var lstCd = new List<int>();
            // A reload replaces the previous list completely. An empty result leaves zero items
            // and zero codes.
            lst選択.Items.Clear();
            using (var cmd = new NpgsqlCommand(mstrSQL, cnn))
            {
                cmd.Parameters.AddWithValue("k", intKaisya);
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // The code column must convert to int. A larger value throws here.
                        int intCd = Convert.ToInt32(dr.GetValue(0));
                        lstCd.Add(intCd);
                        // The code is right-aligned to nine characters before the name, so 12
                        // shows as seven spaces, "12", two spaces, then the name. The true
                        // argument starts the item checked.
                        lst選択.Items.Add(intCd.ToString().PadLeft(9) + "  " + Convert.ToString(dr.GetValue(1)), true);
                    }
                }
            }
            mintCd = lstCd.ToArray();
            mblnInit = new bool[mintCd.Length];
            for (int i = 0; i < mblnInit.Length; i++)
            {
                mblnInit[i] = true;
            }
            // Every load resets the subclass arrays to all selected, which drops any earlier
            // choice.
            subArray_Set(mintCd, mblnInit);
        }

        // 読込み時の選択に戻す
        public void sub選択_Clear()
        {
            // Only the subclass arrays are reset here. The checkboxes follow them the next time
            // the dialog is shown.
            subArray_Set(mintCd, mblnInit);
        }

        private void sub全件_Check(bool blnCheck)
        {
            // Changes only the checkboxes. Nothing is confirmed until OK.
            for (int i = 0; i < lst選択.Items.Count; i++)
            {
                lst選択.SetItemChecked(i, blnCheck);
            }
        }

        private void subSel_From_List()
        {
            var blnSel = new bool[mintCd.Length];
            for (int i = 0; i < blnSel.Length; i++)
            {
                blnSel[i] = lst選択.GetItemChecked(i);
            }
            subArray_Set(mintCd, blnSel);
        }

        // 各画面の配列へ：件数、コード、選択
        protected virtual void subArray_Set(int[] intCd, bool[] blnSel)
        {
        }

        /// <summary>
        /// The base returns false, so a form without an override shows every item unchecked.
        /// </summary>
        protected virtual bool fncSel_Get(int i)
        {
            return false;
        }

        /// <summary>
        /// Packs the parallel arrays into 選択_SET records. blnSel must be at least as long as intCd.
        /// </summary>
        protected static 選択_SET[] fnc選択_SET(int[] intCd, bool[] blnSel)
        {
            var udtSET = new 選択_SET[intCd.Length];
            for (int i = 0; i < intCd.Length; i++)
            {
                udtSET[i].intCd = intCd[i];
                udtSET[i].blnSEL = blnSel[i];
            }
            return udtSET;
        }
    }

    // 店舗選択画面
    public class Frm店舗選択 : Frm選択
    {
        /// <summary>
        /// One store entry: its code and whether it is checked.
        /// </summary>
        public struct TENPO_SET
        {
            public bool blnTSEL;
            public int intCd;
        }
        /// <summary>
        /// Always equal to the length of mudtTENPO_SET, because both are set together in
        /// subArray_Set.
        /// </summary>
        public int mintTenpo_Max;
        public TENPO_SET[] mudtTENPO_SET = new TENPO_SET[0];

        public Frm店舗選択() : base("店舗選択", "SELECT TENPO, NM FROM TENPO WHERE KAISYA = @k ORDER BY TENPO") { }

        protected override void subArray_Set(int[] intCd, bool[] blnSel)
        {
            mintTenpo_Max = intCd.Length;
            mudtTENPO_SET = new TENPO_SET[intCd.Length];
            for (int i = 0; i < intCd.Length; i++)
            {
                mudtTENPO_SET[i].intCd = intCd[i];
                mudtTENPO_SET[i].blnTSEL = blnSel[i];
            }
        }

        /// <summary>
        /// i must be below mintTenpo_Max. The Shown handler only passes indexes of loaded codes.
        /// </summary>
        protected override bool fncSel_Get(int i) => mudtTENPO_SET[i].blnTSEL;
    }

    // 部門選択画面
    public class Frm部門選択 : Frm選択
    {
        public struct BUMON_SET
        {
            public bool blnBSEL;
            public int intCd;
        }
        public int mintBumon_Max;
        public BUMON_SET[] mudtBUMON_SET = new BUMON_SET[0];

        /// <summary>
        /// Lists BUMON rows even though the title reads アイテム選択.
        /// </summary>
        public Frm部門選択() : base("アイテム選択", "SELECT BUMON, NM FROM BUMON WHERE KAISYA = @k ORDER BY BUMON") { }

        protected override void subArray_Set(int[] intCd, bool[] blnSel)
        {
            mintBumon_Max = intCd.Length;
            mudtBUMON_SET = new BUMON_SET[intCd.Length];
            for (int i = 0; i < intCd.Length; i++)
            {
                mudtBUMON_SET[i].intCd = intCd[i];
                mudtBUMON_SET[i].blnBSEL = blnSel[i];
            }
        }

        protected override bool fncSel_Get(int i) => mudtBUMON_SET[i].blnBSEL;
    }

    // 選択行
    public struct 選択_SET
    {
        /// <summary>
        /// Shared record shape for the supplier, maker and season forms.
        /// </summary>
        public bool blnSEL;
        public int intCd;
    }

    // 仕入先選択画面
    public class Frm仕入選択 : Frm選択
    {
        public int mintSiire_Max;
        public 選択_SET[] mudtSiire_SET = new 選択_SET[0];

        public Frm仕入選択() : base("仕入先選択", "SELECT SIIRE, NM FROM SIIRE WHERE KAISYA = @k ORDER BY SIIRE") { }

        protected override void subArray_Set(int[] intCd, bool[] blnSel)
        {
            mintSiire_Max = intCd.Length;
            // Replaces the whole array on every call, so earlier selections are never merged in.
            mudtSiire_SET = fnc選択_SET(intCd, blnSel);
        }

        protected override bool fncSel_Get(int i) => mudtSiire_SET[i].blnSEL;
    }

    // メーカー選択画面
    public class Frmメーカー選択 : Frm選択
    {
        public int mintmaker_Max;
        public 選択_SET[] mudtmaker_SET = new 選択_SET[0];

        /// <summary>
        /// Lists MAKER rows under the title ブランド選択.
        /// </summary>
        public Frmメーカー選択() : base("ブランド選択", "SELECT MAKER, NM FROM MAKER WHERE KAISYA = @k ORDER BY MAKER") { }

        protected override void subArray_Set(int[] intCd, bool[] blnSel)
        {
            mintmaker_Max = intCd.Length;
            mudtmaker_SET = fnc選択_SET(intCd, blnSel);
        }

        protected override bool fncSel_Get(int i) => mudtmaker_SET[i].blnSEL;
    }

    // 季節選択画面：季節名は その他名称（SNAME）の MAIN 7、SUB が季節コード
    // （カラー MAIN 8、サイズ MAIN 6 に並べて 7 を季節に当てる）
    public class Frm季節選択 : Frm選択
    {
        public int mintKisetu_Max;
        public 選択_SET[] mudtKISETU_SET = new 選択_SET[0];

        /// <summary>
        /// SUB is read as column 0, so it serves as the code.
        /// </summary>
        public Frm季節選択() : base("季節選択", "SELECT SUB, NM FROM SNAME WHERE KAISYA = @k AND MAIN = 7 ORDER BY SUB") { }

        protected override void subArray_Set(int[] intCd, bool[] blnSel)
        {
            mintKisetu_Max = intCd.Length;
            mudtKISETU_SET = fnc選択_SET(intCd, blnSel);
        }

        protected override bool fncSel_Get(int i) => mudtKISETU_SET[i].blnSEL;
    }
}
