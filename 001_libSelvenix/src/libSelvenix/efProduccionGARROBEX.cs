/*
 * Declares article, presentation and recipe entities in the GARROBEX namespace. Each has only a
 * string Id key, an Estatus defaulting to 1 and the creation, modification, update and
 * synchronization audit pairs. The class names and members match efG17Articulos,
 * efG17Presentaciones and efG17Recetas in libSelvenix.G17, so code that imports both namespaces
 * must qualify which one it means.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace libSelvenix.GARROBEX
{
    /// <summary>
    /// Article of the production project (table articulos).
    /// </summary>
    public class efG17Articulos
    {
        /// <summary>
        /// Primary key of the article, starting as an empty string. Nothing in the class links it
        /// to a presentation or recipe.
        /// </summary>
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

    /// <summary>
    /// Presentation of an article in the production project (table presentaciones).
    /// </summary>
    public class efG17Presentaciones
    {
        /// <summary>
        /// Primary key of the presentation. There is no article Id field, so the class alone does
        /// not say which article it belongs to.
        /// </summary>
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

    /// <summary>
    /// Recipe of the production project (table recetas).
    /// </summary>
    public class efG17Recetas
    {
        /// <summary>
        /// Primary key of the recipe. The class stores no ingredients, only the key, status and
        /// audit columns.
        /// </summary>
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
        /// <summary>
        /// Defaults to DateTime.MinValue, whereas the three audit dates above take the construction
        /// time.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
    }
}
