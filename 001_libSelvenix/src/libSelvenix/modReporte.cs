using System.Collections.Generic;

namespace libSelvenix
{
    /// <summary>
    /// A report with its fields, the unit in which reports are exported and imported.
    /// </summary>
    public class modReporte
    {
        public efReportes reporte { get; set; }
        public List<efReportesCampos> campos { get; set; } = new List<efReportesCampos>();
    }
}
