/*
 * A generic print-range screen that is built at Load from definition arrays the caller fills after
 * construction. Each item number 1 to 27 maps to a From/To NnsTextBox pair or to a selection form.
 * Item flag 1 shows the boxes, and flags 10 and 11 show a button that opens the selection form.
 * The caller follows the screen through events: per-item Got, Lost, TxtIn and Txtchg; check and
 * radio changes; ShownGo after showing; Disp_New_Go after F3; and Out for the other function keys.
 * Which keys work depends on Fkey[1..24], pushed to the footer by subFkey_Function.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;
using H0710ASK;

namespace Frmプリント範囲
{
    // 共通プリント範囲画面
    public class mFrmプリント範囲 : Form
    {
        // コマンド項目
        public struct Command項目
        {
            public string mstrConnand;
        }

        // チェックボックス・ラジオボックス項目
        public struct チェックボックス項目
        {
            /// <summary>
            /// mintFlag 1 shows the group box. For each of the eight boxes, Flag shows it, X and Y
            /// place it inside the group box, the string is its caption and Chk is its starting
            /// state.
            /// </summary>
            public int mintFlag;
            public string mstrGbxNm;
            public int mintLocationX;
            public int mintLocationY;
            public int mintSizeWidth;
            public int mintSizeHeight;
            public bool mblnchkNm1Flag;
            public int mintchkNm1_X;
            public int mintchkNm1_Y;
            public string mstrchkNm1;
            public bool mblnchkNm1_Chk;
            public bool mblnchkNm2Flag;
            public int mintchkNm2_X;
            public int mintchkNm2_Y;
            public string mstrchkNm2;
            public bool mblnchkNm2_Chk;
            public bool mblnchkNm3Flag;
            public int mintchkNm3_X;
            public int mintchkNm3_Y;
            public string mstrchkNm3;
            public bool mblnchkNm3_Chk;
            public bool mblnchkNm4Flag;
            public int mintchkNm4_X;
            public int mintchkNm4_Y;
            public string mstrchkNm4;
            public bool mblnchkNm4_Chk;
            public bool mblnchkNm5Flag;
            public int mintchkNm5_X;
            public int mintchkNm5_Y;
            public string mstrchkNm5;
            public bool mblnchkNm5_Chk;
            public bool mblnchkNm6Flag;
            public int mintchkNm6_X;
            public int mintchkNm6_Y;
            public string mstrchkNm6;
            public bool mblnchkNm6_Chk;
            public bool mblnchkNm7Flag;
            public int mintchkNm7_X;
            public int mintchkNm7_Y;
            public string mstrchkNm7;
            public bool mblnchkNm7_Chk;
            public bool mblnchkNm8Flag;
            public int mintchkNm8_X;
            public int mintchkNm8_Y;
            public string mstrchkNm8;
            public bool mblnchkNm8_Chk;
        }

        // 入力項目
        public struct 項目
        {
            /// <summary>
            /// Fields read by the layout code: mintFlag, mintPosX/Y, mintIndex (tab order ×2),
            /// mintTabStop, mintNoteFlag (2 for a date), mintToTxtFlag (1 shows To),
            /// mlngInitFrom/To (starting values and range), mintNnsMaxByte, mstrInitFrom/To for
            /// item 16, and mstrMemo1 as the fallback error message.
            /// </summary>
            public string mstrName;
            public int mintFlag;
            public int mintKey;
            public int mintPosX;
            public int mintPosY;
            public int mintIndex;
            public int mintTabStop;
            public int mintHome;
            public int mintOrder;
            public int mintNoteFlag;
            public string mstrNoteContents;
            public int mintToTxtFlag;
            public string mstrInitFrom;
            public string mstrInitTo;
            public long mlngInitFrom;
            public long mlngInitTo;
            public int mintNnsMaxByte;
            public int mintCopyFlag;
            public string mstrMemo1;
            public string mstrMemo2;
        }

        // イベント
        public event Action Frmプリント範囲_ShownGo;
        public event Action Frmプリント範囲_Disp_New_Go;
        /// <summary>
        /// Out receives key numbers 1 to 24 except 3 and 13, which this form handles itself.
        /// </summary>
        public event Action<int> Frmプリント範囲_Out;
        public event Action<int> Frmプリント範囲_TxtIn;
        public event Action<int> Frmプリント範囲_Lost;
        public event Action<int> Frmプリント範囲_Got;
        public event Action<int> Frmプリント範囲_Txtchg;
        public event Action<int> Frmプリント範囲_Rbn1Chg;
        public event Action<int> Frmプリント範囲_Rbn2Chg;
        public event Action<int> Frmプリント範囲_Rbn3Chg;
        public event Action<int> Frmプリント範囲_Chk1Chg;
        public event Action<int> Frmプリント範囲_Chk2chg;

        public string mstr画面定義_File = "";
        public Command項目[] gudtCommandData;
        public チェックボックス項目[] gudtチェックボックス項目Data;
        public チェックボックス項目[] gudtラジオボックス項目Data;
        public 項目[] gudt項目Data;

        public cntHaedPanel86.cntHaedPanel CntHP = new cntHaedPanel86.cntHaedPanel();
        public cntFkeyPanel86.cntFkeyPanel CntFP = new cntFkeyPanel86.cntFkeyPanel();
        /// <summary>
        /// A key acts only while its entry is true. Index 0 is never used.
        /// </summary>
        public bool[] Fkey = new bool[25];
        /// <summary>
        /// This class only ever sets the flag (on F3); resetting it is left to the caller.
        /// </summary>
        public bool mblnChk_Cancel;
        public bool mblnERR_On;
        public bool gblnSNAME_Home_get;
        /// <summary>
        /// Read from header label 8 at layout and replaced when F13 changes the staff code.
        /// </summary>
        public long glngIni担当者;
        public NpgsqlConnection mcnnMate;
        public clsCommDB gobjCommDB;

        public NnsTextBox.NnsTextBox txt店舗From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt店舗To = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt日付From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt日付To = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt年月日From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt年月日To = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt大分類From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt大分類To = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt分類From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt分類To = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt部門From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt部門To = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt仕入先From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt仕入先To = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txtメーカーFrom = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txtメーカーTo = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txtクラスFrom = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txtクラスTo = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt商品From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt商品To = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt担当者From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt担当者To = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt委託From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt委託To = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txtレポートFrom = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txtレポートTo = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txtカラーFrom = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txtカラーTo = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txtサイズFrom = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txtサイズTo = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt季節From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt季節To = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt品番From = new NnsTextBox.NnsTextBox();
        public NnsTextBox.NnsTextBox txt品番to = new NnsTextBox.NnsTextBox();

        public RadioButton rbn1_1 = new RadioButton();
        public RadioButton rbn1_2 = new RadioButton();
        public RadioButton rbn1_3 = new RadioButton();
        public RadioButton rbn1_4 = new RadioButton();
        public RadioButton rbn1_5 = new RadioButton();
        public RadioButton rbn1_6 = new RadioButton();
        public RadioButton rbn1_7 = new RadioButton();
        public RadioButton rbn1_8 = new RadioButton();
        public RadioButton rbn2_1 = new RadioButton();
        public RadioButton rbn2_2 = new RadioButton();
        public RadioButton rbn2_3 = new RadioButton();
        public RadioButton rbn2_4 = new RadioButton();
        public RadioButton rbn2_5 = new RadioButton();
        public RadioButton rbn2_6 = new RadioButton();
        public RadioButton rbn2_7 = new RadioButton();
        public RadioButton rbn2_8 = new RadioButton();
        public RadioButton rbn3_1 = new RadioButton();
        public RadioButton rbn3_2 = new RadioButton();
        public RadioButton rbn3_3 = new RadioButton();
        public RadioButton rbn3_4 = new RadioButton();
        public RadioButton rbn3_5 = new RadioButton();
        public RadioButton rbn3_6 = new RadioButton();
        public RadioButton rbn3_7 = new RadioButton();
        public RadioButton rbn3_8 = new RadioButton();
        public CheckBox chk1_1 = new CheckBox();
        public CheckBox chk1_2 = new CheckBox();
        public CheckBox chk1_3 = new CheckBox();
        public CheckBox chk1_4 = new CheckBox();
        public CheckBox chk1_5 = new CheckBox();
        public CheckBox chk1_6 = new CheckBox();
        public CheckBox chk1_7 = new CheckBox();
        public CheckBox chk1_8 = new CheckBox();
        public CheckBox chk2_1 = new CheckBox();
        public CheckBox chk2_2 = new CheckBox();
        public CheckBox chk2_3 = new CheckBox();
        public CheckBox chk2_4 = new CheckBox();
        public CheckBox chk2_5 = new CheckBox();
        public CheckBox chk2_6 = new CheckBox();
        public CheckBox chk2_7 = new CheckBox();
        public CheckBox chk2_8 = new CheckBox();

        public Frm店舗選択 gFrm店舗選択 = new Frm店舗選択();
        public Frm部門選択 gFrm部門選択 = new Frm部門選択();
        public Frm仕入選択 gFrm仕入選択 = new Frm仕入選択();
        public Frmメーカー選択 gFrmメーカー選択 = new Frmメーカー選択();
        public Frm季節選択 gFrm季節選択 = new Frm季節選択();

        // 項目番号ごとのテキストボックス（From / To）
        private readonly NnsTextBox.NnsTextBox[] mtxtFrom = new NnsTextBox.NnsTextBox[28];
        private readonly NnsTextBox.NnsTextBox[] mtxtTo = new NnsTextBox.NnsTextBox[28];
        private readonly string[] mstrInitFrom = new string[28];
        private readonly string[] mstrInitTo = new string[28];
        /// <summary>
        /// Only items 1, 6, 7, 8 and 19 have a selection form.
        /// </summary>
        private readonly Frm選択[] mFrm選択 = new Frm選択[28];
        // ラジオ（群 1～3）とチェック（群 1～2）を 8 個ずつ並べたもの
        private readonly RadioButton[] mrbn全部;
        private readonly CheckBox[] mchk全部;
        /// <summary>
        /// Boxes whose last check failed. The footer message is cleared only when this list becomes
        /// empty.
        /// </summary>
        private readonly System.Collections.Generic.List<NnsTextBox.NnsTextBox> mlstErr = new System.Collections.Generic.List<NnsTextBox.NnsTextBox>();
        /// <summary>
        /// Keeps the layout from running twice, since Load would otherwise add every control again.
        /// </summary>
        private bool mblnLayout;
        /// <summary>
        /// While true, Enter and Leave run neither checks nor events.
        /// </summary>
        private bool mblnReFocus;
        /// <summary>
        /// The last box that got focus; focus returns here after a footer button is clicked.
        /// </summary>
        private NnsTextBox.NnsTextBox mtxtLast;

        public mFrmプリント範囲()
        {
            // These item numbers must match the indexes of gudt項目Data. Numbers 2, 10, 15 and 21 to
            // 27 have no boxes.
            subBox_Set(1, txt店舗From, txt店舗To);
            subBox_Set(3, txt日付From, txt日付To);
            subBox_Set(4, txt大分類From, txt大分類To);
            subBox_Set(5, txt分類From, txt分類To);
            subBox_Set(6, txt部門From, txt部門To);
            subBox_Set(7, txt仕入先From, txt仕入先To);
            subBox_Set(8, txtメーカーFrom, txtメーカーTo);
            subBox_Set(9, txt商品From, txt商品To);
            subBox_Set(11, txt担当者From, txt担当者To);
            subBox_Set(12, txtクラスFrom, txtクラスTo);
            subBox_Set(13, txt委託From, txt委託To);
            subBox_Set(14, txtレポートFrom, txtレポートTo);
            subBox_Set(16, txt品番From, txt品番to);
            subBox_Set(17, txtカラーFrom, txtカラーTo);
            subBox_Set(18, txtサイズFrom, txtサイズTo);
            subBox_Set(19, txt季節From, txt季節To);
            subBox_Set(20, txt年月日From, txt年月日To);
            mFrm選択[1] = gFrm店舗選択;
            mFrm選択[6] = gFrm部門選択;
            mFrm選択[7] = gFrm仕入選択;
            mFrm選択[8] = gFrmメーカー選択;
            mFrm選択[19] = gFrm季節選択;
            // The order here fixes the group and box numbering used by the layout, the events and
            // fnc箱_Chk.
            mrbn全部 = new RadioButton[] { rbn1_1, rbn1_2, rbn1_3, rbn1_4, rbn1_5, rbn1_6, rbn1_7, rbn1_8,
                rbn2_1, rbn2_2, rbn2_3, rbn2_4, rbn2_5, rbn2_6, rbn2_7, rbn2_8, rbn3_1, rbn3_2, rbn3_3, rbn3_4, rbn3_5, rbn3_6, rbn3_7, rbn3_8 };
            mchk全部 = new CheckBox[] { chk1_1, chk1_2, chk1_3, chk1_4, chk1_5, chk1_6, chk1_7, chk1_8,
                chk2_1, chk2_2, chk2_3, chk2_4, chk2_5, chk2_6, chk2_7, chk2_8 };

            ClientSize = new Size(1010, 680);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            Controls.Add(CntHP);
            Controls.Add(CntFP);

            // Layout runs at Load rather than in the constructor, so the caller can fill the
            // definition arrays and the connection in between.
            Load += (s, e) => sub画面_Layout();
            Shown += mFrmプリント範囲_Shown;
            KeyDown += mFrmプリント範囲_KeyDown;
            // Releasing Shift, deactivating the form, or activating it while Shift is up all bring
            // the footer back to the normal row.
            KeyUp += (s, e) => { if (e.KeyCode == Keys.ShiftKey) CntFP.cntsubFP_Shift(false); };
            Activated += (s, e) => CntFP.cntsubFP_Shift((ModifierKeys & Keys.Shift) == Keys.Shift);
            Deactivate += (s, e) => CntFP.cntsubFP_Shift(false);
            HandleDestroyed += mFrmプリント範囲_HandleDestroyed;
            // Footer button clicks go the same way as physical function keys.
            CntFP.cntFP_FkeyClick += subFkey_Click;
        }

        private void subBox_Set(int intNo, NnsTextBox.NnsTextBox txtFrom, NnsTextBox.NnsTextBox txtTo)
        {
            mtxtFrom[intNo] = txtFrom;
            mtxtTo[intNo] = txtTo;
            foreach (var txt in new[] { txtFrom, txtTo })
            {
                // Tag holds the item number; the handlers cast it back to int.
                txt.Tag = intNo;
                // Stays hidden unless the layout shows it.
                txt.Visible = false;
                txt.Enter += (s, e) =>
                {
                    mtxtLast = (NnsTextBox.NnsTextBox)s;
                    if (!mblnReFocus) Frmプリント範囲_Got?.Invoke(intNo);
                };
                txt.Leave += txt_Leave;
                txt.TextChanged += (s, e) => Frmプリント範囲_Txtchg?.Invoke(intNo);
                txt.KeyDown += txt_KeyDown;
            }
        }

        // ファンクションキー表示（Fkey をフッターへ）
        public void subFkey_Function()
        {
            // Only copies the flags; footer names and colours must be set on CntFP directly.
            for (int i = 1; i <= 24; i++)
            {
                CntFP.mcntFPintF_FUNC[i] = Fkey[i];
            }
            CntFP.cntsubFP_Disp(1);
        }

        // キーの番号：F1～F12 は 1～12、Shift+F1～F12 は 13～24、その他は 0
        public static int fncFkey_No(Keys keyData)
        {
            // Masking keeps only the key. Ctrl or Alt combinations give 0. For example, Shift+F5
            // gives 5 + 12 = 17.
            Keys key = keyData & Keys.KeyCode;
            if (key < Keys.F1 || key > Keys.F12 || (keyData & (Keys.Control | Keys.Alt)) != 0)
            {
                return 0;
            }
            return key - Keys.F1 + 1 + ((keyData & Keys.Shift) == Keys.Shift ? 12 : 0);
        }

        // キー処理：Fkey[n] が有効なときだけ動く（ファンクションキーとフッターのボタン共通）
        public void subFkey_Click(int intKey)
        {
            // Numbers out of range and disabled keys are ignored, for physical keys and footer
            // buttons alike.
            if (intKey < 1 || intKey > 24 || !Fkey[intKey])
            {
                return;
            }
            switch (intKey)
            {
                case 3:     // 中止
                    sub画面_Clear();
                    break;
                case 13:    // 担当者
                    sub担当者_Change();
                    break;
                default:
                    // 入力中の項目も確定してから渡す
                    if (intKey != 1 && ActiveControl is NnsTextBox.NnsTextBox txt)
                    {
                        sub入力_Check(txt);
                    }
                    Frmプリント範囲_Out?.Invoke(intKey);
                    break;
            }
            // 開いた画面の中で Shift を離すことがあるので段を今の状態に戻す
            if (!IsDisposed && Visible)
            {
                CntFP.cntsubFP_Shift((ModifierKeys & Keys.Shift) == Keys.Shift);
                sub入力_ReFocus();
            }
        }

        // 子画面を閉じた後、キー入力をこの画面に戻す（ウィンドウマネージャーのない X では
        // Mono がフォーカスを戻さない）。戻す間の Leave/Enter ではチェックもイベントもしない
        private void sub入力_ReFocus()
        {
            mblnReFocus = true;
            // Activate is called first so the following Focus lands in this window.
            Activate();
            Control ctl = ActiveControl;
            // フッターのボタンをクリックした後は入力していた項目へ（Enter で押し直さない）
            if (ctl == null || CntFP.Contains(ctl))
            {
                ctl = mtxtLast ?? ctl;
            }
            // Clearing first makes Focus move focus again even when ctl was already the active
            // control. The Leave and Enter this causes are ignored while the flag is true.
            ActiveControl = null;
            ctl?.Focus();
            mblnReFocus = false;
        }

        private void mFrmプリント範囲_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                // The Shift key alone only switches the footer row.
                CntFP.cntsubFP_Shift(true);
                return;
            }
            int intKey = fncFkey_No(e.KeyData);
            if (intKey > 0)
            {
                // The function key is consumed here so the focused control does not handle it too.
                e.Handled = true;
                e.SuppressKeyPress = true;
                subFkey_Click(intKey);
            }
        }

        // Enter で次の項目へ
        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // TxtIn fires before focus moves, so it comes before this box's Leave check.
                e.SuppressKeyPress = true;
                Frmプリント範囲_TxtIn?.Invoke((int)((Control)sender).Tag);
                // Moves forward over tab stops only, into nested controls, and wraps from the last
                // box to the first.
                SelectNextControl((Control)sender, true, true, true, true);
            }
        }

        private void txt_Leave(object sender, EventArgs e)
        {
            var txt = (NnsTextBox.NnsTextBox)sender;
            if (mblnReFocus)
            {
                return;
            }
            // The check runs before Lost, so the Lost handler sees the updated error state.
            sub入力_Check(txt);
            Frmプリント範囲_Lost?.Invoke((int)txt.Tag);
        }

        // 入力チェック：エラーは項目のメッセージをフッターへ出して mblnERR_On、直れば解除
        private void sub入力_Check(NnsTextBox.NnsTextBox txt)
        {
            int intNo = (int)txt.Tag;
            if (txt.NnsCheck())
            {
                // To が出ていない項目は To を From に合わせる（範囲が From だけになる）
                if (txt == mtxtFrom[intNo] && !mtxtTo[intNo].Visible)
                {
                    mtxtTo[intNo].Text = txt.Text;
                }
                // Remove is true only when this box was in error. The message clears only when no
                // box is left in error, so fixing one box does not hide another's error.
                if (mlstErr.Remove(txt) && mlstErr.Count == 0)
                {
                    mblnERR_On = false;
                    CntFP.mcntFPstrMsg = "";
                    CntFP.cntsubFP_Disp(5);
                }
            }
            else
            {
                if (!mlstErr.Contains(txt))
                {
                    mlstErr.Add(txt);
                }
                // The box's own message comes first, then the item's Memo1. gudt項目Data must
                // therefore reach index intNo.
                CntFP.mcntFPstrMsg = txt.NnsMsg != "" ? txt.NnsMsg : (gudt項目Data[intNo].mstrMemo1 ?? "").Trim();
                mblnERR_On = true;
                CntFP.cntsubFP_Disp(5);
            }
        }

        // 画面の組立て（画面定義の配列から）
        private void sub画面_Layout()
        {
            if (mblnLayout)
            {
                return;
            }
            mblnLayout = true;
            SuspendLayout();
            // A non-numeric label 8 leaves glngIni担当者 at 0.
            long.TryParse(CntHP.mcntHP_NAME[8], out glngIni担当者);

            for (int i = 1; i < mtxtFrom.Length; i++)
            {
                // Item numbers beyond the definition array get no layout and keep their hidden
                // boxes.
                if (mtxtFrom[i] != null && i < gudt項目Data.Length)
                {
                    sub項目_Layout(i, gudt項目Data[i]);
                }
            }

            for (int g = 1; g <= 2; g++)
            {
                sub群_Layout(gudtチェックボックス項目Data, g, mchk全部, (g - 1) * 8);
            }
            for (int g = 1; g <= 3; g++)
            {
                sub群_Layout(gudtラジオボックス項目Data, g, mrbn全部, (g - 1) * 8);
            }
            // Starting states are set before the change handlers are attached below, so setup
            // raises no change events.
            sub群_Check();
            for (int i = 0; i < 16; i++)
            {
                // Box number within its group, e.g. i = 10 gives group 2, box 3.
                int k = i % 8 + 1;
                mchk全部[i].CheckedChanged += i < 8 ? (EventHandler)((s, e) => Frmプリント範囲_Chk1Chg?.Invoke(k)) : (s, e) => Frmプリント範囲_Chk2chg?.Invoke(k);
            }
            for (int i = 0; i < 24; i++)
            {
                int k = i % 8 + 1;
                var r = mrbn全部[i];
                var evt = i < 8 ? (Action<int>)(n => Frmプリント範囲_Rbn1Chg?.Invoke(n)) : i < 16 ? n => Frmプリント範囲_Rbn2Chg?.Invoke(n) : (Action<int>)(n => Frmプリント範囲_Rbn3Chg?.Invoke(n));
                // Only the button that becomes checked raises an event; the one being unchecked
                // does not.
                r.CheckedChanged += (s, e) => { if (r.Checked) evt(k); };
            }
            ResumeLayout();
        }

        // 項目：フラグ 1 はラベルと From（To）、10/11 は選択画面のボタン、それ以外は非表示
        private void sub項目_Layout(int intNo, 項目 udt)
        {
            var txtFrom = mtxtFrom[intNo];
            var txtTo = mtxtTo[intNo];
            bool blnDate = udt.mintNoteFlag == 2;
            foreach (var txt in new[] { txtFrom, txtTo })
            {
                txt.NnsDate = blnDate;
                // Item 16 is free text and skips the number and date checks.
                txt.NnsText = intNo == 16;
                txt.NnsMinValue = udt.mlngInitFrom;
                // The lower limit is mlngInitFrom. The upper limit is mlngInitTo when positive,
                // otherwise the largest number with mintNnsMaxByte digits, clamped to 1..18. For
                // example, 4 gives 9999 and 0 gives 9.
                txt.NnsMaxValue = udt.mlngInitTo > 0 ? udt.mlngInitTo : (long)Math.Pow(10, Math.Min(Math.Max(udt.mintNnsMaxByte, 1), 18)) - 1;
                if (udt.mintNnsMaxByte > 0)
                {
                    txt.MaxLength = udt.mintNnsMaxByte;
                }
            }
            if (intNo == 16)
            {
                txtFrom.Text = udt.mstrInitFrom ?? "";
                txtTo.Text = udt.mstrInitTo ?? "";
            }
            else if (blnDate)
            {
                // Starting numbers are shown as slashed dates; a number that is not a valid
                // compact date shows today.
                txtFrom.Text = fnc日付_Text(udt.mlngInitFrom);
                txtTo.Text = fnc日付_Text(udt.mlngInitTo);
            }
            else
            {
                // Plain digits, so a zero starting value shows "0".
                txtFrom.Text = udt.mlngInitFrom.ToString();
                txtTo.Text = udt.mlngInitTo.ToString();
            }

            // An item with flag 10 or 11 and no selection form gets no controls at all.
            bool blnSel = (udt.mintFlag == 10 || udt.mintFlag == 11) && mFrm選択[intNo] != null;
            if (udt.mintFlag != 1 && !blnSel)
            {
                return;
            }
            // Input controls start 125 px right of the label's X, just past the 120 px label.
            int x = udt.mintPosX + 125;
            Controls.Add(new Label
            {
                Text = (udt.mstrName ?? "").Trim(),
                Location = new Point(udt.mintPosX, udt.mintPosY + 3),
                Size = new Size(120, 20),
                TextAlign = ContentAlignment.MiddleRight,
            });
            if (blnSel)
            {
                // 選択画面の一覧（初めは全件選択）
                mFrm選択[intNo].sub一覧_Set(mcnnMate, ModH0710ASK_Main.gintIni会社);
                // TabIndex = item index × 2, the same as From, so items keep their definition
                // order.
                var btn = new Button { Text = "選択...", Location = new Point(x, udt.mintPosY), Size = new Size(90, 26), TabIndex = udt.mintIndex * 2 };
                btn.Click += (s, e) => sub選択画面_Show(intNo);
                Controls.Add(btn);
                return;
            }
            // The width follows the digit count, at least 2. For example, 6 gives 6×9 + 14 = 68
            // px.
            int intWidth = Math.Max(udt.mintNnsMaxByte, 2) * 9 + 14;
            txtFrom.Location = new Point(x, udt.mintPosY);
            txtFrom.Width = intWidth;
            txtFrom.TabIndex = udt.mintIndex * 2;
            txtFrom.TabStop = udt.mintTabStop != 0;
            txtFrom.Visible = true;
            // To is added even when hidden, so a valid From can be copied into it.
            Controls.Add(txtFrom);
            Controls.Add(txtTo);
            // Only flag 1 shows To, after a "～" label, 30 px past the end of From.
            if (udt.mintToTxtFlag == 1)
            {
                Controls.Add(new Label { Text = "～", Location = new Point(x + intWidth + 4, udt.mintPosY + 3), Size = new Size(22, 20) });
                txtTo.Location = new Point(x + intWidth + 30, udt.mintPosY);
                txtTo.Width = intWidth;
                txtTo.TabIndex = udt.mintIndex * 2 + 1;
                txtTo.TabStop = txtFrom.TabStop;
                txtTo.Visible = true;
            }
        }

        private static string fnc日付_Text(long lngDate)
        {
            DateTime dtm;
            if (!DateTime.TryParseExact(lngDate.ToString(), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out dtm))
            {
                dtm = DateTime.Today;
            }
            return dtm.ToString("yyyy/MM/dd");
        }

        // チェック・ラジオの枠：フラグ 1 で表示、各ボックスは mblnchkNmXFlag で表示
        private void sub群_Layout(チェックボックス項目[] udtData, int intGroup, ButtonBase[] btnBox, int intTop)
        {
            // A group number past the array gets an empty definition, so its group box and boxes
            // stay hidden.
            var udt = intGroup < udtData.Length ? udtData[intGroup] : new チェックボックス項目();
            var gbx = new GroupBox
            {
                Text = (udt.mstrGbxNm ?? "").Trim(),
                Location = new Point(udt.mintLocationX, udt.mintLocationY),
                Size = new Size(udt.mintSizeWidth, udt.mintSizeHeight),
                Visible = udt.mintFlag == 1,
                TabIndex = 100 + intTop + intGroup,
            };
            for (int k = 1; k <= 8; k++)
            {
                bool blnFlag, blnChk;
                int intX, intY;
                string strText;
                sub箱_Get(udt, k, out blnFlag, out intX, out intY, out strText, out blnChk);
                // Box k of a group sits at intTop + k − 1 in the combined array.
                var box = btnBox[intTop + k - 1];
                box.Text = strText ?? "";
                box.Location = new Point(intX, intY);
                box.AutoSize = true;
                box.Visible = blnFlag;
                gbx.Controls.Add(box);
            }
            Controls.Add(gbx);
        }

        // チェック・ラジオを定義の初期値に
        private void sub群_Check()
        {
            // Used both at layout and on F3, to return every box to its defined state.
            for (int i = 0; i < mchk全部.Length; i++)
            {
                mchk全部[i].Checked = fnc箱_Chk(gudtチェックボックス項目Data, i);
            }
            for (int i = 0; i < mrbn全部.Length; i++)
            {
                mrbn全部[i].Checked = fnc箱_Chk(gudtラジオボックス項目Data, i);
            }
        }

        // i 番目（群ごとに 8 個）のボックスの初期値
        private static bool fnc箱_Chk(チェックボックス項目[] udtData, int i)
        {
            // For example, i = 13 gives group 2 (13 / 8 + 1) and box 6 (13 % 8 + 1).
            int g = i / 8 + 1;
            sub箱_Get(g < udtData.Length ? udtData[g] : new チェックボックス項目(), i % 8 + 1, out _, out _, out _, out _, out bool blnChk);
            return blnChk;
        }

        private static void sub箱_Get(チェックボックス項目 d, int k, out bool f, out int x, out int y, out string s, out bool c)
        {
            switch (k)
            {
                case 1: f = d.mblnchkNm1Flag; x = d.mintchkNm1_X; y = d.mintchkNm1_Y; s = d.mstrchkNm1; c = d.mblnchkNm1_Chk; break;
                case 2: f = d.mblnchkNm2Flag; x = d.mintchkNm2_X; y = d.mintchkNm2_Y; s = d.mstrchkNm2; c = d.mblnchkNm2_Chk; break;
                case 3: f = d.mblnchkNm3Flag; x = d.mintchkNm3_X; y = d.mintchkNm3_Y; s = d.mstrchkNm3; c = d.mblnchkNm3_Chk; break;
                case 4: f = d.mblnchkNm4Flag; x = d.mintchkNm4_X; y = d.mintchkNm4_Y; s = d.mstrchkNm4; c = d.mblnchkNm4_Chk; break;
                case 5: f = d.mblnchkNm5Flag; x = d.mintchkNm5_X; y = d.mintchkNm5_Y; s = d.mstrchkNm5; c = d.mblnchkNm5_Chk; break;
                case 6: f = d.mblnchkNm6Flag; x = d.mintchkNm6_X; y = d.mintchkNm6_Y; s = d.mstrchkNm6; c = d.mblnchkNm6_Chk; break;
                case 7: f = d.mblnchkNm7Flag; x = d.mintchkNm7_X; y = d.mintchkNm7_Y; s = d.mstrchkNm7; c = d.mblnchkNm7_Chk; break;
                default: f = d.mblnchkNm8Flag; x = d.mintchkNm8_X; y = d.mintchkNm8_Y; s = d.mstrchkNm8; c = d.mblnchkNm8_Chk; break;
            }
        }

        private void mFrmプリント範囲_Shown(object sender, EventArgs e)
        {
            Frmプリント範囲_ShownGo?.Invoke();
            // 中止（F3）で戻す初期値：呼出し側が ShownGo で設定した後の値
            for (int i = 1; i < mtxtFrom.Length; i++)
            {
                if (mtxtFrom[i] != null)
                {
                    // Values recorded after ShownGo become the targets of the F3 reset.
                    mstrInitFrom[i] = mtxtFrom[i].Text;
                    mstrInitTo[i] = mtxtTo[i].Text;
                }
            }
        }

        // 中止：入力を初期値に戻し、呼出し側にフォーカスを任せる
        private void sub画面_Clear()
        {
            // Tells the caller that F3 was used.
            mblnChk_Cancel = true;
            for (int i = 1; i < mtxtFrom.Length; i++)
            {
                // Items never recorded, that is, items that were not there when Shown ran, are
                // left as they are.
                if (mtxtFrom[i] != null && mstrInitFrom[i] != null)
                {
                    mtxtFrom[i].Text = mstrInitFrom[i];
                    mtxtTo[i].Text = mstrInitTo[i];
                }
                // Each selection form resets its own choices.
                mFrm選択[i]?.sub選択_Clear();
            }
            sub群_Check();
            mlstErr.Clear();
            mblnERR_On = false;
            CntFP.mcntFPstrMsg = "";
            CntFP.cntsubFP_Disp(5);
            // Raised after everything is reset; the caller decides where focus goes.
            Frmプリント範囲_Disp_New_Go?.Invoke();
        }

        // 選択画面を開く（フラグ 10/11 の項目のボタン）
        public void sub選択画面_Show(int intNo)
        {
            // Modal. Focus is brought back here after the form closes.
            mFrm選択[intNo]?.ShowDialog(this);
            sub入力_ReFocus();
        }

        // 担当者変更：TANTO にある担当者だけを受け付ける
        private void sub担当者_Change()
        {
            string strCd;
            using (var frm = new Frm担当者入力())
            {
                // Cancel leaves the staff code unchanged.
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                strCd = frm.txt担当者.Text.Trim();
            }
            long lngTanto;
            object objNm = null;
            // A non-numeric code skips the query, so objNm stays null and the not-registered
            // message is shown.
            if (long.TryParse(strCd, out lngTanto))
            {
                using (var cmd = new NpgsqlCommand("SELECT NM FROM TANTO WHERE KAISYA = @k AND TANTO = @t", mcnnMate))
                {
                    cmd.Parameters.AddWithValue("k", ModH0710ASK_Main.gintIni会社);
                    cmd.Parameters.AddWithValue("t", lngTanto);
                    objNm = cmd.ExecuteScalar();
                }
            }
            // Null means no matching row. A row whose NM is null still counts as registered.
            if (objNm == null)
            {
                CntFP.mcntFPstrMsg = "担当者 " + strCd + " は登録されていません。";
                CntFP.cntsubFP_Disp(5);
                return;
            }
            glngIni担当者 = lngTanto;
            // Header label 8 shows the code zero-padded to five digits, e.g. 42 becomes 00042.
            CntHP.mcntHP_NAME[8] = lngTanto.ToString("00000");
            CntHP.mcntHP_Disp();
            CntFP.mcntFPstrMsg = "";
            CntFP.cntsubFP_Disp(5);
        }

        private void mFrmプリント範囲_HandleDestroyed(object sender, EventArgs e)
        {
            // Mono は無効（Enabled=false）のフォームを閉じないため、呼出し元の隠しフォームを有効に戻す。
            // FormClosed ではなくここ（この画面のループを抜けた後）で行う：F1 で呼出し元が
            // ループの中で自分を閉じると Mono では終了通知が消え、プログラムが終わらない
            foreach (Form f in Application.OpenForms)
            {
                // Every other open form is enabled again, not just the caller.
                if (f != this)
                {
                    f.Enabled = true;
                }
            }
        }
    }

    // 担当者コードの入力画面
    public class Frm担当者入力 : Form
    {
        public TextBox txt担当者 = new TextBox();
        public Button btnOK = new Button();

        public Frm担当者入力()
        {
            Text = "担当者変更";
            ClientSize = new Size(280, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            txt担当者.Location = new Point(120, 16);
            txt担当者.Size = new Size(140, 24);
            // Codes longer than 13 characters cannot be typed.
            txt担当者.MaxLength = 13;
            btnOK.Text = "ＯＫ";
            btnOK.Location = new Point(100, 56);
            btnOK.Size = new Size(76, 28);
            btnOK.DialogResult = DialogResult.OK;
            var btnCancel = new Button { Text = "キャンセル", Location = new Point(184, 56), Size = new Size(76, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(new Label { Text = "担当者コード:", Location = new Point(12, 19), Size = new Size(104, 20) });
            Controls.AddRange(new Control[] { txt担当者, btnOK, btnCancel });
            // Enter presses OK and Esc presses Cancel. Each button's DialogResult closes the
            // dialog with that result.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
