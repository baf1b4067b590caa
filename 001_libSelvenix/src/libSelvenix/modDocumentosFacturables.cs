namespace libSelvenix
{
    /// <summary>
    /// Request to invoice one document, identified by table, Id, validation and total.
    /// </summary>
    public class modDocumentosFacturables
    {
        public string NombreTabla { get; set; } = string.Empty;
        public string IdDocumento { get; set; } = string.Empty;
        public string NombreValidacion { get; set; } = string.Empty;
        public decimal TotalDocumento { get; set; }
        public string Rfc { get; set; } = string.Empty;
        /// <summary>
        /// False skips documents that already have an invoice.
        /// </summary>
        public bool PermitirRefacturar { get; set; }
    }
}
