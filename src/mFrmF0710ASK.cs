using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;

using NnsTextBox;
using cntFkeyPanel86;
using cntHaedPanel86;
using GrapeCity.ActiveReports.Viewer.Win;
using GrapeCity.ActiveReports.Export.Pdf.Section;

namespace H0710ASK
{
    /// <summary>
    /// Host form that stays out of sight: the designer makes it tiny and disabled, with no control
    /// box, icon or taskbar entry. All visible work happens in the print-range dialog that the
    /// Shown handler opens.
    /// </summary>
    [DesignerGenerated()]
    public class mFrmF0710ASK : System.Windows.Forms.Form
    {

        // Windows フォーム デザイナーはこのクラスが必要です。
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set to true only when Load opened the connection itself. FormClosed closes the
        /// connection only in that case, so a connection that was already open in the module is
        /// left to its owner.
        /// </summary>
        private bool mblnDBOpen;
        // DBへの接続

        private string mstr画面定義_File;
        /// <summary>
        /// Full path of the definition file. subXml_画面定義_Read builds it from the startup path and
        /// mstr画面定義_File, and subXML_NoFile writes to the same path.
        /// </summary>
        private string mstrXml画面定義_File;
        /// <summary>
        /// Shift_JIS is used both to read and to write the definition XML, so a file written by
        /// subXML_NoFile reads back with the same text.
        /// </summary>
        private Encoding Shift_JIS;

        /// <summary>
        /// Definition loaded from, or written to, the XML file. subXml_to_項目Data splits each of its
        /// comma-separated fields into the module's arrays, and Shown reads its printer name.
        /// </summary>
        public mFrmF0710ASK.XmlData mXml画面定義;

        // 画面定義XMLファイルのデータをシリアライズするためのオブジェクト
        private XmlSerializer serializer;

        private decimal mdecRec_Cnt;
        /// <summary>
        /// Row count of gdtbMain after the sort and filter in Fncデータ取得実行. A value of zero or less
        /// there sends the run to SubNo_Data and makes the run return false.
        /// </summary>
        private decimal mdecRec_Cnt_M;
        private decimal mdecRec_Cnt_T;
        private NnsTextBox.NnsTextBox mTxtBox;  // 独自の修飾しているテキストボックス
        private int mintTag;
        /// <summary>
        /// Raw command-line text captured in Load. It must be set before the definition XML is
        /// read, because subXml_to_項目Data splits it into gudtCommandData at the end of the
        /// conversion.
        /// </summary>
        private string mstrCommand;
        /// <summary>
        /// Index of the dialog field that last gained focus, stored by gFrmプリント範囲_Got.
        /// </summary>
        private int mintBakGot_e;
        private bool mblnBumonFree_Get;
        private bool mblnMakerFree_Get;
        private bool mblnkisetFree_Get;
        /// <summary>
        /// Department table loaded by fncGetZkubn on first use and kept for the lifetime of the
        /// form. Department master changes made after that first load are not read again.
        /// </summary>
        private DataTable mdtbBumon;


        // Form は、Dispose をオーバーライドしてコンポーネント一覧をクリーンアップします。
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing from code; the base class then
            // releases the form itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // スタートアップ フォームのメイン エントリ ポイントです。
        [STAThread()]
        public static void Main()
        {
            // This form becomes the application's main form, so closing it ends the message loop
            // and the program. Closing happens at the end of the Shown handler or through F1.
            Application.Run(new mFrmF0710ASK());
        }

        // メモ : 以下のプロシージャは Windows フォーム デザイナーで必要です。
        // Windows フォーム デザイナーを使って変更できます。  
        // コード エディタは使わないでください。
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // mFrmF0710ASK
            //
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ClientSize = new System.Drawing.Size(104, 19);
            this.ControlBox = false;
            this.Enabled = false;
            this.ForeColor = System.Drawing.Color.White;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mFrmF0710ASK";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "";
            this.TransparencyKey = System.Drawing.Color.White;
            this.ResumeLayout(false);

        }


        // フォーム CLOSED
        private void mFrmH0710ASK_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // The operator number is written back padded to five digits, so 123 becomes 00123, and
            // the level is written as one formatted number. Both are stored in the settings object
            // before the common end routine below runs.
            ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml担当者 = Strings.Format(ModH0710ASK_Main.glngIni担当者, "00000");
            ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml担当Level = Strings.Format(ModH0710ASK_Main.gintIni担当Level, "0");
            // Folder of the last successful CSV export, updated by subＣＳＶ書出処理; with the last-path
            // flag set to 1 it becomes the next starting folder.
            ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlCSV_WRITE_PATHLast = ModH0710ASK_Main.gstrIniCSV_WRITE_PATHLast;
            // Runs while the connection is still open; closing the connection and clearing the
            // references come after it.
            ModH0710ASK_Main.gobjCommDB.psb共通終了();

            // Only a connection that Load opened is closed here. A connection found already open
            // in the module stays open.
            if (mblnDBOpen == true)
            {
                ModH0710ASK_Main.gobjCommDB.mcnnMate.Close();
            }
            // All shared helper objects and subordinate forms are released. A dialog event that
            // arrives later finds null, which gFrmプリント範囲_Lost checks for.
            ModH0710ASK_Main.gobjCommDB = null;
            ModH0710ASK_Main.gobjTenpo = null;
            ModH0710ASK_Main.gobjBumon = null;
            ModH0710ASK_Main.gobjTanto = null;
            ModH0710ASK_Main.gobjSystm = null;
            ModH0710ASK_Main.gobjSyohn = null;
            ModH0710ASK_Main.gobjKyaku = null;
            ModH0710ASK_Main.gobjSNAME = null;
            ModH0710ASK_Main.gobj画面 = null;

