/*
 * Each test's libSelvenix environment lives in a unique temp folder holding an accounts file and a
 * branch file. It offers a session factory and helpers that register a branch, a user and a
 * permission, and that add articles. Dispose releases the SQLite connections and deletes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using libSelvenix;

namespace libSelvenix.Tests
{
    /// <summary>
    /// A company's databases on new SQLite files in a temp folder, with the connection strings
    /// encrypted as the library expects them.
    /// </summary>
    public sealed class Entorno : IDisposable
    {
        /// <summary>
        /// A Guid in "N" format is 32 hex digits with no hyphens, so each instance gets its own
        /// folder and tests never share files.
        /// </summary>
        public string Carpeta { get; } = Path.Combine(Path.GetTempPath(), "selvenix-" + Guid.NewGuid().ToString("N"));
        public List<modConexiones> Conexiones { get; }
        public List<string> UrlsApi { get; } = new List<string> { "http://127.0.0.1:9" };

        public Entorno()
        {
            Directory.CreateDirectory(Carpeta);
            string cuentas = clsHelpers.encriptarAES("Data Source=" + Path.Combine(Carpeta, "cuentas.db"));
            string sucursal = clsHelpers.encriptarAES("Data Source=" + Path.Combine(Carpeta, "sucursal.db"));
            // Master and Admin both point at the accounts file; Usuario points at the branch file.
            Conexiones = new List<modConexiones> { new modConexiones { Master = cuentas, Admin = cuentas, Usuario = sucursal, Prefijo = "smp" } };
        }

        /// <summary>
        /// The fixed company and branch ids match the ones ConSucursalYUsuario registers.
        /// </summary>
        public modSesion Sesion(string usuario = "cajero") => new modSesion { Usuario = usuario, IdEmpresa = "000001", IdSucursal = "000001", IdTerminal = "T00001" };

        /// <summary>
        /// The state after a company is registered: its branch, which lets the updates seed the
        /// reports, and a user with his permission row.
        /// </summary>
        public Entorno ConSucursalYUsuario(string usuario = "cajero", string contrasena = "secreta1")
        {
            // Returns this, so a test can write new Entorno().ConSucursalYUsuario().
            var cuentas = new clsCatalogosCuentas<efUsuarios>(Conexiones, Sesion(usuario));
            cuentas.agregarSucursal(new efSucursales { Id = "000001", NombreComercial = "Sucursal Centro" });
            cuentas.agregarUsuario(new efUsuarios { Usuario = usuario, Contrasena = contrasena, IdEmpresa = "000001" });
            cuentas.agregarPermiso(new efPermisos { IdSucursal = "000001", Usuario = usuario, Nombre = usuario });
            return this;
        }

        /// <summary>
        /// Sets Precio0 and Precio1 to the same price, and then adds an inventory row that reuses
        /// the article's Id as it stands after agregar.
        /// </summary>
        public efArticulos Articulo(string codigo, decimal precio, string codigoBarras = "")
        {
            var articulo = new efArticulos { Codigo = codigo, CodigoBarras = codigoBarras, Descripcion = "Articulo " + codigo, UnidadMedida = "H87", Precio0 = precio, Precio1 = precio };
            new clsCatalogos<efArticulos>(Conexiones, Sesion()).agregar(articulo);
            new clsCatalogos<efArticulosInventario>(Conexiones, Sesion()).agregar(new efArticulosInventario { Id = articulo.Id });
            return articulo;
        }

        public void Dispose()
        {
            // Pooled SQLite connections keep the files open, so the pools are cleared before the
            // delete; any failure of the delete is ignored.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            try { Directory.Delete(Carpeta, true); } catch { }
        }
    }
}
