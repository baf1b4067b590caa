using System.Collections.Generic;

namespace libSelvenix
{
    /// <summary>
    /// A whole document: header, CFDI data and lines. The app passes it between screens as XML,
    /// so the members are public and the lists are concrete lists.
    /// </summary>
    public class modDocumento
    {
        /// <summary>
        /// Never null on a new instance: the callers fill the header right after creating it.
        /// </summary>
        public efDocumento documento { get; set; } = new efDocumento();
        /// <summary>
        /// Null unless the document kind has CFDI data.
        /// </summary>
        public efDocumentoCfdi documentocfdi { get; set; }
        public List<efDesglose> desgloses { get; set; } = new List<efDesglose>();
        public List<efDetalle> detalles { get; set; } = new List<efDetalle>();
    }
}
