// Stand-in for the SpreadsheetLight package (not served on NuGet here): a thin layer over ClosedXML.
namespace SpreadsheetLight
{
    public class SLDocument
    {
    }
}
