/*
 * Keeps a points balance with its expiry date and the credit limit, used and overdue amounts, plus
 * a notification flag, status and audit fields. Every amount is a decimal mapped to a decimal(18,
 * 4) column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace libSelvenix
{
    /// <summary>
    /// Common base of efClientesFinanzas and efProveedoresFinanzas: credit and points of a customer or
    /// supplier, with the same Id. Not mapped itself.
    /// </summary>
    public class efClientesProveedoresFinanzas
    {
        /// <summary>
        /// Primary key. No ForeignKey attribute or navigation property ties it to the customer or
        /// supplier row, so this class does not check that the two Ids match.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        /// <summary>
        /// Precision 18 with scale 4 leaves 14 digits before the point, so the largest amount that
        /// fits is 99,999,999,999,999.9999.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal Puntos { get; set; } = 0.0000m;
        /// <summary>
        /// Defaults to the construction time, so a new record's points expire at the moment it is
        /// created unless a later date is set.
        /// </summary>
        public DateTime CaducidadPuntos { get; set; } = DateTime.Now;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal LimiteCredito { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal CreditoEjercido { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal CreditoVencido { get; set; } = 0.0000m;
        public bool NotificarFinanzas { get; set; } = false;
        public int Estatus { get; set; } = 1;
        public string TerminalCreacion { get; set; } = string.Empty;
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
    }
}
