using System.Data.Common;

namespace libSelvenix
{
    /// <summary>
    /// Report rows to be turned into an attachment with the given file name.
    /// </summary>
    public class modDatosArchivoAdjunto
    {
        public string Nombre { get; set; } = string.Empty;
        public DbDataReader Datos { get; set; }
    }
}
