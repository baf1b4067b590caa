namespace libSelvenix
{
    /// <summary>
    /// Input to turn pasted text (tab-separated rows with a header line) into SQL statements for
    /// a table.
    /// </summary>
    public class modConvertirTexto
    {
        public string textoCopiado { get; set; } = string.Empty;
        public string nombreTabla { get; set; } = string.Empty;
        /// <summary>
        /// A enumModoImportacion name, or one of the older descriptive texts.
        /// </summary>
        public string modoImportacion { get; set; } = string.Empty;
        public string idDocumento { get; set; } = string.Empty;
        public string nombreUsuario { get; set; } = string.Empty;
        public string idTerminal { get; set; } = string.Empty;
        /// <summary>
        /// Last Id in the table; new rows take the following ones.
        /// </summary>
        public string ultimoId { get; set; } = string.Empty;
        public bool actualizarTodosCampos { get; set; }
        public int zonaHoraria { get; set; }
        public bool esMotorSql { get; set; }
    }
}
