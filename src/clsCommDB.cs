/*
 * Shared services for the program: it loads the settings XML into Xml初期設定, opens the PostgreSQL
 * connection from a setting, reads the server clock and messages, and picks and writes output
 * files. pfc共通開始 must run before pfcDBOpen, because the connection string comes from the loaded
 * settings, and every query needs mcnnMate open. pfcCSV_Write_Main leaves the chosen path in
 * mstrCSV_Write_File_Name; pfcCSV_Write_Item and the PDF export then write to that path. psb共通終了
 * saves the settings struct back to the same file.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Npgsql;

namespace H0710ASK
{
    // 共通DBクラス（初期設定ファイル、DB接続、サーバー日時、メッセージ、CSV/PDF書出し）
    public class clsCommDB
    {
        public string mstrPATH = "";
        public NpgsqlConnection mcnnMate;
        public XmlData Xml初期設定;

        public int mintSYSDATE;
        public int mintSYSDATE_Time;
        public string mstrMsg_1 = "";

        // CSV/PDF書出し
        public string mstrCSV_Write_Title = "";
        public string mstrCSV_Write_Path = "";
        public string mstrCSV_Write_Name = "";
        public string mstrCSV_Write_Filter = "";
        public string mstrCSV_Write_Filter_Chk = "";
        public string mstrCSV_Write_File_Name = "";
        public int mintCSV_Write_Status;

        /// <summary>
        /// The settings file and every CSV line use this code page, both when read and when
        /// written.
        /// </summary>
        private readonly Encoding Shift_JIS = Encoding.GetEncoding("Shift_JIS");
        /// <summary>
        /// One serializer is used for reading and writing, so both sides keep the same XmlData
        /// layout.
        /// </summary>
        private readonly XmlSerializer serializer = new XmlSerializer(typeof(XmlData));

        // 初期設定XMLファイルのレイアウト
        public struct XmlData
        {
            public string Xml会社;
            public string Xml店舗;
            public string Xml名称;
            public string Xml端末;
            public string Xml端末名称;
            public string Xml担当者;
            public string Xml複数起動;
            public string Xmlオラクル;
            public string XmlCSV_READ_PATH;
            public string XmlCSV_READ_PATHLast;
            public string XmlCSV_READ_Last;
            public string XmlCSV_WRITE_PATH;
            public string XmlCSV_WRITE_PATHLast;
            public string XmlCSV_WRITE_Last;
            public string XmlEXCEL_PATH;
            public string XmlPDF_PATH;
            public string XmlLOG_PATH;
            public string XmlLOG;
            public string Xml端末Level;
            public string Xml担当Level;
            public string XmlメンテMode;
            public string Xml実行チェック;
            public string XmlSuperPassWord;
            public string XmlPrintNo;
            public string Xml検索;
            public string Xml処理店舗;
            public string Xmlプリンター;
            public string Xml週開始曜日;
            public string Xml下代表示;
            public string XmlTotalPage;
        }

        private string mstrIniFile()
        {
            // The backslash separators are fixed, so mstrPATH must be set before the start and end
            // calls.
            return mstrPATH + "\\INI\\初期設定.Xml";
        }

        // 共通開始（初期設定ファイル読込み）
        public bool pfc共通開始()
        {
            try
            {
                // Any failure here, such as a missing file or bad XML, is caught and turned into
                // false, and Xml初期設定 keeps its earlier value.
                using (var sr = new StreamReader(mstrIniFile(), Shift_JIS))
                {
                    Xml初期設定 = (XmlData)serializer.Deserialize(sr);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // 共通終了（初期設定ファイル書込み）
        public void psb共通終了()
        {
            // The file is overwritten (append is false). Unlike the read, errors here are not
            // caught and reach the caller.
            using (var sw = new StreamWriter(mstrIniFile(), false, Shift_JIS))
            {
                serializer.Serialize(sw, Xml初期設定);
            }
        }

        // データベース接続
        public bool pfcDBOpen()
        {
            try
            {
                // The connection string comes from the settings struct. If Open fails, false is
                // returned, but mcnnMate still holds the new connection, which was never opened.
                mcnnMate = new NpgsqlConnection(Xml初期設定.Xmlオラクル);
                mcnnMate.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // サーバー日時
        public void pfcGetSysdate()
        {
            using (var cmd = new NpgsqlCommand("SELECT now()", mcnnMate))
            {
                var dtm = Convert.ToDateTime(cmd.ExecuteScalar());
                // Date and time become plain integers. For example, 14:05:09 gives 140509, and
                // 09:05:00 gives 90500 because the leading zero is lost in the int.
                mintSYSDATE = Convert.ToInt32(dtm.ToString("yyyyMMdd"));
                mintSYSDATE_Time = Convert.ToInt32(dtm.ToString("HHmmss"));
            }
        }

        // メッセージ取得
        public bool FncGET_MSG(int intFrom, int intTo)
        {
            // The message is cleared first, so a false return always leaves it empty.
            mstrMsg_1 = "";
            using (var cmd = new NpgsqlCommand("SELECT MSG_1 FROM MSG WHERE MSG_NO BETWEEN @f AND @t ORDER BY MSG_NO", mcnnMate))
            {
                cmd.Parameters.AddWithValue("f", intFrom);
                cmd.Parameters.AddWithValue("t", intTo);
                // ExecuteScalar returns only the first row, so with a range only the message with
                // the lowest number is kept. No row in the range gives null and false.
                object obj = cmd.ExecuteScalar();
                if (obj == null || obj is DBNull)
                {
                    return false;
                }
                mstrMsg_1 = Convert.ToString(obj);
                return true;
            }
        }

        // CSV/PDF書出しファイル選択
        public void pfcCSV_Write_Main()
        {
            mstrCSV_Write_File_Name = "";
            try
            {
                using (var dlg = new SaveFileDialog())
                {
                    dlg.Title = mstrCSV_Write_Title;
                    dlg.InitialDirectory = mstrCSV_Write_Path;
                    dlg.FileName = mstrCSV_Write_Name;
                    dlg.Filter = mstrCSV_Write_Filter;
                    // No overwrite prompt and no path check in the dialog. The folder and the
                    // extension are checked below, after the user confirms.
                    dlg.OverwritePrompt = false;
                    dlg.CheckPathExists = false;
                    if (fncSaveDialog(dlg) != DialogResult.OK)
                    {
                        // Status results: 1 when the dialog is not confirmed, 2 when the folder is
                        // missing or the extension is wrong, 9 on any exception, and 0 on success.
                        mintCSV_Write_Status = 1;
                        return;
                    }
                    string strFolder = Path.GetDirectoryName(dlg.FileName);
                    // Path.GetExtension returns the dot as well, such as ".csv", so
                    // mstrCSV_Write_Filter_Chk must include it. The comparison ignores case.
                    if (!Directory.Exists(strFolder) || string.Compare(Path.GetExtension(dlg.FileName), mstrCSV_Write_Filter_Chk, true) != 0)
                    {
                        mintCSV_Write_Status = 2;
                        return;
                    }
                    mstrCSV_Write_File_Name = dlg.FileName;
                    // The folder is kept so the next dialog opens there. The file name is set only
                    // on success and stays empty otherwise.
                    mstrCSV_Write_Path = strFolder;
                    mintCSV_Write_Status = 0;
                }
            }
            catch (Exception)
            {
                mintCSV_Write_Status = 9;
            }
        }

        // ファイル選択画面の表示
        protected virtual DialogResult fncSaveDialog(SaveFileDialog dlg)
        {
            return dlg.ShowDialog();
        }

        // CSV一行書出し
        public bool pfcCSV_Write_Item(string strPGMID, bool blnAppend, string strData)
        {
            try
            {
                // The file is opened and closed on every call. The first line should pass
                // blnAppend false to start a new file, and the lines after it true.
                using (var sw = new StreamWriter(mstrCSV_Write_File_Name, blnAppend, Shift_JIS))
                {
                    // 改行付きの行はそのまま、それ以外は改行を付けて書く
                    sw.Write(strData.EndsWith("\r\n") ? strData : strData + "\r\n");
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
