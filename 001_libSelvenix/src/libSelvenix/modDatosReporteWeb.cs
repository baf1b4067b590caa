using System.Data.Common;

namespace libSelvenix
{
    /// <summary>
    /// Result of a report run through the API: all rows, and the first row alone.
    /// </summary>
    public class modDatosReporteWeb
    {
        public DbDataReader datosDesglose { get; set; }
        public DbDataReader datosPrimeraFila { get; set; }
    }
}
