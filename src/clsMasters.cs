/*
 * Holders for the staff and customer master connections, numbers for date handling, an empty
 * screen class and a search form. None of them has behavior of its own here.
 */
using System.Windows.Forms;
using Npgsql;

namespace H0710ASK
{
    // 担当者マスタ（TANTO）
    public class clsTanto
    {
        public NpgsqlConnection mcnnMate;
        public clsCommDB mobjcommDB;
    }

    // 顧客マスタ
    public class clsKyaku
    {
        public NpgsqlConnection mcnnMate;
        public clsCommDB mobjcommDB;
    }

    // 日付管理
    public class cls日付管理
    {
        public int mint週開始;
        public int mint期首;
        public int mint締日;
    }

    // 画面
    public class cls画面
    {
    }

    // マスタ検索画面
    public class FrmMs_Get : Form
    {
        public NpgsqlConnection mcnnMate;
    }
}
