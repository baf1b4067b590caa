using System.Collections.Generic;

namespace libSelvenix
{
    /// <summary>
    /// List of reports, serialized as one XML file.
    /// </summary>
    public class modReportes
    {
        public List<modReporte> reportes { get; set; } = new List<modReporte>();
    }
}
