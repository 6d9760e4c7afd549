using System.Windows.Forms;

namespace NnsTextBox
{
    // 入力チェック付きテキストボックス
    public class NnsTextBox : TextBox
    {
        public long NnsMinValue;
        public string NnsMsg = "";
    }
}
