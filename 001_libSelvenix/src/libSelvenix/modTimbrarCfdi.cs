using System.Collections.Generic;

namespace libSelvenix
{
    /// <summary>
    /// A document ready to be stamped: header, CFDI data and lines.
    /// </summary>
    public class modTimbrarCfdi
    {
        public efDocumento documento { get; set; } = new efDocumento();
        /// <summary>
        /// Never null on a new instance: consultarDocumentosFacturables sets its Id right away.
        /// </summary>
        public efDocumentoCfdi documentoCfdi { get; set; } = new efDocumentoCfdi();
        public List<efDesglose> desglose { get; set; } = new List<efDesglose>();
    }
}
