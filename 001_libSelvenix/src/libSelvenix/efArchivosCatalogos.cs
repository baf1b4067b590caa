/*
 * Defines one entity class for stored file records and four subclasses that add nothing, so each
 * inherits every column and default unchanged. The empty constructors only call the base
 * constructor, which runs the property initializers below.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;

namespace libSelvenix
{
    public class efProveedoresArchivos : efArchivosCatalogos
    {
        public efProveedoresArchivos() : base()
        {
        }
    }

    public class efClientesArchivos : efArchivosCatalogos
    {
        public efClientesArchivos() : base()
        {
        }
    }

    public class efArticulosArchivos : efArchivosCatalogos
    {
        public efArticulosArchivos() : base()
        {
        }
    }
    public class efDocumentosArchivos : efArchivosCatalogos
    {
        public efDocumentosArchivos() : base()
        {

        }
    }
    public class efArchivosCatalogos
    {
        /// <summary>
        /// Id is the primary key and starts empty, so every new record needs a value assigned
        /// before it is saved.
        /// </summary>
        [Key]
        public string Id { get; set; } = string.Empty;
        public string IdElemento { get; set; } = string.Empty;
        public string NombreTabla { get; set; } = string.Empty;
        public string Archivo { get; set; } = string.Empty;
        public int Estatus { get; set; } = 1;
        public string? TerminalCreacion { get; set; } = string.Empty;
        /// <summary>
        /// DateTime.Now stamps local time, not UTC, when the object is constructed.
        /// </summary>
        public DateTime FechaCreacion { get; set; } = DateTime.Now;
        public string UsuarioCreacion { get; set; } = string.Empty;
        public DateTime FechaModificacion { get; set; } = DateTime.Now;
        public string? UsuarioModificacion { get; set; } = string.Empty;
        public DateTime FechaActualizacion { get; set; } = DateTime.Now;
        public string? UsuarioActualizacion { get; set; } = string.Empty;
        /// <summary>
        /// DateTime.MinValue means a new record carries the earliest representable date until
        /// something sets it.
        /// </summary>
        public DateTime FechaSincronizacion { get; set; } = DateTime.MinValue;
        public string? UsuarioSincronizacion { get; set; } = string.Empty;
    }
}
