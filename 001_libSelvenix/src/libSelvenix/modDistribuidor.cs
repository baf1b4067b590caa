using System;

namespace libSelvenix
{
    /// <summary>
    /// Dates already synchronized for one table of a dealer's companies (empresas or licencias).
    /// </summary>
    public class modDistribuidor
    {
        public string idDistribuidor { get; set; } = string.Empty;
        public string nombreTabla { get; set; } = string.Empty;
        public DateTime FechaCreacion { get; set; }
        public DateTime FechaModificacion { get; set; }
        public DateTime FechaActualizacion { get; set; }
    }
}
