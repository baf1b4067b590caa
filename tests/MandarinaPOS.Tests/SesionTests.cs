/*
 * Covers login and terminal licensing against the harness's local API. The first test checks that
 * a wrong password is refused with the API's message, that a right one downloads data into the
 * device's SQLite files, read back through clsCatalogos with a hand-built modSesion, and that a
 * restart pre-fills the last user. The second uses a Dispositivo built with a device identifier
 * that is not registered, and checks that neither direct API calls nor the registration screen can
 * add it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using libSelvenix;
using Xunit;

namespace MandarinaPOS.Tests
{
    public class SesionTests
    {
        [Fact]
        public void LaContrasenaCorrectaDescargaLosDatosYLlegaAlMenu()
        {
            using var dispositivo = new Dispositivo();
            dispositivo.Esperar("== actIniciarSesion");

            dispositivo.Comando("type editTextUsuario cajero", "type editTextContrasena mala", "click btnEntrar");
            Assert.Contains("TOAST: Respuesta API: Usuario o contraseña incorrectos", dispositivo.Esperar("TOAST:"));

            dispositivo.Comando("type editTextContrasena cajero123", "click btnEntrar");
            // The 60 s limit covers the data download that runs before the main menu appears.
            dispositivo.Esperar("== MainActivity", 60000);

            // The device's own SQLite files now hold the seeded articles and customers.
            var sesion = new modSesion { Usuario = "cajero", IdEmpresa = "000001", IdSucursal = "000001" };
            List<modConexiones> conexiones = Mandarina_POS.App.SessionConexiones;
            Assert.Contains(new clsCatalogos<efArticulos>(conexiones, sesion).consultar("articulos", "Estatus = 1"), a => a.CodigoBarras == "7501000000011");
            Assert.Contains(new clsCatalogos<efClientes>(conexiones, sesion).consultar("clientes", "Estatus = 1"), c => c.Id == "000002");
            // The cashier has no permission to delete articles.
            Assert.False(Mandarina_POS.App.SessionPermisosUsuarioActual.ArticulosEliminar);
            // The next start offers the last user, read from the settings table.
            dispositivo.Reiniciar();
            dispositivo.Esperar("editTextUsuario EditText \"cajero\"");
        }

        [Fact]
        public void UnaTerminalNoRegistradaPideLicenciaYElServidorLaRechaza()
        {
            using var dispositivo = new Dispositivo("0f0e0d0c0b0a0908");
            // The cashier's token registers the device neither by raw SQL nor by a terminal upload;
            // a terminal's other changes still save.
            var api = new clsClienteApi<efTerminales>(new List<string> { "http://127.0.0.1:5180" });
            string token = api.obtenerToken("cajero", "cajero123");
            const string rechazo = "Respuesta API: Licencia no valida en este servidor";
            // Assert.Throws<Exception> passes only for that exact exception type, and its Message
            // must equal the API's refusal text.
            Assert.Equal(rechazo, Assert.Throws<Exception>(() => api.descargarSerializado(token, "INSERT INTO terminales (Id, Nombre, MacAdress, NumeroLicencia, Estatus, TerminalCreacion, FechaCreacion, UsuarioCreacion, "
                + "FechaModificacion, UsuarioModificacion, FechaActualizacion, UsuarioActualizacion, FechaSincronizacion, UsuarioSincronizacion) "
                + "VALUES ('f0e0d0', 'Caja 2', '0f0e0d0c0b0a0908', '', 1, '', '2026-01-01', '', '2026-01-01', '', '2026-01-01', '', '2026-01-01', '')")).Message);
            // Single requires the server to hold exactly one terminal, the registered one.
            efTerminales terminal = api.descargarLista(token, "SELECT * FROM terminales").Single();
            terminal.Nombre = "Caja 1 mostrador";
            // Renaming the existing terminal is accepted, so the refusal below comes from the
            // identifier change alone.
            api.enviarDatos(token, new List<efTerminales> { terminal }, "terminales");
            terminal.MacAdress = "0f0e0d0c0b0a0908";
            Assert.Equal(rechazo, Assert.Throws<Exception>(() => api.enviarDatos(token, new List<efTerminales> { terminal }, "terminales")).Message);

            dispositivo.IniciarSesionSinTerminal();

            // Registering by name and then saving a license on the screen goes to the same server,
            // which refuses it; the screen stays on actRegistrarTerminal.
            dispositivo.Comando("type txtNombreTerminal Caja 2", "click buttonRegistrarMac");
            dispositivo.Comando("type txtDigitosLicencia 1234-5678", "click buttonGuardarLicencia");

            Assert.Contains("TOAST: Respuesta API: Licencia no valida en este servidor", dispositivo.Esperar("TOAST: Respuesta API"));
            Assert.Contains("== actRegistrarTerminal", dispositivo.Pantalla);
        }
    }
}
