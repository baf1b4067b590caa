/*
 * Runs the seeded reports through clsReportes against an environment holding a few articles. A
 * report is fetched by Id with consultarReportePorUsuario, configurarCondiciones builds its filter
 * from the search text, and ejecutarReporte returns the rows. The tests then vary the conditions
 * with grouping, ordering, date ranges and field filters, and check the txt export and HTML
 * printing. One test prints a payment ticket from a sale made with clsDocumentos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using libSelvenix;
using Xunit;

namespace libSelvenix.Tests
{
    public class ReportesTests
    {
        [Fact]
        public void UnReporteSembradoDevuelveLasFilasBuscadas()
        {
            using var entorno = new Entorno().ConSucursalYUsuario();
            efArticulos cafe = entorno.Articulo("CAF01", 10m);
            efArticulos pan = entorno.Articulo("PAN01", 2.5m);
            var reportes = new clsReportes<efReportes>(entorno.Conexiones, entorno.Sesion());

            efReportes reporte = reportes.consultarReportePorUsuario("ListadoArticulos");
            // The search text CAF is the only input; the report Id ties the conditions to this
            // report's fields.
            modCondicionesReporte condiciones = reportes.configurarCondiciones("CAF", reporte.Id);
            DataTable filas = reportes.ejecutarReporte(true, reporte, condiciones);

            // Only CAF01 matches CAF; neither PAN01 nor the default article does.
            Assert.Equal(1, filas.Rows.Count);
            Assert.Contains("CAF01", string.Join("|", filas.Rows[0].ItemArray));
            // The two articles and the seeded default article VARIOS.
            Assert.Equal(3, reportes.ejecutarReporte(true, reporte, reportes.configurarCondiciones("", reporte.Id)).Rows.Count);
            // An unknown report Id throws a plain Exception rather than returning null.
            Assert.Throws<Exception>(() => reportes.consultarReportePorUsuario("NoExiste"));
            // A search with the word SELECT in it is a search: the report keeps its SQL.
            Assert.False(reportes.ejecutarReporte(reporte, "CAFE SELECT ", "").Read());
            // The list form of the same search also comes back empty.
            Assert.Empty(reportes.ejecutarReporteLista(reporte, "CAFE SELECT "));
            // A CONVERT form with no SQLite replacement fails instead of hanging.
            var convertir = new efReportes { Id = "Convertir", InstruccionSql = "SELECT CONVERT(INT, Precio1) FROM Tabla.articulos" };
            // Wait(20000) gives the run 20 seconds. A failure inside the task reaches the test
            // wrapped in an AggregateException, while a timeout would only return false and fail
            // the assert.
            Assert.Throws<AggregateException>(() => System.Threading.Tasks.Task.Run(() => reportes.ejecutarReporte(true, convertir, new modCondicionesReporte())).Wait(20000));
            // A price with cents after a whole one keeps its cents.
            Assert.Equal(2.5m, reportes.ejecutarReporteTabla(new List<string> { cafe.Id, pan.Id }, enumDocumento.inventario).Rows[1]["PrecioCapturado"]);

            // Grouped and ordered: the grouping column, then the field with its direction.
            condiciones = reportes.configurarCondiciones("01", reporte.Id);
            // 01 matches CAF01 and PAN01; sorted by Codigo in descending order, PAN01 comes first.
            condiciones.AgruparPor = "a.Estatus";
            condiciones.OrdenarPor = "Codigo";
            condiciones.FormaOrdenar = "DESC";
            Assert.Equal("PAN01", reportes.ejecutarReporte(true, reporte, condiciones).Rows[0]["Codigo"]);

            // A date range and a second condition.
            condiciones = reportes.configurarCondiciones("Articulo PAN01", reporte.Id);
            // IGUAL with no second value, so the row must match the search text Articulo PAN01.
            condiciones.Criterio1 = "IGUAL";
            condiciones.Valor2 = "";
            // Yesterday to tomorrow brackets the articles created today.
            condiciones.FechaInicio = DateTime.Today.AddDays(-1);
            condiciones.FechaFin = DateTime.Today.AddDays(1);
            Assert.Equal("PAN01", Assert.Single(reportes.ejecutarReporte(true, reporte, condiciones).Select())["Codigo"]);
            // A start date alone is the day; a report's own date placeholders take quoted dates.
            condiciones = reportes.configurarCondiciones("Articulo PAN01", reporte.Id);
            condiciones.Criterio1 = "IGUAL";
            condiciones.Valor2 = "";
            condiciones.FechaInicio = pan.FechaCreacion.Date;
            // With MinValue as the end date only the start date is left, and it then stands for
            // that whole day.
            condiciones.FechaFin = DateTime.MinValue;
            Assert.Equal("PAN01", Assert.Single(reportes.ejecutarReporte(true, reporte, condiciones).Select())["Codigo"]);
            // The end date is set again because the report below fills both of its placeholders
            // from the conditions.
            condiciones.FechaFin = DateTime.Today.AddDays(2);
            var fechas = new efReportes { Id = "Fechas", InstruccionSql = "SELECT Codigo FROM Tabla.articulos WHERE Codigo = 'PAN01' AND FechaCreacion BETWEEN [FechaInicio] AND [FechaFin]" };
            Assert.Single(reportes.ejecutarReporte(true, fechas, condiciones).Select());

            // A column the SQL computes keeps its cents after a whole first row (the newest article), in the table and the txt export.
            var articulos = new clsCatalogos<efArticulos>(entorno.Conexiones, entorno.Sesion());
            var inventarios = new clsCatalogos<efArticulosInventario>(entorno.Conexiones, entorno.Sesion());
            // Each article gets a unit cost and a stock of 2: 45.25 x 2 = 90.5, 500.25 x 2 =
            // 1000.5 and 12 x 2 = 24.
            foreach ((efArticulos articulo, decimal costo) in new[] { (cafe, 45.25m), (pan, 500.25m), (entorno.Articulo("TE01", 1m), 12m) })
            {
                articulo.CostoPromedio = costo;
                articulos.editar(articulo);
                // The inventory record is read by the article's own Id.
                efArticulosInventario inventario = inventarios.consultar(articulo.Id);
                inventario.InventarioGeneral = 2;
                inventarios.editar(inventario);
            }
            reporte = reportes.consultarReportePorUsuario("ReporteInventariosInversion");
            condiciones = reportes.configurarCondiciones("", reporte.Id);
            DataTable inversion = reportes.ejecutarReporte(true, reporte, condiciones);
            // The column is named by its SQL expression. The filter drops rows with no stock, such
            // as the default article, and sorting by Codigo gives CAF01, PAN01, TE01.
            Assert.Equal(new object[] { 90.5m, 1000.5m, 24m }, inversion.Select("InventarioGeneral > 0", "Codigo").Select(r => r["InventarioGeneral*CostoPromedio"]));
            // exportar returns the path of the txt it wrote, which is read back whole.
            string txt = File.ReadAllText(reportes.exportar(enumExtensionesArchivo.txt, reporte.Id, reporte, condiciones, false, Path.Combine(entorno.Carpeta, "inversion.txt")));
            Assert.Contains("90.5", txt);
            Assert.Contains("1000.5", txt);

            // Filtered by the article's Id, the inventory and price reports find it; filtered by stock, the list says so.
            foreach ((string idReporte, string idCampo, string valor, int cuantas) in new[] { ("ReporteInventariosInversion", "REIN04", cafe.Id, 1), ("ReporteListaPrecios", "RELP04", cafe.Id, 1), ("ListadoArticulos", "LIA05", "2", 3) })
            {
                // Each tuple holds a report, one of its field Ids, the value to match and the rows
                // expected; LIA05 with 2 matches the three articles stocked with 2 above.
                reporte = reportes.consultarReportePorUsuario(idReporte);
                condiciones = reportes.configurarCondiciones(valor, reporte.Id);
                // The field is picked from the report's own fields by Id and set as the first
                // condition.
                condiciones.Condicion1 = reportes.consultarCampos(reporte.Id).Single(c => c.Id == idCampo);
                condiciones.Criterio1 = "IGUAL";
                condiciones.Valor2 = "";
                Assert.Equal(cuantas, reportes.ejecutarReporte(true, reporte, condiciones).Rows.Count);
            }
            // After the loop the conditions belong to ListadoArticulos, whose filter text names
            // the field and its value.
            Assert.StartsWith("(Existencias: 2)", condiciones.DescripcionFiltro);
        }

        [Fact]
        public void UnReporteSeImprimeEnHtmlConSusFilas()
        {
            using var entorno = new Entorno().ConSucursalYUsuario();
            entorno.Articulo("CAF01", 10m);
            var reportes = new clsReportes<efReportes>(entorno.Conexiones, entorno.Sesion());
            efReportes reporte = reportes.consultarReportePorUsuario("ListadoArticulos");

            // The HTML carries the rows and the branch name, and no @@@ marker is left in it.
            string html = reportes.formatoImpresionHtml(reporte, reportes.configurarCondiciones("CAF", reporte.Id));

            Assert.Contains("<html", html, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("Articulo CAF01", html);
            Assert.Contains("Sucursal Centro", html);
            Assert.DoesNotContain("@@@", html);
            // Grouped, the report's SQL is built twice: for its rows and for its first row.
            modCondicionesReporte agrupadas = reportes.configurarCondiciones("CAF", reporte.Id);
            agrupadas.AgruparPor = "a.Estatus";
            // A freshly read copy of the report is passed for the grouped run.
            Assert.Contains("Articulo CAF01", reportes.formatoImpresionHtml(reportes.consultarReportePorUsuario("ListadoArticulos"), agrupadas));
        }

        [Fact]
        public void ElTicketDeUnCobroMuestraElAbono()
        {
            using var entorno = new Entorno().ConSucursalYUsuario();
            efArticulos cafe = entorno.Articulo("CAF01", 116m);
            var documentos = new clsDocumentos<efDocumento>(entorno.Conexiones, entorno.Sesion());
            modDocumento venta = documentos.inicializarDocumento(enumDocumento.PuntoVenta);
            documentos.insertarDesglose(documentos.articuloSeleccionado(cafe, venta.documento), venta);
            // Paying 50 against 116 leaves part of the sale unpaid; Item2 is the Id of the saved
            // payment.
            string idCobro = documentos.crearPago(venta, "01-Efectivo", 50m, false, 50m, "").Item2;
            var reportes = new clsReportes<efReportes>(entorno.Conexiones, entorno.Sesion());

            efReportes reporte = reportes.consultarReportePorUsuario("ImpresionCobros");
            // condicionesEtiquetas filters the report's c.Id column by the payment Id, and the
            // Ticket format is requested.
            string html = reportes.formatoImpresionHtml(reporte, reportes.condicionesEtiquetas(idCobro, reporte.Id, "c.Id", ""), enumFormatosImpresionDocumentos.Ticket);

            Assert.Contains("Abono 01-Efectivo", html);
            // The ticket shows the payment form, the folio and the 50 paid.
            Assert.Contains("Folio: " + idCobro, html);
            Assert.Contains("50", html);
            // Labels come in one page, and labels that match nothing in none.
            modCondicionesReporte etiquetas = reportes.condicionesEtiquetas(idCobro, reporte.Id, "c.Id", "");
            Assert.NotEmpty(reportes.ejecutarReporte(true, reporte, etiquetas).Select());
            // TotalPaginas is checked after the run: the labels fit in one page.
            Assert.Equal(1, etiquetas.TotalPaginas);
            Assert.Empty(reportes.ejecutarReporte(true, reporte, reportes.condicionesEtiquetas("NoExiste", reporte.Id, "c.Id", "")).Select());

            // The payments list and, once the sale is saved, the accumulated sales take a user filter.
            reporte = reportes.consultarReportePorUsuario("ListadoCobros");
            // The search text Efectivo finds the single payment through its payment form.
            Assert.Equal(idCobro, Assert.Single(reportes.ejecutarReporte(true, reporte, reportes.configurarCondiciones("Efectivo", reporte.Id)).Select())["Id"]);
            documentos.guardarDocumento(venta);
            reporte = reportes.consultarReportePorUsuario("ReporteVentasAcumuladas");
            // Filtered by the cafe's Id, the accumulated sales give one row for that article.
            Assert.Equal(cafe.Id, Assert.Single(reportes.ejecutarReporte(true, reporte, reportes.configurarCondiciones(cafe.Id, reporte.Id)).Select())["IdArticulo"]);
        }
    }
}
