/*
 * Holds the program-wide state of H0710ASK in static fields: shared lookup objects and forms,
 * settings from the initialisation file and the system tables, screen and report definitions,
 * option flags and key colours. Other forms read and write these fields directly, so a value set
 * in one place, such as the inventory settings saved by the settings dialog, is seen everywhere.
 * The two lookup functions write the key into the first record of a shared object and read the
 * answer from that same record. FncSNAME_Get also caches its answers until subGetSnameNM clears
 * them.
 */
using System;
using System.Data;
using System.Drawing;
using Microsoft.VisualBasic;
using Npgsql;

namespace H0710ASK
{
    // H0710ASK 棚卸差異表 共通モジュール
    public static class ModH0710ASK_Main
    {
        /// <summary>
        /// Program ID string for this module.
        /// </summary>
        public const string gstrPGMID = "H0710ASK";

        // 共通クラス
        public static clsCommDB gobjCommDB = new clsCommDB();
        /// <summary>
        /// Its first record is the buffer that FncTenpo_Nm_Get writes and reads.
        /// </summary>
        public static clsTenpo gobjTenpo = new clsTenpo();
        public static clsBumon gobjBumon = new clsBumon();
        public static clsTanto gobjTanto = new clsTanto();
        public static clsSystm gobjSystm = new clsSystm();
        public static clsSyohn gobjSyohn = new clsSyohn();
        public static clsKyaku gobjKyaku = new clsKyaku();
        /// <summary>
        /// Also used by the settings dialog, so both share one key and result record.
        /// </summary>
        public static clsSNAME gobjSNAME = new clsSNAME();
        public static cls画面 gobj画面 = new cls画面();
        public static cls日付管理 gobj日付管理 = new cls日付管理();
        public static FrmMs_Get gFrmMs_Get = new FrmMs_Get();
        /// <summary>
        /// One instance that is shown again for each aggregation run.
        /// </summary>
        public static Frm集計明細 gFrm集計明細 = new Frm集計明細();
        public static Frmプリント範囲.mFrmプリント範囲 gFrmプリント範囲 = new Frmプリント範囲.mFrmプリント範囲();
        public static NpgsqlConnection mcnnMate = new NpgsqlConnection();

        // データテーブル
        public static DataTable gdtbMain = new DataTable("MAIN");
        /// <summary>
        /// Named table kept for the whole run.
        /// </summary>
        public static DataTable gdtbSyohn_H = new DataTable("SYOHN_H");
        public static DataTable gdtbKyaku_H = new DataTable("KYAKU_H");

        // 画面定義
        public static Frmプリント範囲.mFrmプリント範囲.項目[] gudt項目Data = new Frmプリント範囲.mFrmプリント範囲.項目[28];
        /// <summary>
        /// Fixed slot counts: 28 items, 6 commands, 3 checkbox groups, 4 radio groups and 5 header
        /// rows.
        /// </summary>
        public static Frmプリント範囲.mFrmプリント範囲.Command項目[] gudtCommandData = new Frmプリント範囲.mFrmプリント範囲.Command項目[6];
        public static Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[] gudtチェックボックス項目Data = new Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[3];
        public static Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[] gudtラジオボックス項目Data = new Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[4];
        public static 帳票ヘッダー項目[] gudt帳票ヘッダー項目Data = new 帳票ヘッダー項目[5];

        // 店舗商品単位の集計値
        public struct ItemData
        {
            /// <summary>
            /// One store and product combination with its quantity and cost totals.
            /// </summary>
            public int intTenpo;
            public long lngSyohn;
            public int intBumon;
            public int intMaker;
            public int intTana;
            public decimal decZen_Tana_Kosu;
            public decimal decSiire_Kosu;
            public decimal decFuri_Kosu;
            public decimal decUri_Kosu;
            public decimal decTyo_Kosu;
            public decimal decTyo_Dkei;
            public decimal decTana_Kosu;
            public decimal decTana_Dkei;
        }
        /// <summary>
        /// A single shared record, so only one combination is held at a time.
        /// </summary>
        public static ItemData gItemData;

        // 帳票見出し
        public struct 帳票ヘッダー項目
        {
            /// <summary>
            /// Header strings 0 to 30 for one report header row.
            /// </summary>
            public string mstrHeaderNm0, mstrHeaderNm1, mstrHeaderNm2, mstrHeaderNm3, mstrHeaderNm4, mstrHeaderNm5;
            public string mstrHeaderNm6, mstrHeaderNm7, mstrHeaderNm8, mstrHeaderNm9, mstrHeaderNm10;
            public string mstrHeaderNm11, mstrHeaderNm12, mstrHeaderNm13, mstrHeaderNm14, mstrHeaderNm15;
            public string mstrHeaderNm16, mstrHeaderNm17, mstrHeaderNm18, mstrHeaderNm19, mstrHeaderNm20;
            public string mstrHeaderNm21, mstrHeaderNm22, mstrHeaderNm23, mstrHeaderNm24, mstrHeaderNm25;
            public string mstrHeaderNm26, mstrHeaderNm27, mstrHeaderNm28, mstrHeaderNm29, mstrHeaderNm30;
        }

        // 実行情報
        public static string gstrVER = "";
        public static string gstrAPL_PATH = "";
        public static string gHeaderTitle = "";
        public static string gstrPrinterNm = "";
        /// <summary>
        /// Program-wide run option, shared by every form.
        /// </summary>
        public static int gint処理タイプ;
        public static int gintPrintType;
        public static int gintSTART_Date;
        public static int gintSTART_Time;

