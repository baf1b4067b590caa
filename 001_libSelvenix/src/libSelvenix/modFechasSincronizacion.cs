using System;

namespace libSelvenix
{
    /// <summary>
    /// Latest creation, modification and update dates already synchronized for one table (or one
    /// document, by Id); rows newer than these are sent or downloaded.
    /// </summary>
    public class modFechasSincronizacion
    {
        public string Id { get; set; } = string.Empty;
        public string NombreTabla { get; set; } = string.Empty;
        public string Usuario { get; set; } = string.Empty;
        /// <summary>
        /// MinValue (the default) means nothing was synchronized yet, so every row is newer.
        /// </summary>
        public DateTime FechaCreacion { get; set; }
        public DateTime FechaModificacion { get; set; }
        public DateTime FechaActualizacion { get; set; }
    }
}
