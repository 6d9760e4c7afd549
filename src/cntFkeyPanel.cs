using System.Drawing;
using System.Windows.Forms;

namespace cntFkeyPanel86
{
    // ファンクションキーパネル
    public class cntFkeyPanel : Panel
    {
        public bool[] mcntFPintF_FUNC = new bool[25];
        public string[] mcntFPstrL_NAME = new string[25];
        public string[] mcntFPstrB_NAME = new string[25];
        public Color[] mcntFPcolBColor = new Color[25];
        public Color[] mcntFPcolFColor = new Color[25];
        public string mcntFPstrMsg = "";
        public int[] mcntFPintPbar = new int[2];

        public void mcntFP_Init()
        {
        }

        public void cntsubFP_Disp(int intNo)
        {
        }
    }
}
