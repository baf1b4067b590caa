/*
 * Tests account setup and sign-in against separate environments. Each test builds an Entorno with
 * a branch and a user, then drives clsCatalogos and clsCatalogosCuentas over that environment's
 * connections and session. The checks cover the seeded reports, a second company keeping its own
 * tables, local sign-in normalizing the user name and checking the password, and the refusal of
 * repeated or empty users.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using libSelvenix;
using Xunit;

namespace libSelvenix.Tests
{
    public class CuentasTests
    {
        [Fact]
        public void LosContextosCreanLasTablasYLasActualizacionesSiembranLosReportes()
        {
            using var entorno = new Entorno().ConSucursalYUsuario();
            // The ListadoArticulos report can be read as soon as the environment exists, and its
            // SQL reads the articulos table.
            var reporte = new clsCatalogos<efReportes>(entorno.Conexiones, entorno.Sesion()).consultar("ListadoArticulos");
            Assert.Equal("ListadoArticulos", reporte.Id);
            Assert.Contains("articulos", reporte.InstruccionSql);

            // Branch 000002 of another company, in the same process, gets tables of its own.
            using var norte = new Entorno();
            modSesion sesion = norte.Sesion();
            sesion.IdSucursal = "000002";
            // The branch is registered with the session's own branch Id before any catalog is used
            // under it.
            new clsCatalogosCuentas<efUsuarios>(norte.Conexiones, sesion).agregarSucursal(new efSucursales { Id = "000002", NombreComercial = "Sucursal Norte" });
            var articulos = new clsCatalogos<efArticulos>(norte.Conexiones, sesion);
            articulos.agregar(new efArticulos { Codigo = "N1", Descripcion = "Articulo N1", UnidadMedida = "H87", Precio1 = 5m });
            Assert.Contains("N1", articulos.consultar("articulos", "Estatus = 1", "Id").Select(a => a.Codigo));
        }

        [Fact]
        public void IniciarSesionLocalAceptaLaContrasenaYRechazaOtra()
        {
            using var entorno = new Entorno().ConSucursalYUsuario("Cajero", "secreta1");
            var cuentas = new clsCatalogosCuentas<efUsuarios>(entorno.Conexiones, entorno.Sesion());
            // A token saved by an earlier web sign-in, so the local sign-in needs no server.
            cuentas.editarConfiguracion("UltimoTokencajero", "token-anterior");

            // The padded, upper-case " CAJERO " comes back as "cajero", so the name is trimmed and
            // lower-cased before the lookup.
            modSesion sesion = cuentas.iniciarSesionLocal(" CAJERO ", "secreta1", entorno.UrlsApi);

            Assert.Equal("cajero", sesion.Usuario);
            Assert.Equal("000001", sesion.IdEmpresa);
            // Assert.Throws matches the exact type, so a wrong password must raise a plain
            // Exception carrying exactly this message.
            var error = Assert.Throws<Exception>(() => cuentas.usuarioAutenticado("cajero", "otra"));
            Assert.Equal("Usuario o contraseña incorrectos", error.Message);
            Assert.ThrowsAny<Exception>(() => cuentas.iniciarSesionLocal("cajero", "otra", entorno.UrlsApi));
        }

        [Fact]
        public void UnUsuarioRepetidoOVacioSeRechaza()
        {
            using var entorno = new Entorno().ConSucursalYUsuario();
            var cuentas = new clsCatalogosCuentas<efUsuarios>(entorno.Conexiones, entorno.Sesion());
            // " CAJERO" collides with the existing cajero once trimmed and lower-cased; the second
            // user is refused with an empty password.
            Assert.Throws<Exception>(() => cuentas.agregarUsuario(new efUsuarios { Usuario = " CAJERO", Contrasena = "x" }));
            Assert.Throws<Exception>(() => cuentas.agregarUsuario(new efUsuarios { Usuario = "nuevo", Contrasena = "" }));
        }
    }
}
