// Stand-in for the reporting product (GrapeCity ActiveReports), which no registry here serves.
namespace GrapeCity.ActiveReports.Viewer.Win
{
    public class Viewer : System.Windows.Forms.Control
    {
    }
}

namespace GrapeCity.ActiveReports.Export.Pdf.Section
{
    public class PdfExport
    {
    }
}
