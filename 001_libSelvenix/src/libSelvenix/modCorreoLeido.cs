namespace libSelvenix
{
    /// <summary>
    /// An attachment read from the mailbox, with its message data and the import state.
    /// </summary>
    public class modCorreoLeido
    {
        public string IdMensajeGmail { get; set; } = string.Empty;
        public string CorreoEmisor { get; set; } = string.Empty;
        /// <summary>
        /// The Date header as received.
        /// </summary>
        public string Fecha { get; set; } = string.Empty;
        public string Asunto { get; set; } = string.Empty;
        public string NombreArchivo { get; set; } = string.Empty;
        public byte[] ArchivoByte { get; set; }
        /// <summary>
        /// Attachment content as tab-separated text, ready for modConvertirTexto.
        /// </summary>
        public string textoCopiado { get; set; } = string.Empty;
        /// <summary>
        /// Supplier found by the sender address; empty when none matches.
        /// </summary>
        public string IdEmpresa { get; set; } = string.Empty;
        public string Observaciones { get; set; } = string.Empty;
    }
}
