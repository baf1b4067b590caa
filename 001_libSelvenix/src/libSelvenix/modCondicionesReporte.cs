using System;

namespace libSelvenix
{
    /// <summary>
    /// Filters, grouping, order and page of a report run. The app keeps it as XML between
    /// screens, so every member is public.
    /// </summary>
    public class modCondicionesReporte
    {
        /// <summary>
        /// The field members are never null: configurarCondiciones reads their Id before
        /// assigning them.
        /// </summary>
        public efReportesCampos Condicion1 { get; set; } = new efReportesCampos();
        public efReportesCampos Condicion2 { get; set; } = new efReportesCampos();
        public efReportesCampos CondicionFecha { get; set; } = new efReportesCampos();
        public efReportesCampos Variable1 { get; set; } = new efReportesCampos();
        public efReportesCampos Variable2 { get; set; } = new efReportesCampos();
        public string Criterio1 { get; set; } = string.Empty;
        public string Criterio2 { get; set; } = string.Empty;
        public string Valor1 { get; set; } = string.Empty;
        public string Valor2 { get; set; } = string.Empty;
        public string ValorVariable1 { get; set; } = string.Empty;
        public string ValorVariable2 { get; set; } = string.Empty;
        /// <summary>
        /// A MinValue start means no date range was given; the end defaults to now, which
        /// clsReportes reads as "up to today".
        /// </summary>
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; } = DateTime.Now;
        public string AgruparPor { get; set; } = string.Empty;
        public string OrdenarPor { get; set; } = string.Empty;
        /// <summary>
        /// Appended after OrdenarPor: ASC, DESC or empty (ascending).
        /// </summary>
        public string FormaOrdenar { get; set; } = string.Empty;
        public string DescripcionFiltro { get; set; } = string.Empty;
        /// <summary>
        /// Zero means one page with every row.
        /// </summary>
        public int RegistrosPorPagina { get; set; }
        /// <summary>
        /// Pages start at 1; the offset is (NumeroPagina - 1) * RegistrosPorPagina.
        /// </summary>
        public int NumeroPagina { get; set; } = 1;
        public int TotalPaginas { get; set; }
    }
}
