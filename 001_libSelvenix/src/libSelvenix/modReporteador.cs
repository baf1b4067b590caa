namespace libSelvenix
{
    /// <summary>
    /// Body of a report run sent to the API: the report and its conditions.
    /// </summary>
    public class modReporteador
    {
        public efReportes Reporte { get; set; }
        public modCondicionesReporte Condiciones { get; set; }
    }
}
