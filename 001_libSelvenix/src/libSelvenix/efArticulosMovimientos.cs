/*
 * Entity for the stock movement log, mapped with data annotations. Each row points to its source
 * table, document, document line and article by string ids. It records the captured quantity, unit
 * and pieces per box, the warehouse and date, and the stock before, the amount moved and the stock
 * after. It also holds lot, expiry, status and audit fields. All properties start non-null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace libSelvenix
{
    /// <summary>
    /// Stock movement log: one row per document line that changed an article's stock. The columns
    /// keep the order of the INSERT ... SELECT from desglosemovimiento, which fills them by position.
    /// </summary>
    public class efArticulosMovimientos
    {
        [Key]
        public string Id { get; set; } = string.Empty;
        public string NombreTabla { get; set; } = string.Empty;
        public string IdDocumento { get; set; } = string.Empty;
        public string IdDesglose { get; set; } = string.Empty;
        public string IdArticulo { get; set; } = string.Empty;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal CantidadCapturada { get; set; } = 0.0000m;
        public string UnidadCapturada { get; set; } = string.Empty;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PiezasPorCaja { get; set; } = 0.0000m;
        public string AlmacenMovimiento { get; set; } = string.Empty;
        public DateTime FechaMovimiento { get; set; } = DateTime.Now;
        /// <summary>
        /// The initial stock, moved quantity and final stock are stored as separate values. Nothing
        /// in this class checks that the final stock equals the initial stock plus the movement.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal InventarioInicial { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal CantidadMovimiento { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal InventarioFinal { get; set; } = 0.0000m;
        public string UnidadMedida { get; set; } = string.Empty;
        public string Lote { get; set; } = string.Empty;
        /// <summary>
        /// Expiry defaults to the current time, so a row with no lot expiry set still carries a
        /// date.
        /// </summary>
        public DateTime Caducidad { get; set; } = DateTime.Now;
        public int Estatus { get; set; } = 1;
        public string TerminalCreacion { get; set; } = string.Empty;
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// Only the synchronization date defaults to DateTime.MinValue; every other date starts at
        /// the moment of construction.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
    }
}
