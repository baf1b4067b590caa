/*
 * Stores one line of a document as a database entity. It keeps the values as captured (quantity,
 * unit, price, discount), the quantity and prices in use, tax rates and tax amounts, stock before
 * and after a movement, reconciliation counts, catalog keys, pharmacy and transport data, and
 * audit fields. No member computes anything: every property, including those in the calculated
 * group, is a plain store that the caller fills. Keeping Importe, SubTotal, the taxes and Total
 * consistent is left to whoever sets them. Numbers are decimals mapped to decimal(18, 4) columns,
 * and most sit on a private backing field hidden from the debugger.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace libSelvenix
{
    /// <summary>
    /// It has no constructor, so every default below comes from an initializer that runs on each
    /// new instance, whether a caller builds it or the data layer builds it before copying in a
    /// stored row.
    /// </summary>
    public class efDesglose
    {
        #region BASICAS
        /// <summary>
        /// The key is text and starts empty rather than null, so two new lines left at the default
        /// share the key value and cannot both be saved; assign a distinct Id before adding a line.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        /// <summary>
        /// Nothing in this class sets NombreTabla, so on a line it stays empty until assigned,
        /// unlike efDetalle and efDocumento, whose subclasses fill it in their constructors.
        /// </summary>
        public string NombreTabla { get; set; } = string.Empty;
        public string IdDocumento { get; set; } = string.Empty;
        public string IdDocumentoOrigen { get; set; } = string.Empty;
        public string IdArticulo { get; set; } = string.Empty;
        public string CodigoArticulo { get; set; } = string.Empty;
        public string Descripcion { get; set; } = string.Empty;
        public string DescripcionExtensa { get; set; } = string.Empty;
        public string Comentarios { get; set; } = string.Empty;
        #endregion
        #region CONTROLES
        /// <summary>
        /// The attribute only hides this field in debugger views. The property beneath reads and
        /// writes it with no check, so negative or any other values pass through unchanged, and the
        /// same pattern repeats for the decimals below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal cantidadCapturada = decimal.Zero;
        /// <summary>
        /// decimal(18, 4) holds 14 digits before the point and 4 after, so 12.34567 cannot be
        /// stored at full precision, and any value of 10^14 or more does not fit the column.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal CantidadCapturada
        {
            get { return cantidadCapturada; }
            set { cantidadCapturada = value; }
        }
        public string UnidadCapturada { get; set; } = "Pieza";
        /// <summary>
        /// PiezasPorCaja starts at one rather than zero, so a line that never sets it has one piece
        /// per box; no code here multiplies it into Cantidad.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PiezasPorCaja { get; set; } = decimal.One;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal precioCapturado = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PrecioCapturado
        {
            get { return precioCapturado; }
            set { precioCapturado = value; }
        }
        /// <summary>
        /// DesglosarPrecio and TipoDescuento are free text defaulting to Desglosar and Porcentaje.
        /// Nothing restricts them to those words, so any code comparing them must match the exact
        /// text, case included.
        /// </summary>
        public string DesglosarPrecio { get; set; } = "Desglosar";
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal descuentoCapturado = decimal.Zero;
        /// <summary>
        /// Stored as entered, with no range check and no conversion tied to TipoDescuento.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal DescuentoCapturado
        {
            get { return descuentoCapturado; }
            set { descuentoCapturado = value; }
        }
        public string TipoDescuento { get; set; } = "Porcentaje";
        public string Promocion { get; set; } = string.Empty;
        #endregion
        #region CANTIDADES
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal cantidad = decimal.Zero;
        /// <summary>
        /// Cantidad is kept apart from CantidadCapturada, UnidadCapturada and PiezasPorCaja. The
        /// class derives neither from the other, so both must be set.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Cantidad
        {
            get { return cantidad; }
            set { cantidad = value; }
        }
        #endregion
        #region PRECIOS
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal precioUnitario = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PrecioUnitario
        {
            get { return precioUnitario; }
            set { precioUnitario = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal descuentoUnitario = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal DescuentoUnitario
        {
            get { return descuentoUnitario; }
            set { descuentoUnitario = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal costo = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Costo
        {
            get { return costo; }
            set { costo = value; }
        }
        #endregion
        #region IMPUESTOS
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal valorIeps = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ValorIeps
        {
            get { return valorIeps; }
            set { valorIeps = value; }
        }
        /// <summary>
        /// ValorIva starts at 16 while ValorIeps, ValorIsr and both withheld rates start at zero,
        /// so a new line carries a nonzero IVA value and no other tax value until changed.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ValorIva { get; set; } = 16m;
        public string TipoFactorSat { get; set; } = "Tasa";
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal valorIsr = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ValorIsr
        {
            get { return valorIsr; }
            set { valorIsr = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal valorIepsRetenido = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ValorIepsRetenido
        {
            get { return valorIepsRetenido; }
            set { valorIepsRetenido = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal valorIvaRetenido = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ValorIvaRetenido
        {
            get { return valorIvaRetenido; }
            set { valorIvaRetenido = value; }
        }
        #endregion
        #region CALCULADAS
        /// <summary>
        /// Importe through Puntos are plain stores too. Changing Cantidad, PrecioUnitario or a tax
        /// rate does not update them, so the caller must recompute and set these after editing an
        /// input.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal importe = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Importe
        {
            get { return importe; }
            set { importe = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal descuento = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Descuento
        {
            get { return descuento; }
            set { descuento = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal subTotal = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal SubTotal
        {
            get { return subTotal; }
            set { subTotal = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal baseIeps = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal BaseIeps
        {
            get { return baseIeps; }
            set { baseIeps = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal ieps = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Ieps
        {
            get { return ieps; }
            set { ieps = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal baseIsr = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal BaseIsr
        {
            get { return baseIsr; }
            set { baseIsr = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal isr = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Isr
        {
            get { return isr; }
            set { isr = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal baseIva = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal BaseIva
        {
            get { return baseIva; }
            set { baseIva = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal iva = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Iva
        {
            get { return iva; }
            set { iva = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal iepsRetenido = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal IepsRetenido
        {
            get { return iepsRetenido; }
            set { iepsRetenido = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal ivaRetenido = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal IvaRetenido
        {
            get { return ivaRetenido; }
            set { ivaRetenido = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal total = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Total
        {
            get { return total; }
            set { total = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal puntos = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Puntos
        {
            get { return puntos; }
            set { puntos = value; }
        }
        #endregion
        #region INVENTARIO
        /// <summary>
        /// AlmacenMovimiento defaults to Inventario1 and FechaMovimiento to the local time at
        /// construction, so a line built now and saved later keeps the construction time, not the
        /// save time.
        /// </summary>
        public string AlmacenMovimiento { get; set; } = "Inventario1";
        public DateTime FechaMovimiento { get; set; } = DateTime.Now;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal inventarioInicial = decimal.Zero;
        /// <summary>
        /// InventarioInicial, CantidadMovimiento and InventarioFinal are stored independently; no
        /// code here checks that the final figure follows from the other two.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal InventarioInicial
        {
            get { return inventarioInicial; }
            set { inventarioInicial = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal cantidadMovimiento = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal CantidadMovimiento
        {
            get { return cantidadMovimiento; }
            set { cantidadMovimiento = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal inventarioFinal = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal InventarioFinal
        {
            get { return inventarioFinal; }
            set { inventarioFinal = value; }
        }
        #endregion
        #region CONCILIACION
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal actualizados = decimal.Zero;
        /// <summary>
        /// Actualizados and Validados are counts held as decimals with four places; both start at
        /// zero and this class never changes them.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Actualizados
        {
            get { return actualizados; }
            set { actualizados = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal validados = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Validados
        {
            get { return validados; }
            set { validados = value; }
        }
        #endregion
        #region SAT

        /// <summary>
        /// Each SAT default packs a catalog key and its description into one string joined by a
        /// hyphen, as in H87-Pieza, so code needing only the key must take the part before the
        /// first hyphen.
        /// </summary>
        public string ObjetoImpuesto { get; set; } = "02-Si objeto de impuesto";
        public string UnidadMedida { get; set; } = "H87-Pieza";
        public string ClaveProductosServicios { get; set; } = "01010101-No existe en el catálogo";

        public string CodigoBarras { get; set; } = string.Empty;
        public string CuentaPredial { get; set; } = string.Empty;
        #endregion
        #region FARMACIA
        public string IdMedico { get; set; } = string.Empty;
        public string NombreMedicamento { get; set; } = string.Empty;
        public string InformacionReceta { get; set; } = string.Empty;
        public string CodigosProveedor { get; set; } = string.Empty;
        public string EsquemaCodigoSeries { get; set; } = string.Empty;
        public string Lote { get; set; } = string.Empty;
        /// <summary>
        /// Caducidad defaults to the construction time, not MinValue, so an expiry that was never
        /// entered cannot be told apart from one equal to the moment the line was created.
        /// </summary>
        public DateTime Caducidad { get; set; } = DateTime.Now;
        #endregion
        #region CARTAPORTE
        /// <summary>
        /// These start with the same text as ClaveProductosServicios and UnidadMedida but are
        /// separate properties, so changing one leaves the other as it was.
        /// </summary>
        public string ClaveProductosServiciosCartaPorte { get; set; } = "01010101-No existe en el catálogo";
        public string UnidadMedidaPiezaUsa { get; set; } = "H87-Pieza";
        /// <summary>
        /// Contenido starts at one and PesoEnKg at zero. MaterialPeligroso is text rather than a
        /// flag, so its default is an empty string, not false.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Contenido { get; set; } = decimal.One;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal pesoEnKg = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PesoEnKg
        {
            get { return pesoEnKg; }
            set { pesoEnKg = value; }
        }
        public string MaterialPeligroso { get; set; } = string.Empty;
        public string CveMaterialPeligroso { get; set; } = string.Empty;
        public string Embalaje { get; set; } = string.Empty;
        public string DescripcionEmbalaje { get; set; } = string.Empty;
        #endregion
        #region SISTEMA
        /// <summary>
        /// Estatus starts at -1 on every new object, and nothing in the class changes it
        /// afterwards.
        /// </summary>
        public int Estatus { get; set; } = -1;
        public string TerminalCreacion { get; set; } = string.Empty;
        /// <summary>
        /// Each DateTime.Now initializer runs on its own, so FechaCreacion, FechaModificacion and
        /// FechaActualizacion may differ by a few ticks on a fresh object; compare them by range,
        /// not by equality.
        /// </summary>
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// FechaSincronizacion alone starts at DateTime.MinValue instead of the current time, so it
        /// stays distinguishable from the other audit dates until assigned.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
        #endregion
    }
}
