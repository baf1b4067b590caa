using System.Collections.Generic;

namespace libSelvenix
{
    /// <summary>
    /// Outgoing e-mail. Para may hold several addresses separated by ';'.
    /// </summary>
    public class modCorreoElectronico
    {
        public string Para { get; set; } = string.Empty;
        public string Asunto { get; set; } = string.Empty;
        public string Cuerpo { get; set; } = string.Empty;
        /// <summary>
        /// Empty, not null, so a mail without attachments can be sent.
        /// </summary>
        public List<modArchivoAdjunto> ArchivosAdjuntos { get; set; } = new List<modArchivoAdjunto>();
    }
}
