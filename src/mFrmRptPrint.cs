/*
 * Builds the inventory difference report and, depending on ModH0710ASK_Main.gintPrintType, shows
 * it in a viewer, prints it straight to a printer or exports it as PDF. All the choices arrive
 * through shared static fields: print type, printer names, and the file name held by the shared
 * clsCommDB. Any other print type closes the form right after loading.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Win;
using GrapeCity.ActiveReports.Export.Pdf.Section;

namespace H0710ASK
{
    // 帳票出力画面（gintPrintType 1: プレビュー、2: 即印刷、3: PDF）
    // 1 はビューアを出して閉じるまで待つ。2 と 3 は出力して自分で閉じる。
    public class mFrmRptPrint : Form
    {
        private readonly Viewer viewer1 = new Viewer { Dock = DockStyle.Fill };
        private readonly Panel pnlButton = new Panel { Dock = DockStyle.Bottom, Height = 36 };
        /// <summary>
        /// Clicking the close button and pressing Esc both simply close the form.
        /// </summary>
        private readonly Button btn閉じる = new Button { Text = "閉じる(Esc)", Width = 110, Height = 28, Top = 4 };

        public mFrmRptPrint()
        {
            this.Text = ModH0710ASK_Main.gstrPGMID + " " + ModH0710ASK_Main.gHeaderTitle;
            // KeyPreview lets Esc reach the form's KeyDown even when the viewer has focus.
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(1200, 900);
            // Opens maximized. The size set above applies only when the window is restored.
            this.WindowState = FormWindowState.Maximized;
            btn閉じる.Left = 8;
            btn閉じる.Click += (s, e) => this.Close();
            pnlButton.Controls.Add(btn閉じる);
            // The Fill viewer is added before the bottom panel, so the panel is docked first and
            // the viewer takes the remaining space.
            this.Controls.Add(viewer1);
            this.Controls.Add(pnlButton);
            this.Load += mFrmRptPrint_Load;
            this.KeyDown += mFrmRptPrint_KeyDown;
        }

        private void mFrmRptPrint_Load(object sender, EventArgs e)
        {
            var rpt = new rpt棚卸差異表();
            switch (ModH0710ASK_Main.gintPrintType)
            {
                case 1:     // プレビュー
                    {
                        // Run builds the pages before the viewer gets the document.
                        rpt.Run();
                        viewer1.Document = rpt.Document;
                        viewer1.Focus();
                        break;
                    }

                case 2:     // 即印刷（ダイアログなし）。画面定義のプリンター、なければ初期設定のプリンター
                    {
                        // The printer is set before Run. A non-blank trimmed screen printer name
                        // wins, otherwise the trimmed printer from the settings is used.
                        rpt.Document.Printer.PrinterName = ModH0710ASK_Main.gstrPrinterNm.Trim() != ""
                            ? ModH0710ASK_Main.gstrPrinterNm.Trim() : ModH0710ASK_Main.gstrIniプリンター.Trim();
                        rpt.Run();
                        rpt.Document.Print(false, false, false);
                        // Closing inside Load ends the form as soon as printing has been sent.
                        this.Close();
                        break;
                    }

                case 3:     // PDF（ファイル名は PDF 書出しで選んだもの）
                    {
                        rpt.Run();
                        try
                        {
                            // Writes to mstrCSV_Write_File_Name, so pfcCSV_Write_Main must already
                            // have chosen a file. On failure, the message from FncGET_MSG(20, 20)
                            // is shown if it exists; otherwise nothing is shown.
                            new PdfExport().Export(rpt.Document, ModH0710ASK_Main.gobjCommDB.mstrCSV_Write_File_Name);
                        }
                        catch (Exception)
                        {
                            // 書込みエラー
                            if (ModH0710ASK_Main.gobjCommDB.FncGET_MSG(20, 20))
                            {
                                Interaction.MsgBox(ModH0710ASK_Main.gobjCommDB.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                            }
                        }
                        // Closes whether the export worked or not.
                        this.Close();
                        break;
                    }

                default:
                    {
                        this.Close();
                        break;
                    }
            }
        }

        // Esc で閉じる
        private void mFrmRptPrint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