            ModH0710ASK_Main.gFrmMs_Get = null;
            ModH0710ASK_Main.gFrm集計明細 = null;
            ModH0710ASK_Main.gFrmプリント範囲 = null;

        }

        // メインフォーム LOAD
        private void mFrmH0710ASK_Load(System.Object sender, System.EventArgs e)
        {
            //  開始  
            ModH0710ASK_Main.gstrVER = "Ver " + this.ProductVersion;                         //バージョン情報
            // The startup path is stored before pfc共通開始, which receives it through mstrPATH. The
            // same path is later joined with the relative file name to locate the definition XML.
            ModH0710ASK_Main.gstrAPL_PATH = Application.StartupPath;    //実行ファイルパス
            ModH0710ASK_Main.gobjCommDB.mstrPATH = ModH0710ASK_Main.gstrAPL_PATH;
            // If the common start fails, the application ends at once, and the return stops the
            // rest of Load from running on a program that is ending.
            if (ModH0710ASK_Main.gobjCommDB.pfc共通開始() == false)
            {
                Interaction.MsgBox("プログラム開始できませんでした。強制終了いたします。", MsgBoxStyle.OkOnly, null);
                ProjectData.EndApp();
                return;
            }

            // データベースにオープン
            if (ModH0710ASK_Main.mcnnMate.State == System.Data.ConnectionState.Closed)
            {
                // The module connection is closed, so the common object opens one and the module
                // takes that same connection object. mblnDBOpen records that this form owns it and
                // must close it.
                if (ModH0710ASK_Main.gobjCommDB.pfcDBOpen() == false)
                {
                    Interaction.MsgBox("データベースに接続できませんでした。強制終了いたします。", MsgBoxStyle.OkOnly, null);
                    ProjectData.EndApp();
                    return;
                }
                // After this line the module and the common object refer to one connection
                // instance.
                ModH0710ASK_Main.mcnnMate = ModH0710ASK_Main.gobjCommDB.mcnnMate;
                mblnDBOpen = true;
            }
            else
            {
                // An already-open module connection is handed to the common object instead of
                // opening a second one. This form will not close it.
                ModH0710ASK_Main.gobjCommDB.mcnnMate = ModH0710ASK_Main.mcnnMate;
                mblnDBOpen = false;
            }

            // クラスに引き渡し
            // DB
            ModH0710ASK_Main.gobjTenpo.mcnnMate = ModH0710ASK_Main.gobjCommDB.mcnnMate;
            // Each of these helpers and both subordinate forms receive the same connection, so
            // every query made during a run goes through that single connection.
            ModH0710ASK_Main.gobjBumon.mcnnMate = ModH0710ASK_Main.gobjCommDB.mcnnMate;
            ModH0710ASK_Main.gobjTanto.mcnnMate = ModH0710ASK_Main.gobjCommDB.mcnnMate;
            ModH0710ASK_Main.gobjSystm.mcnnMate = ModH0710ASK_Main.gobjCommDB.mcnnMate;
            ModH0710ASK_Main.gobjSyohn.mcnnMate = ModH0710ASK_Main.gobjCommDB.mcnnMate;
            ModH0710ASK_Main.gobjKyaku.mcnnMate = ModH0710ASK_Main.gobjCommDB.mcnnMate;
            ModH0710ASK_Main.gobjSNAME.mcnnMate = ModH0710ASK_Main.gobjCommDB.mcnnMate;
            ModH0710ASK_Main.gFrmMs_Get.mcnnMate = ModH0710ASK_Main.gobjCommDB.mcnnMate;
            ModH0710ASK_Main.gFrm集計明細.gcnnMate = ModH0710ASK_Main.gobjCommDB.mcnnMate;

            // 共通
            ModH0710ASK_Main.gFrmプリント範囲.mcnnMate = ModH0710ASK_Main.gobjCommDB.mcnnMate;

            // The same common object instance goes to these helpers and to the print-range form.
            // gobjSystm receives only the connection, not the common object.
            ModH0710ASK_Main.gobjTenpo.mobjcommDB = ModH0710ASK_Main.gobjCommDB;
            ModH0710ASK_Main.gobjBumon.mobjcommDB = ModH0710ASK_Main.gobjCommDB;
            ModH0710ASK_Main.gobjTanto.mobjcommDB = ModH0710ASK_Main.gobjCommDB;
            ModH0710ASK_Main.gobjSyohn.mobjcommDB = ModH0710ASK_Main.gobjCommDB;
            ModH0710ASK_Main.gobjKyaku.mobjcommDB = ModH0710ASK_Main.gobjCommDB;
            ModH0710ASK_Main.gobjSNAME.mobjcommDB = ModH0710ASK_Main.gobjCommDB;

            ModH0710ASK_Main.gFrmプリント範囲.gobjCommDB = ModH0710ASK_Main.gobjCommDB;


            // Reads the database date and time into the common object. The two globals set from it
            // here are overwritten at the end of Load with the local clock.
            ModH0710ASK_Main.gobjCommDB.pfcGetSysdate();
            ModH0710ASK_Main.gintSTART_Date = ModH0710ASK_Main.gobjCommDB.mintSYSDATE;
            ModH0710ASK_Main.gintSTART_Time = ModH0710ASK_Main.gobjCommDB.mintSYSDATE_Time;

            // XMlファイルのデータをセット
            ModH0710ASK_Main.gintIni会社 = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml会社);
            // Settings are converted with the VB conversion helpers; a non-numeric value for any
            // numeric setting makes the conversion throw and stops Load at that point.
            ModH0710ASK_Main.gintIni店舗 = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml店舗);
            ModH0710ASK_Main.gstrIni名称 = ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml名称;
            ModH0710ASK_Main.gintIni端末 = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml端末);
            ModH0710ASK_Main.gstrIni端末名称 = ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml端末名称;
            // The operator number is read as a long. FormClosed writes it back padded to five
            // digits.
            ModH0710ASK_Main.glngIni担当者 = Conversions.ToLong(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml担当者);
            ModH0710ASK_Main.gintInt複数起動 = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml複数起動);
            ModH0710ASK_Main.gstrIniオラクル = ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xmlオラクル;
            ModH0710ASK_Main.gstrIniCSV_READ_PATH = ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlCSV_READ_PATH;
            ModH0710ASK_Main.gstrIniCSV_READ_PATHLast = ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlCSV_READ_PATHLast;
            ModH0710ASK_Main.gintIniCSV_READ_Last = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlCSV_READ_Last);
            ModH0710ASK_Main.gstrIniCSV_WRITE_PATH = ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlCSV_WRITE_PATH;
            ModH0710ASK_Main.gstrIniCSV_WRITE_PATHLast = ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlCSV_WRITE_PATHLast;
            // When this flag is 1, subＣＳＶ書出処理 starts the save dialog in the last export folder
            // instead of the fixed write folder.
            ModH0710ASK_Main.gintIniCSV_WRITE_Last = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlCSV_WRITE_Last);
            ModH0710ASK_Main.gstrIniEXCEL_PATH = ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlEXCEL_PATH;
            ModH0710ASK_Main.gstrIniPDF_PATH = ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlPDF_PATH;
            ModH0710ASK_Main.gstrIniLOG_PATH = ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlLOG_PATH;
            ModH0710ASK_Main.gstrIniLOG = ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlLOG;
            ModH0710ASK_Main.gintIni端末Level = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml端末Level);
            ModH0710ASK_Main.gintIni担当Level = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml担当Level);
            ModH0710ASK_Main.gintIniメンテMode = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlメンテMode);
            // Conversions.ToBoolean accepts True or False text and also numeric text, where zero
            // gives false and any other number gives true.
            ModH0710ASK_Main.gblnIni実行chk = Conversions.ToBoolean(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml実行チェック);
            ModH0710ASK_Main.gintIniSuperPassWord = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlSuperPassWord);
            ModH0710ASK_Main.gintIniPrintNo = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlPrintNo);
            ModH0710ASK_Main.gintIni検索 = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml検索);
            // The value 99999 means all stores: sub共通項目作成 then takes the store range or selection
            // from the dialog. Any other value fixes every query to that single store.
            ModH0710ASK_Main.gintIni処理店舗 = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml処理店舗);
            ModH0710ASK_Main.gstrIniプリンター = ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xmlプリンター;
            ModH0710ASK_Main.gintIni週開始曜日 = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml週開始曜日);
            // Zero hides cost: fncCSV_Write_Item then leaves the cost and cost-difference cells
            // empty but still writes the separators.
            ModH0710ASK_Main.gintIni下代表示 = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.Xml下代表示);      // ######1.00 Add
            ModH0710ASK_Main.gintIniTotalPage = Conversions.ToInteger(ModH0710ASK_Main.gobjCommDB.Xml初期設定.XmlTotalPage);  // ######1.00 Add

            // コマンド送り
            mstrCommand = Interaction.Command();

            // 画面定義XMLデータ
            this.subXml_画面定義_Read();
            // After a read error in the definition file, nothing below runs, so no master tables
            // are read for a program that is closing.
            if (IsDisposed)
            {
                return;
            }

            // 各初期設定
            // システムM
            ModH0710ASK_Main.gobjSystm.subシステム_Clear_All();                  // 全体をクリアー
            // The system record is keyed by company only. After fncシステム_get, its first entry
            // supplies the period start, closing day, address, name and phone used below and by
            // the date helper.
            ModH0710ASK_Main.gobjSystm.mudtSYSTM[0].mintKAISYA = ModH0710ASK_Main.gintIni会社;
            ModH0710ASK_Main.gobjSystm.fncシステム_get();
            ModH0710ASK_Main.gint期首 = ModH0710ASK_Main.gobjSystm.mudtSYSTM[0].mintHAJIME;
            ModH0710ASK_Main.gint締日 = ModH0710ASK_Main.gobjSystm.mudtSYSTM[0].mintSIME;
            // The address is the two trimmed address fields joined with no separator between them.
            ModH0710ASK_Main.gstrSysADDR = Strings.Trim(ModH0710ASK_Main.gobjSystm.mudtSYSTM[0].mstrADDR1) +
                                           Strings.Trim(ModH0710ASK_Main.gobjSystm.mudtSYSTM[0].mstrADDR2);
            ModH0710ASK_Main.gstrSysNM = ModH0710ASK_Main.gobjSystm.mudtSYSTM[0].mstrNM;
            ModH0710ASK_Main.gstrSysTel = ModH0710ASK_Main.gobjSystm.mudtSYSTM[0].mstrTEL;

            // 小数桁調合 INT
            ModH0710ASK_Main.gintIniCYOUAI = 0;         // 初期化
            {
                // Other-name records under main key 999 hold numeric settings in mdecVALUE1; subs
                // 28 and 34 are read here. For the second lookup only the sub key changes, so the
                // company and main key set just above stay in the record.
                var objSNAME = ModH0710ASK_Main.gobjSNAME;
                objSNAME.mudtSNAME[0].mintKAISYA = ModH0710ASK_Main.gintIni会社;
                objSNAME.mudtSNAME[0].mintMAIN = 999;
                objSNAME.mudtSNAME[0].mlngSUB = 28;
                if (objSNAME.fncその他名_get())
                {
                    // Convert.ToInt32 on a decimal rounds to the nearest whole number with halves
                    // going to even, so 2.5 becomes 2 and 3.5 becomes 4. The same applies to every
                    // other setting read this way.
                    ModH0710ASK_Main.gintIniCYOUAI = Convert.ToInt32(objSNAME.mudtSNAME[0].mdecVALUE1);
                }
                objSNAME.mudtSNAME[0].mlngSUB = 34;
                if (objSNAME.fncその他名_get())
                {
                    // Unlike the value above, this one is not reset before the lookup, so it keeps
                    // whatever value it held when sub 34 is not found.
                    ModH0710ASK_Main.gint数量少数桁 = Convert.ToInt32(objSNAME.mudtSNAME[0].mdecVALUE1);
                }
            }

            // 仕入，商品の自店ロック区分
            ModH0710ASK_Main.gintSyohnTenpoLock = 0;            // 初期化
            {
                // Sub 40 gives the store lock flag. The reset above leaves it at 0 when the record
                // is missing.
                var objSNAME = ModH0710ASK_Main.gobjSNAME;
                objSNAME.mudtSNAME[0].mintKAISYA = ModH0710ASK_Main.gintIni会社;
                objSNAME.mudtSNAME[0].mintMAIN = 999;
                objSNAME.mudtSNAME[0].mlngSUB = 40;
                if (objSNAME.fncその他名_get())
                {
                    ModH0710ASK_Main.gintSyohnTenpoLock = Convert.ToInt32(objSNAME.mudtSNAME[0].mdecVALUE1);
                }
            }
            // The product object receives the same lock value, so it holds the setting that was
            // just read.
            ModH0710ASK_Main.gobjSyohn.mintSyohnTenpoLock = ModH0710ASK_Main.gintSyohnTenpoLock;

            // 棚卸エラーリスト印刷

            ModH0710ASK_Main.gintInITanaErrPrint = 0;           // 初期化
            {
                // Sub 30 is read into gintInITanaErrPrint, which stays 0 when the record is
                // absent.
                var objSNAME = ModH0710ASK_Main.gobjSNAME;
                objSNAME.mudtSNAME[0].mintKAISYA = ModH0710ASK_Main.gintIni会社;
                objSNAME.mudtSNAME[0].mintMAIN = 999;
                objSNAME.mudtSNAME[0].mlngSUB = 30;
                if (objSNAME.fncその他名_get())
                {
                    ModH0710ASK_Main.gintInITanaErrPrint = Convert.ToInt32(objSNAME.mudtSNAME[0].mdecVALUE1);
                }
            }


            // 棚卸Ｔｙｐｅ
            ModH0710ASK_Main.gintIni棚卸Type = 0;
            ModH0710ASK_Main.gintIni棚卸補正 = 0;
            {
                // Sub 11 sets the inventory type and sub 12 the correction mode. Fncデータ取得実行 uses
                // type 1 to request entry 32 instead of 31, and correction 1 or 2 to add the extra
                // request entries.
                var objSNAME = ModH0710ASK_Main.gobjSNAME;
                objSNAME.mudtSNAME[0].mintKAISYA = ModH0710ASK_Main.gintIni会社;
                objSNAME.mudtSNAME[0].mintMAIN = 999;
                objSNAME.mudtSNAME[0].mlngSUB = 11;
                if (objSNAME.fncその他名_get())
                {
                    ModH0710ASK_Main.gintIni棚卸Type = Convert.ToInt32(objSNAME.mudtSNAME[0].mdecVALUE1);
                }
                objSNAME.mudtSNAME[0].mlngSUB = 12;
                if (objSNAME.fncその他名_get())
                {
                    ModH0710ASK_Main.gintIni棚卸補正 = Convert.ToInt32(objSNAME.mudtSNAME[0].mdecVALUE1);
                }
            }

            // 品番担当しているか
            ModH0710ASK_Main.gintIniSenmon = 0;
            ModH0710ASK_Main.gintIniColorNM = 0;
            ModH0710ASK_Main.gintIniSizeNM = 0;
            {
                // Sub 52 turns on the product-number mode. Subs 49 and 50 are read only when it
                // equals 1; otherwise the colour and size flags stay 0, and subMain_Insert then
                // looks up colour and size names by number.
                var objSNAME = ModH0710ASK_Main.gobjSNAME;
                objSNAME.mudtSNAME[0].mintKAISYA = ModH0710ASK_Main.gintIni会社;
                objSNAME.mudtSNAME[0].mintMAIN = 999;
                objSNAME.mudtSNAME[0].mlngSUB = 52;
                if (objSNAME.fncその他名_get())
                {
                    ModH0710ASK_Main.gintIniSenmon = Convert.ToInt32(objSNAME.mudtSNAME[0].mdecVALUE1);
                }

                if (ModH0710ASK_Main.gintIniSenmon == 1)
                {
                    // 品番データ名称
                    objSNAME.mudtSNAME[0].mintKAISYA = ModH0710ASK_Main.gintIni会社;
                    objSNAME.mudtSNAME[0].mintMAIN = 999;
                    objSNAME.mudtSNAME[0].mlngSUB = 49;
                    if (objSNAME.fncその他名_get())
                    {
                        ModH0710ASK_Main.gintIniColorNM = Convert.ToInt32(objSNAME.mudtSNAME[0].mdecVALUE1);
                    }
                    objSNAME.mudtSNAME[0].mintKAISYA = ModH0710ASK_Main.gintIni会社;
                    objSNAME.mudtSNAME[0].mintMAIN = 999;
                    objSNAME.mudtSNAME[0].mlngSUB = 50;
                    if (objSNAME.fncその他名_get())
                    {
                        ModH0710ASK_Main.gintIniSizeNM = Convert.ToInt32(objSNAME.mudtSNAME[0].mdecVALUE1);
                    }
                }
            }

            // 各初期設定
            // システムM
            ModH0710ASK_Main.gobj日付管理.mint週開始 = ModH0710ASK_Main.gintIni週開始曜日;
            // The date helper receives week start, period start and closing day. The last two come
            // from the system record read above, so this must follow that read.
            ModH0710ASK_Main.gobj日付管理.mint期首 = ModH0710ASK_Main.gint期首;
            ModH0710ASK_Main.gobj日付管理.mint締日 = ModH0710ASK_Main.gint締日;

            // Replaces the database date and time read earlier with the local clock, stored as
            // yyyyMMdd and HHmmss integers. For example, 9:05:07 in the morning becomes 90507.
            ModH0710ASK_Main.gintSTART_Date = Conversions.ToInteger(Strings.Format(DateAndTime.Now, "yyyyMMdd"));        // 年月日
            ModH0710ASK_Main.gintSTART_Time = Conversions.ToInteger(Strings.Format(DateAndTime.Now, "HHmmss"));           // 時分秒

        }

        // フォーム SHOWN
        private void FrmH0710ASK_Shown(System.Object sender, System.EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            // Dialog events are routed to the handlers in this form. Shown is raised only once per
            // form, so each handler is attached once.
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_ShownGo += gFrmプリント範囲_ShownGo;
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_Disp_New_Go += gFrmプリント範囲_Disp_New_Go;
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_Out += gFrmプリント範囲_Out;
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_TxtIn += gFrmプリント範囲_TxtIn;
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_Lost += gFrmプリント範囲_Lost;
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_Got += gFrmプリント範囲_Got;
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_Txtchg += gFrmプリント範囲_TxtChg;
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_Rbn1Chg += gFrmプリント範囲_Rbn1Chg;
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_Rbn2Chg += gFrmプリント範囲_Rbn2Chg;
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_Rbn3Chg += gFrmプリント範囲_Rbn3Chg;
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_Chk1Chg += gFrmプリント範囲_Chk1Chg;
            ModH0710ASK_Main.gFrmプリント範囲.Frmプリント範囲_Chk2chg += gFrmプリント範囲_Chk2Chg;

            // The dialog receives the relative definition file name, not the full path built in
            // subXml_画面定義_Read.
            ModH0710ASK_Main.gFrmプリント範囲.mstr画面定義_File = this.mstr画面定義_File;                            // 画面定義XMLファイル名

            ModH0710ASK_Main.gFrmプリント範囲.gudtCommandData = new Frmプリント範囲.mFrmプリント範囲.Command項目[ModH0710ASK_Main.gudtCommandData.Length + 1];
            // After this assignment the dialog and the module refer to the same array, so a value
            // set through either one is seen by both. The same holds for the three array
            // assignments that follow.
            ModH0710ASK_Main.gFrmプリント範囲.gudtCommandData = ModH0710ASK_Main.gudtCommandData;

            ModH0710ASK_Main.gFrmプリント範囲.gudtチェックボックス項目Data = new Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[ModH0710ASK_Main.gudtチェックボックス項目Data.Length + 1];
            ModH0710ASK_Main.gFrmプリント範囲.gudtチェックボックス項目Data = ModH0710ASK_Main.gudtチェックボックス項目Data;

            ModH0710ASK_Main.gFrmプリント範囲.gudtラジオボックス項目Data = new Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[ModH0710ASK_Main.gudtラジオボックス項目Data.Length + 1];
            ModH0710ASK_Main.gFrmプリント範囲.gudtラジオボックス項目Data = ModH0710ASK_Main.gudtラジオボックス項目Data;

            ModH0710ASK_Main.gFrmプリント範囲.gudt項目Data = new Frmプリント範囲.mFrmプリント範囲.項目[ModH0710ASK_Main.gudt項目Data.Length + 1];
            ModH0710ASK_Main.gFrmプリント範囲.gudt項目Data = ModH0710ASK_Main.gudt項目Data;

            // 各コマンド分の処理
            this.subCommand_処理();

            // ヘッダ部分
            ModH0710ASK_Main.gHeaderTitle = Strings.Trim(ModH0710ASK_Main.gudt項目Data[0].mstrMemo1);
            // The window caption is the program id followed by the title with every full-width and
            // half-width space removed. The title is the trimmed first memo of item slot 0, taken
            // from the definition's title line.
            ModH0710ASK_Main.gFrmプリント範囲.Text = ModH0710ASK_Main.gstrPGMID +
                                                        Strings.Replace(Strings.Replace(ModH0710ASK_Main.gHeaderTitle, "　", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary);

            // Resets the header control before its name slots are filled; mcntHP_Disp below shows
            // them.
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_Init();
            // Processing type 0, the type used when there is no command argument, marks the title
            // as before update. Any other type, including values above 1, marks it as after
            // update. The suffix then also appears in the CSV and PDF file names.
            if (ModH0710ASK_Main.gint処理タイプ == 0)
            {
                ModH0710ASK_Main.gHeaderTitle = ModH0710ASK_Main.gHeaderTitle + "(更新前)";
            }
            else
            {
                ModH0710ASK_Main.gHeaderTitle = ModH0710ASK_Main.gHeaderTitle + "(更新後)";
            }
            // Slots 0 to 8 carry the title, program id, version and the labelled store, terminal
            // and operator numbers. The format ####0 prints 7 as 7, with no padding.
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_NAME[0] = ModH0710ASK_Main.gHeaderTitle;
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_NAME[1] = ModH0710ASK_Main.gstrPGMID;
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_NAME[2] = ModH0710ASK_Main.gstrVER;
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_NAME[3] = "店舗番号:";
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_NAME[4] = Strings.Format(ModH0710ASK_Main.gintIni店舗, "####0");
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_NAME[5] = "端末番号:";
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_NAME[6] = Strings.Format(ModH0710ASK_Main.gintIni端末, "####0");
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_NAME[7] = "担当者:";
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_NAME[8] = Strings.Format(ModH0710ASK_Main.glngIni担当者, "####0");
            // Slot 11 is filled only when the definition names a printer, so a blank printer entry
            // leaves that slot as mcntHP_Init set it.
            if (Strings.Len(Strings.Trim(mXml画面定義.Xmlプリンター)) > 0)
            {
                ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_NAME[11] = mXml画面定義.Xmlプリンター;
            }

            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_Disp();                       // 画面ヘッダー

            // ---------------------------------------------------------------------
            // フッター
            // ---------------------------------------------------------------------

            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFP_Init();
            // Footer slots are indexed by key number. Slots 0 and 1 are enabled, and slots 13 and
            // 17 are labelled F1 and F5 with a trailing space, showing 担当者 and 設定.
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[0] = true;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[1] = true;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrL_NAME[1] = "F1";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrB_NAME[1] = "終了";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolBColor[1] = Color.LightCoral;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolFColor[1] = Color.Black;

            // F3 starts disabled in the footer, but the Fkey overrides further down switch it on.
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[3] = false;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrL_NAME[3] = "F3";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrB_NAME[3] = "中止";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolBColor[3] = Color.LightPink;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolFColor[3] = Color.Red;

            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[5] = true;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrL_NAME[5] = "F5";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrB_NAME[5] = "表示";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolBColor[5] = ModH0710ASK_Main.gcolB表示;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolFColor[5] = ModH0710ASK_Main.gcolF表示;

            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[6] = true;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrL_NAME[6] = "F6";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrB_NAME[6] = "即印字";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolBColor[6] = ModH0710ASK_Main.gcolB即印字;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolFColor[6] = ModH0710ASK_Main.gcolF即印字;

            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[7] = true;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrL_NAME[7] = "F7";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrB_NAME[7] = "ＰＤＦ";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolBColor[7] = ModH0710ASK_Main.gcolBＰＤＦ;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolFColor[7] = ModH0710ASK_Main.gcolFＰＤＦ;

            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[8] = true;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrL_NAME[8] = "F8";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrB_NAME[8] = "ＣＳＶ";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolBColor[8] = ModH0710ASK_Main.gcolBＣＳＶ;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolFColor[8] = ModH0710ASK_Main.gcolFＣＳＶ;

            // F9 and F12 are labelled but left disabled here, and F12 also stays off in Fkey.
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[9] = false;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrL_NAME[9] = "F9";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrB_NAME[9] = "再分析";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolBColor[9] = ModH0710ASK_Main.gcolBＣＳＶ;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolFColor[9] = ModH0710ASK_Main.gcolFＣＳＶ;

            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[12] = false;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrL_NAME[12] = "F12";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrB_NAME[12] = "実行";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolBColor[12] = Color.White;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolFColor[12] = Color.Black;

            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[13] = false;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrL_NAME[13] = "F1 ";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrB_NAME[13] = "担当者";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolBColor[13] = Color.LightGray;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolFColor[13] = Color.Black;

            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[17] = false;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrL_NAME[17] = "F5 ";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrB_NAME[17] = "設定";
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolBColor[17] = Color.LightGray;
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPcolFColor[17] = Color.Black;

            // Copies the enabled flags for keys 1 to 24 into the dialog, so both arrays must hold
            // at least 25 entries.
            for (var i = 1; i <= 24; i++)
                ModH0710ASK_Main.gFrmプリント範囲.Fkey[i] = ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPintF_FUNC[i];

            // Draws the footer using the flags set above, before the Fkey overrides that follow.
            ModH0710ASK_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(1);
            ModH0710ASK_Main.gFrmプリント範囲.mblnChk_Cancel = false;

            // The operator slot is reformatted with five digits, so 42 becomes 00042, and the
            // header is drawn again.
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_NAME[8] = Strings.Format(ModH0710ASK_Main.glngIni担当者, "00000");
            ModH0710ASK_Main.gFrmプリント範囲.CntHP.mcntHP_Disp();

            // These overrides decide which keys act: F3, F13 and F17 become active even though
            // their footer flags were false, and F12 is turned off.
            ModH0710ASK_Main.gFrmプリント範囲.Fkey[1] = true;
            ModH0710ASK_Main.gFrmプリント範囲.Fkey[3] = true;
            ModH0710ASK_Main.gFrmプリント範囲.Fkey[5] = true;
            ModH0710ASK_Main.gFrmプリント範囲.Fkey[6] = true;
            ModH0710ASK_Main.gFrmプリント範囲.Fkey[7] = true;
            ModH0710ASK_Main.gFrmプリント範囲.Fkey[8] = true;
            ModH0710ASK_Main.gFrmプリント範囲.Fkey[12] = false;
            ModH0710ASK_Main.gFrmプリント範囲.Fkey[13] = true;
            ModH0710ASK_Main.gFrmプリント範囲.Fkey[17] = true;


            // Applies the Fkey flags to the dialog once they are final.
            ModH0710ASK_Main.gFrmプリント範囲.subFkey_Function();

            // When the third radio group is not enabled in the definition, the second option of
            // the dialog's first radio group is marked as checked. Through the shared array, the
            // module's copy changes as well.
            if (ModH0710ASK_Main.gudtラジオボックス項目Data[3].mintFlag != 1)
            {
                ModH0710ASK_Main.gFrmプリント範囲.gudtラジオボックス項目Data[1].mblnchkNm2_Chk = true;
            }

            ModH0710ASK_Main.gFrmプリント範囲.gblnSNAME_Home_get = true;

            ModH0710ASK_Main.subGetSnameNM();

            // The gdtbMain schema and its primary key must exist before any data run, because
            // subRowData_Syori looks rows up with Rows.Find on that key.
            subMainDataTable_Set();

            ModH0710ASK_Main.gdtbSyohn_H.Clear();
            ModH0710ASK_Main.gdtbKyaku_H.Clear();
            // Blocks until the dialog closes, and every output action runs from the dialog's
            // events inside this call. Closing this form afterwards triggers the cleanup in
            // FormClosed.
            ModH0710ASK_Main.gFrmプリント範囲.ShowDialog();
            this.Close();

        }

        // コマンド処理
        private void subCommand_処理()
        {
            // The first command field decides the processing type. Empty text, or text that is
            // still null, gives 0, because CompareString treats null as empty.
            if (Operators.CompareString(ModH0710ASK_Main.gudtCommandData[1].mstrConnand, "", false) == 0)
            {
                ModH0710ASK_Main.gint処理タイプ = 0;                                        // 通常
            }
            else
            {
                // Val reads the leading number and Math.Round rounds halves to even. For example,
                // 1 gives 1, 2.6 gives 3, 2.5 gives 2, and text without a leading number gives 0.
                ModH0710ASK_Main.gint処理タイプ = (int)Math.Round(Conversion.Val(ModH0710ASK_Main.gudtCommandData[1].mstrConnand));       // 直接起動
            }
        }

        public mFrmF0710ASK()
        {
            // The handlers are attached in the constructor, so Load, Shown and FormClosed all
            // reach this class as soon as Application.Run shows the form.
            Load += mFrmH0710ASK_Load;
            Shown += FrmH0710ASK_Shown;
            FormClosed += mFrmH0710ASK_FormClosed;
            // A relative path starting with a backslash; it is joined to Application.StartupPath
            // in subXml_画面定義_Read.
            mstr画面定義_File = "\\INI\\H0710ASK_棚卸差異表.Xml";
            Shift_JIS = Encoding.GetEncoding("Shift_JIS");
            mXml画面定義 = new mFrmF0710ASK.XmlData();
            // A single serializer for XmlData is used both for reading the file and for writing
            // the default file.
            serializer = new XmlSerializer(typeof(mFrmF0710ASK.XmlData));
            mdecRec_Cnt = new decimal();
            mdecRec_Cnt_M = new decimal();
            mdecRec_Cnt_T = new decimal();
            mblnBumonFree_Get = false;
            mblnMakerFree_Get = false;
            mblnkisetFree_Get = false;
            InitializeComponent();
        }

        // 部門マスタから部門コードと在庫区分を取得する
        public DataTable fncGetBumonMst()
        {
            // The table is keyed on BUMON so that fncGetZkubn can use Rows.Find. ZKUBN holds the
            // inventory class that FncBUMON_DT_Get_ZKUBN fills for the current company.
            var dtb = new DataTable();

            // 主キーを作成
            var dkeys = new DataColumn[1];
            dkeys[0] = dtb.Columns.Add("BUMON", typeof(int));
            dtb.PrimaryKey = dkeys;
            dtb.Columns.Add("ZKUBN", typeof(int));

            // The department object must be given the company before it fills the table.
            ModH0710ASK_Main.gobjBumon.mintKaisya = ModH0710ASK_Main.gintIni会社;
            ModH0710ASK_Main.gobjBumon.FncBUMON_DT_Get_ZKUBN(ref dtb);

            return dtb;
        }

        // 部門情報から全取得にするかどうか
        private int fncGetZkubn(int cd)
        {
            // Loads the department table only on the first call. Later calls in the same run, and
            // in later runs, reuse mdtbBumon.
            if (mdtbBumon == null)
            {
                mdtbBumon = fncGetBumonMst();
            }
            int ret;

            // データを検索(高速)
            var dr = mdtbBumon.Rows.Find(cd);

            // データが存在しない場合は全取得
            if (dr == null)
            {
                // 全データ取得
                ret = 0;
            }
            else
            {
                // A department missing from the master yields 0, and its rows are kept. Fncデータ取得実行
                // removes rows only for the value 2.
                ret = Conversions.ToInteger(dr["ZKUBN"]);
            }

            return ret;
        }







        // 画面定義XMLファイルREAD
        private void subXml_画面定義_Read()
        {
            // sr stays null when the file is missing; the missing-file branch never uses it.
            StreamReader sr = null;

            // Joining the startup path and the relative name gives the full path, which
            // subXML_NoFile also writes to.
            mstrXml画面定義_File = ModH0710ASK_Main.gstrAPL_PATH + mstr画面定義_File;

            // 画面定義XMLファイルがある？
            if (File.Exists(mstrXml画面定義_File))
            {
                // 画面定義XMLファイル名からシリアライズされた情報を読み込むために開く
                sr = new StreamReader(mstrXml画面定義_File, Shift_JIS);

                // 逆シリアル化して読み込み
                try
                {
                    // A null result becomes an empty XmlData. The cast unboxes the struct, so
                    // mXml画面定義 holds its own copy of the data.
                    object objXml = serializer.Deserialize(sr);
                    mXml画面定義 = objXml == null ? new mFrmF0710ASK.XmlData() : (mFrmF0710ASK.XmlData)objXml;
                    // The reader is closed before conversion, so a conversion error in
                    // subXml_to_項目Data also reaches the catch below, where Close runs again
                    // without error.
                    sr.Close();
                    subXml_to_項目Data();
                }

                // 読込エラー
                catch (Exception ex)
                {
                    // Message 90 is shown only when the common object finds it, but the form is
                    // closed in either case.
                    if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(90, 90))
                    {
                        Interaction.MsgBox(ModH0710ASK_Main.gobjCommDB.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                    }
                    sr.Close();
                    // On a read error the form closes and so ends the program; Mono closes no
                    // disabled form, and Load and Shown stop once it is disposed.
                    Enabled = true;
                    Close();
                }
            }
            // 画面定義XMLファイルが無い場合は、Xml画面定義書込み
            else
            {
                // Without a file, the defaults are first written to disk and then converted
                // exactly as if the file had been read.
                subXML_NoFile();
                subXml_to_項目Data();
            }
        }


        // 画面定義XMLファイルが無い場合の処理、Xml画面定義書込みとXmlファイル作成
        private void subXML_NoFile()
        {
            // Each item definition is one comma-separated line. After a Dummy field come name,
            // flag, key, X, Y, tab index, tab stop, home, order, note flag, note text, to-text
            // flag, initial from, initial to, maximum bytes, copy flag and two memo fields. These
            // match indices 1 to 18 in sub各項目定義変換処理; this first line only names the fields.
            mXml画面定義.Xml名称 = "Dummy,Name           ,Flag,Key,PosX,PosY,Inde,Tabs,Home,Order,Note,NoteContents          ,ToTxtFlag,InitFrom,     InitTo       ,NnsMaxByte,CopyFlag,Memo1                                                      ,Meno2             ,";
            // The first memo of the title line supplies the report title used in the window
            // caption, the header, and the CSV and PDF file names.
            mXml画面定義.Xmlタイトル = "Dummy,           ,0001,000,0000,0000,0000,0000,0999,00000,0000,                      ,000000000,0000000000000,0000000000000,0000000000,00000000,棚卸差異表                                                 ,                  ,";
            // Flag 0001 shows the store item. Its initial range of 0 to 99999 and its maximum of 5
            // bytes come from fields 13 to 15.
            mXml画面定義.Xml店舗 = "Dummy,    店舗*:     ,0001,003,0220,0110,0001,0001,0003,00000,0000,店舗                  ,000000001,0000000000000,0000000099999,0000000005,00000001,店舗を設定してください。　０－９９９９９                   ,                  ,";
            // Flag 0000 keeps this item hidden, so its to-text flag is forced to 0 during
            // conversion.
            mXml画面定義.Xml年月 = "Dummy,基準年月*:     ,0000,000,0220,0160,0000,0000,0900,00000,0002,年月                  ,000000001,0000000000000,0000000999999,0000000008,00000000,年月を設定してください。                                   ,                  ,";
            mXml画面定義.Xml日付 = "Dummy,棚卸日付*:     ,0001,001,0220,0160,0002,0001,0900,00000,0002,日付                  ,000000000,0000000000000,0000099999999,0000000010,00000000,範囲日付を設定してください。                                   ,                  ,";
            mXml画面定義.Xml大分類 = "Dummy,大分類*:     ,0000,004,0220,0215,0000,0000,0007,00000,0000,大分類                ,000000001,0000000000000,0000000009999,0000000004,00000001,大分類を設定してください。　０－９９９９                   ,                  ,";
            mXml画面定義.Xml分類 = "Dummy,分類*:         ,0000,005,0220,0200,0000,0000,0006,00000,0000,分類                  ,000000001,0000000000000,0000000009999,0000000004,00000001,分類を設定してください。　０－９９９９                     ,                  ,";
            mXml画面定義.Xml部門 = "Dummy,アイテム*:     ,0001,006,0220,0210,0003,0001,0005,00000,0000,アイテム              ,000000001,0000000000000,0000000009999,0000000004,00000001,アイテムを設定してください。　０－９９９９                     ,                  ,";
            mXml画面定義.Xml仕入先 = "Dummy,仕入先*:     ,0000,007,0220,0210,0000,0000,0008,00000,0000,仕入先                ,000000001,0000000000000,0000000999999,0000000006,00000001,仕入先を設定してください。　０－９９９９９９               ,                  ,";
            mXml画面定義.Xmlメーカー = "Dummy,ブランド*: ,0001,008,0220,0260,0004,0001,0009,00000,0000,ブランド              ,000000001,0000000000000,0000999999999,0000000009,00000001,ブランドを設定してください。　０－９９９９９９９９９       ,                  ,";
            mXml画面定義.Xml商品 = "Dummy,商品*:         ,0000,010,0220,0415,0000,0000,0101,00000,0000,商品　　              ,000000001,0000000000000,9999999999999,0000000013,00000001,商品を設定してください。　０－９９９９９９９９９           ,                  ,";
            mXml画面定義.Xml得意先 = "Dummy,顧客*:       ,0000,012,0220,0210,0000,0000,0022,00000,0000,得意先　              ,000000001,0000000000001,9999999999999,0000000005,00000001,得意先を設定してください。　０－９９９９９９９９９         ,                  ,";
            mXml画面定義.Xml担当者 = "Dummy,担当者*:   　,0000,011,0220,0300,0000,0000,0014,00000,0000,担当者　　            ,000000001,0000000000000,9999999999999,0000000013,00000001,担当者を設定してください。　０－９９９９９９９９９         ,                  ,";
            mXml画面定義.Xmlクラス = "Dummy,クラス*:   　,0000,009,0220,0498,0000,0000,0023,00000,0000,クラス　　            ,000000001,0000000000000,0000000009999,0000000004,00000001,クラスを設定してください。　０－９９９９                   ,                  ,";
            mXml画面定義.Xml委託 = "Dummy,  棚番号 :     ,0000,019,0220,0350,0000,0000,0999,00000,0000,棚番号                ,000000001,0000000000000,0000099999999,0000000008,00000000,棚番号を設定してください　１１or１２　             　　　,                  ,";
            mXml画面定義.Xmlレポート = "Dummy,端末番号 : ,0000,015,0220,0380,0000,0000,0999,00000,0000,端末番号              ,000000001,0000000000000,0000000009999,0000000004,00000000,端末番号を設定してください。　０－９９９９９９９９  　　       ,                  ,";
            mXml画面定義.Xmlレジ = "Dummy,委託 :         ,0000,020,0220,0410,0000,0000,0999,00000,0001,0：通常　1:委託       ,000000001,0000000000000,0000000000001,0000000001,00000001,委託区分を設定してください。　０－９９９９  　　      　　 ,                  ,";
            // The product-number range is kept as text: the from value is blank and the to value
            // is a row of z letters. That is why slot 16 is converted into the string fields.
            mXml画面定義.Xml品番 = "Dummy,品番*: 　　　　,0000,021,0220,0436,0000,0000,0030,00000,0000,品番番号　            ,000000001,           ,zzzzzzzzzzzzzzz,0000000015,00000001,品番を設定してください。　　　　　　　　　　　　     　　  ,                  ,";
            mXml画面定義.Xmlカラー = "Dummy,会社*:   　　,0000,021,0220,0220,0000,0000,1391,00000,0000,会社　　　            ,000000001,0000000000000,0000000009999,0000000003,00000001,会社番号を設定してください。　　　　　　　　　　　　     ,                  ,";
            mXml画面定義.Xmlサイズ = "Dummy,船名*:   　　,0000,021,0220,0270,0000,0000,1392,00000,0000,船名　                ,000000001,0000000000000,0000000009999,0000000003,00000001,船名番号を設定してください。　　　　　　　　　　　　     ,                  ,";
            mXml画面定義.Xml季節 = "Dummy,部署*:     　　,0000,021,0220,0320,0000,0000,1393,00000,0000,部署　　              ,000000001,0000000000000,0000000009999,0000000001,00000001,部署番号を設定してください。　　　　　　　　　　　　   ,                  ,";
            mXml画面定義.Xml年月日 = "Dummy,  伝票日付*: ,0000,001,0220,0410,0000,0000,0900,00000,0002,年月日                ,000000001,0000000000000,0000099999999,0000000010,00000000,伝票日付を設定してください。                                 ,                  ,";
            mXml画面定義.Xml年月日２ = "Dummy,売上期間*: ,0000,001,0220,0265,0000,0000,0900,00000,0002,年月日                ,000000001,0000000000000,0000099999999,0000000008,00000000,売上対象期間を設定してください。                                 ,                  ,";
            mXml画面定義.Xml年月日３ = "Dummy,年月日３*: ,0000,001,0220,0486,0000,0000,0900,00000,0002,年月日                ,000000001,0000000000000,0000099999999,0000000008,00000000,年月日を設定してください。                                 ,                  ,";
            mXml画面定義.Xml年月日４ = "Dummy,年月日４*: ,0000,001,0220,0536,0000,0000,0900,00000,0002,年月日                ,000000001,0000000000000,0000099999999,0000000008,00000000,年月日を設定してください。                                 ,                  ,";
            mXml画面定義.Xml年月日５ = "Dummy,年月日５*: ,0000,001,0220,0536,0000,0000,0900,00000,0002,年月日                ,000000001,0000000000000,0000099999999,0000000008,00000000,年月日を設定してください。                                 ,                  ,";

            // The destination-store line is converted into item slot 27 and the tender line into
            // slot 25.
            mXml画面定義.Xml店舗１ = "Dummy,移動先店舗*: ,0000,003,0220,0210,0000,0000,0003,00001,0000,店舗                  ,000000001,0000000000000,0000000099999,0000000005,00000001,移動先店舗を設定してください。　０－９９９９９                   ,                  ,";
            mXml画面定義.Xmlテンダー = "Dummy,テンダー*: ,0000,003,0220,0450,0000,0000,1307,00001,0000,テンダー              ,000000001,0000000000000,0000000000999,0000000003,00000000,テンダーを設定してください。　０－９９９                   ,                  ,";

            // Checkbox and radio lines use a different layout: Dummy, group flag, caption, X, Y,
            // width and height, then eight blocks of entry flag, X, Y and caption. An entry flag
            // of 2 starts that entry checked, 1 gives a true flag without checking it, and 0 makes
            // the flag false.
            mXml画面定義.Xmlチェック1 = "Dummy,1,プリント条件,220,430,600,062,1,100,024,差異０は対象外,1,300,024,在庫管理対象外は除く,0,400,024,取消済み,0,788,024,box4    ,0,588,024,box5    ,0,588,024,box6            ,0,588,014,box7,0,588,014,box8,";
            mXml画面定義.Xmlチェック2 = "Dummy,0,０を印字する,220,360,590,062,1,152,024,数量０を印字する,0,388,024,店舗合計,0,588,024,box3    ,0,788,024,box4    ,0,588,024,box5    ,0,588,024,box6    ,0,588,014,box7,0,588,014,box8,";
            // Radio group 1 chooses the sort order, and its option 2 starts checked. Fncデータ取得実行
            // sorts by shelf, department or maker for options 1, 2 and 3.
            mXml画面定義.Xmlラジオ1 = "　Dummy,1,集計単位  　,220,360,600,062,1,100,024,棚番号　,2,250,024,アイテム,1,400,024,ブランド,0,550,024,端末番号,0,588,024,box5    ,0,588,024,box6            ,0,588,014,box7,0,588,014,box8,";
            mXml画面定義.Xmlラジオ2 = "　Dummy,0,期間指定    ,010,100,200,300,1,040,040,日 次   ,1,040,080,週      ,1,040,120,月　次  ,1,040,160,４半期  ,1,040,200,年　次  ,1,040,240,期間指定        ,0,588,014,box7,0,588,014,box8,";
            // Radio group 3 chooses the last CSV column: option 1, which starts checked, gives the
            // cost difference, and option 2 gives the first purchase date.
            mXml画面定義.Xmlラジオ3 = "　Dummy,1,表示項目   　,220,500,600,062,2,100,024,差異原価,1,250,024,最初仕入日,0,400,024,ブランド,0,550,024,端末番号,0,588,024,box5    ,0,588,024,box6            ,0,588,014,box7,0,588,014,box8,";

            // Header A holds report captions. Header B holds the CSV captions read by
            // fncCSV_Write_Title, and its indices 1 to 21 must stay in step with the column order
            // in fncCSV_Write_Item.
            mXml画面定義.Xml帳票ヘッダーA = "帳表 ,商品コード,商品名称,ｱｲﾃﾑ,ブランド,委託,売価,原価,前回棚卸,仕入,移動,売上,帳簿数,棚卸数,差異,差異原価,品番,カラー,サイズ,季節,最初仕入日,,,,,,,,,,,,,,,,,,,,,,";
            mXml画面定義.Xml帳票ヘッダーB = "CSV  ,商品コード,商品名称,アイテム,ブランド,委託,棚番号,売価,原価,前回棚卸,仕入,移動,売上,帳簿数,棚卸数,差異,差異原価,品番,カラー,サイズ,季節,最初仕入日,,,,,,,,,,,,,,,,,,,,,,";
            mXml画面定義.Xml帳票ヘッダーC = "Dummy,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,";
            mXml画面定義.Xml帳票ヘッダーD = "Dummy,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,";

            // An empty printer name leaves header slot 11 unset in Shown.
            mXml画面定義.Xmlプリンター = "";

            // 画面定義XMLファイル名にシリアライズされた情報を書き込むために開く
            var sw = new StreamWriter(mstrXml画面定義_File, false, Shift_JIS);
            // The file is overwritten in Shift_JIS and closed before conversion starts.
            serializer.Serialize(sw, mXml画面定義);
            sw.Close();

        }


        // 画面定義XMLを項目Dataに移し替え
        private void subXml_to_項目Data()
        {
            ModH0710ASK_Main.gudt項目Data[0].mintHome = 14;

            // タイトル
            string[] strData = Strings.Split(mXml画面定義.Xmlタイトル, ",", -1, CompareMethod.Binary);
            // Each line is split on commas and passed along with its slot number. The slot number,
            // not the field name, decides which gudt項目Data entry receives the values.
            sub各項目定義変換処理(strData, 0);

            // 店舗  （一店舗のみ対応店舗）
            strData = Strings.Split(mXml画面定義.Xml店舗, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 1);

            // 年月
            strData = Strings.Split(mXml画面定義.Xml年月, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 2);

            // 日付 （棚卸日付を割り当て）
            strData = Strings.Split(mXml画面定義.Xml日付, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 3);

            // 大分類
            strData = Strings.Split(mXml画面定義.Xml大分類, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 4);

            // 分類
            strData = Strings.Split(mXml画面定義.Xml分類, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 5);

            // 部門
            strData = Strings.Split(mXml画面定義.Xml部門, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 6);

            // 仕入先
            strData = Strings.Split(mXml画面定義.Xml仕入先, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 7);

            // メーカー
            strData = Strings.Split(mXml画面定義.Xmlメーカー, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 8);

            // 商品
            strData = Strings.Split(mXml画面定義.Xml商品, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 9);

            // 得意先
            strData = Strings.Split(mXml画面定義.Xml得意先, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 10);

            // 担当者
            strData = Strings.Split(mXml画面定義.Xml担当者, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 11);

            // クラス
            strData = Strings.Split(mXml画面定義.Xmlクラス, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 12);

            // 委託区分 （棚番号を割り当て）
            strData = Strings.Split(mXml画面定義.Xml委託, ",", -1, CompareMethod.Binary);
            // Slot 13 takes the shelf-number definition, and sub共通項目作成 sends its range to base
            // parameter 19.
            sub各項目定義変換処理(strData, 13);

            // レポート区分  （端末番号を設定）
            strData = Strings.Split(mXml画面定義.Xmlレポート, ",", -1, CompareMethod.Binary);
            // Slot 14 takes the terminal-number definition and maps to base parameter 15 in
            // sub共通項目作成.
            sub各項目定義変換処理(strData, 14);

            // レジ区分
            strData = Strings.Split(mXml画面定義.Xmlレジ, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 15);

            // 品番
            strData = Strings.Split(mXml画面定義.Xml品番, ",", -1, CompareMethod.Binary);
            // Slot 16 is the only item slot whose bounds are kept as trimmed text.
            sub各項目定義変換処理(strData, 16);

            // カラー
            strData = Strings.Split(mXml画面定義.Xmlカラー, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 17);

            // サイズ
            strData = Strings.Split(mXml画面定義.Xmlサイズ, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 18);

            // 季節
            strData = Strings.Split(mXml画面定義.Xml季節, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 19);

            // 年月日
            strData = Strings.Split(mXml画面定義.Xml年月日, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 20);

            // 年月日２
            strData = Strings.Split(mXml画面定義.Xml年月日２, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 21);

            // 年月日３
            strData = Strings.Split(mXml画面定義.Xml年月日３, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 22);

            // 年月日４
            strData = Strings.Split(mXml画面定義.Xml年月日４, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 23);

            // 年月日５
            if (Operators.CompareString(mXml画面定義.Xml年月日５, null, false) == 0)
            {
            }
            else
            {
                strData = Strings.Split(mXml画面定義.Xml年月日５, ",", -1, CompareMethod.Binary);
                sub各項目定義変換処理(strData, 24);
            }

            // 移動先店舗
            if (Operators.CompareString(mXml画面定義.Xml店舗１, null, false) == 0)
            {
            }
            else
            {
                strData = Strings.Split(mXml画面定義.Xml店舗１, ",", -1, CompareMethod.Binary);
                // The destination store goes to slot 27 and the tender to slot 25, which is not
                // the order they appear in the file.
                sub各項目定義変換処理(strData, 27);
            }

            // テンダー
            if (Operators.CompareString(mXml画面定義.Xmlテンダー, null, false) == 0)
            {
            }
            else
            {
                strData = Strings.Split(mXml画面定義.Xmlテンダー, ",", -1, CompareMethod.Binary);
                sub各項目定義変換処理(strData, 25);
            }

            // チェックボックス１
            strData = Strings.Split(mXml画面定義.Xmlチェック1, ",", -1, CompareMethod.Binary);
            // Checkbox groups take indices 1 and 2 and radio groups take indices 1 to 3; index 0
            // of these arrays is not written here.
            subチェックボックス定義変換処理(strData, 1);

            // チェックボックス２
            strData = Strings.Split(mXml画面定義.Xmlチェック2, ",", -1, CompareMethod.Binary);
            subチェックボックス定義変換処理(strData, 2);

            // ラジオボックス１
            strData = Strings.Split(mXml画面定義.Xmlラジオ1, ",", -1, CompareMethod.Binary);
            subラジオボックス定義変換処理(strData, 1);

            // ラジオボックス２
            strData = Strings.Split(mXml画面定義.Xmlラジオ2, ",", -1, CompareMethod.Binary);
            subラジオボックス定義変換処理(strData, 2);

            // ラジオボックス３
            strData = Strings.Split(mXml画面定義.Xmlラジオ3, ",", -1, CompareMethod.Binary);
            subラジオボックス定義変換処理(strData, 3);


            // 帳票見出し項目１
            strData = Strings.Split(mXml画面定義.Xml帳票ヘッダーA, ",", -1, CompareMethod.Binary);
            // The four header lines fill indices 1 to 4 of the header array; fncCSV_Write_Title
            // reads index 2.
            sub帳票ヘッダー項目定義変換処理(strData, 1);

            // 帳票見出し項目２
            strData = Strings.Split(mXml画面定義.Xml帳票ヘッダーB, ",", -1, CompareMethod.Binary);
            sub帳票ヘッダー項目定義変換処理(strData, 2);

            // 帳票見出し項目３
            strData = Strings.Split(mXml画面定義.Xml帳票ヘッダーC, ",", -1, CompareMethod.Binary);
            sub帳票ヘッダー項目定義変換処理(strData, 3);

            // 帳票見出し項目４
            strData = Strings.Split(mXml画面定義.Xml帳票ヘッダーD, ",", -1, CompareMethod.Binary);
            sub帳票ヘッダー項目定義変換処理(strData, 4);

            // プリンタ名
            ModH0710ASK_Main.gstrPrinterNm = mXml画面定義.Xmlプリンター;

            // コマンド送り
            strData = Strings.Split(mstrCommand, ",", -1, CompareMethod.Binary);
            // The command line is split the same way. With no arguments, Split returns a single
            // empty field, so command slot 1 becomes empty and the processing type later becomes
            // 0.
            subＣｏｍｍａｎｄ項目定義変換処理(strData);

        }

        // 各チェックボックス項目定義XMLを移し替え
        private void subチェックボックス定義変換処理(string[] strData, int intI)
        {
            // Each group reads fields 1 to 38: the group flag, the caption, position and size in
            // fields 3 to 6, then eight blocks of four starting at 7, 11, 15 and so on up to 35. A
            // line with fewer fields throws.
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintFlag = Conversions.ToInteger(strData[1]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mstrGbxNm = strData[2];
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintLocationX = Conversions.ToInteger(strData[3]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintLocationY = Conversions.ToInteger(strData[4]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintSizeWidth = Conversions.ToInteger(strData[5]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintSizeHeight = Conversions.ToInteger(strData[6]);
            // ToBoolean makes any non-zero flag true, so both 1 and 2 give a true entry flag.
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm1Flag = Conversions.ToBoolean(strData[7]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm1_X = Conversions.ToInteger(strData[8]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm1_Y = Conversions.ToInteger(strData[9]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mstrchkNm1 = Strings.Trim(strData[10]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm2Flag = Conversions.ToBoolean(strData[11]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm2_X = Conversions.ToInteger(strData[12]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm2_Y = Conversions.ToInteger(strData[13]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mstrchkNm2 = Strings.Trim(strData[14]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm3Flag = Conversions.ToBoolean(strData[15]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm3_X = Conversions.ToInteger(strData[16]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm3_Y = Conversions.ToInteger(strData[17]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mstrchkNm3 = Strings.Trim(strData[18]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm4Flag = Conversions.ToBoolean(strData[19]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm4_X = Conversions.ToInteger(strData[20]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm4_Y = Conversions.ToInteger(strData[21]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mstrchkNm4 = Strings.Trim(strData[22]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm5Flag = Conversions.ToBoolean(strData[23]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm5_X = Conversions.ToInteger(strData[24]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm5_Y = Conversions.ToInteger(strData[25]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mstrchkNm5 = Strings.Trim(strData[26]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm6Flag = Conversions.ToBoolean(strData[27]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm6_X = Conversions.ToInteger(strData[28]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm6_Y = Conversions.ToInteger(strData[29]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mstrchkNm6 = Strings.Trim(strData[30]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm7Flag = Conversions.ToBoolean(strData[31]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm7_X = Conversions.ToInteger(strData[32]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm7_Y = Conversions.ToInteger(strData[33]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mstrchkNm7 = Strings.Trim(strData[34]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm8Flag = Conversions.ToBoolean(strData[35]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm8_X = Conversions.ToInteger(strData[36]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mintchkNm8_Y = Conversions.ToInteger(strData[37]);
            ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mstrchkNm8 = Strings.Trim(strData[38]);
            // The flags are read again as numbers, and a value of 2 also sets the checked state.
            // Checkboxes are handled one by one, so several can start checked, and an entry whose
            // flag is not 2 keeps whatever checked state it already had.
            if (Conversions.ToInteger(strData[7]) == 2)
            {
                ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm1_Chk = true;
            }
            if (Conversions.ToInteger(strData[11]) == 2)
            {
                ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm2_Chk = true;
            }
            if (Conversions.ToInteger(strData[15]) == 2)
            {
                ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm3_Chk = true;
            }
            if (Conversions.ToInteger(strData[19]) == 2)
            {
                ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm4_Chk = true;
            }
            if (Conversions.ToInteger(strData[23]) == 2)
            {
                ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm5_Chk = true;
            }
            if (Conversions.ToInteger(strData[27]) == 2)
            {
                ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm6_Chk = true;
            }
            if (Conversions.ToInteger(strData[31]) == 2)
            {
                ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm7_Chk = true;
            }
            if (Conversions.ToInteger(strData[35]) == 2)
            {
                ModH0710ASK_Main.gudtチェックボックス項目Data[intI].mblnchkNm8_Chk = true;
            }
        }

        // 各ラジオボックス項目定義XMLを移し替え
        private void subラジオボックス定義変換処理(string[] strData, int intI)
        {
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintFlag = Conversions.ToInteger(strData[1]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mstrGbxNm = strData[2];
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintLocationX = Conversions.ToInteger(strData[3]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintLocationY = Conversions.ToInteger(strData[4]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintSizeWidth = Conversions.ToInteger(strData[5]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintSizeHeight = Conversions.ToInteger(strData[6]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm1Flag = Conversions.ToBoolean(strData[7]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm1_X = Conversions.ToInteger(strData[8]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm1_Y = Conversions.ToInteger(strData[9]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mstrchkNm1 = Strings.Trim(strData[10]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm2Flag = Conversions.ToBoolean(strData[11]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm2_X = Conversions.ToInteger(strData[12]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm2_Y = Conversions.ToInteger(strData[13]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mstrchkNm2 = Strings.Trim(strData[14]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm3Flag = Conversions.ToBoolean(strData[15]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm3_X = Conversions.ToInteger(strData[16]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm3_Y = Conversions.ToInteger(strData[17]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mstrchkNm3 = Strings.Trim(strData[18]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm4Flag = Conversions.ToBoolean(strData[19]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm4_X = Conversions.ToInteger(strData[20]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm4_Y = Conversions.ToInteger(strData[21]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mstrchkNm4 = Strings.Trim(strData[22]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm5Flag = Conversions.ToBoolean(strData[23]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm5_X = Conversions.ToInteger(strData[24]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm5_Y = Conversions.ToInteger(strData[25]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mstrchkNm5 = Strings.Trim(strData[26]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm6Flag = Conversions.ToBoolean(strData[27]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm6_X = Conversions.ToInteger(strData[28]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm6_Y = Conversions.ToInteger(strData[29]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mstrchkNm6 = Strings.Trim(strData[30]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm7Flag = Conversions.ToBoolean(strData[31]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm7_X = Conversions.ToInteger(strData[32]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm7_Y = Conversions.ToInteger(strData[33]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mstrchkNm7 = Strings.Trim(strData[34]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm8Flag = Conversions.ToBoolean(strData[35]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm8_X = Conversions.ToInteger(strData[36]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mintchkNm8_Y = Conversions.ToInteger(strData[37]);
            ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mstrchkNm8 = Strings.Trim(strData[38]);
            // Only the first option whose flag is 2 is marked checked, and later options with 2
            // are ignored, which keeps a single selection per group. In group 1's default line,
            // that option is the second one.
            if (Conversions.ToInteger(strData[7]) == 2)
            {
                ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm1_Chk = true;
            }
            else if (Conversions.ToInteger(strData[11]) == 2)
            {
                ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm2_Chk = true;
            }
            else if (Conversions.ToInteger(strData[15]) == 2)
            {
                ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm3_Chk = true;
            }
            else if (Conversions.ToInteger(strData[19]) == 2)
            {
                ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm4_Chk = true;
            }
            else if (Conversions.ToInteger(strData[23]) == 2)
            {
                ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm5_Chk = true;
            }
            else if (Conversions.ToInteger(strData[27]) == 2)
            {
                ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm6_Chk = true;
            }
            else if (Conversions.ToInteger(strData[31]) == 2)
            {
                ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm7_Chk = true;
            }
            else if (Conversions.ToInteger(strData[35]) == 2)
            {
                ModH0710ASK_Main.gudtラジオボックス項目Data[intI].mblnchkNm8_Chk = true;
            }
        }

        // 各項目定義XMLを移し替え
        private void sub各項目定義変換処理(string[] strData, int intI)
        {
            // Field 0, the Dummy marker, is skipped, and fields 1 to 18 map in order onto the
            // item's properties.
            ModH0710ASK_Main.gudt項目Data[intI].mstrName = strData[1];
            ModH0710ASK_Main.gudt項目Data[intI].mintFlag = Conversions.ToInteger(strData[2]);

            ModH0710ASK_Main.gudt項目Data[intI].mintKey = Conversions.ToInteger(strData[3]);
            ModH0710ASK_Main.gudt項目Data[intI].mintPosX = Conversions.ToInteger(strData[4]);
            ModH0710ASK_Main.gudt項目Data[intI].mintPosY = Conversions.ToInteger(strData[5]);
            ModH0710ASK_Main.gudt項目Data[intI].mintIndex = Conversions.ToInteger(strData[6]);
            ModH0710ASK_Main.gudt項目Data[intI].mintTabStop = Conversions.ToInteger(strData[7]);

            ModH0710ASK_Main.gudt項目Data[intI].mintHome = Conversions.ToInteger(strData[8]);
            ModH0710ASK_Main.gudt項目Data[intI].mintOrder = Conversions.ToInteger(strData[9]);
            ModH0710ASK_Main.gudt項目Data[intI].mintNoteFlag = Conversions.ToInteger(strData[10]);
            ModH0710ASK_Main.gudt項目Data[intI].mstrNoteContents = strData[11];

            // The to-text flag is kept only for items whose flag is 1. A hidden item, or one with
            // flag 10 or 11, gets 0, so sub共通項目作成 never reads a To field for it in the range
            // branch.
            if (ModH0710ASK_Main.gudt項目Data[intI].mintFlag == 1)
            {
                ModH0710ASK_Main.gudt項目Data[intI].mintToTxtFlag = Conversions.ToInteger(strData[12]);
            }
            else
            {
                ModH0710ASK_Main.gudt項目Data[intI].mintToTxtFlag = 0;
            }
            // Slot 16 keeps trimmed text bounds because its default bounds, blank and a row of z
            // letters, cannot be read as numbers. Every other slot parses its bounds as longs, so
            // 0000000099999 becomes 99999.
            if (intI == 16)
            {
                ModH0710ASK_Main.gudt項目Data[intI].mstrInitFrom = Strings.Trim(strData[13]);
                ModH0710ASK_Main.gudt項目Data[intI].mstrInitTo = Strings.Trim(strData[14]);
            }
            else
            {
                ModH0710ASK_Main.gudt項目Data[intI].mlngInitFrom = Conversions.ToLong(strData[13]);
                ModH0710ASK_Main.gudt項目Data[intI].mlngInitTo = Conversions.ToLong(strData[14]);
            }
            ModH0710ASK_Main.gudt項目Data[intI].mintNnsMaxByte = Conversions.ToInteger(strData[15]);
            ModH0710ASK_Main.gudt項目Data[intI].mintCopyFlag = Conversions.ToInteger(strData[16]);

            ModH0710ASK_Main.gudt項目Data[intI].mstrMemo1 = strData[17];
            ModH0710ASK_Main.gudt項目Data[intI].mstrMemo2 = strData[18];

        }

        // 各コマンド定義XMLを移し替え
        private void subＣｏｍｍａｎｄ項目定義変換処理(string[] strData)
        {
            // Only the first five fields are kept, in command slots 1 to 5. Extra fields are
            // ignored, and slots with no matching field keep their previous text; for example, a,b
            // puts a in slot 1 and b in slot 2.
            for (int i = 0; i < strData.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        {
                            ModH0710ASK_Main.gudtCommandData[1].mstrConnand = strData[0];
                            break;
                        }

                    case 1:
                        {
                            ModH0710ASK_Main.gudtCommandData[2].mstrConnand = strData[1];
                            break;
                        }

                    case 2:
                        {
                            ModH0710ASK_Main.gudtCommandData[3].mstrConnand = strData[2];
                            break;
                        }

                    case 3:
                        {
                            ModH0710ASK_Main.gudtCommandData[4].mstrConnand = strData[3];
                            break;
                        }

                    case 4:
                        {
                            ModH0710ASK_Main.gudtCommandData[5].mstrConnand = strData[4];
                            break;
                        }
                }
            }
        }

        // 各帳票見出し項目定義XMLを移し替え
        private void sub帳票ヘッダー項目定義変換処理(string[] strData, int intI)
        {
            // Index 0 is trimmed and indices 1 to 30 are kept as written. A header line with fewer
            // than 31 fields throws.
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm0 = Strings.Trim(strData[0]);
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm1 = strData[1];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm2 = strData[2];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm3 = strData[3];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm4 = strData[4];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm5 = strData[5];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm6 = strData[6];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm7 = strData[7];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm8 = strData[8];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm9 = strData[9];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm10 = strData[10];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm11 = strData[11];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm12 = strData[12];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm13 = strData[13];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm14 = strData[14];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm15 = strData[15];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm16 = strData[16];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm17 = strData[17];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm18 = strData[18];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm19 = strData[19];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm20 = strData[20];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm21 = strData[21];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm22 = strData[22];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm23 = strData[23];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm24 = strData[24];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm25 = strData[25];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm26 = strData[26];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm27 = strData[27];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm28 = strData[28];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm29 = strData[29];
            ModH0710ASK_Main.gudt帳票ヘッダー項目Data[intI].mstrHeaderNm30 = strData[30];
        }

        private void subMainDataTable_Set()
        {
            ModH0710ASK_Main.gdtbMain.Reset();    //スキーマもクリア(主キーの設定ができなくなる)
            ModH0710ASK_Main.gdtbMain.Clear();

            // 主キーを作成
            var dkeys = new DataColumn[2];
            // Store and product together form the primary key, so each store-product pair has one
            // row and each later value for that pair is added to it.
            dkeys[0] = ModH0710ASK_Main.gdtbMain.Columns.Add("TENPO", typeof(int));
            dkeys[1] = ModH0710ASK_Main.gdtbMain.Columns.Add("SYOHN", typeof(long));
            // Every column has a default of zero or empty text, so NewRow starts the quantity and
            // cost totals at zero before subMain_Update adds to them.
            ModH0710ASK_Main.gdtbMain.Columns["TENPO"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns["SYOHN"].DefaultValue = 0L;
            ModH0710ASK_Main.gdtbMain.PrimaryKey = dkeys;

            ModH0710ASK_Main.gdtbMain.Columns.Add("BUMON", typeof(int));
            ModH0710ASK_Main.gdtbMain.Columns["BUMON"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("MAKER", typeof(int));
            ModH0710ASK_Main.gdtbMain.Columns["MAKER"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("TANA", typeof(int));
            ModH0710ASK_Main.gdtbMain.Columns["TANA"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("SYOHN_NM", typeof(string));
            ModH0710ASK_Main.gdtbMain.Columns["SYOHN_NM"].DefaultValue = "";
            ModH0710ASK_Main.gdtbMain.Columns.Add("ITAK", typeof(int));
            ModH0710ASK_Main.gdtbMain.Columns["ITAK"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("UKIN", typeof(decimal));
            ModH0710ASK_Main.gdtbMain.Columns["UKIN"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("DKIN", typeof(decimal));
            ModH0710ASK_Main.gdtbMain.Columns["DKIN"].DefaultValue = 0;
            // In the CSV, ZEN_TANA_KOSU to TANA_KOSU appear under header B's captions 前回棚卸, 仕入,
            // 移動, 売上, 帳簿数 and 棚卸数. The two DKEI columns feed the cost difference.
            ModH0710ASK_Main.gdtbMain.Columns.Add("ZEN_TANA_KOSU", typeof(decimal));
            ModH0710ASK_Main.gdtbMain.Columns["ZEN_TANA_KOSU"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("SIIRE_KOSU", typeof(decimal));
            ModH0710ASK_Main.gdtbMain.Columns["SIIRE_KOSU"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("FURI_KOSU", typeof(decimal));
            ModH0710ASK_Main.gdtbMain.Columns["FURI_KOSU"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("URI_KOSU", typeof(decimal));
            ModH0710ASK_Main.gdtbMain.Columns["URI_KOSU"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("TYO_KOSU", typeof(decimal));
            ModH0710ASK_Main.gdtbMain.Columns["TYO_KOSU"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("TANA_KOSU", typeof(decimal));
            ModH0710ASK_Main.gdtbMain.Columns["TANA_KOSU"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("TYO_DKEI", typeof(decimal));
            ModH0710ASK_Main.gdtbMain.Columns["TYO_DKEI"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("TANA_DKEI", typeof(decimal));
            ModH0710ASK_Main.gdtbMain.Columns["TANA_DKEI"].DefaultValue = 0;
            ModH0710ASK_Main.gdtbMain.Columns.Add("HINBAN", typeof(string));
            ModH0710ASK_Main.gdtbMain.Columns["HINBAN"].DefaultValue = "";
            ModH0710ASK_Main.gdtbMain.Columns.Add("COLONM", typeof(string));
            ModH0710ASK_Main.gdtbMain.Columns["COLONM"].DefaultValue = "";
            ModH0710ASK_Main.gdtbMain.Columns.Add("SIZENM", typeof(string));
            ModH0710ASK_Main.gdtbMain.Columns["SIZENM"].DefaultValue = "";
            ModH0710ASK_Main.gdtbMain.Columns.Add("KISETU", typeof(int));
            ModH0710ASK_Main.gdtbMain.Columns["KISETU"].DefaultValue = 0;
            // SSDATE is an integer column; fncCSV_Write_Item prints it as a whole number when
            // radio group 3 selects option 2.
            ModH0710ASK_Main.gdtbMain.Columns.Add("SSDATE", typeof(int)).DefaultValue = 0;

        }

        private void subdtbData_To_dtbMain_Syori(int Type)
        {
            int i;
            int max;
            // Every row of the aggregation form's first output table is merged, and the type tells
            // subRowData_Syori which columns to read. A type other than 1, 2 or 3 merges nothing.
            var Form集計明細 = ModH0710ASK_Main.gFrm集計明細;
            switch (Type)
            {
                case 1:
                    {
                        // The row count is read once, before the loop starts.
                        max = Form集計明細.gudtOutTable_1.Rows.Count;
                        for (i = 0; i < max; i++)
                            subRowData_Syori(1, Form集計明細.gudtOutTable_1.Rows[i]);
                        break;
                    }

                case 2:
                    {
                        max = Form集計明細.gudtOutTable_1.Rows.Count;
                        for (i = 0; i < max; i++)
                            subRowData_Syori(2, Form集計明細.gudtOutTable_1.Rows[i]);
                        break;
                    }

                case 3:
                    {
                        max = Form集計明細.gudtOutTable_1.Rows.Count;
                        for (i = 0; i < max; i++)
                            subRowData_Syori(3, Form集計明細.gudtOutTable_1.Rows[i]);
                        break;
                    }
            }
        }

        private void subRowData_Syori(int intTYpe, DataRow dROW)
        {
            object[] objFindKey = new object[2];
            // The group columns of the aggregated row are copied into the shared gItemData record,
            // which subMain_Insert and subMain_Update then read. The record is overwritten for
            // each row.
            ModH0710ASK_Main.gItemData.intTenpo = Conversions.ToInteger(dROW["GTENPO"]);
            ModH0710ASK_Main.gItemData.lngSyohn = Conversions.ToLong(dROW["GSYOHN"]);
            ModH0710ASK_Main.gItemData.intBumon = Conversions.ToInteger(dROW["GBUMON"]);
            ModH0710ASK_Main.gItemData.intMaker = Conversions.ToInteger(dROW["GMAKER"]);
            ModH0710ASK_Main.gItemData.intTana = Conversions.ToInteger(dROW["GTANA"]);

            // Type 1 is the first pass: it reads previous inventory plus the summed purchase,
            // transfer and sales quantities. For example, SSIR_KOSU 5, SSIR_B_KOSU 1 and
            // SSIR_N_KOSU 2 give 8. Book stock comes from TOT1 here only in processing type 0.
            if (intTYpe == 1)
            {
                ModH0710ASK_Main.gItemData.decZen_Tana_Kosu = Conversions.ToDecimal(dROW["SZAI_TA_KOSU"]);
                ModH0710ASK_Main.gItemData.decSiire_Kosu = Conversions.ToDecimal(dROW["SSIR_KOSU"]) + Conversions.ToDecimal(dROW["SSIR_B_KOSU"]) + Conversions.ToDecimal(dROW["SSIR_N_KOSU"]);
                ModH0710ASK_Main.gItemData.decFuri_Kosu = Conversions.ToDecimal(dROW["SIDO_KOSU"]);
                ModH0710ASK_Main.gItemData.decUri_Kosu = Conversions.ToDecimal(dROW["SURI_KOSU"]) + Conversions.ToDecimal(dROW["SURI_N_KOSU"]);
                if (ModH0710ASK_Main.gint処理タイプ == 0)
                {
                    ModH0710ASK_Main.gItemData.decTyo_Kosu = Conversions.ToDecimal(dROW["TOT1_KOSU"]);
                    ModH0710ASK_Main.gItemData.decTyo_Dkei = Conversions.ToDecimal(dROW["TOT1_DKEI"]);
                }
            }
            else if (intTYpe == 2)
            {
                // Type 2 reads counted stock and its cost from TOT1; these rows come from the
                // second pass of processing type 0.
                ModH0710ASK_Main.gItemData.decTana_Kosu = Conversions.ToDecimal(dROW["TOT1_KOSU"]);
                ModH0710ASK_Main.gItemData.decTana_Dkei = Conversions.ToDecimal(dROW["TOT1_DKEI"]);
            }
            else if (intTYpe == 3)
            {
                // Type 3 reads book and counted stock, with their costs, from the EZAI columns in
                // the second pass of processing type 1.
                ModH0710ASK_Main.gItemData.decTyo_Kosu = Conversions.ToDecimal(dROW["EZAI_TY_KOSU"]);
                ModH0710ASK_Main.gItemData.decTyo_Dkei = Conversions.ToDecimal(dROW["EZAI_TY_DKEI"]);
                ModH0710ASK_Main.gItemData.decTana_Kosu = Conversions.ToDecimal(dROW["EZAI_TA_KOSU"]);
                ModH0710ASK_Main.gItemData.decTana_Dkei = Conversions.ToDecimal(dROW["EZAI_TA_DKEI"]);
            }

            // The key order must match the primary key: store first, then product.
            objFindKey[0] = ModH0710ASK_Main.gItemData.intTenpo;
            objFindKey[1] = ModH0710ASK_Main.gItemData.lngSyohn;
            var rowFind = ModH0710ASK_Main.gdtbMain.Rows.Find(objFindKey);
            // A new store-product pair is inserted, while an existing pair has this row's values
            // added to its totals.
            if (rowFind == null)
            {
                subMain_Insert(intTYpe);
            }
            else
            {
                subMain_Update(intTYpe, rowFind);
            }
        }

        private void subMain_Insert(int intType)
        {
            // The product master is looked up by company, store and product code, so the new row
            // receives the name, prices, 委託, shelf, season, product number and first purchase
            // date.
            ModH0710ASK_Main.gobjSyohn.sub商品_Clear_All();
            ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintKAISYA = ModH0710ASK_Main.gintIni会社;
            ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintTENPO = ModH0710ASK_Main.gItemData.intTenpo;
            ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mlngCD = ModH0710ASK_Main.gItemData.lngSyohn;

            // When the product is not found, name, prices, 委託, maker, department, shelf and SSDATE
            // are set to empty or zero, so the row is still inserted.
            if (ModH0710ASK_Main.gobjSyohn.fnc商品_get() == false)
            {
                ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mstrNM = "";
                ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mdecUKIN = 0m;
                ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mdecDKIN = 0m;
                ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintITAK = 0;
                ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintMAKER = 0;
                ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintBUMON = 0;
                ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintTANABAN = 0;
                ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintSSDATE = 0;
            }

            DataRow rowInsert = ModH0710ASK_Main.gdtbMain.NewRow();
            rowInsert["TENPO"] = ModH0710ASK_Main.gItemData.intTenpo;
            rowInsert["SYOHN"] = ModH0710ASK_Main.gItemData.lngSyohn;
            // Department and maker come from the aggregated row, while the shelf number comes from
            // the product master rather than from GTANA.
            rowInsert["BUMON"] = ModH0710ASK_Main.gItemData.intBumon;
            rowInsert["MAKER"] = ModH0710ASK_Main.gItemData.intMaker;
            rowInsert["TANA"] = ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintTANABAN;
            rowInsert["SYOHN_NM"] = ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mstrNM;
            rowInsert["ITAK"] = ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintITAK;
            rowInsert["UKIN"] = ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mdecUKIN;
            rowInsert["DKIN"] = ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mdecDKIN;
            rowInsert["KISETU"] = ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintKISETU;
            rowInsert["HINBAN"] = ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mstrHINBAN;
            rowInsert["SSDATE"] = ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintSSDATE;
            // With colour flag 0, the colour name is looked up by number through FncSNAME_Get with
            // code 8; otherwise the master's colour text is used. Size works the same way with
            // code 6 and the size flag.
            if (ModH0710ASK_Main.gintIniColorNM == 0)
            {
                rowInsert["COLONM"] = ModH0710ASK_Main.FncSNAME_Get(8, ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintCOLONO);
            }
            else
            {
                rowInsert["COLONM"] = ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mstrCOLOR;
            }
            if (ModH0710ASK_Main.gintIniSizeNM == 0)
            {
                rowInsert["SIZENM"] = ModH0710ASK_Main.FncSNAME_Get(6, ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mintSIZENO);
            }
            else
            {
                rowInsert["SIZENM"] = ModH0710ASK_Main.gobjSyohn.mudtSYOHN[0].mstrSSIZE;
            }
            // The totals are added while the row is still detached and holds its zero defaults.
            // Adding it afterwards cannot clash on the key, because Find returned nothing for this
            // pair.
            subMain_Update(intType, rowInsert);
            ModH0710ASK_Main.gdtbMain.Rows.Add(rowInsert);
        }

        private void subMain_Update(int intType, DataRow rowFind)
        {
            // Adds the current gItemData values to the row's running totals. Type 1 adds previous
            // inventory, purchases, transfers and sales, and book stock only in processing type 0;
            // type 2 adds counted stock; type 3 adds both. For example, two rows for one pair with
            // sales of 3 and 4 leave URI_KOSU at 7.
            switch (intType)
            {
                case 1:
                    {
                        rowFind["ZEN_TANA_KOSU"] = Conversions.ToDecimal(rowFind["ZEN_TANA_KOSU"]) + ModH0710ASK_Main.gItemData.decZen_Tana_Kosu;
                        rowFind["SIIRE_KOSU"] = Conversions.ToDecimal(rowFind["SIIRE_KOSU"]) + ModH0710ASK_Main.gItemData.decSiire_Kosu;
                        rowFind["FURI_KOSU"] = Conversions.ToDecimal(rowFind["FURI_KOSU"]) + ModH0710ASK_Main.gItemData.decFuri_Kosu;
                        rowFind["URI_KOSU"] = Conversions.ToDecimal(rowFind["URI_KOSU"]) + ModH0710ASK_Main.gItemData.decUri_Kosu;
                        if (ModH0710ASK_Main.gint処理タイプ == 0)
                        {
                            rowFind["TYO_KOSU"] = Conversions.ToDecimal(rowFind["TYO_KOSU"]) + ModH0710ASK_Main.gItemData.decTyo_Kosu;
                            rowFind["TYO_DKEI"] = Conversions.ToDecimal(rowFind["TYO_DKEI"]) + ModH0710ASK_Main.gItemData.decTyo_Dkei;
                        }
                        break;
                    }

                case 2:
                    {
                        rowFind["TANA_KOSU"] = Conversions.ToDecimal(rowFind["TANA_KOSU"]) + ModH0710ASK_Main.gItemData.decTana_Kosu;
                        rowFind["TANA_DKEI"] = Conversions.ToDecimal(rowFind["TANA_DKEI"]) + ModH0710ASK_Main.gItemData.decTana_Dkei;
                        break;
                    }

                case 3:
                    {
                        rowFind["TYO_KOSU"] = Conversions.ToDecimal(rowFind["TYO_KOSU"]) + ModH0710ASK_Main.gItemData.decTyo_Kosu;
                        rowFind["TYO_DKEI"] = Conversions.ToDecimal(rowFind["TYO_DKEI"]) + ModH0710ASK_Main.gItemData.decTyo_Dkei;
                        rowFind["TANA_KOSU"] = Conversions.ToDecimal(rowFind["TANA_KOSU"]) + ModH0710ASK_Main.gItemData.decTana_Kosu;
                        rowFind["TANA_DKEI"] = Conversions.ToDecimal(rowFind["TANA_DKEI"]) + ModH0710ASK_Main.gItemData.decTana_Dkei;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

        }

        // フォーム送信テキストボックスアクションイベント処理

        public void gFrmプリント範囲_TxtIn(int e)
        {
        }

        public void gFrmプリント範囲_ShownGo()
        {
            var Frmプリント範囲 = ModH0710ASK_Main.gFrmプリント範囲;

            // 入力初期値
            Frmプリント範囲.txt店舗From.Text = Strings.Format(ModH0710ASK_Main.gintIni店舗, "0");
            // Both store bounds start at the configured store, so by default a run covers that one
            // store. The From field refuses values below 1.
            Frmプリント範囲.txt店舗To.Text = Strings.Format(ModH0710ASK_Main.gintIni店舗, "0");
            Frmプリント範囲.txt店舗From.NnsMinValue = 1;
            Frmプリント範囲.txt店舗From.NnsMsg = "入力は,1-99999です。";

            // The date field starts at today's date in yyyy/MM/dd form, which Fncデータ取得実行 later
            // turns into a yyyyMMdd integer by removing the slashes.
            Frmプリント範囲.txt日付From.Text = Strings.Format(DateAndTime.Now, "yyyy/MM/dd");
            Frmプリント範囲.txt店舗From.Focus();
            Frmプリント範囲.txt店舗From.SelectAll();

        }

        public void gFrmプリント範囲_Disp_New_Go()
        {
            var Frmプリント範囲 = ModH0710ASK_Main.gFrmプリント範囲;

            // When all stores are processed (99999) and the store item has flag 1, focus goes to
            // the store field. A fixed processing store always sends focus to the date field.
            if (ModH0710ASK_Main.gintIni処理店舗 == 99999)
            {
                // 入力初期値 
                if (Frmプリント範囲.gudt項目Data[1].mintFlag == 1)
                {
                    Frmプリント範囲.txt店舗From.Focus();
                    Frmプリント範囲.txt店舗From.SelectAll();
                }
                else
                {
                    Frmプリント範囲.txt年月日From.Focus();
                    Frmプリント範囲.txt日付From.SelectAll();
                }
            }
            else
            {
                // 入力初期値 
                Frmプリント範囲.txt日付From.Focus();
                Frmプリント範囲.txt日付From.SelectAll();
            }
        }

        // フォーム送信テキストボックス値変更イベント処理
        public void gFrmプリント範囲_TxtChg(int e)
        {
        }

        // パッケージ終了フラグ設定および画面ロスト処理
        public void gFrmプリント範囲_Lost(int e)
        {
            // Returns when the module's dialog reference is null, as it is after FormClosed.
            if (ModH0710ASK_Main.gFrmプリント範囲 is null)
            {
                return;
            }

            var Frmプリント範囲 = ModH0710ASK_Main.gFrmプリント範囲;

            // Clears the dialog's cancel flag whenever a field loses focus.
            Frmプリント範囲.mblnChk_Cancel = false;

        }

        // ラジオ1 判定
        public void gFrmプリント範囲_Rbn1Chg(int e)
        {
            switch (e)
            {
                case 1:
                    {
                        break;
                    }

                case 2:
                    {
                        break;
                    }

                case 3:
                    {
                        break;
                    }

                case 4:
                    {
                        break;
                    }

                case 5:
                    {
                        break;
                    }
            }
        }

        // ラジオ2 判定
        public void gFrmプリント範囲_Rbn2Chg(int e)
        {
            switch (e)
            {
                case 1:
                    {
                        break;
                    }

                case 2:
                    {
                        break;
                    }

                case 3:
                    {
                        break;
                    }

                case 4:
                    {
                        break;
                    }

                case 5:
                    {
                        break;
                    }
            }
        }

        // ラジオ3 判定
        public void gFrmプリント範囲_Rbn3Chg(int e)
        {
            switch (e)
            {
                case 1:
                    {
                        break;
                    }

                case 2:
                    {
                        break;
                    }

                case 3:
                    {
                        break;
                    }

                case 4:
                    {
                        break;
                    }

                case 5:
                    {
                        break;
                    }
            }
        }

        // チェックボックス１
        public void gFrmプリント範囲_Chk1Chg(int e)
        {
            switch (e)
            {
                case 1:
                    {
                        break;
                    }

                case 2:
                    {
                        break;
                    }

                case 3:
                    {
                        break;
                    }

                case 4:
                    {
                        break;
                    }

                case 5:
                    {
                        break;
                    }
            }
        }

        // チェックボックス２
        public void gFrmプリント範囲_Chk2Chg(int e)
        {
            switch (e)
            {
                case 1:
                    {
                        break;
                    }

                case 2:
                    {
                        break;
                    }

                case 3:
                    {
                        break;
                    }

                case 4:
                    {
                        break;
                    }

                case 5:
                    {
                        break;
                    }
            }
        }

        // パッケージ終了フラグ設定および画面フォーカス処理
        public void gFrmプリント範囲_Got(int e)
        {
            // Records the new index only when it differs from the one already stored.
            if (mintBakGot_e != e)
            {
                mintBakGot_e = e;
            }

        }

        // ＣＳＶ書出
        private void subＣＳＶ書出処理()
        {
            var Frmプリント範囲 = ModH0710ASK_Main.gFrmプリント範囲;

            // Message 26 is shown before the save dialog opens and again after a file has been
            // chosen.
            if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(26, 26))
            {
                Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
            }
            Frmプリント範囲.CntFP.cntsubFP_Disp(5);

            // CSVのデフォルト名を作成
            ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Title = Strings.Replace(Strings.Replace(ModH0710ASK_Main.gHeaderTitle, "　", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary) + "ＣＳＶ書出し";

            // 入力ファイルは前回のを初期値に設定
            if (ModH0710ASK_Main.gintIniCSV_WRITE_Last == 1)
            {
                // With the last-path flag set to 1, the dialog starts in the folder of the
                // previous successful export; otherwise it starts in the fixed CSV folder.
                ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Path = ModH0710ASK_Main.gstrIniCSV_WRITE_PATHLast;
            }
            else
            {
                ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Path = ModH0710ASK_Main.gstrIniCSV_WRITE_PATH;
            }
            // The default file name is the title without spaces, an underscore, the program id and
            // .csv. The title already carries the before-update or after-update suffix added in
            // Shown.
            ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Name = Strings.Replace(Strings.Replace(ModH0710ASK_Main.gHeaderTitle, "　", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary) + "_" + ModH0710ASK_Main.gstrPGMID + ".csv";
            ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Filter = "CSVファイル(*.csv)|*.CSV";

            // Paired with the filter above; subPDFFile_Out sets .PDF in the same fields of the
            // common object.
            ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Filter_Chk = ".CSV";

            // pfcCSV_Write_Main runs the save step and leaves its result in mintCSV_Write_Status:
            // 0 means a file was chosen, 1 cancelled, 2 an existence error, and anything else
            // another error. The branches below show messages 26 and 27, 21, 23 or 20 accordingly.
            ModH0710ASK_Main.gobjCommDB.pfcCSV_Write_Main();
            int intResult = ModH0710ASK_Main.gobjCommDB.mintCSV_Write_Status;

            if (intResult == 0)
            {
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(26, 26))
                {
                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                }
                Frmプリント範囲.CntFP.cntsubFP_Disp(5);

                // 書出し
                // ヘッダ
                if (fncCSV_Write_Head() == true)
                {
                    // Item
                    if (fncCSV_Write_Item() == true)
                    {
                        // Message 27 and the remembered folder are set only after the header, the
                        // title and every item row were written; a failed write keeps the previous
                        // folder.
                        if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(27, 27))
                        {
                            Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                        }
                        Frmプリント範囲.CntFP.cntsubFP_Disp(5);

                        // CSV書出しが完了した場合は、今回のファイル名を保存
                        ModH0710ASK_Main.gstrIniCSV_WRITE_PATHLast = ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Path;
                    }
                }
            }

            // キャンセルの場合
            else if (intResult == 1)
            {
                // Cancelling the save dialog writes nothing and only shows message 21.
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(21, 21))
                {
                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                }
                Frmプリント範囲.CntFP.cntsubFP_Disp(5);
            }

            // 存在エラーの場合
            else if (intResult == 2)
            {
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(23, 23))
                {
                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                }
                Frmプリント範囲.CntFP.cntsubFP_Disp(5);

            }

            // その他のエラー
            else
            {
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(20, 20))
                {
                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                }
                Frmプリント範囲.CntFP.cntsubFP_Disp(5);
            }

        }

        // ＣＳＶヘッダ出力
        private bool fncCSV_Write_Head()
        {
            bool fncCSV_Write_Head = false;
            // The first line is the title without spaces, followed by the program id in
            // parentheses and a CRLF.
            string strData = Strings.Replace(Strings.Replace(ModH0710ASK_Main.gHeaderTitle, "　", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary) + "(" + ModH0710ASK_Main.gstrPGMID + ")\r\n";
            // Only this first write passes false; the title row and every item row pass true.
            if (ModH0710ASK_Main.gobjCommDB.pfcCSV_Write_Item(ModH0710ASK_Main.gstrPGMID, false, strData) == true)
            {
                // The title row is written only if the first line succeeded. A failed first line
                // shows message 20 and returns false without writing the title.
                if (fncCSV_Write_Title() == true)
                {
                    fncCSV_Write_Head = true;
                }
                else
                {
                    fncCSV_Write_Head = false;
                }
            }
            else
            {
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(20, 20))
                {
                    Interaction.MsgBox(ModH0710ASK_Main.gobjCommDB.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                }
                fncCSV_Write_Head = false;
            }
            return fncCSV_Write_Head;
        }

        // ＣＳＶタイトル出力
        private bool fncCSV_Write_Title()
        {
            bool fncCSV_Write_Title = false;
            string strData = "";

            // Starts with store and store name, then takes header B captions 1 to 4, 17 to 20 and
            // 5 to 15. This is the same order in which fncCSV_Write_Item writes its columns.
            strData = "店舗,店舗名称,";
            {
                var udt帳票ヘッダー = ModH0710ASK_Main.gudt帳票ヘッダー項目Data;
                int i = 2;
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm1 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm2 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm3 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm4 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm17 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm18 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm19 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm20 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm5 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm6 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm7 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm8 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm9 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm10 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm11 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm12 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm13 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm14 + ",";
                strData = strData + udt帳票ヘッダー[i].mstrHeaderNm15 + ",";
                // The last caption follows radio group 3: caption 16 for option 1 and caption 21
                // for option 2. Any other value adds no caption, and the item rows do the same.
                switch (ModH0710ASK_Main.gintRbn3_Type)
                {
                    case 1:
                        {
                            strData = strData + udt帳票ヘッダー[i].mstrHeaderNm16 + ",";
                            break;
                        }

                    case 2:
                        {
                            strData = strData + udt帳票ヘッダー[i].mstrHeaderNm21 + ",";
                            break;
                        }
                }
            }

            if (ModH0710ASK_Main.gobjCommDB.pfcCSV_Write_Item(ModH0710ASK_Main.gstrPGMID, true, strData) == true)
            {
                fncCSV_Write_Title = true;
            }
            else
            {
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(20, 20))
                {
                    Interaction.MsgBox(ModH0710ASK_Main.gobjCommDB.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                }
                fncCSV_Write_Title = false;
            }

            return fncCSV_Write_Title;
        }

        // ＣＳＶアイテム出力
        private bool fncCSV_Write_Item()
        {
            bool fncCSV_Write_Item;
            var Frmプリント範囲 = ModH0710ASK_Main.gFrmプリント範囲;
            int intbarNo = 0;

            // プログレスバー初期化
            Frmプリント範囲.CntFP.mcntFPintPbar[0] = ModH0710ASK_Main.gdtbMain.Rows.Count;
            // The progress maximum is the row count and the counter starts at 0. Each row raises
            // it by one before it is written, so 250 rows end at 250.
            Frmプリント範囲.CntFP.mcntFPintPbar[1] = intbarNo;
            fncCSV_Write_Item = true;

            foreach (DataRow row in ModH0710ASK_Main.gdtbMain.Rows)
            {
                intbarNo += 1;
                Frmプリント範囲.CntFP.mcntFPintPbar[1] = intbarNo;
                Frmプリント範囲.CntFP.cntsubFP_Disp(6);

                // レコードデータ取得
                string strData = "";

                strData = strData + row["TENPO"].ToString() + ",";
                // The store name is looked up for each row through FncTenpo_Nm_Get.
                strData = strData + ModH0710ASK_Main.FncTenpo_Nm_Get(Conversions.ToInteger(row["TENPO"])) + ",";
                strData = strData + row["SYOHN"].ToString() + ",";
                strData = strData + row["SYOHN_NM"].ToString() + ",";
                strData = strData + row["BUMON"].ToString() + ",";
                strData = strData + row["MAKER"].ToString() + ",";
                strData = strData + Conversions.ToString(row["HINBAN"]) + ",";
                strData = strData + Conversions.ToString(row["COLONM"]) + ",";
                strData = strData + Conversions.ToString(row["SIZENM"]) + ",";
                // The season is formatted with #0, so 0 prints as 0 rather than as an empty cell.
                strData = strData + Strings.Format(row["KISETU"], "#0") + ",";
                strData = strData + row["ITAK"].ToString() + ",";
                strData = strData + row["TANA"].ToString() + ",";
                strData = strData + row["UKIN"].ToString() + ",";
                // Cost is written only when cost display is on. Otherwise an empty cell keeps the
                // column count equal to the title row.
                if (ModH0710ASK_Main.gintIni下代表示 == 0)
                {
                    strData = strData + "" + ",";
                }
                else
                {
                    strData = strData + row["DKIN"].ToString() + ",";
                }
                strData = strData + row["ZEN_TANA_KOSU"].ToString() + ",";
                strData = strData + row["SIIRE_KOSU"].ToString() + ",";
                strData = strData + row["FURI_KOSU"].ToString() + ",";
                strData = strData + row["URI_KOSU"].ToString() + ",";
                strData = strData + row["TYO_KOSU"].ToString() + ",";
                strData = strData + row["TANA_KOSU"].ToString() + ",";
                // The difference is counted stock minus book stock, so 8 counted against 10 on the
                // books writes -2.
                strData = strData + Conversions.ToString(Conversions.ToDecimal(row["TANA_KOSU"]) - Conversions.ToDecimal(row["TYO_KOSU"])) + ",";
                // The last column follows radio group 3, like the title row. Option 1 writes the
                // cost difference, or a blank when cost is hidden; option 2 writes the first
                // purchase date as an integer. For example, a counted cost of 800 against a book
                // cost of 1000 writes -200.
                switch (ModH0710ASK_Main.gintRbn3_Type)
                {
                    case 1:
                        {
                            if (ModH0710ASK_Main.gintIni下代表示 == 0)
                            {
                                strData = strData + "" + ",";
                            }
                            else
                            {
                                strData = strData + Conversions.ToString(Conversions.ToDecimal(row["TANA_DKEI"]) - Conversions.ToDecimal(row["TYO_DKEI"])) + ",";
                            }
                            break;
                        }

                    case 2:
                        {
                            // SSDATE is read as a decimal and converted to Int32 before it is
                            // written.
                            strData = strData + Conversions.ToString(Convert.ToInt32(Conversions.ToDecimal(row["SSDATE"]))) + ",";
                            break;
                        }
                }
                // The first failed write shows message 20, sets the result to false and stops the
                // loop, so later rows are not attempted.
                if (ModH0710ASK_Main.gobjCommDB.pfcCSV_Write_Item(ModH0710ASK_Main.gstrPGMID, true, strData) == true)
                {
                }
                else
                {
                    if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(20, 20))
                    {
                        Interaction.MsgBox(ModH0710ASK_Main.gobjCommDB.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                    }
                    fncCSV_Write_Item = false;
                    break;
                }

            }

            return fncCSV_Write_Item;
        }

        private bool FncCSV_Write(string strData)
        {
            bool FncCSV_Write = true;
            if (ModH0710ASK_Main.gobjCommDB.pfcCSV_Write_Item(ModH0710ASK_Main.gstrPGMID, true, strData) == true)
            {
            }
            else
            {
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(20, 20))
                {
                    Interaction.MsgBox(ModH0710ASK_Main.gobjCommDB.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                }
                FncCSV_Write = false;
            }
            return FncCSV_Write;
        }

        // 実行ボタン実行
        private bool Fncデータ取得実行()
        {
            bool Fncデータ取得実行 = true;
            var Frmプリント範囲 = ModH0710ASK_Main.gFrmプリント範囲;
            // Message 37 is shown while data is gathered; the footer message is cleared again at
            // the end whatever the outcome.
            if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(37, 37))
            {
                Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
            }

            Frmプリント範囲.CntFP.cntsubFP_Disp(5);

            // ######追加mod085
            int intTDate = Conversions.ToInteger(Strings.Replace(Frmプリント範囲.txt日付From.Text, "/", "", 1, -1, CompareMethod.Binary));
            // Next, the date text loses its slashes and is read as one yyyyMMdd integer, and text
            // that is not numeric after that throws. Checkbox 1, option 1, decides whether rows
            // with no difference are removed later.
            ModH0710ASK_Main.gblnSaiZeroOff = Frmプリント範囲.chk1_1.Checked;
            // The radio and checkbox states are copied into module globals before they are read
            // below. Radio 1's choice becomes the sort key.
            SubRBox_CBox_Set();
            ModH0710ASK_Main.gintRbnFlag = ModH0710ASK_Main.gintRbn1_Type;
            // With radio group 3 disabled, the CSV uses option 1, the cost-difference column.
            if (ModH0710ASK_Main.gudtラジオボックス項目Data[3].mintFlag != 1)
            {
                ModH0710ASK_Main.gintRbn3_Type = 1;
            }

            // 仕入、在庫調整時点までの在庫数を計算

            var blnZkubn = Frmプリント範囲.chk1_2.Checked;

            // プログレスバー初期化
            Frmプリント範囲.CntFP.mcntFPintPbar[0] = 6;
            // Progress runs in six steps: 1 for the first pass, 2 or 3 for the second pass, 4 for
            // the sort, 5 for the filter and 6 at the end.
            Frmプリント範囲.CntFP.mcntFPintPbar[1] = 1;
            Frmプリント範囲.CntFP.cntsubFP_Disp(6);
            Frmプリント範囲.CntFP.Refresh();

            // Rows from an earlier run are removed, while the schema and key set in Shown are
            // kept.
            ModH0710ASK_Main.gdtbMain.Clear();

            // データ取得 実地時点で引くデータ
            if (Fncデータ取得実行 == true)
            {
                // First pass: the aggregation form is reset with subPara_new and told to use
                // output table 1. Base parameters 3, 6, 8, 16 and 10 get grouping positions 0 to
                // 4, and the output carries the G-prefixed columns read by subRowData_Syori.
                var Form集計明細 = ModH0710ASK_Main.gFrm集計明細;
                Form集計明細.subPara_new();
                Form集計明細.gintDataTableNo = 1;
                Form集計明細.gintBaraType = 1;
                Form集計明細.gblnFrmDisp = true;
                // The inventory date is also given to the aggregation form on its own, separate
                // from the date-range parameter.
                Form集計明細.gintTanaDate = intTDate;       // ###追加mod087
                // In the first pass the date range is set but the where flag is off; the
                // after-update pass turns it on.
                Form集計明細.gPara基本[1].blnWhereFlag = false;      // ####mod094
                Form集計明細.gPara基本[1].lngFrom = intTDate;
                Form集計明細.gPara基本[1].lngTo = intTDate;
                Form集計明細.gPara基本[3].intGroup = 0;
                Form集計明細.gPara基本[6].intGroup = 1;
                Form集計明細.gPara基本[8].intGroup = 2;
                Form集計明細.gPara基本[16].intGroup = 3;
                Form集計明細.gPara基本[10].intGroup = 4;

                // In every pass, the dialog filters are added after subPara_new has reset the
                // parameters.
                sub共通項目作成();

                // ####①仕入
                Form集計明細.gPara取得[1].blnGetFlag = true;
                Form集計明細.gPara取得[1].blnGetFlag = true;
                // Request entries 1 and 7 to 12 are set with intTotal41 at 1, except entry 11,
                // which gets -1.
                Form集計明細.gPara取得[1].intTotal41 = 1;
                Form集計明細.gPara取得[7].blnGetFlag = true;
                Form集計明細.gPara取得[7].intTotal41 = 1;
                Form集計明細.gPara取得[8].blnGetFlag = true;
                Form集計明細.gPara取得[8].intTotal41 = 1;
                Form集計明細.gPara取得[9].blnGetFlag = true;
                Form集計明細.gPara取得[9].intTotal41 = 1;
                Form集計明細.gPara取得[10].blnGetFlag = true;
                Form集計明細.gPara取得[10].intTotal41 = 1;
                Form集計明細.gPara取得[11].blnGetFlag = true;
                Form集計明細.gPara取得[11].intTotal41 = -1;
                Form集計明細.gPara取得[12].blnGetFlag = true;
                Form集計明細.gPara取得[12].intTotal41 = 1;

                // ####②在庫
                Form集計明細.gPara取得[41].blnGetFlag = true;

                // 調整
                Form集計明細.gPara取得[7].blnGetFlag = true;
                Form集計明細.gPara取得[8].blnGetFlag = true;
                Form集計明細.gPara取得[9].blnGetFlag = true;
                Form集計明細.gPara取得[10].blnGetFlag = true;
                Form集計明細.gPara取得[11].blnGetFlag = true;
                Form集計明細.gPara取得[12].blnGetFlag = true;

                // ####③選択期間の明細
                Form集計明細.gPara明細[1].blnGetFlag = true;
                Form集計明細.gPara明細[2].blnGetFlag = true;
                Form集計明細.gPara明細[3].blnGetFlag = true;
                // ShowDialog runs the aggregation while that form is open. A cancel there skips
                // every later pass, and the function returns false.
                Form集計明細.ShowDialog();
                if (Form集計明細.gblnCancel == false)
                {
                    // dtbデータからdtbmainに店舗商品情報をインポートする
                    subdtbData_To_dtbMain_Syori(1);
                }
                else
                {
                    Fncデータ取得実行 = false;
                }
                // Only the local reference is cleared; the module still holds the form for the
                // next pass.
                Form集計明細 = null;
            }

            // データ取得 集計ウインドまでの商品情報
            if (Fncデータ取得実行 == true)
            {
                // The second pass depends on the processing type. Type 0 gathers counted stock as
                // type-2 rows, type 1 runs again with the date filter on and reads type-3 rows,
                // and any other type has no second pass.
                if (ModH0710ASK_Main.gint処理タイプ == 0)
                {
                    Frmプリント範囲.CntFP.mcntFPintPbar[1] = 2;                              // プログレスバー設定
                    Frmプリント範囲.CntFP.cntsubFP_Disp(6);
                    Frmプリント範囲.CntFP.Refresh();

                    // 集計フォーム呼び出し
                    var Form集計明細 = ModH0710ASK_Main.gFrm集計明細;
                    Form集計明細.subPara_new();
                    Form集計明細.gintDataTableNo = 1;
                    Form集計明細.gintBaraType = 1;
                    Form集計明細.gblnFrmDisp = true;
                    Form集計明細.gPara基本[3].intGroup = 0;
                    Form集計明細.gPara基本[6].intGroup = 1;
                    Form集計明細.gPara基本[8].intGroup = 2;
                    Form集計明細.gPara基本[16].intGroup = 3;
                    Form集計明細.gPara基本[10].intGroup = 4;

                    sub共通項目作成();

                    // 在庫調整を追加（完了後）
                    Form集計明細.gPara取得[41].blnGetFlag = true;

                    // Inventory type 1 requests entry 32 instead of 31. In both branches,
                    // correction 1 adds entries 33 to 35 with 1 and entries 36 and 37 with -1,
                    // while correction 2 adds only 36 and 37 with -1.
                    if (ModH0710ASK_Main.gintIni棚卸Type == 1)
                    {
                        // 委託をみる
                        // 棚卸数量追加                 ' ######追加'mod-085
                        Form集計明細.gPara取得[32].blnGetFlag = true;
                        Form集計明細.gPara取得[32].intTotal41 = 1;
                        if (ModH0710ASK_Main.gintIni棚卸補正 == 1)
                        {
                            // 棚卸を補正する
                            // 移動も取得                   ' ######追加'mod-086
                            Form集計明細.gPara取得[33].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[33].intTotal41 = 1;
                            Form集計明細.gPara取得[34].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[34].intTotal41 = 1;
                            Form集計明細.gPara取得[35].blnGetFlag = true;
                            Form集計明細.gPara取得[35].intTotal41 = 1;

                            // 売上も取得                   ' ######追加'mod-086
                            Form集計明細.gPara取得[36].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[36].intTotal41 = -1;
                            Form集計明細.gPara取得[37].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[37].intTotal41 = -1;
                        }
                        else if (ModH0710ASK_Main.gintIni棚卸補正 == 2)
                        {
                            // 売上のみ取得           ' ######追加'mod-086
                            Form集計明細.gPara取得[36].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[36].intTotal41 = -1;
                            Form集計明細.gPara取得[37].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[37].intTotal41 = -1;
                        }
                    }
                    else
                    {
                        // 棚卸数量追加                 ' ######追加'mod-085
                        Form集計明細.gPara取得[31].blnGetFlag = true;
                        Form集計明細.gPara取得[31].intTotal41 = 1;
                        if (ModH0710ASK_Main.gintIni棚卸補正 == 1)
                        {
                            // 棚卸を補正する
                            // 移動も取得                   ' ######追加'mod-086
                            Form集計明細.gPara取得[33].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[33].intTotal41 = 1;
                            Form集計明細.gPara取得[34].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[34].intTotal41 = 1;
                            Form集計明細.gPara取得[35].blnGetFlag = true;
                            Form集計明細.gPara取得[35].intTotal41 = 1;

                            // 売上も取得                   ' ######追加'mod-086
                            Form集計明細.gPara取得[36].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[36].intTotal41 = -1;
                            Form集計明細.gPara取得[37].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[37].intTotal41 = -1;
                        }
                        else if (ModH0710ASK_Main.gintIni棚卸補正 == 2)
                        {
                            // 売上のみ取得           ' ######追加'mod-086
                            Form集計明細.gPara取得[36].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[36].intTotal41 = -1;
                            Form集計明細.gPara取得[37].blnGetFlag = true;           // ####mod094
                            Form集計明細.gPara取得[37].intTotal41 = -1;
                        }
                    }
                    Form集計明細.gPara明細[1].blnGetFlag = true;
                    Form集計明細.gPara明細[2].blnGetFlag = true;
                    Form集計明細.gPara明細[3].blnGetFlag = true;
                    Form集計明細.ShowDialog();
                    if (Form集計明細.gblnCancel == false)
                    {
                        // ｄｔｂデータから画面ｄｔｂに店舗商品情報をインポートする
                        subdtbData_To_dtbMain_Syori(2);
                    }
                    else
                    {
                        Fncデータ取得実行 = false;
                    }
                    Form集計明細 = null;
                }

                // データ取得 集計ウインド後の商品情報
                else if (ModH0710ASK_Main.gint処理タイプ == 1)
                {
                    Frmプリント範囲.CntFP.mcntFPintPbar[1] = 3;                              // プログレスバー設定
                    Frmプリント範囲.CntFP.cntsubFP_Disp(6);
                    Frmプリント範囲.CntFP.Refresh();

                    // 集計フォーム呼び出し
                    var Form集計明細 = ModH0710ASK_Main.gFrm集計明細;

                    Form集計明細.subPara_new();
                    Form集計明細.gintDataTableNo = 1;
                    Form集計明細.gintBaraType = 1;
                    Form集計明細.gblnFrmDisp = true;
                    Form集計明細.gPara基本[1].blnWhereFlag = true;       // ####mod094
                    Form集計明細.gPara基本[1].lngFrom = intTDate;
                    Form集計明細.gPara基本[1].lngTo = intTDate;
                    Form集計明細.gPara基本[3].intGroup = 0;
                    Form集計明細.gPara基本[6].intGroup = 1;
                    Form集計明細.gPara基本[8].intGroup = 2;
                    Form集計明細.gPara基本[16].intGroup = 3;
                    Form集計明細.gPara基本[10].intGroup = 4;

                    sub共通項目作成();

                    // 現在棚卸
                    if (ModH0710ASK_Main.gint処理タイプ == 1)
                    {
                        // Entries 4 and 5 are requested for processing type 1.
                        Form集計明細.gPara取得[4].blnGetFlag = true;
                        Form集計明細.gPara取得[5].blnGetFlag = true;
                    }
                    Form集計明細.gPara明細[1].blnGetFlag = true;
                    Form集計明細.gPara明細[2].blnGetFlag = true;
                    Form集計明細.gPara明細[3].blnGetFlag = true;
                    Form集計明細.ShowDialog();
                    if (Form集計明細.gblnCancel == false)
                    {
                        // ｄｔｂ画面データ店舗商品情報データをインポートする
                        subdtbData_To_dtbMain_Syori(3);
                    }
                    else
                    {
                        Fncデータ取得実行 = false;
                    }
                    Form集計明細 = null;
                }
            }

            // 実行処理以下
            if (Fncデータ取得実行 == true)
            {
                // Sorting starts only after every pass has been merged.
                Frmプリント範囲.CntFP.mcntFPintPbar[1] = 4;                              // プログレスバー設定
                Frmプリント範囲.CntFP.cntsubFP_Disp(6);
                Frmプリント範囲.CntFP.Refresh();

                // データ取得完了対象データの並び替え
                // ＤＡＴＡ自体を並び替え
                string sortExpression = "";
                // Radio 1 option 1 sorts by shelf, option 2 by department and option 3 by maker,
                // each within store and ahead of product code. Any other choice leaves the sort
                // empty, so the view keeps the table's order.
                switch (ModH0710ASK_Main.gintRbnFlag)
                {
                    case 1:
                        {
                            sortExpression = "TENPO ASC, TANA ASC,  SYOHN ASC ";
                            break;
                        }

                    case 2:
                        {
                            sortExpression = "TENPO ASC, BUMON ASC, SYOHN ASC ";
                            break;
                        }

                    case 3:
                        {
                            sortExpression = "TENPO ASC, MAKER ASC, SYOHN ASC ";
                            break;
                        }
                }
                // The rows are copied in view order into an empty clone with the same schema and
                // key.
                var dView = ModH0710ASK_Main.gdtbMain.DefaultView;
                var newTable = ModH0710ASK_Main.gdtbMain.Clone();
                dView.Sort = sortExpression;
                foreach (DataRowView row in dView)
                    newTable.ImportRow(row.Row);
                ModH0710ASK_Main.gdtbMain.Clear();
                // The module's reference now points to the sorted clone. Any code still holding
                // the old table object sees it empty.
                ModH0710ASK_Main.gdtbMain = newTable;

                // プログレスバー延長
                Frmプリント範囲.CntFP.mcntFPintPbar[1] = 5;                              // プログレスバー設定
                Frmプリント範囲.CntFP.cntsubFP_Disp(6);
                Frmプリント範囲.CntFP.Refresh();


                // 差異が０のものは削除
                int i;
                // Filtering runs only when one of the two checkboxes is set. The loop walks
                // backwards so that RemoveAt does not shift rows that have not yet been visited.
                if (ModH0710ASK_Main.gblnSaiZeroOff || blnZkubn)
                {
                    for (i = ModH0710ASK_Main.gdtbMain.Rows.Count - 1; i >= 0; i--)
                    {
                        var Fdr = ModH0710ASK_Main.gdtbMain.Rows[i];

                        // 差異０は対象外のチェックが入っていて、
                        // 数量差がなく、金額差もない場合
                        if (ModH0710ASK_Main.gblnSaiZeroOff && Conversions.ToDecimal(Fdr["TYO_KOSU"]) == Conversions.ToDecimal(Fdr["TANA_KOSU"]) && Conversions.ToDecimal(Fdr["TYO_DKEI"]) == Conversions.ToDecimal(Fdr["TANA_DKEI"]))
                        {
                            // A row is dropped when book and counted quantity are equal and book
                            // and counted cost are also equal, for example 10 against 10 with
                            // costs of 500 and 500.
                            ModH0710ASK_Main.gdtbMain.Rows.RemoveAt(i);
                        }
                        // 在庫管理対象外は除くのチェックが入っているかどうか
                        else if (blnZkubn)
                        {
                            // 部門情報から全取得かどうか
                            // - 対象外 = 2
                            int iZkubn = fncGetZkubn(Conversions.ToInteger(Fdr["BUMON"]));
                            // Rows whose department has inventory class 2 are dropped, while
                            // unknown departments give 0 and stay. A row already dropped for
                            // having no difference is not checked again.
                            if (iZkubn == 2)
                            {
                                ModH0710ASK_Main.gdtbMain.Rows.RemoveAt(i);
                            }
                        }
                    }
                }

                // プログレスバー延長
                Frmプリント範囲.CntFP.mcntFPintPbar[1] = 6;                              // プログレスバー設定
                Frmプリント範囲.CntFP.cntsubFP_Disp(6);
                Frmプリント範囲.CntFP.Refresh();
            }

            // データ無し処理呼び出し
            if (Fncデータ取得実行 == true)
            {
                // The count is taken after filtering, so a run whose rows were all removed is
                // treated as having no data.
                mdecRec_Cnt_M = ModH0710ASK_Main.gdtbMain.Rows.Count;

                if (mdecRec_Cnt_M <= 0m)
                {
                    SubNo_Data();        // データNO処理
                    Fncデータ取得実行 = false;
                }
            }

            // 処理を抜けたらメッセージを戻す
            Frmプリント範囲.CntFP.mcntFPstrMsg = "";
            Frmプリント範囲.CntFP.cntsubFP_Disp(5);
            return Fncデータ取得実行;
        }

        // データのないとき
        private void SubNo_Data()
        {
            var Frmプリント範囲 = ModH0710ASK_Main.gFrmプリント範囲;
            // Message 15 is shown, focus returns to the store From field if it is enabled and
            // otherwise to the date field, and the progress bar is reset to 0. None of this
            // happens if the message is not found.
            if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(15, 15))
            {
                Interaction.MsgBox(ModH0710ASK_Main.gobjCommDB.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                if (ModH0710ASK_Main.gFrmプリント範囲.txt店舗From.Enabled)
                {
                    ModH0710ASK_Main.gFrmプリント範囲.txt店舗From.Focus();
                }
                else
                {
                    ModH0710ASK_Main.gFrmプリント範囲.txt日付From.Focus();
                }
                Frmプリント範囲.CntFP.mcntFPintPbar[1] = 0;                             // プログレスバー設定
                Frmプリント範囲.CntFP.cntsubFP_Disp(6);
            }

        }

        private void SubRBox_CBox_Set()
        {
            // ラジオボックスの値を
            // 代入、コマンド処理等で使用できるように変数に値設定する
            ModH0710ASK_Main.gintRbn1_Type = 0;
            // All radio types start at 0 and every flag at false, so a group that is disabled, or
            // has nothing checked, leaves 0 or false.
            ModH0710ASK_Main.gintRbn2_Type = 0;
            ModH0710ASK_Main.gintRbn3_Type = 0;
            ModH0710ASK_Main.gblnChk1_Flag1 = false;
            ModH0710ASK_Main.gblnChk1_Flag2 = false;
            ModH0710ASK_Main.gblnChk1_Flag3 = false;
            ModH0710ASK_Main.gblnChk1_Flag4 = false;
            ModH0710ASK_Main.gblnChk1_Flag5 = false;
            ModH0710ASK_Main.gblnChk1_Flag6 = false;
            ModH0710ASK_Main.gblnChk1_Flag7 = false;
            ModH0710ASK_Main.gblnChk1_Flag8 = false;
            ModH0710ASK_Main.gblnChk2_Flag1 = false;
            ModH0710ASK_Main.gblnChk2_Flag2 = false;
            ModH0710ASK_Main.gblnChk2_Flag3 = false;
            ModH0710ASK_Main.gblnChk2_Flag4 = false;
            ModH0710ASK_Main.gblnChk2_Flag5 = false;
            ModH0710ASK_Main.gblnChk2_Flag6 = false;
            ModH0710ASK_Main.gblnChk2_Flag7 = false;
            ModH0710ASK_Main.gblnChk2_Flag8 = false;
            ModH0710ASK_Main.gblnChk3_Flag1 = false;
            ModH0710ASK_Main.gblnChk3_Flag2 = false;
            ModH0710ASK_Main.gblnChk3_Flag3 = false;
            ModH0710ASK_Main.gblnChk3_Flag4 = false;
            ModH0710ASK_Main.gblnChk3_Flag5 = false;
            ModH0710ASK_Main.gblnChk3_Flag6 = false;
            ModH0710ASK_Main.gblnChk3_Flag7 = false;
            ModH0710ASK_Main.gblnChk3_Flag8 = false;

            var Frmプリント範囲 = ModH0710ASK_Main.gFrmプリント範囲;

            // ラジオボックス１
            if (Frmプリント範囲.gudtラジオボックス項目Data[1].mintFlag == 1)
            {
                // Only the first checked button counts, checked in order 1 to 8. A group whose
                // flag in the dialog's definition is not 1 is skipped.
                if (Frmプリント範囲.rbn1_1.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn1_Type = 1;
                }
                else if (Frmプリント範囲.rbn1_2.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn1_Type = 2;
                }
                else if (Frmプリント範囲.rbn1_3.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn1_Type = 3;
                }
                else if (Frmプリント範囲.rbn1_4.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn1_Type = 4;
                }
                else if (Frmプリント範囲.rbn1_5.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn1_Type = 5;
                }
                else if (Frmプリント範囲.rbn1_6.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn1_Type = 6;
                }
                else if (Frmプリント範囲.rbn1_7.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn1_Type = 7;
                }
                else if (Frmプリント範囲.rbn1_8.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn1_Type = 8;
                }
            }

            // ラジオボックス２
            if (Frmプリント範囲.gudtラジオボックス項目Data[2].mintFlag == 1)
            {
                if (Frmプリント範囲.rbn2_1.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn2_Type = 1;
                }
                else if (Frmプリント範囲.rbn2_2.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn2_Type = 2;
                }
                else if (Frmプリント範囲.rbn2_3.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn2_Type = 3;
                }
                else if (Frmプリント範囲.rbn2_4.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn2_Type = 4;
                }
                else if (Frmプリント範囲.rbn2_5.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn2_Type = 5;
                }
                else if (Frmプリント範囲.rbn2_6.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn2_Type = 6;
                }
                else if (Frmプリント範囲.rbn2_7.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn2_Type = 7;
                }
                else if (Frmプリント範囲.rbn2_8.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn2_Type = 8;
                }
            }

            // ラジオボックス３
            if (Frmプリント範囲.gudtラジオボックス項目Data[3].mintFlag == 1)
            {
                if (Frmプリント範囲.rbn3_1.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn3_Type = 1;
                }
                else if (Frmプリント範囲.rbn3_2.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn3_Type = 2;
                }
                else if (Frmプリント範囲.rbn3_3.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn3_Type = 3;
                }
                else if (Frmプリント範囲.rbn3_4.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn3_Type = 4;
                }
                else if (Frmプリント範囲.rbn3_5.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn3_Type = 5;
                }
                else if (Frmプリント範囲.rbn3_6.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn3_Type = 6;
                }
                else if (Frmプリント範囲.rbn3_7.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn3_Type = 7;
                }
                else if (Frmプリント範囲.rbn3_8.Checked == true)
                {
                    ModH0710ASK_Main.gintRbn3_Type = 8;
                }
            }

            // チェックボックス１
            if (Frmプリント範囲.gudtチェックボックス項目Data[1].mintFlag == 1)
            {
                // Checkboxes are independent of each other, so each checked box sets its own flag.
                if (Frmプリント範囲.chk1_1.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk1_Flag1 = true;
                }
                if (Frmプリント範囲.chk1_2.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk1_Flag2 = true;
                }
                if (Frmプリント範囲.chk1_3.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk1_Flag3 = true;
                }
                if (Frmプリント範囲.chk1_4.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk1_Flag4 = true;
                }
                if (Frmプリント範囲.chk1_5.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk1_Flag5 = true;
                }
                if (Frmプリント範囲.chk1_6.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk1_Flag6 = true;
                }
                if (Frmプリント範囲.chk1_7.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk1_Flag7 = true;
                }
                if (Frmプリント範囲.chk1_8.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk1_Flag8 = true;
                }
            }

            // チェックボックス２
            if (Frmプリント範囲.gudtチェックボックス項目Data[2].mintFlag == 1)
            {
                if (Frmプリント範囲.chk2_1.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk2_Flag1 = true;
                }
                if (Frmプリント範囲.chk2_2.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk2_Flag2 = true;
                }
                if (Frmプリント範囲.chk2_3.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk2_Flag3 = true;
                }
                if (Frmプリント範囲.chk2_4.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk2_Flag4 = true;
                }
                if (Frmプリント範囲.chk2_5.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk2_Flag5 = true;
                }
                if (Frmプリント範囲.chk2_6.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk2_Flag6 = true;
                }
                if (Frmプリント範囲.chk2_7.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk2_Flag7 = true;
                }
                if (Frmプリント範囲.chk2_8.Checked == true)
                {
                    ModH0710ASK_Main.gblnChk2_Flag8 = true;
                }
            }

            Frmプリント範囲 = null;

        }

        // フォーム送信テキストボックスアクションイベント処理
        private void gFrmプリント範囲_Out(int e)
        {
            FrmH0710ASK_設定 Frm_Sinki;
            mFrmRptPrint FrmRptPrint = new mFrmRptPrint();
            int intResult_PDF;
            var Frmプリント範囲 = ModH0710ASK_Main.gFrmプリント範囲;

            // フッターパネルのプログレスを初期化
            Frmプリント範囲.CntFP.mcntFPintPbar[0] = 20;
            // Before any key is handled, the footer progress is reset to a maximum of 20 with
            // value 0 and the message is cleared.
            Frmプリント範囲.CntFP.mcntFPintPbar[1] = 0;
            Frmプリント範囲.CntFP.cntsubFP_Disp(6);
            Frmプリント範囲.CntFP.mcntFPstrMsg = "";
            Frmプリント範囲.CntFP.cntsubFP_Disp(5);

            switch (e)
            {
                case 17: // 設定
                    {
                        // F17 opens the settings form modally, disposes it afterwards, and redraws
                        // the function keys.
                        Frm_Sinki = new FrmH0710ASK_設定();
                        Frm_Sinki.ShowDialog();
                        Frm_Sinki.Dispose();
                        Frm_Sinki = null;

                        // ファンクションキーの初期化
                        Frmプリント範囲.CntFP.cntsubFP_Disp(1);
                        break;
                    }

                case 1:        // F1 終了
                    {
                        // F1 copies the operator number from the dialog to the module, where
                        // FormClosed saves it, then closes the dialog and this form.
                        ModH0710ASK_Main.glngIni担当者 = Frmプリント範囲.glngIni担当者;
                        Frmプリント範囲.Close();
                        this.Close();
                        break;
                    }

                // F5 表示
                case 5:
                    {
                        // 条件チェック
                        if (fnc実行条件チェック() == true)
                        {
                            // データ取得
                            if (Fncデータ取得実行() == true)
                            {
                                // Print type 1 is set for display before the report form opens.
                                ModH0710ASK_Main.gintPrintType = 1;
                                // FrmRptPrint is created once per call, disposed and set to null after
                                // use, so only one report is shown each time.
                                FrmRptPrint.ShowDialog();
                                FrmRptPrint.Dispose();
                                FrmRptPrint = null;
                            }
                        }
                        break;
                    }
                // F6 即印
                case 6:
                    {
                        // 条件チェック
                        if (fnc実行条件チェック() == true)
                        {
                            // データ取得
                            if (Fncデータ取得実行() == true)
                            {
                                // Print type 2 is set for direct printing, and messages 24 and 25
                                // are shown before and after the print.
                                ModH0710ASK_Main.gintPrintType = 2;
                                // 印刷中
                                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(24, 24))
                                {
                                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                                }
                                Frmプリント範囲.CntFP.cntsubFP_Disp(5);
                                Frmプリント範囲.CntFP.Refresh();
                                // 印刷
                                FrmRptPrint.ShowDialog();
                                FrmRptPrint.Dispose();
                                FrmRptPrint = null;
                                // 印刷完了
                                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(25, 25))
                                {
                                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                                }
                                Frmプリント範囲.CntFP.cntsubFP_Disp(5);
                            }
                        }
                        break;
                    }

                // F7 PDF
                case 7:
                    {
                        // 条件チェック
                        if (fnc実行条件チェック() == true)
                        {
                            // データ取得
                            if (Fncデータ取得実行() == true)
                            {
                                // PDF出力中
                                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(28, 28))
                                {
                                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                                }
                                Frmプリント範囲.CntFP.cntsubFP_Disp(5);
                                // The PDF save step runs before the report. Only status 0
                                // continues to the report form with print type 3; other statuses
                                // leave their own messages in the footer.
                                intResult_PDF = subPDFFile_Out();
                                if (intResult_PDF == 0)
                                {
                                    ModH0710ASK_Main.gintPrintType = 3;
                                    FrmRptPrint.ShowDialog();
                                    FrmRptPrint.Dispose();
                                    FrmRptPrint = null;
                                }
                            }
                            else
                            {
                                // メッセージクリア
                                ModH0710ASK_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = "";
                                // When data gathering fails, the footer message is cleared.
                                Frmプリント範囲.CntFP.cntsubFP_Disp(5);
                            }
                        }
                        break;
                    }
                // ＣＳＶ出力
                case 8:
                    {
                        // F8 writes a CSV after the same check and data run, and it does not use
                        // the report form.
                        if (fnc実行条件チェック() == true)
                        {
                            if (Fncデータ取得実行() == true)
                            {
                                subＣＳＶ書出処理();
                            }
                        }
                        break;
                    }
            } // ケース終了
            Frmプリント範囲 = null;
            e = 0;
        }

        // 条件チェック
        private bool fnc実行条件チェック()
        {
            // Returns false and shows message 17 when the dialog reports an input error, so no
            // data run starts; otherwise it returns true.
            bool fnc実行条件チェック = true;
            var Frmプリント範囲 = ModH0710ASK_Main.gFrmプリント範囲;
            // ERRチェック
            if (Frmプリント範囲.mblnERR_On)
            {
                //  項目条件エラーです
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(17, 17))
                {
                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                }
                Frmプリント範囲.CntFP.cntsubFP_Disp(5);
                fnc実行条件チェック = false;
                return fnc実行条件チェック;
            }
            Frmプリント範囲 = null;
            return fnc実行条件チェック;
        }

        // 取得共通項目作成
        private void sub共通項目作成()
        {
            // Turns the dialog's fields into the aggregation form's base parameters. Item slots
            // map as store 1 to 3, 4 to 4, 5 to 5, department 6 to 6, supplier 7 to 7, maker 8 to
            // 8, class 12 to 9, product 9 to 10, operator 11 to 11, shelf 13 to 19, terminal 14 to
            // 15, product number 16 to 26, colour 17 to 27, size 18 to 28 and season 19 to 29.
            var Form集計明細 = ModH0710ASK_Main.gFrm集計明細;
            // ###########店舗
            if (ModH0710ASK_Main.gudt項目Data[1].mintFlag != 0)
            {
                // 全店を処理する場合は範囲指定
                if (ModH0710ASK_Main.gintIni処理店舗 == 99999)
                {
                    // 選択画面で指定
                    if (ModH0710ASK_Main.gudt項目Data[1].mintFlag == 10 | ModH0710ASK_Main.gudt項目Data[1].mintFlag == 11)
                    {
                        // Flags 10 and 11 send the stores picked in the store selection dialog as
                        // a list instead of a range.
                        sub店舗_範囲_To_集計();
                        // 全てから、全てまでは指定しない
                    }
                    else if (Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt店舗From.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt店舗To.Text) >= 99999)
                    {
                        // From 0 with To at 99999 or above covers every store, so the store filter
                        // is switched off.
                        Form集計明細.gPara基本[3].blnWhereFlag = false;   // ####mod094
                                                                     // 範囲指定
                    }
                    else
                    {
                        // Any other pair becomes an inclusive range, for example stores 3 to 7.
                        Form集計明細.gPara基本[3].blnWhereFlag = true;    //   ####mod094
                        Form集計明細.gPara基本[3].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt店舗From.Text);
                        Form集計明細.gPara基本[3].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt店舗To.Text);
                    }
                }
                // 「99999」以外の店舗を処理する場合
                else
                {
                    // A fixed processing store limits the query to that single store, whatever the
                    // dialog holds.
                    Form集計明細.gPara基本[3].blnWhereFlag = true;    //   ####mod094
                    Form集計明細.gPara基本[3].lngFrom = ModH0710ASK_Main.gintIni処理店舗;
                    Form集計明細.gPara基本[3].lngTo = ModH0710ASK_Main.gintIni処理店舗;
                }
            }

            //大分類
            if (ModH0710ASK_Main.gudt項目Data[4].mintFlag == 1)
            {
                // 条件は全件選択していない場合
                if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt大分類From.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt大分類To.Text) >= 9999))   // ####mod094
                {
                }
                else
                {
                    // From 0 with To at the field's maximum, 9999 here, means all values and adds
                    // no filter; otherwise the filter is switched on. With to-text flag 1 both
                    // bounds are used; otherwise From is used for both ends, so 12 becomes 12 to
                    // 12.
                    Form集計明細.gPara基本[4].blnWhereFlag = true;       // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[4].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[4].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt大分類From.Text);
                        Form集計明細.gPara基本[4].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt大分類To.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[4].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt大分類From.Text);
                        Form集計明細.gPara基本[4].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt大分類From.Text);
                    }
                }
            }

            //分類
            if (ModH0710ASK_Main.gudt項目Data[5].mintFlag == 1)
            {
                // 全件選択か？
                if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt分類From.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt分類To.Text) >= 9999))   // ####mod094
                {
                }
                else
                {
                    // The same rule applies to item slot 5 on base parameter 5, with a maximum of
                    // 9999.
                    Form集計明細.gPara基本[5].blnWhereFlag = true;       // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[5].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[5].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt分類From.Text);
                        Form集計明細.gPara基本[5].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt分類To.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[5].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt分類From.Text);
                        Form集計明細.gPara基本[5].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt分類From.Text);
                    }
                }
            }

            // ########部門
            if (ModH0710ASK_Main.gudt項目Data[6].mintFlag != 0)
            {
                // For departments, flags 10 or 11 send the list from the department selection
                // dialog. Otherwise the range rule applies to base parameter 6, with a maximum of
                // 9999.
                if (ModH0710ASK_Main.gudt項目Data[6].mintFlag == 10 | ModH0710ASK_Main.gudt項目Data[6].mintFlag == 11)
                {
                    sub部門_範囲_To_集計();
                    // 条件は全件選択していない場合
                }
                else if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt部門From.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt部門To.Text) >= 9999))  // ####mod094
                {
                }
                else
                {
                    Form集計明細.gPara基本[6].blnWhereFlag = true;       // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[6].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[6].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt部門From.Text);
                        Form集計明細.gPara基本[6].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt部門To.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[6].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt部門From.Text);
                        Form集計明細.gPara基本[6].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt部門From.Text);
                    }
                }
            }

            // 仕入先
            if (ModH0710ASK_Main.gudt項目Data[7].mintFlag != 0)
            {
                // Suppliers use base parameter 7 with a maximum of 999999, or the supplier
                // selection list for flags 10 and 11.
                if (ModH0710ASK_Main.gudt項目Data[7].mintFlag == 10 | ModH0710ASK_Main.gudt項目Data[7].mintFlag == 11)
                {
                    sub仕入先_範囲_To_集計();
                    // 条件は全件選択していない場合
                }
                else if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt仕入先From.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt仕入先To.Text) >= 999999))   // ####mod094
                {
                }
                else
                {
                    Form集計明細.gPara基本[7].blnWhereFlag = true;       // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[7].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[7].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt仕入先From.Text);
                        Form集計明細.gPara基本[7].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt仕入先To.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[7].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt仕入先From.Text);
                        Form集計明細.gPara基本[7].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt仕入先From.Text);
                    }
                }
            }

            // ########メーカー
            if (ModH0710ASK_Main.gudt項目Data[8].mintFlag != 0)
            {
                // Makers use base parameter 8 with a maximum of 999999999, or the maker selection
                // list for flags 10 and 11.
                if (ModH0710ASK_Main.gudt項目Data[8].mintFlag == 10 | ModH0710ASK_Main.gudt項目Data[8].mintFlag == 11)
                {
                    subメーカー_範囲_To_集計();
                    // 条件は全件選択していない場合
                }
                else if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtメーカーFrom.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtメーカーTo.Text) >= 999999999))   // ####mod094
                {
                }
                else
                {
                    Form集計明細.gPara基本[8].blnWhereFlag = true;       // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[8].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[8].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtメーカーFrom.Text);
                        Form集計明細.gPara基本[8].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtメーカーTo.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[8].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtメーカーFrom.Text);
                        Form集計明細.gPara基本[8].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtメーカーFrom.Text);
                    }
                }
            }

            // クラス(mod102で追加)
            if (ModH0710ASK_Main.gudt項目Data[12].mintFlag == 1)
            {
                // 条件は全件選択していない場合
                if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtクラスFrom.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtクラスTo.Text) >= 9999))   // ####mod094
                {
                }
                else
                {
                    // Class item slot 12 drives base parameter 9 and is applied only when its flag
                    // is exactly 1.
                    Form集計明細.gPara基本[9].blnWhereFlag = true;       // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[12].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[9].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtクラスFrom.Text);
                        Form集計明細.gPara基本[9].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtクラスTo.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[9].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtクラスFrom.Text);
                        Form集計明細.gPara基本[9].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtクラスFrom.Text);
                    }
                }
            }

            // 商品
            if (ModH0710ASK_Main.gudt項目Data[9].mintFlag != 0)
            {
                // 条件は全件選択していない場合
                if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt商品From.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt商品To.Text) >= 9999999999999m))   // ####mod094
                {
                }
                else
                {
                    // Product slot 9 drives base parameter 10, and the all-values test compares To
                    // with 9999999999999.
                    Form集計明細.gPara基本[10].blnWhereFlag = true;       // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[9].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[10].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt商品From.Text);
                        Form集計明細.gPara基本[10].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt商品To.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[10].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt商品From.Text);
                        Form集計明細.gPara基本[10].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt商品From.Text);
                    }
                }
            }

            // ########担当者
            if (ModH0710ASK_Main.gudt項目Data[11].mintFlag == 1)
            {
                // 条件は全件選択していない場合
                if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt担当者From.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt担当者To.Text) >= 9999999999999m))   // ####mod094
                {
                }
                else
                {
                    // Operator slot 11 drives base parameter 11 with the same thirteen-digit
                    // maximum.
                    Form集計明細.gPara基本[11].blnWhereFlag = true;       // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[11].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[11].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt担当者From.Text);
                        Form集計明細.gPara基本[11].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt担当者To.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[11].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt担当者From.Text);
                        Form集計明細.gPara基本[11].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt担当者From.Text);
                    }
                }
            }

            // ##########委託区分
            if (ModH0710ASK_Main.gudt項目Data[13].mintFlag == 1)
            {
                // 条件は全件選択していない場合
                if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt委託From.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt委託To.Text) == 999999999))
                {
                }
                else
                {
                    // Slot 13 drives base parameter 19. Unlike the other items, its all-values
                    // test needs To to equal 999999999 exactly, so any other To value leaves the
                    // filter on.
                    Form集計明細.gPara基本[19].blnWhereFlag = true;      // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[13].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[19].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt委託From.Text);
                        Form集計明細.gPara基本[19].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt委託To.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[19].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt委託From.Text);
                        Form集計明細.gPara基本[19].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt委託From.Text);
                    }
                }
            }

            // レポート区分
            if (ModH0710ASK_Main.gudt項目Data[14].mintFlag == 1)
            {
                // 条件は全件選択していない場合
                if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtレポートFrom.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtレポートTo.Text) >= 9999m))   // ####mod094
                {
                }
                else
                {
                    // Terminal slot 14 drives base parameter 15 with a maximum of 9999.
                    Form集計明細.gPara基本[15].blnWhereFlag = true;        // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[14].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[15].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtレポートFrom.Text);
                        Form集計明細.gPara基本[15].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtレポートTo.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[15].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtレポートFrom.Text);
                        Form集計明細.gPara基本[15].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtレポートFrom.Text);
                    }
                }
            }

            // ########品番
            if (ModH0710ASK_Main.gudt項目Data[16].mintFlag == 1)
            {
                // 条件は全件選択していない場合
                if ((Strings.Trim(ModH0710ASK_Main.gFrmプリント範囲.txt品番From.Text) == "" & Operators.CompareString(ModH0710ASK_Main.gFrmプリント範囲.txt品番to.Text, "zzzzzzzzzzzzzzz", false) >= 0))
                {
                }
                else
                {
                    // The product number is compared as text: a blank From with To at or above the
                    // z string, in ordinal order, means all values. Otherwise base parameter 26 is
                    // switched on, and the bounds go to gstrHINBANFrom and gstrHINBANTo instead of
                    // the numeric fields.
                    Form集計明細.gPara基本[26].blnWhereFlag = true;        // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[16].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gstrHINBANFrom = ModH0710ASK_Main.gFrmプリント範囲.txt品番From.Text;
                        Form集計明細.gstrHINBANTo = ModH0710ASK_Main.gFrmプリント範囲.txt品番to.Text;
                    }
                    else
                    {
                        Form集計明細.gstrHINBANFrom = ModH0710ASK_Main.gFrmプリント範囲.txt品番From.Text;
                        Form集計明細.gstrHINBANTo = ModH0710ASK_Main.gFrmプリント範囲.txt品番From.Text;
                    }
                }
            }

            // ########カラー
            if (ModH0710ASK_Main.gudt項目Data[17].mintFlag == 1)
            {
                // 条件は全件選択していない場合
                if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtカラーFrom.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtカラーTo.Text) >= 999m))   // ####mod094
                {
                }
                else
                {
                    // Colour slot 17 drives base parameter 27 with a maximum of 999.
                    Form集計明細.gPara基本[27].blnWhereFlag = true;        // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[17].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[27].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtカラーFrom.Text);
                        Form集計明細.gPara基本[27].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtカラーTo.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[27].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtカラーFrom.Text);
                        Form集計明細.gPara基本[27].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtカラーFrom.Text);
                    }
                }
            }

            // ########サイズ
            if (ModH0710ASK_Main.gudt項目Data[18].mintFlag == 1)
            {
                // 条件は全件選択していない場合
                if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtサイズFrom.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtサイズTo.Text) >= 999m))   // ####mod094
                {
                }
                else
                {
                    // Size slot 18 drives base parameter 28 with a maximum of 999.
                    Form集計明細.gPara基本[28].blnWhereFlag = true;       // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[18].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[28].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtサイズFrom.Text);
                        Form集計明細.gPara基本[28].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtサイズTo.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[28].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtサイズFrom.Text);
                        Form集計明細.gPara基本[28].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txtサイズFrom.Text);
                    }
                }
            }

            // 季節
            if (ModH0710ASK_Main.gudt項目Data[19].mintFlag != 0)
            {
                // Season uses base parameter 29 with a maximum of 999, or the season selection
                // list for flags 10 and 11.
                if (ModH0710ASK_Main.gudt項目Data[19].mintFlag == 10 | ModH0710ASK_Main.gudt項目Data[19].mintFlag == 11)
                {
                    sub季節_範囲_To_集計();
                    // 条件は全件選択していない場合
                }
                else if ((Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt季節From.Text) == 0 & Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt季節To.Text) >= 999m))   // ####mod094
                {
                }
                else
                {
                    Form集計明細.gPara基本[29].blnWhereFlag = true;       // ####mod094
                    if (ModH0710ASK_Main.gudt項目Data[19].mintToTxtFlag == 1)
                    {
                        // 範囲指定
                        Form集計明細.gPara基本[29].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt季節From.Text);
                        Form集計明細.gPara基本[29].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt季節To.Text);
                    }
                    else
                    {
                        Form集計明細.gPara基本[29].lngFrom = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt季節From.Text);
                        Form集計明細.gPara基本[29].lngTo = Conversions.ToLong(ModH0710ASK_Main.gFrmプリント範囲.txt季節From.Text);
                    }
                }
            }
        }

        // 店舗範囲から集計へ
        private void sub店舗_範囲_To_集計()
        {
            int intLoop, intMAX;
            var Frm店舗選択 = ModH0710ASK_Main.gFrmプリント範囲.gFrm店舗選択;
            var Form集計明細 = ModH0710ASK_Main.gFrm集計明細;

            // The count comes from the selection dialog's own maximum entry count.
            int intCount = Frm店舗選択.mintTenpo_Max;

            // 変数の初期化
            intMAX = -1;

            // The filter is switched on even when no store is picked, which leaves an empty list
            // with Free_MAX 0.
            Form集計明細.gPara基本[3].blnWhereFlag = true;            // ####mod094

            // 配列の再定義
            Form集計明細.mudtTENPO_SET = new int[0];

            // The list starts empty and grows by one for each picked entry.
            Form集計明細.mintTENPO_Free_MAX = 0;
            Form集計明細.mblnTenpoFree = true;

            // 配列の格納
            for (intLoop = 0; intLoop < intCount; intLoop++)
            {
                if (Frm店舗選択.mudtTENPO_SET[intLoop].blnTSEL)
                {
                    intMAX += 1;
                    Form集計明細.mintTENPO_Free_MAX = intMAX + 1;
                    // CopyArray moves the codes already collected into the larger array. For picks
                    // at positions 0, 2 and 4, the list ends with three codes and Free_MAX 3.
                    Form集計明細.mudtTENPO_SET = (int[])Utils.CopyArray(Form集計明細.mudtTENPO_SET, new int[intMAX + 1]);
                    Form集計明細.mudtTENPO_SET[intMAX] = Frm店舗選択.mudtTENPO_SET[intLoop].intCd;
                }
            }
        }

        // 部門範囲から集計へ
        private void sub部門_範囲_To_集計()
        {
            int intLoop, intMAX;
            var Frm部門選択 = ModH0710ASK_Main.gFrmプリント範囲.gFrm部門選択;
            var Form集計明細 = ModH0710ASK_Main.gFrm集計明細;

            int intCount = Frm部門選択.mintBumon_Max;

            // 変数の初期化
            intMAX = -1;

            // Same pattern as the store list, for the picked departments on base parameter 6.
            Form集計明細.gPara基本[6].blnWhereFlag = true;           // ####mod094

            // 配列の再定義
            Form集計明細.mudtBUMON_SET = new int[0];
            Form集計明細.mintBUMON_Free_MAX = 0;
            Form集計明細.mblnBumonFree = true;

            // 配列の格納
            for (intLoop = 0; intLoop < intCount; intLoop++)
            {
                if (Frm部門選択.mudtBUMON_SET[intLoop].blnBSEL)
                {
                    intMAX += 1;
                    Form集計明細.mintBUMON_Free_MAX = intMAX + 1;
                    Form集計明細.mudtBUMON_SET = (int[])Utils.CopyArray(Form集計明細.mudtBUMON_SET, new int[intMAX + 1]);
                    Form集計明細.mudtBUMON_SET[intMAX] = Frm部門選択.mudtBUMON_SET[intLoop].intCd;
                }
            }
        }

        // 仕入先範囲から集計へ
        private void sub仕入先_範囲_To_集計()
        {
            int intLoop, intMAX;
            var Frm仕入選択 = ModH0710ASK_Main.gFrmプリント範囲.gFrm仕入選択;
            var Form集計明細 = ModH0710ASK_Main.gFrm集計明細;

            int intCount = Frm仕入選択.mintSiire_Max;

            // 変数の初期化
            intMAX = -1;

            // Same pattern, for the picked suppliers on base parameter 7.
            Form集計明細.gPara基本[7].blnWhereFlag = true;       // ####mod094

            // 配列の再定義
            Form集計明細.mudtSIIRE_SET = new int[0];
            Form集計明細.mintSIIRE_Free_MAX = 0;
            Form集計明細.mblnSiireFree = true;

            // 配列の格納
            for (intLoop = 0; intLoop < intCount; intLoop++)
            {
                if (Frm仕入選択.mudtSiire_SET[intLoop].blnSEL)
                {
                    intMAX += 1;
                    Form集計明細.mintSIIRE_Free_MAX = intMAX + 1;
                    Form集計明細.mudtSIIRE_SET = (int[])Utils.CopyArray(Form集計明細.mudtSIIRE_SET, new int[intMAX + 1]);
                    Form集計明細.mudtSIIRE_SET[intMAX] = Frm仕入選択.mudtSiire_SET[intLoop].intCd;
                }
            }
        }

        // メーカー範囲から集計へ
        private void subメーカー_範囲_To_集計()
        {
            int intLoop, intMAX;
            var FrmMaker選択 = ModH0710ASK_Main.gFrmプリント範囲.gFrmメーカー選択;
            var Form集計明細 = ModH0710ASK_Main.gFrm集計明細;

            int intCount = FrmMaker選択.mintmaker_Max;

            // 変数の初期化
            intMAX = -1;

            // Same pattern, for the picked makers on base parameter 8.
            Form集計明細.gPara基本[8].blnWhereFlag = true;            // ####mod094

            // 配列の再定義
            Form集計明細.mudtMAKER_SET = new int[0];
            Form集計明細.mintMAKER_Free_MAX = 0;
            Form集計明細.mblnMakerFree = true;

            // 配列の格納
            for (intLoop = 0; intLoop < intCount; intLoop++)
            {
                if (FrmMaker選択.mudtmaker_SET[intLoop].blnSEL)
                {
                    intMAX += 1;
                    Form集計明細.mintMAKER_Free_MAX = intMAX + 1;
                    Form集計明細.mudtMAKER_SET = (int[])Utils.CopyArray(Form集計明細.mudtMAKER_SET, new int[intMAX + 1]);
                    Form集計明細.mudtMAKER_SET[intMAX] = FrmMaker選択.mudtmaker_SET[intLoop].intCd;
                }
            }
        }

        // 季節範囲から集計へ
        private void sub季節_範囲_To_集計()
        {
            int intLoop, intMAX;
            var Frm季節選択 = ModH0710ASK_Main.gFrmプリント範囲.gFrm季節選択;
            var Form集計明細 = ModH0710ASK_Main.gFrm集計明細;

            int intCount = Frm季節選択.mintKisetu_Max;

            // 変数の初期化
            intMAX = -1;

            // Same pattern, for the picked seasons on base parameter 29.
            Form集計明細.gPara基本[29].blnWhereFlag = true;            // ####mod094

            // 配列の再定義
            Form集計明細.mudtKISETU_SET = new int[0];
            Form集計明細.mintKISETU_Free_MAX = 0;
            Form集計明細.mblnKisetuFree = true;

            // 配列の格納
            for (intLoop = 0; intLoop < intCount; intLoop++)
            {
                if (Frm季節選択.mudtKISETU_SET[intLoop].blnSEL)
                {
                    intMAX += 1;
                    Form集計明細.mintKISETU_Free_MAX = intMAX + 1;
                    Form集計明細.mudtKISETU_SET = (int[])Utils.CopyArray(Form集計明細.mudtKISETU_SET, new int[intMAX + 1]);
                    Form集計明細.mudtKISETU_SET[intMAX] = Frm季節選択.mudtKISETU_SET[intLoop].intCd;
                }
            }
        }

        // ＰＤＦファイル書き出し
        private int subPDFFile_Out()
        {
            // Uses the same common save routine as the CSV export, but with PDF values: the folder
            // from the PDF setting, a name made of the title, an underscore, the program id and
            // .PDF, and the .PDF filter and check extension.
            var Frmプリント範囲 = ModH0710ASK_Main.gFrmプリント範囲;
            // PDFのデフォルト名を作成
            ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Title = Strings.Replace(Strings.Replace(ModH0710ASK_Main.gHeaderTitle, "　", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary) + "ＰＤＦ書出し";

            // PDFの書出しパスを初期値に設定
            ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Path = ModH0710ASK_Main.gstrIniPDF_PATH;
            ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Name = Strings.Replace(Strings.Replace(ModH0710ASK_Main.gHeaderTitle, "　", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary) + "_" + ModH0710ASK_Main.gstrPGMID + ".PDF";
            ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Filter = "PDFファイル(*.pdf)|*.PDF";

            ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_Filter_Chk = ".PDF";

            // Status codes match the CSV export. Here success shows message 29 and the existence
            // error shows 22 instead of 23. The status is returned so that the F7 handler opens
            // the report only on 0.
            ModH0710ASK_Main.gobjCommDB.pfcCSV_Write_Main();
            int intResult = ModH0710ASK_Main.gobjCommDB.mintCSV_Write_Status;

            if (intResult == 0)
            {
                // 出力できました
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(29, 29))
                {
                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                }
                Frmプリント範囲.CntFP.cntsubFP_Disp(5);
            }

            // キャンセルの場合
            else if (intResult == 1)
            {
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(21, 21))
                {
                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                }
                Frmプリント範囲.CntFP.cntsubFP_Disp(5);
            }

            // 存在エラーの場合
            else if (intResult == 2)
            {
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(22, 22))
                {
                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                }
                Frmプリント範囲.CntFP.cntsubFP_Disp(5);
            }

            // その他のエラー
            else
            {
                if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(20, 20))
                {
                    Frmプリント範囲.CntFP.mcntFPstrMsg = ModH0710ASK_Main.gobjCommDB.mstrMsg_1;
                }
                Frmプリント範囲.CntFP.cntsubFP_Disp(5);
            }
            return intResult;
        }

        // 画面定義XMLデータのレイアウト定義
        public struct XmlData
        {
            /// <summary>
            /// XmlSerializer writes each public field as an element named after the field. An
            /// element missing from the file leaves its field null, which subXml_to_項目Data checks
            /// for three of them.
            /// </summary>
            public string Xml名称;
            public string Xmlタイトル;
            public string Xml店舗;
            public string Xml年月;
            public string Xml日付;
            public string Xml大分類;
            public string Xml分類;
            public string Xml部門;
            public string Xml仕入先;
            public string Xmlメーカー;
            public string Xml商品;
            public string Xml得意先;
            public string Xml担当者;
            public string Xmlクラス;
            public string Xml委託;
            public string Xmlレポート;
            public string Xmlレジ;
            public string Xml品番;
            public string Xmlカラー;
            public string Xmlサイズ;
            public string Xml季節;
            public string Xml年月日;
            public string Xml年月日２;
            public string Xml年月日３;
            public string Xml年月日４;
            public string Xml年月日５;
            public string Xml店舗１;
            public string Xmlテンダー;
            /// <summary>
            /// The checkbox and radio fields use the 39-field layout, while the header fields hold
            /// comma-separated captions read by index.
            /// </summary>
            public string Xmlチェック1;
            public string Xmlチェック2;
            public string Xmlラジオ1;
            public string Xmlラジオ2;
            public string Xmlラジオ3;
            public string Xml帳票ヘッダーA;
            public string Xml帳票ヘッダーB;
            public string Xml帳票ヘッダーC;
            public string Xml帳票ヘッダーD;
            public string Xmlプリンター;
        }
    }
}
