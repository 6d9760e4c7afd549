using System;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Viewer.Win;
using GrapeCity.ActiveReports.Export.Pdf.Section;

namespace H0710ASK
{
    // 帳票出力画面（1: プレビュー、2: 印刷、3: PDF）
    public class mFrmRptPrint : Form
    {
    }
}
