// Stands in for the backend REST server that clsClienteApi calls: loads the seed file into the
// server's databases through the library's own classes (clsCuentasUsuarioEmpresas for the company,
// branch, users, permissions and terminal; clsCatalogos for articles, stock and customers). Rows that
// already exist are left as they are, so the seed can be loaded again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using libSelvenix;
using Newtonsoft.Json;

namespace ServidorApi
{
    public class clsSemilla
    {
        private readonly clsServidorDatos datos;

        public clsSemilla(clsServidorDatos datos)
        {
            this.datos = datos;
        }

        public void cargar(string archivo, string androidId)
        {
            modSemilla semilla = JsonConvert.DeserializeObject<modSemilla>(File.ReadAllText(archivo));
            List<modConexiones> conexiones = datos.conexiones();
            clsCuentasUsuarioEmpresas<efEmpresas> cuentas = new clsCuentasUsuarioEmpresas<efEmpresas>(conexiones, datos.sesion(""), true);

            if (datos.cuentas<efEmpresas>("").consultar(semilla.Empresa.Id) == null)
                cuentas.agregarEmpresa(semilla.Empresa);
            // The library adds its default rows (reports, validations, walk-in customer) only when
            // the branch's hosting matches the connection's kind, and a "web" branch needs SQL Server.
            // So the branch is loaded as "local" to get them on this SQLite server, and then given
            // its contracted version, with which the devices leave those rows to the server.
            string versionContratada = semilla.Sucursal.VersionContratada;
            if (datos.sucursal<efSucursales>("").consultar(semilla.Sucursal.Id) == null)
            {
                semilla.Sucursal.VersionContratada = "local";
                cuentas.agregarSucursal(semilla.Sucursal);
            }
            efSucursales sucursal = cuentas.consultarSucursal(semilla.Sucursal.Id);
            if (sucursal.VersionContratada != versionContratada)
            {
                sucursal.VersionContratada = versionContratada;
                cuentas.editarSucursal(sucursal);
            }

            foreach (modUsuarioSemilla usuario in semilla.Usuarios)
            {
                usuario.Usuario.IdEmpresa = semilla.Empresa.Id;
                if (datos.consultarUsuario(usuario.Usuario.Usuario.ToLower().Trim()) == null)
                    cuentas.agregarUsuario(usuario.Usuario);
                efPermisos permiso = usuario.Permiso;
                permiso.Usuario = usuario.Usuario.Usuario;
                permiso.IdSucursal = semilla.Sucursal.Id;
                if (usuario.TodosLosPermisos)
                    foreach (PropertyInfo propiedad in typeof(efPermisos).GetProperties().Where(p => p.PropertyType == typeof(bool) && p.CanWrite))
                        propiedad.SetValue(permiso, true);
                if (datos.sucursal<efPermisos>("").consultar(permiso.Id) == null)
                    cuentas.agregarPermiso(permiso);
            }

            for (int i = 0; i < semilla.Terminales.Count; i++)
            {
                efTerminales terminal = semilla.Terminales[i];
                if (i == 0 && !string.IsNullOrEmpty(androidId))
                    terminal.MacAdress = androidId;
                if (datos.sucursal<efTerminales>("").consultar(terminal.Id) == null)
                    cuentas.agregarTerminal(terminal);
            }

            agregarNuevos(semilla.Articulos, a => a.Id);
            agregarNuevos(semilla.Inventarios, a => a.Id);
            agregarNuevos(semilla.Clientes, c => c.Id);
        }

        private void agregarNuevos<T>(List<T> lista, Func<T, string> id) where T : class
        {
            clsAD<T> existentes = datos.sucursal<T>("");
            List<T> nuevos = lista.Where(d => existentes.consultar(id(d)) == null).ToList();
            DateTime ahora = DateTime.Now;
            foreach (T dato in nuevos)
            {
                foreach (string nombre in new[] { "FechaCreacion", "FechaModificacion", "FechaActualizacion", "FechaSincronizacion" })
                    typeof(T).GetProperty(nombre).SetValue(dato, ahora);
                // A seeded row was synced after it was made, so a device uploads its edits.
                typeof(T).GetProperty("FechaCreacion").SetValue(dato, ahora.AddSeconds(-1));
                typeof(T).GetProperty("UsuarioCreacion").SetValue(dato, "semilla");
            }
            if (nuevos.Count > 0)
                new clsCatalogos<T>(datos.conexiones(), datos.sesion("")).agregar(nuevos);
        }
    }
}