        // 初期設定ファイル
        public static int gintIni会社;
        /// <summary>
        /// Company, store, terminal and staff values read at start-up.
        /// </summary>
        public static int gintIni店舗;
        public static string gstrIni名称 = "";
        public static int gintIni端末;
        public static string gstrIni端末名称 = "";
        public static long glngIni担当者;
        public static int gintInt複数起動;
        public static string gstrIniオラクル = "";
        public static string gstrIniCSV_READ_PATH = "";
        public static string gstrIniCSV_READ_PATHLast = "";
        public static int gintIniCSV_READ_Last;
        public static string gstrIniCSV_WRITE_PATH = "";
        public static string gstrIniCSV_WRITE_PATHLast = "";
        public static int gintIniCSV_WRITE_Last;
        public static string gstrIniEXCEL_PATH = "";
        public static string gstrIniPDF_PATH = "";
        public static string gstrIniLOG_PATH = "";
        public static string gstrIniLOG = "";
        public static int gintIni端末Level;
        public static int gintIni担当Level;
        public static int gintIniメンテMode;
        public static bool gblnIni実行chk;
        public static int gintIniSuperPassWord;
        public static int gintIniPrintNo;
        public static int gintIni検索;
        public static int gintIni処理店舗;
        public static string gstrIniプリンター = "";
        public static int gintIni週開始曜日;
        public static int gintIni下代表示;
        public static int gintIniTotalPage;

        // システム・その他名称の設定
        public static int gint期首;
        public static int gint締日;
        public static string gstrSysADDR = "";
        public static string gstrSysNM = "";
        public static string gstrSysTel = "";
        public static int gintIniCYOUAI;
        public static int gint数量少数桁;
        /// <summary>
        /// When it is 1, product rows are matched per store in the aggregation SQL. Otherwise the
        /// company row with TENPO 0 is used.
        /// </summary>
        public static int gintSyohnTenpoLock;
        public static int gintInITanaErrPrint;
        /// <summary>
        /// Set by the settings dialog to 0 or 1.
        /// </summary>
        public static int gintIni棚卸Type;
        /// <summary>
        /// Set by the settings dialog to 0, 1 or 2.
        /// </summary>
        public static int gintIni棚卸補正;
        public static int gintIniSenmon;
        public static int gintIniColorNM;
        public static int gintIniSizeNM;

        // ラジオ・チェックボックス
        public static int gintRbnFlag;
        public static int gintRbn1_Type, gintRbn2_Type, gintRbn3_Type;
        /// <summary>
        /// Radio and checkbox states shared with the print range screen.
        /// </summary>
        public static bool gblnSaiZeroOff;
        public static bool gblnChk1_Flag1, gblnChk1_Flag2, gblnChk1_Flag3, gblnChk1_Flag4, gblnChk1_Flag5, gblnChk1_Flag6, gblnChk1_Flag7, gblnChk1_Flag8;
        public static bool gblnChk2_Flag1, gblnChk2_Flag2, gblnChk2_Flag3, gblnChk2_Flag4, gblnChk2_Flag5, gblnChk2_Flag6, gblnChk2_Flag7, gblnChk2_Flag8;
        public static bool gblnChk3_Flag1, gblnChk3_Flag2, gblnChk3_Flag3, gblnChk3_Flag4, gblnChk3_Flag5, gblnChk3_Flag6, gblnChk3_Flag7, gblnChk3_Flag8;

        // ファンクションキーの色
        public static Color gcolB表示 = Color.LightSkyBlue;
        public static Color gcolF表示 = Color.Black;
        public static Color gcolB即印字 = Color.LightGreen;
        public static Color gcolF即印字 = Color.Black;
        public static Color gcolBＰＤＦ = Color.Khaki;
        public static Color gcolFＰＤＦ = Color.Black;
        public static Color gcolBＣＳＶ = Color.PaleTurquoise;
        public static Color gcolFＣＳＶ = Color.Black;

        // その他名称（カラー MAIN 8、サイズ MAIN 6）
        private static System.Collections.Generic.Dictionary<string, string> mdicSNAME = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Only clears the cache, so later names are read from the table again.
        /// </summary>
        public static void subGetSnameNM()
        {
            mdicSNAME.Clear();
        }

        public static string FncSNAME_Get(int intMain, long lngSub)
        {
            // The key joins MAIN and SUB, so colour 15 is "8,15".
            string strKey = intMain + "," + lngSub;
            // Only a cache miss queries the table. A name that is not found is cached as an empty
            // string, so it is not queried again.
            if (!mdicSNAME.ContainsKey(strKey))
            {
                gobjSNAME.mudtSNAME[0].mintKAISYA = gintIni会社;
                gobjSNAME.mudtSNAME[0].mintMAIN = intMain;
                gobjSNAME.mudtSNAME[0].mlngSUB = lngSub;
                mdicSNAME[strKey] = gobjSNAME.fncその他名_get() ? gobjSNAME.mudtSNAME[0].mstrNM : "";
            }
            return mdicSNAME[strKey];
        }

        // 店舗名称
        public static string FncTenpo_Nm_Get(int intTenpo)
        {
            // Not cached, so every call queries the store again and overwrites the shared record.
            gobjTenpo.mudtTENPO[0].mintKAISYA = gintIni会社;
            gobjTenpo.mudtTENPO[0].mintTENPO = intTenpo;
            if (gobjTenpo.fnc店舗_get())
            {
                return gobjTenpo.mudtTENPO[0].mstrNM;
            }
            // An unknown store returns an empty string, not null.
            return "";
        }
    }
}
