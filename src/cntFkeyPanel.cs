/*
 * A bottom-docked panel with a message line, a progress bar and twelve buttons that show either
 * the normal row or the Shift row of function-key settings. Callers fill the public arrays (index
 * 1 to 24) and then call cntsubFP_Disp with 1, 5 or 6 to push them to the controls; nothing
 * updates by itself. cntsubFP_Shift swaps the row shown. A click raises cntFP_FkeyClick with the
 * key number of the row meant, adding 12 for the Shift row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace cntFkeyPanel86
{
    // ファンクションキーパネル（メッセージ、プログレスバー、F1～F12 のボタン）
    // 1～12 は通常の段、13～24 は Shift を押している間の段
    public class cntFkeyPanel : Panel
    {
        /// <summary>
        /// Entries 1 to 12 are the normal row and 13 to 24 the Shift row; index 0 is set in Init
        /// but never shown. A key whose flag is false is shown blank and disabled.
        /// </summary>
        public bool[] mcntFPintF_FUNC = new bool[25];
        public string[] mcntFPstrL_NAME = new string[25];
        public string[] mcntFPstrB_NAME = new string[25];
        public Color[] mcntFPcolBColor = new Color[25];
        public Color[] mcntFPcolFColor = new Color[25];
        public string mcntFPstrMsg = "";
        /// <summary>
        /// [0] is the progress bar's total and [1] its current value. Both are read only when
        /// cntsubFP_Disp(6) is called.
        /// </summary>
        public int[] mcntFPintPbar = new int[2];

        // ボタンが押された（キー番号 1～24）
        public event Action<int> cntFP_FkeyClick;

        private readonly Label mlblMsg = new Label();
        private readonly ProgressBar mpgbBar = new ProgressBar();
        /// <summary>
        /// Index 0 stays null, so each button's index is its key number 1 to 12.
        /// </summary>
        private readonly Button[] mbtnFkey = new Button[13];
        private bool mblnShift;

        public cntFkeyPanel()
        {
            Dock = DockStyle.Bottom;
            Height = 92;
            BackColor = Color.FromArgb(224, 224, 224);

            mlblMsg.Location = new Point(8, 5);
            mlblMsg.Size = new Size(640, 22);
            mlblMsg.BorderStyle = BorderStyle.Fixed3D;
            mlblMsg.BackColor = Color.White;
            mlblMsg.ForeColor = Color.Red;
            mlblMsg.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(mlblMsg);

            mpgbBar.Location = new Point(660, 5);
            mpgbBar.Size = new Size(340, 22);
            Controls.Add(mpgbBar);

            // 4 個ずつ間を空けて並べる
            for (int i = 1; i <= 12; i++)
            {
                // Copy of the loop variable, so each handler keeps its own number instead of the
                // final loop value.
                int intNo = i;
                // The horizontal position leaves a 16 px gap after every fourth button. For
                // example, F5 is at 8 + 4×80 + 1×16 = 344.
                mbtnFkey[i] = new Button
                {
                    Location = new Point(8 + (i - 1) * 80 + (i - 1) / 4 * 16, 32),
                    Size = new Size(76, 54),
                    FlatStyle = FlatStyle.Flat,
                    TabStop = false,
                };
                mbtnFkey[i].Click += (s, e) => subBtn_Click(intNo);
                Controls.Add(mbtnFkey[i]);
            }
            // Init gives every array its defaults and shows the empty state before any caller
            // fills the arrays.
            mcntFP_Init();
        }

        // 初期化
        public void mcntFP_Init()
        {
            for (int i = 0; i <= 24; i++)
            {
                mcntFPintF_FUNC[i] = false;
                mcntFPstrL_NAME[i] = "";
                mcntFPstrB_NAME[i] = "";
                mcntFPcolBColor[i] = SystemColors.Control;
                mcntFPcolFColor[i] = SystemColors.ControlText;
            }
            mcntFPstrMsg = "";
            mcntFPintPbar[0] = 0;
            mcntFPintPbar[1] = 0;
            cntsubFP_Disp(1);
            cntsubFP_Disp(5);
            cntsubFP_Disp(6);
        }

        // 表示：1 キー、5 メッセージ、6 プログレスバー
        public void cntsubFP_Disp(int intNo)
        {
            switch (intNo)
            {
                case 1:
                    // Offset 12 picks the Shift row, so button 3 then shows entry 15.
                    int intRow = mblnShift ? 12 : 0;
                    for (int i = 1; i <= 12; i++)
                    {
                        int n = intRow + i;
                        var btn = mbtnFkey[i];
                        btn.Enabled = mcntFPintF_FUNC[n];
                        // The trimmed upper name and the lower name appear on two lines of the
                        // button.
                        btn.Text = mcntFPintF_FUNC[n] ? (mcntFPstrL_NAME[n] ?? "").Trim() + "\n" + mcntFPstrB_NAME[n] : "";
                        btn.BackColor = mcntFPintF_FUNC[n] ? mcntFPcolBColor[n] : SystemColors.Control;
                        btn.ForeColor = mcntFPintF_FUNC[n] ? mcntFPcolFColor[n] : SystemColors.ControlText;
                    }
                    break;
                case 5:
                    mlblMsg.Text = mcntFPstrMsg ?? "";
                    // Update repaints at once, so the message shows even while the UI thread is
                    // still busy with work.
                    mlblMsg.Update();
                    break;
                case 6:
                    // Total of at least 1 and value clamped into 0..total. For example, a total of
                    // 0 with value 5 shows 1 of 1 instead of raising an exception.
                    mpgbBar.Maximum = Math.Max(mcntFPintPbar[0], 1);
                    mpgbBar.Value = Math.Min(Math.Max(mcntFPintPbar[1], 0), mpgbBar.Maximum);
                    mpgbBar.Update();
                    break;
            }
        }

        // Shift の状態でキーの段を切り替える
        public void cntsubFP_Shift(bool blnShift)
        {
            // Redraws only when the state really changes.
            if (mblnShift != blnShift)
            {
                mblnShift = blnShift;
                cntsubFP_Disp(1);
            }
        }

        private void subBtn_Click(int intNo)
        {
            // The Shift row counts when the panel is in its Shift state or when Shift is held at
            // the moment of the click.
            bool blnShift = mblnShift || (ModifierKeys & Keys.Shift) == Keys.Shift;
            cntFP_FkeyClick?.Invoke(blnShift ? intNo + 12 : intNo);
        }
    }
}
