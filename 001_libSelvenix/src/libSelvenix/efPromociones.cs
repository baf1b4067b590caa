/*
 * Describes a promotion by code, its promotion, discount and sale types, the sale required and the
 * discount granted, and its validity window with day-of-month and weekday filters. It also holds
 * RutaClientesAplicables, plus status and audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace libSelvenix
{
    /// <summary>
    /// Promotion applied to sales lines within VigenciaInicio..VigenciaFin. DiaMes 0 means any day of
    /// the month and DiaSemana 7 any day of the week (else a DayOfWeek value).
    /// </summary>
    public class efPromociones
    {
        [Key]
        public string Id { get; set; } = string.Empty;
        public string Codigo { get; set; } = string.Empty;
        public string TipoPromocion { get; set; } = string.Empty;
        public string TipoDescuento { get; set; } = string.Empty;
        public string TipoVenta { get; set; } = string.Empty;
        /// <summary>
        /// Both amounts use decimal(18, 4), so values keep four decimals. For example, a required
        /// sale of 250.5 is stored as 250.5000.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal VentaRequerida { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal DescuentoOtorgado { get; set; } = 0.0000m;
        /// <summary>
        /// Both validity dates default to the construction time, so a new promotion's window is a
        /// single instant until it is set.
        /// </summary>
        public DateTime VigenciaInicio { get; set; } = DateTime.Now;
        public DateTime VigenciaFin { get; set; } = DateTime.Now;
        public int DiaMes { get; set; } = 0;
        /// <summary>
        /// Its default of 0 is DayOfWeek.Sunday under the rule in the class comment, not the
        /// any-day value 7. DiaMes, by contrast, defaults to its any-day value 0.
        /// </summary>
        public int DiaSemana { get; set; } = 0;
        public string RutaClientesAplicables { get; set; } = string.Empty;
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
