/*
 * Stores one setting as a Dato name and a Valor text, with its type, reference and description,
 * plus status and audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace libSelvenix
{
    /// <summary>
    /// Key/value setting; mapped both in the accounts context and per branch. Usuario is filled only
    /// for per-user settings.
    /// </summary>
    public class efConfiguraciones
    {
        /// <summary>
        /// Primary key. Dato has no key or index attribute here, so nothing in this class stops two
        /// rows from sharing the same Dato.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        public string Dato { get; set; } = string.Empty;
        /// <summary>
        /// Held as text whatever Tipo says, so a numeric or boolean setting must be parsed by
        /// whoever reads it.
        /// </summary>
        public string Valor { get; set; } = string.Empty;
        public string Tipo { get; set; } = string.Empty;
        public string Referencia { get; set; } = string.Empty;
        public string Descripcion { get; set; } = string.Empty;
        public string Usuario { get; set; } = string.Empty;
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
