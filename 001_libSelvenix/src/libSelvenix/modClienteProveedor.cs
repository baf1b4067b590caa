using System.Collections.Generic;

namespace libSelvenix
{
    /// <summary>
    /// A customer or supplier with its finance data and files, as edited together by the app.
    /// </summary>
    public class modClienteProveedor
    {
        /// <summary>
        /// Holds an efClientes or an efProveedores.
        /// </summary>
        public efClientesProveedores empresa { get; set; }
        public efClientesProveedoresFinanzas finanzas { get; set; }
        public List<efArchivosCatalogos> archivos { get; set; } = new List<efArchivosCatalogos>();
    }
}
