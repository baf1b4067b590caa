/*
 * Drives the app through the Dispositivo harness with text commands, waits for screen text, and
 * then reads the device's SQLite file directly to confirm that each catalogue change reached the
 * database. Each test builds its own Dispositivo in a using block and logs in before any menu
 * command. Consultar is the shared check: it opens MandarinaUsuario.db under the device folder,
 * runs one scalar query and returns the first column of the first row as text.
 */
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;

namespace MandarinaPOS.Tests
{
    /// <summary>
    /// Catalogues as a user reaches them from MainActivity's side menu: the listings (actListados),
    /// the article screen (actDatosArticulo) and the customer/supplier screen (actDatosCliente),
    /// each change checked in the device's own database.
    /// </summary>
    public class CatalogosTests
    {
        /// <summary>
        /// Returns null when the query yields no row, so an Assert.Equal against a string then
        /// fails on the comparison instead of throwing here; stored numbers come back as text, such
        /// as "28.5" for a price saved as 28.50.
        /// </summary>
        private static string Consultar(Dispositivo d, string sql)
        {
            using var conexion = new SqliteConnection("Data Source=" + Path.Combine(d.Carpeta, "equipo", "MandarinaUsuario.db"));
            conexion.Open();
            using var comando = conexion.CreateCommand();
            comando.CommandText = sql;
            return comando.ExecuteScalar()?.ToString();
        }

        [Fact]
        public void UnArticuloBuscadoSeEditaEnSusPestanasYQuedaEnElListadoYEnLaBase()
        {
            using var d = new Dispositivo();
            d.IniciarSesion("admin", "admin123");
            d.Comando("menu menuListadoArticulos");
            d.Esperar("Refresco cola 600 ml");
            // The search narrows the listing to the single Leche row. Its last column, 26, is the
            // price that the edit below turns into 28.5, as the later row check at the listing
            // shows.
            d.Comando("type buscarConsultaIcon Leche");
            string pantalla = d.Esperar("(1 rows)");
            Assert.Contains("row 0: \"000003\" | \"000003\" | \"Leche entera 1 l\" | \"24\" | \"26\"", pantalla);

            d.Comando("row recyclerViewDatos 0");
            Assert.Contains("editTextTexto TextInputEditText \"Leche entera 1 l\"", d.Esperar("== actDatosArticulo"));
            // Price and minimum stock sit on different tabs and are both typed before one save, so
            // the database checks below need values from both tabs to survive that save.
            d.Comando("type componentDatosArticuloPrecio1 28.50", "tab tabs_layout 3", "type componenteDatosArticuloInventarioMinimo 15");
            // The save offers a choice list, and its second entry leads to an image dialog; the
            // 500x500 bitmap row must be there before Aceptar, and that image is what the
            // articulosarchivos count of 1 checks.
            d.Comando("menu action_guardar", "row select_dialog_listview 1");
            Assert.Contains("row 0: (bitmap 500x500)", d.Esperar("rc1 RecyclerView (1 rows)"));
            d.Comando("click btnAceptar");

            Assert.Contains("TOAST: Articulo Guardado", d.Pantalla);
            Assert.Contains("\"Leche entera 1 l\" | \"24\" | \"28.5\"", d.Esperar("Leche entera 1 l"));
            // Precio1 is in the articles table while InventarioMinimo is in a separate inventory
            // table with the same Id, so one save must have written to three tables.
            Assert.Equal("28.5", Consultar(d, "SELECT Precio1 FROM S000001articulos WHERE Id = '000003'"));
            Assert.Equal("15", Consultar(d, "SELECT InventarioMinimo FROM S000001articulosinventario WHERE Id = '000003'"));
            Assert.Equal("1", Consultar(d, "SELECT count(*) FROM S000001articulosarchivos WHERE IdElemento = '000003' AND Estatus = 1"));
        }

        [Fact]
        public void UnClienteNuevoGuardaSusDatosFiscalesYSeEncuentraEnElListado()
        {
            using var d = new Dispositivo();
            d.IniciarSesion();
            d.Comando("menu menuListadoClientes");
            d.Esperar("Maria Lopez");
            // nuevoIcon opens an empty customer form, and saving it returns to the listing, where
            // the new name is awaited.
            d.Comando("menu nuevoIcon");
            d.Esperar("== actDatosCliente");
            d.Comando("type componentDatosClienteNombreEmpresa Ferreteria Robles", "type componentDatosClienteTelefono 5553334455", "type componentDatosClienteColonia Centro");
            d.Comando("tab tabLayoutDatosCliente 2", "type componenteDatosClienteRFC ROFE900101XY2", "type componenteDatosClienteRazonSocial FERRETERIA ROBLES SA");
            // The address is on both tabs: each keeps what was typed on it.
            d.Comando("type componenteDatosClienteCodigoPostal 44100");
            // The general tab holds name, phone and Colonia, and tab 2 holds RFC, business name
            // and postal code; all of them are checked together at the end.
            d.Comando("click btnAceptarCliente");
            d.Esperar("Ferreteria Robles");

            d.Comando("type buscarConsultaIcon Robles");
            string pantalla = d.Esperar("(1 rows)");
            Assert.Contains("\"Ferreteria Robles\" | \"5553334455\"", pantalla);
            // A search with the word SELECT in it is a search: the list keeps its SQL for the next one.
            d.Comando("type buscarConsultaIcon SELECT Robles", "wait 2000", "type buscarConsultaIcon Maria");
            d.Esperar("Maria Lopez");
            // Concatenating with '|' compares four columns in one scalar, so a field lost from
            // either tab makes the whole string differ.
            Assert.Equal("ROFE900101XY2|FERRETERIA ROBLES SA|44100|Centro", Consultar(d, "SELECT Rfc || '|' || RazonSocial || '|' || CodigoPostal || '|' || Colonia FROM S000001clientes WHERE NombreEmpresa = 'Ferreteria Robles'"));
            // The join on Id proves a finance row was created alongside the customer.
            Assert.Equal("1", Consultar(d, "SELECT count(*) FROM S000001clientesfinanzas f JOIN S000001clientes c ON c.Id = f.Id WHERE c.NombreEmpresa = 'Ferreteria Robles'"));
        }

