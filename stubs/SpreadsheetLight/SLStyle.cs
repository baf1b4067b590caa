// Stand-in for the SpreadsheetLight package (not served on NuGet here): the style parts that libSelvenix sets.
namespace SpreadsheetLight
{
    public class SLStyle
    {
        public SLProtection Protection { get; } = new SLProtection();
    }

    public class SLProtection
    {
        // Las celdas de Excel estan bloqueadas salvo que se indique lo contrario.
        public bool Locked { get; set; } = true;
    }
}
