/*
 * Ties a licence number to a company through IdEmpresa. It records the contracted months, the
 * activation and expiry dates, the contracted branch, terminal and user counts, and the price per
 * terminal.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace libSelvenix
{
    /// <summary>
    /// Licence of a company (accounts table licencias). The *Contratados/*Contratadas counters are the
    /// limits that registration checks against.
    /// </summary>
    public class efLicencias
    {
        [Key]
        public string Id { get; set; } = string.Empty;
        public string NumeroLicencia { get; set; } = string.Empty;
        public string IdEmpresa { get; set; } = string.Empty;
        public string Descripcion { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to 0. Nothing in this class derives FechaExpiracion from it, so the two values
        /// are not kept in step here.
        /// </summary>
        public int MesesContratados { get; set; } = 0;
        /// <summary>
        /// Both dates below default to the construction time, so a new licence is activated and
        /// expires at nearly the same instant until they are set.
        /// </summary>
        public DateTime FechaActivacion { get; set; } = DateTime.Now;
        public DateTime FechaExpiracion { get; set; } = DateTime.Now;
        /// <summary>
        /// Each of the three counters starts at 0.
        /// </summary>
        public int SucursalesContratadas { get; set; } = 0;
        public int TerminalesContratadas { get; set; } = 0;
        public int UsuariosContratados { get; set; } = 0;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal PrecioTerminal { get; set; } = 0.0000m;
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
