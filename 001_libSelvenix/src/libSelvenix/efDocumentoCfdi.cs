/*
 * Holds the tax-receipt columns of a document as eight thin subclasses of one base type, whose
 * parameterless constructors only stamp NombreTabla with their kind. The XmlInclude list on the
 * base lets XmlSerializer write and read any subclass through a reference typed as the base; a new
 * subclass needs its own XmlInclude there, or serializing it that way fails. Every string property
 * starts as empty text rather than null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace libSelvenix
{
    /// <summary>
    /// Tax-receipt (CFDI) data of a document; the row shares the Id of its document header and
    /// each subclass fixes NombreTabla with the same text as the header kind.
    /// </summary>
    public class efDocumentoCfdiCobro : efDocumentoCfdi
    {
        public efDocumentoCfdiCobro()
        {
            // The base property initializer runs first and sets empty text, then this constructor
            // body overwrites it, so a new instance always carries its kind; XmlSerializer also
            // calls this constructor and then replaces the value if the XML carries one.
            NombreTabla = "cobro";
        }
    }
    public class efDocumentoCfdiDevolucion : efDocumentoCfdi
    {
        public efDocumentoCfdiDevolucion()
        {
            NombreTabla = "devolucion";
        }
    }
    public class efDocumentoCfdiEntrada : efDocumentoCfdi
    {
        public efDocumentoCfdiEntrada()
        {
            NombreTabla = "entrada";
        }
    }
    public class efDocumentoCfdiFacturaCompra : efDocumentoCfdi
    {
        public efDocumentoCfdiFacturaCompra()
        {
            NombreTabla = "facturacompra";
        }
    }
    public class efDocumentoCfdiFacturaVenta : efDocumentoCfdi
    {
        public efDocumentoCfdiFacturaVenta()
        {
            NombreTabla = "facturaventa";
        }
    }
    public class efDocumentoCfdiPago : efDocumentoCfdi
    {
        public efDocumentoCfdiPago()
        {
            NombreTabla = "pago";
        }
    }
    public class efDocumentoCfdiRechazo : efDocumentoCfdi
    {
        public efDocumentoCfdiRechazo()
        {
            NombreTabla = "rechazo";
        }
    }
    public class efDocumentoCfdiSalida : efDocumentoCfdi
    {
        public efDocumentoCfdiSalida()
        {
            NombreTabla = "salida";
        }
    }
    /// <summary>
    /// Base of the CFDI rows; it is not mapped itself, each subclass gets its own table with
    /// these columns.
    /// </summary>
    [XmlInclude(typeof(efDocumentoCfdiCobro))]
    [XmlInclude(typeof(efDocumentoCfdiDevolucion))]
    [XmlInclude(typeof(efDocumentoCfdiEntrada))]
    [XmlInclude(typeof(efDocumentoCfdiFacturaCompra))]
    [XmlInclude(typeof(efDocumentoCfdiFacturaVenta))]
    [XmlInclude(typeof(efDocumentoCfdiPago))]
    [XmlInclude(typeof(efDocumentoCfdiRechazo))]
    [XmlInclude(typeof(efDocumentoCfdiSalida))]
    public class efDocumentoCfdi
    {
        #region BASICAS
        /// <summary>
        /// Key marks Id as the primary key for DataAnnotations-aware mappers; it starts empty and
        /// is not generated here, so the caller sets it.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        public string NombreTabla { get; set; } = string.Empty;
        #endregion
        #region RECEPTOR
        public string Rfc { get; set; } = string.Empty;
        public string RazonSocial { get; set; } = string.Empty;
        public string RegimenFiscal { get; set; } = string.Empty;
        public string UsoCfdi { get; set; } = string.Empty;
        #endregion
        #region COMPROBANTE
        public string TipoComprobante { get; set; } = string.Empty;
        public string FormaPago { get; set; } = string.Empty;
        public string MetodoPago { get; set; } = string.Empty;
        /// <summary>
        /// Empty until the receipt is stamped; a document without Uuid can still be deleted.
        /// </summary>
        public string Uuid { get; set; } = string.Empty;
        public string XmlCfdiTimbrado { get; set; } = string.Empty;
        #endregion
        #region SISTEMA
        /// <summary>
        /// Starts at -1, unlike the report types in this library, which start at 1.
        /// </summary>
        public int Estatus { get; set; } = -1;
        public string TerminalCreacion { get; set; } = string.Empty;
        /// <summary>
        /// Each DateTime.Now default is read in local time, separately for each property, when an
        /// instance is built, so the creation, modification and update stamps of a new object can
        /// differ slightly.
        /// </summary>
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// Starts at DateTime.MinValue instead of the current time, unlike the other three dates of
        /// this section.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
        #endregion
    }
}
