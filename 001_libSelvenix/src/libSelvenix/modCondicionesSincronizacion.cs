namespace libSelvenix
{
    /// <summary>
    /// Filter for a download: either InstruccionSql, or NombreTabla with Condiciones and
    /// Ordenamiento; they start empty because clsAD compares them with "".
    /// </summary>
    public class modCondicionesSincronizacion
    {
        public string NombreTabla { get; set; } = string.Empty;
        public string Condiciones { get; set; } = string.Empty;
        public string Ordenamiento { get; set; } = string.Empty;
        public string InstruccionSql { get; set; } = string.Empty;
        /// <summary>
        /// True reads the general (unprefixed) tables instead of the branch ones.
        /// </summary>
        public bool EsBaseDatosGeneral { get; set; }
    }
}