        [Fact]
        public void SinPermisoDeEliminarUnArticuloPideSupervisorQueRechazaAlCajeroYAceptaAlAdministrador()
        {
            using var d = new Dispositivo();
            d.IniciarSesion();
            d.Comando("menu menuListadoArticulos");
            d.Esperar("Refresco cola 600 ml");
            // Counting only Estatus = 1 rows makes the check pass whether a deleted article's row
            // is removed or only marked inactive.
            string activos = "SELECT count(*) FROM S000001articulos WHERE Id = '000001' AND Estatus = 1";

            // A long press on row 0 and confirming with button1 opens the supervisor dialog
            // instead of deleting, because the session user lacks the delete permission.
            d.Comando("hold recyclerViewDatos 0", "click button1");
            Assert.Contains("== dialog \"Autorización Requerida\"", d.Pantalla);
            // Cashier credentials close the dialog without deleting; the 500 ms wait lets it close
            // before the screen is read.
            d.Comando("type txtUsuario cajero", "type txtContrasena cajero123", "click buttonAceptar", "wait 500");
            Assert.DoesNotContain("Autorización Requerida", d.Pantalla);
            Assert.Contains("Refresco cola 600 ml", d.Pantalla);
            Assert.Equal("1", Consultar(d, activos));

            d.Comando("hold recyclerViewDatos 0", "click button1");
            // Admin credentials pass the check, so the same two steps now delete the article and
            // raise the toast.
            d.Comando("type txtUsuario admin", "type txtContrasena admin123", "click buttonAceptar");
            Assert.Contains("TOAST: Elemento Eliminado", d.Pantalla);
            Assert.DoesNotContain("Refresco cola 600 ml", d.Pantalla);
            Assert.Equal("0", Consultar(d, activos));
        }

        [Fact]
        public void AbonarListaLaVentaConSaldoYCobraEImprimeSoloElAbono()
        {
            using var d = new Dispositivo();
            d.IniciarSesion();
            d.Comando("menu menuAbrirCaja", "menu menuVenta");
            d.Esperar("== actDocumentos");
            d.Comando("click imageButtonEditarCliente", "click imageButtonBuscarCliente");
            d.Esperar("row 0: \"000002\" | \"\" | \"Maria Lopez\"");
            // Maria is picked as the customer before any article is added, so the sale is recorded
            // against her.
            d.Comando("row recyclerViewDatos 0", "click btnAceptarDialogCliente", "type busquedaArticulos 7501000000011");
            d.Esperar("Refresco cola 600 ml");
            d.Comando("type busquedaArticulos 7501000000042");
            d.Esperar("buttonCobrar Button \"37.5\"");
            d.Comando("click buttonCobrar");
            d.Esperar("== actCobros");
            // 20 paid in cash against 37.5 leaves a balance of 17.5 on the sale; menu home then
            // leaves the charge screen.
            d.Comando("type textInputEditTextFPEfectivo 20", "click buttonCobroDocumento", "wait 1000", "menu home");
            // The sales list loads before it is left, so its late load can't take over the next list's rows.
            d.Esperar("\"Maria Lopez\" | \"37.5\"");
            d.Comando("menu home");
            d.Esperar("== MainActivity");

            // Maria's sale is listed with its balance; 10 of it is charged, and its ticket shows the 10 alone.
            d.Comando("menu menuAbonar");
            // The columns run name, phone, total, paid and balance: 37.5 - 20 = 17.5.
            Assert.Contains("\"Maria Lopez\" | \"5551112233\" | \"37.5\" | \"20\" | \"17.5\"", d.Esperar("(1 rows)"));
            d.Comando("row recyclerViewDatos 0");
            d.Esperar("== actCobros");
            d.Comando("type textInputEditTextFPEfectivo 10", "click buttonCobroDocumento");
            d.Esperar("Ticket-2.html");
            string ticket = File.ReadAllText(Path.Combine(d.Carpeta, "equipo", "almacenamiento", "impresora", "Ticket-2.html"));
            // Exactly one Abono line shows the ticket lists this payment only, not the sale's
            // items.
            Assert.Single(Regex.Matches(ticket, "<td>Abono "));
            Assert.Contains("Total</td><td class=\"numero\">10<", ticket);
            // With no WHERE clause, this query relies on the device holding a single sale; its
            // balance is 17.5 - 10 = 7.5.
            Assert.Equal("7.5", Consultar(d, "SELECT Saldo FROM S000001documentoventa"));
            Assert.Equal("1", Consultar(d, "SELECT count(*) FROM S000001documentocobro WHERE Total = 10"));
        }
    }
}
