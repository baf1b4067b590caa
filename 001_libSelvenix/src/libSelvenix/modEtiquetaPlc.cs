namespace libSelvenix
{
    /// <summary>
    /// One PLC tag: its name, its data type and the value read.
    /// </summary>
    public class modEtiquetaPlc
    {
        public string Nombre { get; set; } = string.Empty;
        public string Tipo { get; set; } = string.Empty;
        public string Valor { get; set; } = string.Empty;
    }
}
