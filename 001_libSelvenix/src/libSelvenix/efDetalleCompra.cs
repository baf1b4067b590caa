/*
 * Declares the detail entity efDetalle and thirteen subclasses that differ only in the tag their
 * constructor writes to NombreTabla. efDetalle holds text references to a document, a line and an
 * article, captured and converted quantities, lot and expiry, and the same audit fields as the
 * other entities, but no prices or taxes. Creating a subclass runs efDetalle's initializers first,
 * which set NombreTabla to empty, and then the subclass constructor body. The tag is therefore
 * already in place when the caller receives the object.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace libSelvenix
{
    /// <summary>
    /// Each tag matches the one set by the efDocumento subclass with the same suffix, for example
    /// requisicion for both efDetalleRequisicion and efDocumentoRequisicion; pago and cobro have no
    /// detail counterpart.
    /// </summary>
    public class efDetalleRequisicion : efDetalle
    {
        public efDetalleRequisicion()
        {
            NombreTabla = "requisicion";
        }
    }
    public class efDetalleCompra : efDetalle
    {
        public efDetalleCompra()
        {
            NombreTabla = "compra";
        }
    }
    public class efDetalleFacturaCompra : efDetalle
    {
        public efDetalleFacturaCompra()
        {
            NombreTabla = "facturacompra";
        }
    }
    public class efDetalleRechazo : efDetalle
    {
        public efDetalleRechazo()
        {
            NombreTabla = "rechazo";
        }
    }
    public class efDetalleCotizacion : efDetalle
    {
        public efDetalleCotizacion()
        {
            NombreTabla = "cotizacion";
        }
    }
    public class efDetalleVenta : efDetalle
    {
        public efDetalleVenta()
        {
            NombreTabla = "venta";
        }
    }
    public class efDetalleFacturaVenta : efDetalle
    {
        public efDetalleFacturaVenta()
        {
            NombreTabla = "facturaventa";
        }
    }
    public class efDetalleDevolucion : efDetalle
    {
        public efDetalleDevolucion()
        {
            NombreTabla = "devolucion";
        }
    }
    public class efDetalleInventario : efDetalle
    {
        public efDetalleInventario()
        {
            NombreTabla = "inventario";
        }
    }
    public class efDetalleSolicitudEntrada : efDetalle
    {
        public efDetalleSolicitudEntrada()
        {
            NombreTabla = "solicitudentrada";
        }
    }
    public class efDetalleEntrada : efDetalle
    {
        public efDetalleEntrada()
        {
            NombreTabla = "entrada";
        }
    }
    public class efDetalleSolicitudSalida : efDetalle
    {
        public efDetalleSolicitudSalida()
        {
            NombreTabla = "solicitudsalida";
        }
    }
    public class efDetalleSalida : efDetalle
    {
        public efDetalleSalida()
        {
            NombreTabla = "salida";
        }
    }
    /// <summary>
    /// efDetalle is not abstract, so it can be created directly with NombreTabla left empty. The
    /// tag is an ordinary settable property, so a caller can overwrite it after construction.
    /// </summary>
    public class efDetalle
    {
        #region BASICAS
        [Key]
        public string Id { get; set; } = string.Empty;
        public string NombreTabla { get; set; } = string.Empty;
        public string IdDocumento { get; set; } = string.Empty;
        /// <summary>
        /// IdDesglose and the other Id fields are plain text with no navigation property or
        /// foreign-key attribute, so nothing here checks that they match a stored row.
        /// </summary>
        public string IdDesglose { get; set; } = string.Empty;
        public string IdArticulo { get; set; } = string.Empty;
        public string Comentarios { get; set; } = string.Empty;
        #endregion
        #region CONTROLES
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal cantidadCapturada = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal CantidadCapturada
        {
            get { return cantidadCapturada; }
            set { cantidadCapturada = value; }
        }
        public string UnidadCapturada { get; set; } = "Pieza";
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PiezasPorCaja { get; set; } = decimal.One;
        /// <summary>
        /// Cantidad is stored beside CantidadCapturada and PiezasPorCaja without being derived from
        /// them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal cantidad = decimal.Zero;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Cantidad
        {
            get { return cantidad; }
            set { cantidad = value; }
        }
        public string Lote { get; set; } = string.Empty;
        /// <summary>
        /// As in efDesglose, Caducidad defaults to the construction time, so an unset expiry looks
        /// like the creation moment.
        /// </summary>
        public DateTime Caducidad { get; set; } = DateTime.Now;
        #endregion
        #region SISTEMA
        public int Estatus { get; set; } = -1;
        public string TerminalCreacion { get; set; } = string.Empty;
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// As in efDesglose, only this date starts at MinValue.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
        #endregion
    }
}
