using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace H0710ASK.Tests
{
    // The test database h0710ask_test (created by .ci/db) and plain SQL helpers.
    public static class TestDb
    {
        public const string Conn = "Host=localhost;Port=5432;Username=postgres;Database=h0710ask_test";

        // Empties the business tables and puts the reference rows back to their shipped values.
        public static void Reset()
        {
            Exec("TRUNCATE TENPO, BUMON, TANTO, SIIRE, MAKER, SYOHN, MEISAI, TANA, TANA_KOSIN; " +
                 "DELETE FROM SNAME WHERE MAIN <> 999; UPDATE SNAME SET VALUE1 = 0 WHERE MAIN = 999");
        }

        // Runs SQL whose values are given as @p0, @p1, ...
        public static void Exec(string sql, params object[] args)
        {
            Scalar(sql, args);
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (var cnn = new NpgsqlConnection(Conn))
            {
                cnn.Open();
                using (var cmd = new NpgsqlCommand(sql, cnn))
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("p" + i, args[i]);
                    }
                    return cmd.ExecuteScalar();
                }
            }
        }
    }

    // clsCommDB whose file dialog answers by itself; InitialDirectory keeps the folder it started in.
    public class FileAnswer : clsCommDB
    {
        public string Answer;
        public string InitialDirectory;

        protected override DialogResult fncSaveDialog(SaveFileDialog dlg)
        {
            InitialDirectory = dlg.InitialDirectory;
            if (Answer == null) return DialogResult.Cancel;
            dlg.FileName = Answer;
            return DialogResult.OK;
        }
    }

    // Starts the program as Main does (new mFrmF0710ASK on a message loop) and runs a script
    // inside the print-range dialog once it is shown.
    public static class TestApp
    {
        public static string Dir => AppDomain.CurrentDomain.BaseDirectory;
        public static string DefinitionFile => Dir + "/INI/H0710ASK_棚卸差異表.Xml";

        // Texts of the message boxes that were shown (and closed) during the last run.
        public static List<string> Messages = new List<string>();

        // Writes the settings file for the test database; change() may alter any other value.
        public static void Settings(Action<clsCommDB> change = null)
        {
            var db = new clsCommDB { mstrPATH = Dir };
            Assert.True(db.pfc共通開始());
            db.Xml初期設定.Xmlオラクル = TestDb.Conn;
            db.Xml初期設定.Xml担当者 = "00001";
            db.Xml初期設定.Xml処理店舗 = "99999";
            db.Xml初期設定.Xml下代表示 = "1";
            db.Xml初期設定.XmlTotalPage = "1";
            change?.Invoke(db);
            db.psb共通終了();
        }

        // Runs the data fetch of F5..F8 (the host form's Fncデータ取得実行) and returns its result.
        public static bool Fetch()
        {
            var main = Application.OpenForms.OfType<mFrmF0710ASK>().First();
            return (bool)typeof(mFrmF0710ASK).GetMethod("Fncデータ取得実行", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
        }

        // Makes the next file dialogs answer with this file, or cancel when it is null.
        public static FileAnswer AnswerFileDialog(string file)
        {
            var old = ModH0710ASK_Main.gobjCommDB;
            var db = old as FileAnswer ?? new FileAnswer { mstrPATH = old.mstrPATH, mcnnMate = old.mcnnMate, Xml初期設定 = old.Xml初期設定 };
            db.Answer = file;
            ModH0710ASK_Main.gobjCommDB = db;
            ModH0710ASK_Main.gFrmプリント範囲.gobjCommDB = db;
            return db;
        }

        // script: runs in the shown dialog; onForm: sees every other form shown meanwhile (the
        // preview, the settings form, ...) and returns true when it has handled (closed) it;
        // shown: whether the dialog must be shown (false: the run must end without it).
        public static void Run(Action<Frmプリント範囲.mFrmプリント範囲> script, Func<Form, bool> onForm = null, bool shown = true)
        {
            typeof(ModH0710ASK_Main).TypeInitializer.Invoke(null, null);
            Messages.Clear();
            Exception error = null;
            bool started = false;
            var main = new mFrmF0710ASK();
            // Two timers: Mono does not tick a timer again while its own Tick runs, so the script
            // (which may open modal forms) and the closer of those forms need one each.
            var closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f == main || f == ModH0710ASK_Main.gFrmプリント範囲 || !f.Visible) continue;
                    if (onForm != null && onForm(f)) continue;
                    var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        Messages.Add(Convert.ToString(text.GetValue(f)));
                        f.Close();
                    }
                }
            };
            var starter = new Timer { Interval = 100 };
            starter.Tick += (s, e) =>
            {
                var dlg = ModH0710ASK_Main.gFrmプリント範囲;
                if (started || dlg == null || !dlg.Visible) return;
                started = true;
                starter.Stop();
                try { script(dlg); }
                catch (Exception ex) { error = ex; }
                if (dlg.Visible) dlg.Close();
            };
            closer.Start();
            starter.Start();
            try { Application.Run(main); }
            finally { closer.Dispose(); starter.Dispose(); }
            if (error != null) throw new Exception("script failed", error);
            Assert.True(started == shown, shown ? "the print-range dialog was never shown" : "the print-range dialog was shown");
        }
    }
}
