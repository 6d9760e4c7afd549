using System;
using System.Windows.Forms;

namespace H0710ASK
{
    // 棚卸差異表の設定（SNAME 999: 11 棚卸Type、12 棚卸補正）
    public class FrmH0710ASK_設定 : Form
    {
    }
}
