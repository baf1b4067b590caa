using System;
using System.ComponentModel.DataAnnotations;

namespace libSelvenix
{
    /// <summary>
    /// Links a composite product to a modifier group and gives the price that modifier adds.
    /// </summary>
    public class efArticulosCompuestos
    {        
        /// <summary>
        /// Clave única del registro.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        /// <summary>
        /// Clave única del registro que lleva al grupo de modificadores de este artículo.
        /// </summary>
        public string idGrupoModificadorProducto { get; set; } = string.Empty;
        /// <summary>
        /// Clave única del registro que lleva al artículo  compuesto que se configura.
        /// </summary>
        public string idArticulo { get; set; } = string.Empty;
        /// <summary>
        /// El precio del modificador.
        /// </summary>        
        public decimal PrecioModificador { get; set; } = 0.0000m;
        /// <summary>
        /// New records start with Estatus 1.
        /// </summary>
        public int Estatus { get; set; } = 1;
        public string? TerminalCreacion { get; set; } = string.Empty;
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string? UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string? UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// MinValue marks a record that has never been synchronized.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string? UsuarioSincronizacion { get; set; } = string.Empty;
    }
}
