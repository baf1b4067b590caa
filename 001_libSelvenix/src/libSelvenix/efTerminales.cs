/*
 * Entity for one terminal row: a string key, its name, device identifier and licence, followed by
 * the same creation, modification, update and synchronization stamps as the other entities.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace libSelvenix
{
    /// <summary>
    /// Point-of-sale terminal (table terminales, shared by all branches); MacAdress identifies the
    /// device.
    /// </summary>
    public class efTerminales
    {
        /// <summary>
        /// String key, empty until the caller sets it.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        public string Nombre { get; set; } = string.Empty;
        public string MacAdress { get; set; } = string.Empty;
        public string NumeroLicencia { get; set; } = string.Empty;
        public int Estatus { get; set; } = 1;
        public string TerminalCreacion { get; set; } = string.Empty;
        /// <summary>
        /// Stamped with the local clock when the instance is built; FechaSincronizacion instead
        /// starts at MinValue.
        /// </summary>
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
