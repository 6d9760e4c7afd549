using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;

namespace H0710ASK
{
    // 集計明細（集計処理と進捗画面）
    public class Frm集計明細 : Form
    {
        public struct Para基本
        {
            public bool blnWhereFlag;
            public long lngFrom;
            public long lngTo;
            public int intGroup;
        }

        public struct Para取得
        {
            public bool blnGetFlag;
            public int intTotal41;
        }

        public struct Para明細
        {
            public bool blnGetFlag;
        }

        public NpgsqlConnection gcnnMate;
        public int gintDataTableNo;
        public int gintBaraType;
        public bool gblnFrmDisp;
        public int gintTanaDate;
        public bool gblnCancel;
        public Para基本[] gPara基本 = new Para基本[31];
        public Para取得[] gPara取得 = new Para取得[42];
        public Para明細[] gPara明細 = new Para明細[4];
        public string gstrHINBANFrom = "";
        public string gstrHINBANTo = "";
        public DataTable gudtOutTable_1 = new DataTable();

        public int[] mudtTENPO_SET = new int[0];
        public int mintTENPO_Free_MAX;
        public bool mblnTenpoFree;
        public int[] mudtBUMON_SET = new int[0];
        public int mintBUMON_Free_MAX;
        public bool mblnBumonFree;
        public int[] mudtSIIRE_SET = new int[0];
        public int mintSIIRE_Free_MAX;
        public bool mblnSiireFree;
        public int[] mudtMAKER_SET = new int[0];
        public int mintMAKER_Free_MAX;
        public bool mblnMakerFree;
        public int[] mudtKISETU_SET = new int[0];
        public int mintKISETU_Free_MAX;
        public bool mblnKisetuFree;

        public void subPara_new()
        {
        }
    }
}
