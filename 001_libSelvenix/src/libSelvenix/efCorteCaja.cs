/*
 * Defines a plain data record with no behavior: a string key marked by [Key], and properties for
 * apertura and cierre, cash and payment totals, per-denomination amounts, received versus counted
 * figures, sales and return breakdowns, and creation, modification and synchronization stamps.
 * Data annotations fix most decimals to decimal(18, 4) columns. Every string starts empty rather
 * than null, so reading a fresh instance never yields a null string. Most dates start at
 * construction time, while the close and synchronization dates start at DateTime.MinValue.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace libSelvenix
{
    public class efCorteCaja
    {
        /// <summary>
        /// Primary key. Its default is an empty string, so two new instances left unassigned share
        /// the same key value, and the caller has to set a distinct Id before storing both.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        public string Folio { get; set; } = string.Empty;
        /// <summary>
        /// DateTime.Now is read when the object is constructed, so unless it is set afterward the
        /// value is the local time of creation, not of any later opening.
        /// </summary>
        public DateTime FechaApertura { get; set; } = DateTime.Now;
        public string UsuarioApertura { get; set; } = string.Empty;
        /// <summary>
        /// decimal(18, 4) allows 18 digits with 4 after the point, so the largest magnitude is just
        /// under 10^14, and an amount such as 12.34567 cannot keep its fifth decimal.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal SaldoInicial { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal CajaChica { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Gastos { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Retiros { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Ingresos { get; set; }
        /// <summary>
        /// Starts at DateTime.MinValue instead of now, so an instance whose close was never
        /// recorded can be told apart from one stamped at construction.
        /// </summary>
        public DateTime FechaCierre { get; set; } = DateTime.MinValue;
        public string UsuarioCierre { get; set; } = string.Empty;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal TipoCambio { get; set; } = 1;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Moneda1000 { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Moneda500 { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Moneda200 { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Moneda100 { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Moneda50 { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Moneda20 { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Moneda10 { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Moneda5 { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Moneda2 { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Moneda1 { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal EfectivoRecibido { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ValeRecibido { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal TarjetaCreditoRecibido { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal TarjetaDebitoRecibido { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ChequeRecibido { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal TransferenciaRecibido { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal MonederoElectronicoRecibido { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal MontoTotalRecibido { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal EfectivoTotalRecibido { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ConteoEfectivo { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ConteoVale { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ConteoTarjetaCredito { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ConteoTarjetaDebito { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ConteoCheque { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ConteoTransferencia { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ConteoMonederoElectronico { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ConteoMontoTotal { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal ConteoEfectivoTotal { get; set; }
        public string Observaciones { get; set; } = string.Empty;
        public string Adicional1 { get; set; } = string.Empty;
        public string Adicional2 { get; set; } = string.Empty;
        public string Adicional3 { get; set; } = string.Empty;
        public string Adicional4 { get; set; } = string.Empty;
        public string Adicional5 { get; set; } = string.Empty;
        public string XmlAdicionales { get; set; } = string.Empty;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal EfectivoAvisoCaja { get; set; }
        [Column(TypeName = "decimal(18, 4)")]
        public decimal EfectivoMaximoCaja { get; set; }
        public string VentaInicio { get; set; } = string.Empty;
        public string VentaFin { get; set; } = string.Empty;
        public string FacturaInicio { get; set; } = string.Empty;
        public string FacturaFin { get; set; } = string.Empty;
        public string DevolucionInicio { get; set; } = string.Empty;
        public string DevolucionFin { get; set; } = string.Empty;
        /// <summary>
        /// From here on the decimal properties carry no Column attribute, so their database type
        /// comes from the mapping conventions rather than decimal(18, 4), and adding the attribute
        /// to one changes its column definition.
        /// </summary>
        public decimal VentasGravadas { get; set; }
        public decimal VentasIeps6 { get; set; }
        public decimal VentasIeps8 { get; set; }
        public decimal VentasIVA { get; set; }
        public decimal VentasTasa0 { get; set; }
        public decimal VentasExentas { get; set; }
        public decimal VentaTotal { get; set; }
        public decimal VentasNetas { get; set; }
        public decimal TotalMovimientosCalculados { get; set; }
        public decimal VentasIeps6IVA0 { get; set; }
        public decimal VentasIeps8IVA0 { get; set; }        
        public decimal VentasIepsTotal { get; set; }
        public decimal DevolucionesGravadas { get; set; }
        public decimal DevolucionesIeps6 { get; set; }
        public decimal DevolucionesIeps8 { get; set; }
        public decimal DevolucionesIVA { get; set; }
        public decimal DevolucionesTasa0 { get; set; }
        public decimal DevolucionesExentas { get; set; }
        public decimal DevolucionTotal { get; set; }
        public decimal PagoCliente { get; set; }
        /// <summary>
        /// Starts at 1 on every new instance, so a status that was never set looks the same as an
        /// explicit 1.
        /// </summary>
        public int Estatus { get; set; } = 1;
        public string TerminalCreacion { get; set; } = string.Empty;
        /// <summary>
        /// Each of these three defaults calls DateTime.Now separately during construction, so
        /// FechaCreacion, FechaModificacion and FechaActualizacion can differ by a few ticks
        /// instead of being equal.
        /// </summary>
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// Like FechaCierre, starts at DateTime.MinValue, so a record that was never synchronized
        /// keeps a value that no construction-time stamp will have.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
    }
}
