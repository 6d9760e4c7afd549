using System.Windows.Forms;

namespace cntHaedPanel86
{
    // 画面ヘッダーパネル
    public class cntHaedPanel : Panel
    {
        public string[] mcntHP_NAME = new string[12];

        public void mcntHP_Init()
        {
        }

        public void mcntHP_Disp()
        {
        }
    }
}
