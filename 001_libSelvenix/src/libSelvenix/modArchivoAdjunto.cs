using System.IO;

namespace libSelvenix
{
    /// <summary>
    /// Attachment of an e-mail: file name and content.
    /// </summary>
    public class modArchivoAdjunto
    {
        public string Nombre { get; set; } = string.Empty;
        /// <summary>
        /// Created empty so an export can be written straight into it.
        /// </summary>
        public MemoryStream Archivo { get; set; } = new MemoryStream();
    }
}
