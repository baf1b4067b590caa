/*
 * Declares eight entities in the G17 namespace: company, user, setting, permission, branch,
 * article, presentation and recipe. Each carries only a string Id key, an Estatus that defaults to
 * 1 and the same creation, modification, update and synchronization audit pairs, so none holds
 * business fields of its own. Because they live in a separate namespace, names such as
 * efG17Articulos can coexist with same-named classes in libSelvenix.GARROBEX. Code that imports
 * both namespaces must qualify the one it means.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace libSelvenix.G17
{
    /// <summary>
    /// Company of the production project (accounts table empresas).
    /// </summary>
    public class efG17Empresas
    {
        /// <summary>
        /// Primary key of the company. It starts empty, and nothing here generates a value.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        /// <summary>
        /// Every Estatus in this file starts at 1, and no code here gives other values a meaning.
        /// </summary>
        public int Estatus { get; set; } = 1;
        public string TerminalCreacion { get; set; } = string.Empty;
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// Starts at DateTime.MinValue instead of the construction time, so a new company row
        /// carries no synchronization date.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
    }

    /// <summary>
    /// User of the production project (accounts table usuarios).
    /// </summary>
    public class efG17Usuarios
    {
        /// <summary>
        /// Primary key of the user. The class has no company Id or navigation property.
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
        /// Starts at DateTime.MinValue, while the creation, modification and update dates take the
        /// construction time.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
    }

    /// <summary>
    /// Setting of the production project (accounts table configuraciones).
    /// </summary>
    public class efG17Configuraciones
    {
        /// <summary>
        /// Primary key of the setting. Unlike the libSelvenix efConfiguraciones class, this one has
        /// no Dato or Valor, only the key, status and audit fields.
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
    /// Permissions of the production project; the branch context maps it to usuarios.
    /// </summary>
    public class efG17Permisos
    {
        /// <summary>
        /// Primary key. The class carries no user Id or permission flags, so only the key, status
        /// and audit columns are read or written through it.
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
    /// Branch of the production project; the branch context maps it to empresas.
    /// </summary>
    public class efG17Sucursales
    {
        /// <summary>
        /// Primary key of the branch. There is no company Id field, so the class alone cannot say
        /// which company a branch belongs to.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        public int Estatus { get; set; } = 1;
        public string TerminalCreacion { get; set; } = string.Empty;
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        /// <summary>
        /// The modification and update dates each default to the construction time, read
        /// separately, so they may differ by a few ticks.
        /// </summary>
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string UsuarioActualizacion { get; set; } = string.Empty;
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
    }

    /// <summary>
    /// Article of the production project (table articulos).
    /// </summary>
    public class efG17Articulos
    {
        /// <summary>
        /// Primary key of the article. The presentation and recipe classes below hold no article
        /// Id, so links between them are not modeled in this file.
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
        /// Primary key of the presentation. It defaults to an empty string rather than null.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        /// <summary>
        /// Starts at 1 for a new presentation, like the other entities here.
        /// </summary>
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
        /// Primary key of the recipe. The class records no ingredients or quantities, only the key,
        /// status and audit fields.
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
        /// Defaults to DateTime.MinValue, the lowest DateTime, which sorts before every audit date
        /// set to the construction time.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string UsuarioSincronizacion { get; set; } = string.Empty;
    }
}
