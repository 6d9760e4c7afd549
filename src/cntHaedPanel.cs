/*
 * Top-docked header of twelve labels at fixed places. Callers set mcntHP_NAME entries and call
 * mcntHP_Disp to show them, since setting the array alone changes nothing on screen.
 */
using System.Drawing;
using System.Windows.Forms;

namespace cntHaedPanel86
{
    // 画面ヘッダーパネル
    // 0 タイトル、1 プログラムID、2 バージョン、3/4 店舗、5/6 端末、7/8 担当者、9/10 予備、11 プリンター
    public class cntHaedPanel : Panel
    {
        public string[] mcntHP_NAME = new string[12];

        private readonly Label[] mlblName = new Label[12];

        public cntHaedPanel()
        {
            Dock = DockStyle.Top;
            Height = 66;
            BackColor = Color.FromArgb(0, 51, 102);
            ForeColor = Color.White;

            // 各項目の位置（X, Y, 幅）
            int[,] intPos =
            {
                { 12, 6, 560 }, { 760, 8, 90 }, { 860, 8, 130 }, { 12, 40, 76 }, { 88, 40, 60 }, { 160, 40, 76 },
                { 236, 40, 60 }, { 310, 40, 62 }, { 372, 40, 70 }, { 460, 40, 90 }, { 560, 40, 90 }, { 760, 40, 230 },
            };
            // Row i of intPos gives label i's X, Y and width. Label 0 is 30 px high and the others
            // 20. intPos must have as many rows as there are labels.
            for (int i = 0; i < mlblName.Length; i++)
            {
                mlblName[i] = new Label
                {
                    Location = new Point(intPos[i, 0], intPos[i, 1]),
                    Size = new Size(intPos[i, 2], i == 0 ? 30 : 20),
                    BackColor = Color.Transparent,
                };
                Controls.Add(mlblName[i]);
            }
            // Only the title label gets the larger bold font, based on the panel's font family.
            mlblName[0].Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            // Sets every entry to an empty string and shows that, so no label displays null.
            mcntHP_Init();
        }

        // 初期化
        public void mcntHP_Init()
        {
            for (int i = 0; i < mcntHP_NAME.Length; i++)
            {
                mcntHP_NAME[i] = "";
            }
            mcntHP_Disp();
        }

        // 表示
        public void mcntHP_Disp()
        {
            for (int i = 0; i < mlblName.Length; i++)
            {
                // Null entries show as empty text.
                mlblName[i].Text = mcntHP_NAME[i] ?? "";
            }
        }
    }
}
