/*
 * Entity for a row of a Carta Porte catalogue, mapped with data annotations. It has a string key,
 * a status flag defaulting to 1, and date and user audit pairs for creation, modification, update
 * and synchronization. None of its fields hold catalogue content beyond the key. The
 * synchronization date alone starts at DateTime.MinValue.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace libSelvenix
{
    /// <summary>
    /// Row of a Carta Porte catalogue (accounts table catalogoscartaporte).
    /// </summary>
    public class efCatalogosCartaPorte
    {
        [Key]
        public string Id { get; set; } = string.Empty;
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
