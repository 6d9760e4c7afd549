using System;
using System.Windows.Forms;

namespace Frmプリント範囲
{
    // 店舗選択画面
    public class Frm店舗選択 : Form
    {
        public struct TENPO_SET
        {
            public bool blnTSEL;
            public int intCd;
        }
        public int mintTenpo_Max;
        public TENPO_SET[] mudtTENPO_SET = new TENPO_SET[0];
    }

    // 部門選択画面
    public class Frm部門選択 : Form
    {
        public struct BUMON_SET
        {
            public bool blnBSEL;
            public int intCd;
        }
        public int mintBumon_Max;
        public BUMON_SET[] mudtBUMON_SET = new BUMON_SET[0];
    }

    // 選択行
    public struct 選択_SET
    {
        public bool blnSEL;
        public int intCd;
    }

    // 仕入先選択画面
    public class Frm仕入選択 : Form
    {
        public int mintSiire_Max;
        public 選択_SET[] mudtSiire_SET = new 選択_SET[0];
    }

    // メーカー選択画面
    public class Frmメーカー選択 : Form
    {
        public int mintmaker_Max;
        public 選択_SET[] mudtmaker_SET = new 選択_SET[0];
    }

    // 季節選択画面
    public class Frm季節選択 : Form
    {
        public int mintKisetu_Max;
        public 選択_SET[] mudtKISETU_SET = new 選択_SET[0];
    }
}
