/*
 * Mixes library calls with screen commands. Sales and catalogue edits are made through the
 * library, both on the device's App.Session connections and on a clsServidorDatos over the
 * harness's server folder; the side-menu sync then runs and both sides are read back. Report
 * helpers drive actEjecutarReporte: fila finds a listing row by its first cell,
 * condicionesConFechas fills the conditions screen and reruns the report, and esperarReporte polls
 * until the WebView holds HTML. The Bluetooth test sets a process environment variable and the
 * static App.impresoraSesion, so it restores both in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using libSelvenix;
using Mandarina_POS;
using ServidorApi;
using Xunit;

namespace MandarinaPOS.Tests
{
    /// <summary>
    /// Sync from the side menu (servicioSincronizacion), reports run through the API
    /// (actEjecutarReporte with actCondicionesReporte), and tickets printed through the app's
    /// Bluetooth print service (servicioImpresionSelvenix).
    /// </summary>
    public class ReportesSincronizacionTests
    {
        /// <summary>
        /// A charged and saved sale made on the device through the library, as the selling
        /// screens do it.
        /// </summary>
        private static string venderEnElEquipo(string codigoBarras, decimal cantidad)
        {
            // The steps run in this order: start a point-of-sale document, look up the article by
            // barcode, build its line, set the quantity, insert the line, add a cash payment equal
            // to the total, then save. The quantity is set before insertarDesglose so the inserted
            // line carries it, and paying the full total leaves no balance. The returned Id is how
            // the test finds the uploaded sale on the server.
            clsDocumentos<efDocumento> documentos = new clsDocumentos<efDocumento>(App.SessionConexiones, App.SessionModeloSesion);
            modDocumento venta = documentos.inicializarDocumento(enumDocumento.PuntoVenta);
            efDesglose linea = documentos.articuloSeleccionado(documentos.buscarArticulo(codigoBarras), venta.documento);
            linea.CantidadCapturada = cantidad;
            documentos.insertarDesglose(linea, venta);
            documentos.crearPago(venta, "01-Efectivo", venta.documento.Total, false, venta.documento.Total, App.SessionIdCaja);
            documentos.guardarDocumento(venta);
            return venta.documento.Id;
        }

        private static string fila(string pantalla, string texto)
        {
            // Returns the row index as text, or an empty string when nothing matches, because
            // Groups[1].Value of a failed match is empty. texto is used as part of the pattern, so
            // the names passed here contain no regex metacharacters.
            return Regex.Match(pantalla, "row (\\d+): \"" + texto + "\"").Groups[1].Value;
        }

        /// <summary>
        /// Waits until the report's WebView holds HTML.
        /// </summary>
        private static void esperarReporte(Dispositivo d)
        {
            // Checks every 500 ms and fails once esperado passes 30000, that is on the check after
            // 61 waits (30500 ms).
            for (int esperado = 0; !Regex.IsMatch(d.Pantalla, "navegadorWeb WebView \\(html [1-9]"); esperado += 500)
            {
                if (esperado > 30000) Assert.Fail("El reporte no se mostro:\n" + d.Pantalla);
                d.Comando("wait 500");
            }
        }

        /// <summary>
        /// Sets both dates of the conditions screen and runs the report again with them.
        /// </summary>
        private static void condicionesConFechas(Dispositivo d, DateTime inicio, DateTime fin, params string[] otras)
        {
            d.Comando("menu condicionesReporte");
            d.Esperar("== actCondicionesReporte");
            // Dates are typed as yyyy-MM-dd into the date picker, and button1 confirms each one.
            d.Comando("click textViewFecha1", "type date_picker " + inicio.ToString("yyyy-MM-dd"), "click button1");
            d.Comando("click textViewFecha2", "type date_picker " + fin.ToString("yyyy-MM-dd"), "click button1");
            // The extra commands run after the dates and before Aceptar, so sort spinners are set
            // in the same visit; with none given, Comando receives an empty array.
            d.Comando(otras);
            d.Comando("click btnAceptar");
        }

        [Fact]
        public void LaVentaSincronizadaSaleEnElReporteDeVentasExportadoEImpreso()
        {
            using var d = new Dispositivo();
            d.IniciarSesion("admin", "admin123");
            d.Comando("menu menuAbrirCaja");
            // One refresco at 18.5 goes first, then two galletas; the second sale's total is
            // asserted as 64, so 32 each, and its folio ends in 2.
            venderEnElEquipo("7501000000011", 1);
            string idVenta = venderEnElEquipo("7501000000028", 2);
            clsServidorDatos servidor = new clsServidorDatos(d.CarpetaServidor);
            // The description is edited on the server side, so only the sync can bring it to the
            // device, which the listing check after the sync shows.
            clsCatalogos<efArticulos> articulosServidor = new clsCatalogos<efArticulos>(servidor.conexiones(), servidor.sesion("admin"));
            efArticulos galletas = articulosServidor.consultar("000002");
            galletas.Descripcion = "Galletas integrales 300 g";
            articulosServidor.editar(galletas);
            // On the device, as the article screens do it: Leche's price is edited and the soap is deleted.
            clsCatalogos<efArticulos> articulos = new clsCatalogos<efArticulos>(App.SessionConexiones, App.SessionModeloSesion);
            efArticulos leche = articulos.consultar("000003");
            leche.Precio1 = 28.50m;
            articulos.editar(leche);
            articulos.eliminarElementosDeCatalogo(new List<string> { "000004" }, enumCatalogo.Articulos);

            // The first sync must push the device's price edit and deletion up, which the server
            // reads just after confirm.
            d.Comando("menu menuSincronizar");
            d.Esperar("TOAST: Sincronizacion terminada", 90000);
            Assert.Equal(28.50m, articulosServidor.consultar("000003").Precio1);
            Assert.Equal(0, articulosServidor.consultar("000004").Estatus);
            // The next sync brings neither back.
            d.Comando("menu menuSincronizar");
            d.Esperar("TOAST: Sincronizacion terminada", 90000);
            // These reads use the device-side catalogue, so a second sync that pulled stale server
            // rows would show here.
            Assert.Equal(28.50m, articulos.consultar("000003").Precio1);
            Assert.Equal(0, articulos.consultar("000004").Estatus);

            // The sale is looked up on the server by the Id that venderEnElEquipo returned.
            modDocumento subida = new clsDocumentos<efDocumento>(servidor.conexiones(), servidor.sesion("admin")).consultar(idVenta, enumDocumento.venta);
            Assert.Equal(64m, subida.documento.Total);
            Assert.Equal(1, subida.documento.Estatus);
            string folio = subida.documento.Folio;
            Assert.Equal("VT000000000002", folio);
            d.Comando("menu menuListadoArticulos");
            d.Esperar("Galletas integrales 300 g");

            // The report runs on the server's data through the API.
            d.Comando("menu home", "menu menuListadoReportes");
            string listado = d.Esperar("ReporteVentasFolio");
            d.Comando("row recyclerViewDatos " + fila(listado, "ReporteVentasFolio"));
            d.Esperar("== actEjecutarReporte \"Reporte de ventas por folio\"");
            condicionesConFechas(d, new DateTime(2020, 1, 1), new DateTime(2020, 1, 31));
            // A January 2020 range has no sales, so the report answers with a toast instead of
            // HTML.
            d.Esperar("TOAST: No existe información con esos filtros");
            // Ordered by Folio, highest first.
            condicionesConFechas(d, DateTime.Today, DateTime.Today, "select cmbOrdenar 2", "select cmbFormaOrdenar 1");
            esperarReporte(d);
            // Exporting prints, and the PRINT line in the command output names the HTML file; an
            // empty capture fails the next assert and shows the screen.
            string impreso = Regex.Match(d.Comando("click buttonExportar"), "PRINT: (.*Salida-\\d+\\.html)").Groups[1].Value;
            Assert.True(impreso != "", d.Pantalla);
            string html = File.ReadAllText(impreso);
            // IndexOf gives -1 when a folio is missing, so this requires VT000000000001 to be
            // present and, when the second folio is found, to appear after it.
            Assert.InRange(html.IndexOf("VT000000000001"), html.IndexOf(folio) + 1, int.MaxValue);
            // The 18.50 sale comes after the whole 64 and keeps its cents.
            Assert.Contains("Total formatoNumero2\">18.5<", html);

            // Excel goes to the data folder and is shared.
            d.Comando("menu configuracionReporte", "select cmbExtensionArchivo " + (int)enumExtensionesArchivo.xlsx, "back");
            d.Comando("menu condicionesReporte", "click btnAceptar");
            string excel = Regex.Match(d.Esperar("SHARE: "), "SHARE: (.*\\.xlsx)").Groups[1].Value;
            Assert.StartsWith(Path.Combine(d.Carpeta, "equipo", "almacenamiento", "Documents"), excel);
            // An xlsx file is a zip archive whose text cells are kept in xl/sharedStrings.xml, so
            // the folio text is searched there.
            using (ZipArchive libro = ZipFile.OpenRead(excel))
            {
                using StreamReader textos = new StreamReader(libro.GetEntry("xl/sharedStrings.xml").Open());
                Assert.Contains(folio, textos.ReadToEnd());
            }

            // pdf comes back from the library as HTML: it is shown and printed (the system print).
            d.Comando("menu configuracionReporte", "select cmbExtensionArchivo " + (int)enumExtensionesArchivo.pdf, "back");
            string pantallas = d.Comando("menu condicionesReporte", "click btnAceptar");
            // Screen output is gathered while a dialog stays open, for up to 60 waits of 500 ms,
            // so the two checks below see everything shown during the run.
            for (int intento = 0; d.Pantalla.Contains("== dialog") && intento < 60; intento++) pantallas += d.Comando("wait 500");
            Assert.DoesNotContain("SHARE:", pantallas);
            Assert.DoesNotContain("TOAST:", pantallas);
            esperarReporte(d);
            impreso = Regex.Match(d.Comando("click buttonExportar"), "PRINT: (.*Salida-\\d+\\.html)").Groups[1].Value;
            Assert.True(impreso != "", d.Pantalla);
            Assert.Contains(folio, File.ReadAllText(impreso));

            // Dbase chosen in the settings is still the format when the report is opened again.
            d.Comando("menu configuracionReporte", "select cmbExtensionArchivo " + (int)enumExtensionesArchivo.dbf, "back", "back");
            d.Comando("row recyclerViewDatos " + fila(d.Esperar("ReporteVentasFolio"), "ReporteVentasFolio"));
            d.Esperar("== actEjecutarReporte \"Reporte de ventas por folio\"");
            d.Comando("type busquedaReporte VT");
            // Typing a search reruns the report in the stored Dbase format, which shares a .dbf
            // file.
            string dbase = Regex.Match(d.Esperar("SHARE: "), "SHARE: (.*\\.dbf)").Groups[1].Value;
            Assert.True(dbase != "", d.Pantalla);
            Assert.Contains(folio, File.ReadAllText(dbase));
            // The settings open on Dbase, and closing them keeps it.
            Assert.Contains("cmbExtensionArchivo Spinner \"Dbase\"", d.Comando("menu configuracionReporte"));
            // After the settings close with back, a second search must still share a .dbf file.
            d.Comando("back", "type busquedaReporte VT");
            Assert.Matches("SHARE: .*\\.dbf", d.Esperar("SHARE: "));
        }

        [Fact]
        public void UnTicketSaleEnEscPosPorLaImpresoraBluetoothElegida()
        {
            // Lists one printer as name=address; it is set before the Dispositivo is built, and
            // the finally block clears it.
            Environment.SetEnvironmentVariable("ANDROID_BLUETOOTH", "Impresora 58=00:11:22:33:44:55");
            try
            {
                using var d = new Dispositivo();
                d.IniciarSesion("admin", "admin123");
                d.Comando("menu menuAbrirCaja", "menu menuVenta", "wait 1000");
                d.Comando("menu ajustes", "click imgbtnSeleccionImpresora");
                Assert.Contains("row 0: \"Impresora 58\"", d.Pantalla);
                d.Comando("row select_dialog_listview 0", "back");
                // The chosen printer is kept on the static App.impresoraSesion.
                Assert.Equal("00:11:22:33:44:55", App.impresoraSesion.Address);
                d.Comando("type busquedaArticulos 7501000000028");
                d.Esperar("Galletas de avena 300 g");

                // Charged with the cash the screen offers, the sale is saved and its ticket printed.
                d.Comando("click buttonCobrar");
                d.Esperar("== actCobros");
                d.Comando("click buttonCobroDocumento");
                d.Esperar("PRINT: Ticket (print service)");

                // The output file is named from the printer's address with its colons turned into
                // dashes.
                byte[] ticket = File.ReadAllBytes(Path.Combine(d.Carpeta, "equipo", "almacenamiento", "impresora", "bt-00-11-22-33-44-55.bin"));
                // The file must start with these two fixed bytes and end with these five.
                Assert.Equal(new byte[] { 0x1B, 0x40 }, ticket.Take(2));
                Assert.Equal(new byte[] { 0x0A, 0x1D, 0x56, 0x41, 0x10 }, ticket.Skip(ticket.Length - 5));
                // Decoding as ASCII lets the text checks search the bytes; the ticket body still
                // carries its HTML cells.
                string texto = System.Text.Encoding.ASCII.GetString(ticket);
                Assert.Contains("Abarrotes Demo Centro", texto);
                Assert.Matches("<td>1</td>\\s*<td>Galletas de avena 300 g</td>", texto);
                // One galletas line at 32 is the whole total.
                Assert.Contains("Total</td><td class=\"numero\">32<", texto);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ANDROID_BLUETOOTH", null);
                // The chosen printer is process-wide app state.
                App.impresoraSesion = null;
            }
        }
    }
}
