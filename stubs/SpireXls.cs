// Stand-in for Spire.Xls, an outside library that can't be had here. The program only creates a
// Workbook (Form1.PortsAndDevices.cs, template export) and writes its CSV with a StreamWriter.
namespace Spire.Xls
{
    public class Workbook
    {
    }
}
