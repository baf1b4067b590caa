namespace libSelvenix
{
    /// <summary>
    /// Reason for cancelling a stamped CFDI and, when it is replaced, the UUID of the new one.
    /// </summary>
    public class modCancelarCfdi
    {
        public string motivo { get; set; } = string.Empty;
        public string uuidSustitucion { get; set; } = string.Empty;
    }
}
