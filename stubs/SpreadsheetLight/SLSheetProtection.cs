// Stand-in for the SpreadsheetLight package (not served on NuGet here): what a protected sheet still allows.
namespace SpreadsheetLight
{
    public class SLSheetProtection
    {
        public bool AllowInsertRows { get; set; }
        public bool AllowFormatCells { get; set; }
        public bool AllowAutoFilter { get; set; }
    }
}
