/*
 * Declares the document header efDocumento and fifteen subclasses whose constructors only set
 * NombreTabla to a lowercase tag. The header stores identity and dates, links to related
 * documents, company identity and address, payment conditions, totals and audit fields, all with
 * non-null defaults. The XmlInclude list on efDocumento names each of the fifteen subclasses. That
 * lets XmlSerializer write an instance through a member typed efDocumento, record its concrete
 * type, and read it back as that type. Unlike efDesglose, the decimals are auto-properties with no
 * backing fields, and no property is computed from another.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;

namespace libSelvenix
{
    /// <summary>
    /// A subclass exists only to fix the tag; it adds no members, so all columns come from
    /// efDocumento.
    /// </summary>
    public class efDocumentoRequisicion : efDocumento
    {
        public efDocumentoRequisicion()
        {
            NombreTabla = "requisicion";
        }
    }
    public class efDocumentoCompra : efDocumento
    {
        public efDocumentoCompra()
        {
            NombreTabla = "compra";
        }
    }
    public class efDocumentoFacturaCompra : efDocumento
    {
        public efDocumentoFacturaCompra()
        {
            NombreTabla = "facturacompra";
        }
    }
    public class efDocumentoRechazo : efDocumento
    {
        public efDocumentoRechazo()
        {
            NombreTabla = "rechazo";
        }
    }
    public class efDocumentoCotizacion : efDocumento
    {
        public efDocumentoCotizacion()
        {
            NombreTabla = "cotizacion";
        }
    }
    public class efDocumentoVenta : efDocumento
    {
        public efDocumentoVenta()
        {
            NombreTabla = "venta";
        }
    }
    public class efDocumentoFacturaVenta : efDocumento
    {
        public efDocumentoFacturaVenta()
        {
            NombreTabla = "facturaventa";
        }
    }
    public class efDocumentoDevolucion : efDocumento
    {
        public efDocumentoDevolucion()
        {
            NombreTabla = "devolucion";
        }
    }
    public class efDocumentoInventario : efDocumento
    {
        public efDocumentoInventario()
        {
            NombreTabla = "inventario";
        }
    }
    public class efDocumentoSolicitudEntrada : efDocumento
    {
        public efDocumentoSolicitudEntrada()
        {
            NombreTabla = "solicitudentrada";
        }
    }
    public class efDocumentoEntrada : efDocumento
    {
        public efDocumentoEntrada()
        {
            NombreTabla = "entrada";
        }
    }
    public class efDocumentoSolicitudSalida : efDocumento
    {
        public efDocumentoSolicitudSalida()
        {
            NombreTabla = "solicitudsalida";
        }
    }
    public class efDocumentoSalida : efDocumento
    {
        public efDocumentoSalida()
        {
            NombreTabla = "salida";
        }
    }
    public class efDocumentoPago : efDocumento
    {
        public efDocumentoPago()
        {
            NombreTabla = "pago";
        }
    }
    /// <summary>
    /// A new subclass also needs its own XmlInclude entry on efDocumento; otherwise XmlSerializer
    /// throws InvalidOperationException when it meets that type through the base.
    /// </summary>
    public class efDocumentoCobro : efDocumento
    {
        public efDocumentoCobro()
        {
            NombreTabla = "cobro";
        }
    }
    /// <summary>
    /// Header of a document, shared by the subclasses above; it is not mapped itself, each
    /// subclass gets its own table with these columns. The totals are the sums of the lines
    /// (efDesglose) and Saldo is Total minus Abono.
    /// </summary>
    [XmlInclude(typeof(efDocumentoRequisicion))]
    [XmlInclude(typeof(efDocumentoCompra))]
    [XmlInclude(typeof(efDocumentoFacturaCompra))]
    [XmlInclude(typeof(efDocumentoRechazo))]
    [XmlInclude(typeof(efDocumentoCotizacion))]
    [XmlInclude(typeof(efDocumentoVenta))]
    [XmlInclude(typeof(efDocumentoFacturaVenta))]
    [XmlInclude(typeof(efDocumentoDevolucion))]
    [XmlInclude(typeof(efDocumentoInventario))]
    [XmlInclude(typeof(efDocumentoSolicitudEntrada))]
    [XmlInclude(typeof(efDocumentoEntrada))]
    [XmlInclude(typeof(efDocumentoSolicitudSalida))]
    [XmlInclude(typeof(efDocumentoSalida))]
    [XmlInclude(typeof(efDocumentoPago))]
    [XmlInclude(typeof(efDocumentoCobro))]
    public class efDocumento
    {
        #region BASICAS
        /// <summary>
        /// The key is text and starts empty, so each new document needs a distinct Id before it is
        /// saved; two documents left at the default collide.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        /// <summary>
        /// Fixed by each subclass's constructor, like efDesglose and efDetalle.
        /// </summary>
        public string NombreTabla { get; set; } = string.Empty;
        public string NombreValidacion { get; set; } = string.Empty;
        public string Folio { get; set; } = string.Empty;
        /// <summary>
        /// Each date initializer calls DateTime.Now separately, so the four dates start at
        /// construction time but may differ by a few ticks. An unset FechaVencimiento equals the
        /// creation moment rather than a later date.
        /// </summary>
        public DateTime FechaDocumento { get; set; } = DateTime.Now;
        public DateTime FechaPrometido { get; set; } = DateTime.Now;
        public DateTime FechaEntregado { get; set; } = DateTime.Now;
        public DateTime FechaVencimiento { get; set; } = DateTime.Now;
        #endregion
        #region RELACIONES
        /// <summary>
        /// Links to the documents this one comes from; report SQL filters on IdFactura = '', so
        /// they start empty, not null.
        /// </summary>
        public string IdCotizacionRequisicion { get; set; } = string.Empty;
        public string IdVentaCompra { get; set; } = string.Empty;
        public string IdFactura { get; set; } = string.Empty;
        public string IdDevolucionRechazo { get; set; } = string.Empty;
        public string IdCorteCaja { get; set; } = string.Empty;
        #endregion
        #region EMPRESA
        /// <summary>
        /// Company and address fields are unchecked strings. Because CodigoPostal and the phone
        /// numbers are text, leading zeros are preserved, so a postal code such as 01000 stays five
        /// characters.
        /// </summary>
        public string IdEmpresa { get; set; } = string.Empty;
        public string NombreEmpresa { get; set; } = string.Empty;
        public string Telefono { get; set; } = string.Empty;
        public string Celular { get; set; } = string.Empty;
        public string Correo { get; set; } = string.Empty;
        public string Calle { get; set; } = string.Empty;
        public string NumeroExterior { get; set; } = string.Empty;
        public string NumeroInterior { get; set; } = string.Empty;
        public string Referencia { get; set; } = string.Empty;
        public string CodigoPostal { get; set; } = string.Empty;
        public string Colonia { get; set; } = string.Empty;
        public string Municipio { get; set; } = string.Empty;
        public string Localidad { get; set; } = string.Empty;
        public string EntidadFederativa { get; set; } = string.Empty;
        public string Pais { get; set; } = string.Empty;
        #endregion
        #region CONDICIONES
        public string CondicionPago { get; set; } = string.Empty;
        public string FormaPago { get; set; } = string.Empty;
        public string CodigoFormaPago { get; set; } = string.Empty;
        /// <summary>
        /// CodigoMoneda is the only payment condition that starts filled, with MXN, the ISO 4217
        /// code for the Mexican peso; the others start empty.
        /// </summary>
        public string CodigoMoneda { get; set; } = "MXN";
        /// <summary>
        /// Same text and default as efDesglose.DesglosarPrecio.
        /// </summary>
        public string DesglosarPrecio { get; set; } = "Desglosar";
        /// <summary>
        /// Price level 1 to 5 (Precio1 to Precio5 of the article) for new lines.
        /// </summary>
        public int PrecioPreferente { get; set; } = 1;
        /// <summary>
        /// NumeroImpresiones starts at zero, and nothing in the class increments it.
        /// </summary>
        public int NumeroImpresiones { get; set; } = 0;
        public string Observaciones { get; set; } = string.Empty;
        /// <summary>
        /// Coordinates are text, so they keep whatever format they were written in and must be
        /// parsed before any arithmetic.
        /// </summary>
        public string Latitud { get; set; } = string.Empty;
        public string Longitud { get; set; } = string.Empty;
        #endregion
        #region CALCULADAS
        /// <summary>
        /// Each total maps to decimal(18, 4), the same as the line amounts, so a sum of lines fits
        /// only while it stays below 10^14; setting one total changes no other.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Importe { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Descuento { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal SubTotal { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal BaseIeps { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Ieps { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal BaseIsr { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Isr { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal BaseIva { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Iva { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal IepsRetenido { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal IvaRetenido { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Total { get; set; } = decimal.Zero;
        /// <summary>
        /// TotalLetra is stored text with no link in code to Total; changing Total leaves it as it
        /// was.
        /// </summary>
        public string TotalLetra { get; set; } = string.Empty;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Abono { get; set; } = decimal.Zero;
        /// <summary>
        /// Saldo is a stored value, not a computed one; setting Total or Abono does not update it.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Saldo { get; set; } = decimal.Zero;
        /// <summary>
        /// TotalRecibido and Cambio start at zero and are not computed. With TotalRecibido 500 and
        /// Total 420, Cambio stays zero until a caller assigns 80.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal TotalRecibido { get; set; } = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Cambio { get; set; } = decimal.Zero;
        #endregion
        #region SISTEMA
        /// <summary>
        /// Estatus starts at -1, as in the line and detail entities.
        /// </summary>
        public int Estatus { get; set; } = -1;
        public string TerminalCreacion { get; set; } = string.Empty;
        /// <summary>
        /// The creation, modification and update dates all start at construction time, each from
        /// its own DateTime.Now call.
        /// </summary>
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// MinValue marks a document that has not been synchronized yet.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
        #endregion
    }
}
