/*
 * Follows one cashier through selling, charging, printing and closing the register, then checks
 * refusals when charging without an open register or with a short payment. Screens are driven with
 * Dispositivo commands; EsperarSin polls until a text leaves the screen, and Valor reads raw
 * scalars from the device database. Totals are traced end to end: the screen, the printed HTML
 * under the device's printer folder and the saved rows must agree.
 */
using System.IO;
using libSelvenix;
using Mandarina_POS;
using Microsoft.Data.Sqlite;
using Xunit;

namespace MandarinaPOS.Tests
{
    /// <summary>
    /// Selling as a cashier reaches it from MainActivity: open the register, capture a sale, edit a
    /// line, charge it, print the ticket and close the register with its report.
    /// </summary>
    public class VentaTests
    {
        private static string EsperarSin(Dispositivo d, string texto)
        {
            // Up to 60 waits of 500 ms, about 30 s, before the assert fails while the text is
            // still showing.
            for (int intento = 0; d.Pantalla.Contains(texto) && intento < 60; intento++) d.Comando("wait 500");
            Assert.DoesNotContain(texto, d.Pantalla);
            return d.Pantalla;
        }

        private static object Valor(Dispositivo d, string sql)
        {
            // Pooling=False releases the database file when the connection is disposed. The value
            // comes back raw, and SQLite's COUNT(*) arrives as a long, which is why the asserts
            // compare with 1L.
            using var conexion = new SqliteConnection("Data Source=" + Path.Combine(d.Carpeta, "equipo", "MandarinaUsuario.db") + ";Pooling=False");
            conexion.Open();
            using var comando = conexion.CreateCommand();
            comando.CommandText = sql;
            return comando.ExecuteScalar();
        }

        [Fact]
        public void VentaCobradaConCambioImprimeTicketYElCorteCierraLaCaja()
        {
            using var d = new Dispositivo();
            d.IniciarSesion();
            Assert.Contains("TOAST: Caja abierta", d.Comando("menu menuAbrirCaja"));

            // One article by barcode, one by searching its name in the article list.
            d.Comando("menu menuVenta", "type busquedaArticulos 7501000000011");
            d.Esperar("\"Refresco cola 600 ml\" | \"1\"");
            d.Comando("type busquedaArticulos Galletas");
            d.Esperar("\"Galletas de avena 300 g\"");
            d.Comando("row recyclerViewDatos 0");
            d.Esperar("RecyclerView (2 rows)");

            // The minus button takes 0.5 to 0; then the line's quantity goes to 3 and its price to
            // the permitted Precio1 of 30.
            d.Comando("row recyclerViewDatos 0");
            d.Esperar("== actDetalle");
            // The minus button takes 0.5 to 0, not to a negative amount.
            d.Comando("type editTextCantidad 0.5", "click imageButtonRestarCantidad");
            Assert.Contains("editTextCantidad EditText \"0\"", d.Pantalla);
            // Spinner entry 0 gives Precio1 of 30, so the line becomes 3 x 30 = 90.00.
            d.Comando("type editTextCantidad 3", "select spinnerComponenteMandarinaSpinner 0");
            Assert.Contains("appCompatButtonGuardar AppCompatButton \"90.00\"", d.Pantalla);
            d.Comando("click appCompatButtonGuardar");
            string venta = d.Esperar("\"Galletas de avena 300 g\" | \"3\" | \"30.00\" | \"0\" | \"90.00\"");
            // 18.5 + 90 = 108.5.
            Assert.Contains("buttonCobrar Button \"108.5\"", venta);

            // Cash of 200 for 108.50: the change dialog shows 91.5, then the ticket prints.
            d.Comando("click buttonCobrar");
            Assert.Contains("textInputEditTextFPEfectivo TextInputEditText \"108.5\"", d.Esperar("== actCobros"));
            // The cash field starts at the total; typing 200 replaces it.
            d.Comando("type textInputEditTextFPEfectivo 200", "click buttonCobroDocumento");
            // 200 - 108.5 = 91.5 in change.
            Assert.Contains("textViewMensajeCambio TextView \"91.5\"", d.Esperar("textViewMensajeCambio"));
            d.Comando("click buttonAceptarCambio");
            d.Esperar("Ticket-1.html");
            EsperarSin(d, "Imprimiendo...");
            string ticket = File.ReadAllText(Path.Combine(d.Carpeta, "equipo", "almacenamiento", "impresora", "Ticket-1.html"));
            Assert.Matches("<td>1</td>\\s*<td>Refresco cola 600 ml</td>\\s*<td class=\"numero\">18.5</td>", ticket);
            Assert.Matches("<td>3</td>\\s*<td>Galletas de avena 300 g</td>\\s*<td class=\"numero\">30</td>\\s*<td class=\"numero\">90</td>", ticket);
            Assert.Contains("Total</td><td class=\"numero\">108.5<", ticket);
            Assert.Contains("Cambio</td><td class=\"numero\">91.5<", ticket);

            // The count gives 108 in notes and coins; the cashier types the cents on the totals tab.
            d.Comando("back", "menu menuCerrarCaja");
            d.Esperar("== actCerrarCaja");
            // One note or coin each of 100, 5, 2 and 1 adds up to 108.
            d.Comando("type textInputEditText100 1", "type textInputEditText5 1", "type textInputEditText2 1", "type textInputEditText1 1", "click btnSiguienteTabulador");
            Assert.Contains("textInputEditTextEfectivo TextInputEditText \"108\"", d.Pantalla);
            // Typing 108.50 makes the counted cash match the sale, which the cortecaja row checks
            // as ConteoEfectivoTotal.
            d.Comando("type textInputEditTextEfectivo 108.50", "click facBtnAceptar");
            d.Esperar("Nota-1.html");
            d.Esperar("== MainActivity");
            string corte = File.ReadAllText(Path.Combine(d.Carpeta, "equipo", "almacenamiento", "impresora", "Nota-1.html"));
            Assert.Contains("Corte de caja: a1b2c3000001", corte);
            Assert.Contains("<td>Galletas de avena 300 g</td>", corte);

            // Saldo 0 and Abono 108.5 show the sale was fully paid; IdCorteCaja ties it to the
            // same closing as its payment.
            Assert.Equal(1L, Valor(d, "SELECT COUNT(*) FROM S000001documentoventa WHERE Estatus = 1 AND Total = 108.5 AND Cambio = 91.5 AND Saldo = 0 AND Abono = 108.5 AND IdCorteCaja = 'a1b2c3000001'"));
            Assert.Equal(2L, Valor(d, "SELECT COUNT(*) FROM S000001desgloseventa WHERE Estatus = 1"));
            Assert.Equal(1L, Valor(d, "SELECT COUNT(*) FROM S000001documentocobro WHERE FormaPago = '01-Efectivo' AND Total = 108.5 AND IdCorteCaja = 'a1b2c3000001'"));
            // VentasTasa0 of 90.0 equals the galletas line alone.
            Assert.Equal(1L, Valor(d, "SELECT COUNT(*) FROM S000001cortecaja WHERE UsuarioCierre = 'cajero' AND EfectivoRecibido = 108.5 AND ConteoEfectivoTotal = 108.5 AND VentaTotal = 108.5 AND VentasGravadas = 15.95 AND VentasTasa0 = 90.0"));
        }

