/*
 * Entity for one article's stock figures, mapped with data annotations. It holds a string key, six
 * decimal quantities, a status flag and audit fields for creation, modification, update and
 * synchronization. Every property starts from a non-null default, so a new instance already has
 * zeroes, empty strings and the current time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace libSelvenix
{
    /// <summary>
    /// Stock of one article; Id is the Id of the article in efArticulos.
    /// </summary>
    public class efArticulosInventario
    {
        [Key]
        public string Id { get; set; } = string.Empty;
        /// <summary>
        /// The column type allows 18 digits with 4 after the point, the same scale as the 0.0000m
        /// defaults.
        /// </summary>
        [Column(TypeName = "decimal(18, 4)")]
        public decimal InventarioGeneral { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal InventarioMinimo { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal InventarioMaximo { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal InventarioOptimo { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal InventarioMasAntiguo { get; set; } = 0.0000m;
        [Column(TypeName = "decimal(18, 4)")]
        public decimal InventarioMasReciente { get; set; } = 0.0000m;
        public int Estatus { get; set; } = 1;
        public string TerminalCreacion { get; set; } = string.Empty;
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// Unlike the other dates, this one starts at DateTime.MinValue, so it is not confused with
        /// the creation-time defaults.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
    }
}
