/*
 * Tests the library's mail, PLC and spreadsheet jobs against local files. Each test gets its own
 * folder and points SELVENIX_CARPETA_CORREO and SELVENIX_TABLA_PLC at paths inside it. Incoming
 * mail is written as .eml files under the entrada subfolder and sent mail is read back from
 * enviados. The PLC reads its tags from a name=value text file. The helpers build workbooks with
 * ClosedXML and messages with MimeKit, and the asserts reopen what the library wrote using those
 * same libraries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using libSelvenix;
using MimeKit;
using Xunit;

namespace libSelvenix.Tests
{
    /// <summary>
    /// The library jobs that run through the package stand-ins: Gmail and SES over a mail folder,
    /// the PLC over a tag table, SpreadsheetLight over ClosedXML. The folder and the table are
    /// named by process-wide settings, so every test that needs them is in this one class (its
    /// tests run one after another) and sets them before it starts.
    /// </summary>
    public class PaquetesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the GUID name gives each test a folder of
        /// its own.
        /// </summary>
        private readonly string carpeta = Path.Combine(Path.GetTempPath(), "selvenix-paquetes-" + Guid.NewGuid().ToString("N"));
        private string correo => Path.Combine(carpeta, "correo");
        private string tablaPlc => Path.Combine(carpeta, "tabla-plc.txt");
        /// <summary>
        /// The path ends with the separator because the helpers below join file names to it by
        /// plain concatenation.
        /// </summary>
        private string directorio => carpeta + Path.DirectorySeparatorChar;

        public PaquetesTests()
        {
            // The folder is created first; the mail folder and the tag table are only named here
            // and are created by the tests that need them.
            Directory.CreateDirectory(carpeta);
            Environment.SetEnvironmentVariable("SELVENIX_CARPETA_CORREO", correo);
            Environment.SetEnvironmentVariable("SELVENIX_TABLA_PLC", tablaPlc);
        }

        public void Dispose()
        {
            // Setting a variable to null removes it from the process, so later tests do not
            // inherit this instance's paths.
            Environment.SetEnvironmentVariable("SELVENIX_CARPETA_CORREO", null);
            Environment.SetEnvironmentVariable("SELVENIX_TABLA_PLC", null);
            // Pooled SQLite connections are released before the folder is removed, and any failure
            // of the delete is ignored so cleanup cannot fail a test.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            try { Directory.Delete(carpeta, true); } catch { }
        }

        /// <summary>
        /// The client file and a saved token with a refresh token, where clsGmailExcel looks for
        /// them, so the authorization broker answers from the token and never goes to the network.
        /// </summary>
        private clsGmailExcel gmail(string usuario = "cajero")
        {
            // The client secrets file uses the installed-application layout and is written
            // straight into the directory that clsGmailExcel is given.
            File.WriteAllText(directorio + "clientegmail.json",
                "{\"installed\":{\"client_id\":\"pruebas.apps.googleusercontent.com\",\"client_secret\":\"secreto-de-pruebas\"," +
                "\"auth_uri\":\"http://127.0.0.1:9/auth\",\"token_uri\":\"http://127.0.0.1:9/token\",\"redirect_uris\":[\"http://127.0.0.1\"]}}");
            // The token store is a folder named tokengmail.json inside the user's own subfolder.
            string almacen = directorio + usuario + "\\" + "tokengmail.json";
            Directory.CreateDirectory(almacen);
            // FileDataStore keeps each entry in a file named by the type's full name and the key,
            // here user. The refresh token and a fresh IssuedUtc with 3600 seconds to run let the
            // token answer without a network round trip.
            File.WriteAllText(Path.Combine(almacen, "Google.Apis.Auth.OAuth2.Responses.TokenResponse-user"),
                "{\"access_token\":\"acceso-de-pruebas\",\"token_type\":\"Bearer\",\"expires_in\":3600,\"refresh_token\":\"renovacion-de-pruebas\"," +
                "\"IssuedUtc\":\"" + DateTime.UtcNow.ToString("o") + "\"}");
            return new clsGmailExcel(usuario, directorio);
        }

        /// <summary>
        /// Each row of values becomes 1-based cells on a single Cotizacion sheet, and the whole
        /// .xlsx is returned as bytes. FromObject keeps numbers as numbers, so the reader sees 2
        /// and 10.5 rather than text.
        /// </summary>
        private static byte[] libro(params object[][] filas)
        {
            using var libro = new XLWorkbook();
            IXLWorksheet hoja = libro.AddWorksheet("Cotizacion");
            for (int f = 0; f < filas.Length; f++)
                for (int c = 0; c < filas[f].Length; c++)
                    hoja.Cell(f + 1, c + 1).Value = XLCellValue.FromObject(filas[f][c]);
            using var flujo = new MemoryStream();
            libro.SaveAs(flujo);
            return flujo.ToArray();
        }

        /// <summary>
        /// Builds one incoming message with the workbook attached as the subject plus .xlsx, and
        /// saves it as id.eml under entrada; the id keeps file names apart when a test drops
        /// several messages.
        /// </summary>
        private void recibir(string id, string asunto, byte[] xlsx)
        {
            var mensaje = new MimeMessage();
            mensaje.From.Add(MailboxAddress.Parse("Proveedor Uno <proveedor@correo.example>"));
            mensaje.To.Add(MailboxAddress.Parse("compras@correo.example"));
            mensaje.Subject = asunto;
            var cuerpo = new BodyBuilder { TextBody = "Adjunto la cotizacion." };
            cuerpo.Attachments.Add(asunto + ".xlsx", xlsx);
            mensaje.Body = cuerpo.ToMessageBody();
            Directory.CreateDirectory(Path.Combine(correo, "entrada"));
            mensaje.WriteTo(Path.Combine(correo, "entrada", id + ".eml"));
        }

        /// <summary>
        /// A missing folder counts as nothing sent, so Assert.Empty works before any send has
        /// created the folder.
        /// </summary>
        private string[] enviados() => Directory.Exists(Path.Combine(correo, "enviados")) ? Directory.GetFiles(Path.Combine(correo, "enviados"), "*.eml") : new string[0];

        [Fact]
        public void GmailLeeLaCotizacionDeUnCorreoNoLeidoYLoMarcaLeido()
        {
            recibir("m1", "Cotizacion", libro(new object[] { "IdArticulo", "CantidadCapturada", "PrecioCapturado" }, new object[] { "CAF01", 2, 10.5 }));
            clsGmailExcel gmail = this.gmail();

            // The three calls share one list: download fills it, the Excel read adds the copied
            // text, and marking uses the same entries.
            List<modCorreoLeido> correos = gmail.descargarCorreos("Cotizacion");
            gmail.leerArchivoExcelAdjunto(correos);
            gmail.marcarMensajesLeidos(correos);

            modCorreoLeido leido = Assert.Single(correos);
            Assert.Equal("proveedor@correo.example", leido.CorreoEmisor);
            Assert.Equal("Cotizacion", leido.NombreArchivo);
            // Each row becomes tab-separated cells closed by \r; the three filled columns are
            // followed by two empty cells, and 10.5 keeps its decimal point.
            Assert.Equal("IdArticulo\tCantidadCapturada\tPrecioCapturado\t\t\rCAF01\t2\t10.5\t\t\r", leido.textoCopiado);
            // Once read it is no longer offered.
            Exception sinCorreos = Assert.Throws<Exception>(() => gmail.descargarCorreos("Cotizacion"));
            // With no unread match left, descargarCorreos throws rather than returning an empty
            // list.
            Assert.Contains("No hay mensajes", sinCorreos.Message);
        }

        [Fact]
        public void GmailEnviaUnReporteComoAdjuntoXlsx()
        {
            using var entorno = new Entorno().ConSucursalYUsuario();
            entorno.Articulo("CAF01", 10m);
            entorno.Articulo("PAN01", 2m);
            // Called only for its files: the client and token files land in directorio, the same
            // folder passed to enviarExcelPorCorreo below.
            gmail();
            var reportes = new clsReportes<efReportes>(entorno.Conexiones, entorno.Sesion());
            var mail = new modCorreoElectronico { Para = "gerente@correo.example;compras@correo.example", Asunto = "Listado de articulos", Cuerpo = "<p>Adjunto</p>" };

            // The report runs with the search text CAF, and that same text names the attachment,
            // as the CAF.xlsx check shows.
            Assert.True(reportes.enviarExcelPorCorreo(mail, "ListadoArticulos", "CAF", directorio));

            MimeMessage enviado = MimeMessage.Load(Assert.Single(enviados()));
            Assert.Equal("Listado de articulos", enviado.Subject);
            // The semicolon-separated Para list becomes blind-copy recipients, kept in the order
            // given.
            Assert.Equal(new[] { "gerente@correo.example", "compras@correo.example" }, enviado.Bcc.Mailboxes.Select(m => m.Address));
            MimePart adjunto = Assert.Single(enviado.Attachments.OfType<MimePart>());
            Assert.Equal("CAF.xlsx", adjunto.FileName);
            using var datos = new MemoryStream();
            adjunto.Content.DecodeTo(datos);
            datos.Position = 0;
            using var libro = new XLWorkbook(datos);
            IXLWorksheet hoja = libro.Worksheet(1);
            Assert.Equal("Codigo", hoja.Cell("B1").GetString());
            Assert.Equal("CAF01", hoja.Cell("B2").GetString());
            // Only CAF01 matches CAF, so the sheet holds the header in row 1, one data row, and
            // nothing in row 3.
            Assert.True(hoja.Cell("B3").IsEmpty());
        }

        [Fact]
        public void PlcLeeUnaEtiquetaDeCadaTipo()
        {
            // One name=value per line; the line starting with # must not disturb the tags that
            // follow it.
            File.WriteAllLines(tablaPlc, new[]
            {
                "# etiquetas de la bascula",
                "Nivel=200", "Contador=123456", "Temperatura=21.5", "Puerta=true",
                "Piezas=-5", "Alarma=-3", "Energia=-5", "Lote=\"L-2026\""
            });
            var plc = new modConexionPlc { Ip = "127.0.0.1", Path = "1,0", TimeOut = 10 };
            // Only the Valor of the returned tag is compared.
            string leer(string nombre, string tipo) => clsPlcLogix.leerEtiqueta(plc, new modEtiquetaPlc { Nombre = nombre, Tipo = tipo }).Valor;

            Assert.Equal("200", leer("Nivel", "Int8"));
            Assert.Equal("123456", leer("Contador", "Int32"));
            // The expected text is 21.5f formatted in the current culture, so the check holds
            // whatever the decimal separator is.
            Assert.Equal(21.5f.ToString(), leer("Temperatura", "Float32"));
            // A true boolean reads back as 1.
            Assert.Equal("1", leer("Puerta", "Bool"));
            Assert.Equal("-5", leer("Piezas", "DINT"));
            Assert.Equal("-3", leer("Alarma", "SINT"));
            Assert.Equal("-5", leer("Energia", "LINT"));
            // The quotes around the text value are not part of the value read.
            Assert.Equal("L-2026", leer("Lote", "STRING"));
        }

        [Fact]
        public void ReporteSeExportaAXlsxConSusFilas()
        {
            using var entorno = new Entorno().ConSucursalYUsuario();
            entorno.Articulo("CAF01", 10m);
            entorno.Articulo("PAN01", 2.5m);
            var reportes = new clsReportes<efReportes>(entorno.Conexiones, entorno.Sesion());
            efReportes reporte = reportes.consultarReportePorUsuario("ListadoArticulos");

            // The xlsx is written under a subfolder of the environment folder, and the returned
            // path is the one opened below.
            string ruta = reportes.exportarReporteExcel(reporte, reportes.configurarCondiciones("PAN", reporte.Id), Path.Combine(entorno.Carpeta, "exportes", "articulos.xlsx"));

            using var libro = new XLWorkbook(ruta);
            IXLWorksheet hoja = libro.Worksheet(1);
            // The header row carries the report's five columns in order; E2 is read back as the
            // number 2.5.
            Assert.Equal(new[] { "Id", "Codigo", "Descripcion", "Existencias", "Precio1" }, Enumerable.Range(1, 5).Select(c => hoja.Cell(1, c).GetString()));
            Assert.Equal("PAN01", hoja.Cell("B2").GetString());
            Assert.Equal("Articulo PAN01", hoja.Cell("C2").GetString());
            Assert.Equal(2.5, hoja.Cell("E2").GetDouble());
            Assert.True(hoja.Cell("B3").IsEmpty());
            // The exported range has an autofilter set.
            Assert.NotNull(hoja.AutoFilter.Range);
        }

        [Fact]
        public void PlcRechazaEtiquetasQueNoPuedeLeer()
        {
            File.WriteAllLines(tablaPlc, new[] { "Contador=abc" });
            var plc = new modConexionPlc { Ip = "127.0.0.1", Path = "1,0", TimeOut = 10 };

            // A tag absent from the table fails at setup, before any value is read.
            Exception faltante = Assert.Throws<Exception>(() => clsPlcLogix.leerEtiqueta(plc, new modEtiquetaPlc { Nombre = "NoExiste", Tipo = "Int32" }));
            Assert.Contains("Error al configurar 'NoExiste'", faltante.Message);
            // Contador exists, but abc does not parse as a Float32, so the failure comes from the
            // read itself.
            Exception invalida = Assert.Throws<Exception>(() => clsPlcLogix.leerEtiqueta(plc, new modEtiquetaPlc { Nombre = "Contador", Tipo = "Float32" }));
            Assert.Contains("Error de lectura 'Contador'", invalida.Message);
            File.Delete(tablaPlc);
            // With the table file gone, reading a tag that was present before also raises a plain
            // Exception.
            Assert.Throws<Exception>(() => clsPlcLogix.leerEtiqueta(plc, new modEtiquetaPlc { Nombre = "Contador", Tipo = "Int32" }));
        }

        [Fact]
        public void GmailRechazaCorreosSinDestinatarioYMarcaLeidaUnaCotizacionSinArticulos()
        {
            clsGmailExcel gmail = this.gmail();
            // A message with no recipient throws and leaves enviados empty.
            Assert.ThrowsAny<Exception>(() => gmail.enviarCorreo(new modCorreoElectronico { Para = "", Asunto = "Sin destinatario" }));
            Assert.Empty(enviados());

            // The headers Articulo and Cantidad replace the IdArticulo, CantidadCapturada and
            // PrecioCapturado columns of the first Gmail test.
            recibir("m2", "Cotizacion", libro(new object[] { "Articulo", "Cantidad" }, new object[] { "CAF01", 2 }));
            List<modCorreoLeido> correos = gmail.descargarCorreos("Cotizacion");
            gmail.leerArchivoExcelAdjunto(correos);

            Assert.Contains("no contiene articulos cotizados", Assert.Single(correos).Observaciones);
            Assert.Equal(string.Empty, correos[0].textoCopiado);
            // marcarMensajesLeidos is never called here, yet the quote is not offered again, so
            // reading one with no articles marks it read by itself.
            Assert.Throws<Exception>(() => gmail.descargarCorreos("Cotizacion"));
        }
    }
}
