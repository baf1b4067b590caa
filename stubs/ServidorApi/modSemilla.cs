// Stands in for the backend REST server that clsClienteApi calls: the shape of its seed file, the state
// after a company, branch, users and terminal were registered elsewhere.
using System.Collections.Generic;
using libSelvenix;

namespace ServidorApi
{
    public class modSemilla
    {
        public efEmpresas Empresa { get; set; }
        public efSucursales Sucursal { get; set; }
        public List<modUsuarioSemilla> Usuarios { get; set; } = new List<modUsuarioSemilla>();
        public List<efTerminales> Terminales { get; set; } = new List<efTerminales>();
        public List<efArticulos> Articulos { get; set; } = new List<efArticulos>();
        public List<efArticulosInventario> Inventarios { get; set; } = new List<efArticulosInventario>();
        public List<efClientes> Clientes { get; set; } = new List<efClientes>();
    }

    public class modUsuarioSemilla
    {
        public efUsuarios Usuario { get; set; }
        public efPermisos Permiso { get; set; }
        /// <summary>
        /// Sets every flag of the permission row to true.
        /// </summary>
        public bool TodosLosPermisos { get; set; }
    }
}
