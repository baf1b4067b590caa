/*
 * Base class for the external-service tests. Its constructor starts the services and makes a
 * folder holding the paths of two SQLite databases. Helpers give the library a session, an
 * encrypted connection list and a company row, and Dispose stops the server and removes the
 * folder. xUnit builds a new test class instance for each test, so every test runs on its own
 * server and files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using libSelvenix;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;

namespace ServiciosExternos.Tests
{
    /// <summary>
    /// What each test gets of its own: the outside services started in-process on 127.0.0.1 with a
    /// free port, a temp folder, and the library's two SQLite files (accounts and branch) in it.
    /// </summary>
    public abstract class clsEntornoPrueba : IDisposable
    {
        protected readonly WebApplication servidor;
        protected readonly string url;
        protected readonly string carpeta;
        protected readonly string cadenaCuentas;
        protected readonly string cadenaSucursal;

        protected clsEntornoPrueba()
        {
            // Port 0 lets the system pick a free port, so no fixed port is needed.
            servidor = Program.iniciar("http://127.0.0.1:0");
            // Urls holds the address actually bound, including the chosen port, and the clients
            // use it as their base.
            url = servidor.Urls.First();
            carpeta = Path.Combine(Path.GetTempPath(), "serviciosexternos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            // Only connection strings are built here. Microsoft.Data.Sqlite creates each file when
            // it is first opened.
            cadenaCuentas = "Data Source=" + Path.Combine(carpeta, "cuentas.db");
            cadenaSucursal = "Data Source=" + Path.Combine(carpeta, "sucursal.db");
        }

        protected modSesion sesion()
        {
            return new modSesion { Usuario = "Cajero", IdEmpresa = "000001", IdSucursal = "000001" };
        }

        /// <summary>
        /// The connection list as the library takes it: AES-encrypted with clsHelpers.encriptarAES.
        /// </summary>
        protected List<modConexiones> conexiones(string usuario = null, string idEmpresa = "000001")
        {
            return new List<modConexiones>
            {
                new modConexiones
                {
                    Master = clsHelpers.encriptarAES(cadenaCuentas),
                    Admin = clsHelpers.encriptarAES(cadenaCuentas),
                    Usuario = clsHelpers.encriptarAES(usuario ?? cadenaSucursal),
                    Prefijo = "prueba",
                    IdEmpresa = idEmpresa
                }
            };
        }

        protected void agregarEmpresa(string id, string correo)
        {
            // The company row goes into the accounts database. It carries the branch connection,
            // encrypted the same way as the connection list.
            new clsAD<efEmpresas>(cadenaCuentas, sesion()).agregar(new efEmpresas
            {
                Id = id, NombreComercial = "Empresa " + id, Telefono = "5550001111", Correo = correo,
                ConexionBD = clsHelpers.encriptarAES(cadenaSucursal)
            });
        }

        public void Dispose()
        {
            servidor.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)servidor).Dispose();
            // Pools are cleared so that pooled connections release the SQLite files before the
            // folder is deleted.
            SqliteConnection.ClearAllPools();
            Directory.Delete(carpeta, true);
        }
    }
}