        [Fact]
        public void UnaCompraTomaElProveedorElegidoDelListado()
        {
            using var d = new Dispositivo();
            d.IniciarSesion("admin", "admin123");
            // The supplier is added through the library, so the purchase screen's picker must read
            // it from the device database.
            new clsCatalogos<efProveedores>(App.SessionConexiones, App.SessionModeloSesion).agregar(new efProveedores { NombreEmpresa = "Distribuidora Norte", Telefono = "5550002222" });
            d.Comando("menu menuCompra");
            d.Esperar("== actDocumentos");
            d.Comando("click imageButtonEditarCliente", "click imageButtonBuscarCliente");
            d.Esperar("\"Distribuidora Norte\"");
            d.Comando("row recyclerViewDatos 0");
            Assert.Contains("Distribuidora Norte", d.Esperar("== actDocumentos"));
        }

        [Fact]
        public void SinCajaNoSeCobraYElPublicoEnGeneralPagaCompleto()
        {
            using var d = new Dispositivo();
            d.IniciarSesion();
            d.Comando("menu menuVenta");
            // An unknown barcode adds nothing and only raises a toast.
            Assert.Contains("TOAST: No se encontro este codigo de barras", d.Comando("type busquedaArticulos 999999"));
            d.Comando("type busquedaArticulos 7501000000028");
            d.Esperar("RecyclerView (1 rows)");
            // With no register open, charging is refused before the charge screen opens.
            Assert.Contains("TOAST: Selecciona 'Abrir Caja' en Menu Lateral", d.Comando("click buttonCobrar"));

            d.Comando("back", "menu menuAbrirCaja", "menu menuVenta", "type busquedaArticulos 7501000000028");
            d.Esperar("RecyclerView (1 rows)");
            // 10 in cash against a 32 sale is short, so the charge is refused and actCobros stays
            // open.
            d.Comando("click buttonCobrar", "type textInputEditTextFPEfectivo 10");
            Assert.Contains("TOAST: Este monto no cubre el saldo del documento", d.Comando("click buttonCobroDocumento"));
            Assert.Contains("== actCobros", d.Pantalla);

            // Emptying the cash field drops its amount: the card alone pays.
            d.Comando("type textInputEditTextFPEfectivo", "type textInputEditTextFPTCredito 32", "click buttonCobroDocumento");
            Assert.Equal(1L, Valor(d, "SELECT COUNT(*) FROM S000001documentocobro"));
            Assert.Equal(1L, Valor(d, "SELECT COUNT(*) FROM S000001documentocobro WHERE FormaPago = '04-Tarjeta de Credito' AND Total = 32"));
        }
    }
}
