/*
 * Checks clsExportarPolizas. Documents are stored through clsAD and filtered to a date range. They
 * are turned into accounting entry tables for the diary, income and expense files, and each file
 * is sent through enviarPoliza, which writes .eml files under the folder named by
 * SELVENIX_CARPETA_CORREO. The sent messages are loaded with MimeKit, and their polizas.zip
 * attachment is decoded as UTF-8 text to see which folios it holds. A second test checks that a
 * known company is accepted and an unknown id throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;
using libSelvenix;
using MimeKit;
using Xunit;

namespace ServiciosExternos.Tests
{
    public class pruebasPolizas : clsEntornoPrueba
    {
        /// <summary>
        /// hasta is a midnight, so delRango compares against the following day to include the whole
        /// last day.
        /// </summary>
        private static readonly DateTime desde = new DateTime(2026, 1, 1), hasta = new DateTime(2026, 1, 31);

        /// <summary>
        /// Builds one table in the entry layout: for each document, a charge row (TipoMovto "0") on
        /// cuentaCargo and a credit row ("1") on cuentaAbono, both for the document total. Two
        /// documents therefore give four rows. The Guid column carries the document Id, and totals
        /// use the invariant culture so decimals always use a dot.
        /// </summary>
        private static DataTable tablaPoliza(IEnumerable<efDocumento> documentos, string tipoPoliza, string cuentaCargo, string cuentaAbono)
        {
            DataTable tabla = new DataTable();
            foreach (string columna in "poliza Fecha TipoPol Folio Clase IdDiario Concepto SistOrig Impresa Ajuste Guid movtopoliza IdCuenta Referencia TipoMovto Importe ImporteME ConceptoM IdSegNeg".Split(' '))
                tabla.Columns.Add(columna);
            foreach (efDocumento d in documentos)
                foreach (string[] movimiento in new[] { new[] { cuentaCargo, "0" }, new[] { cuentaAbono, "1" } })
                    tabla.Rows.Add("P", d.FechaDocumento.ToString("yyyyMMdd"), tipoPoliza, d.Folio, "1", "0", "Documento " + d.Folio, "11", "0", "0", d.Id,
                        "M", movimiento[0], d.Folio, movimiento[1], d.Total.ToString(CultureInfo.InvariantCulture), "0", "", "0");
            return tabla;
        }

        /// <summary>
        /// Stores the given documents through clsAD on the branch connection, reads every stored
        /// one back, keeps those inside the range and sorts them by folio. V0002 at 18:00 on the
        /// last day stays, since it is before hasta plus one day; V0003 on the next day and K0002
        /// on the day before the range are dropped.
        /// </summary>
        private List<T> delRango<T>(params (string folio, DateTime fecha, decimal total)[] documentos) where T : efDocumento, new()
        {
            clsAD<T> datos = new clsAD<T>(cadenaSucursal, sesion(), false);
            datos.agregar(documentos.Select(d => new T { Id = d.folio, Folio = d.folio, FechaDocumento = d.fecha, Total = d.total }).ToList());
            return datos.consultar().Where(d => d.FechaDocumento >= desde && d.FechaDocumento < hasta.AddDays(1)).OrderBy(d => d.Folio).ToList();
        }

        [Fact]
        public void PolizasDelRangoSeEscribenYSeEnvianALaCarpetaDeCorreo()
        {
            string correo = Path.Combine(carpeta, "correo");
            // Set before clsExportarPolizas is built; the variable is process-wide.
            Environment.SetEnvironmentVariable("SELVENIX_CARPETA_CORREO", correo);
            string directorio = carpeta + Path.DirectorySeparatorChar;
            // The user already gave the mail account its consent: a stored token, so no browser flow starts.
            new FileDataStore(directorio + "contador" + "\\" + "tokengmail.json", true)
                .StoreAsync("user", new TokenResponse { AccessToken = "local", RefreshToken = "local", ExpiresInSeconds = 3600, IssuedUtc = DateTime.UtcNow }).Wait();

            List<efDocumentoVenta> ventas = delRango<efDocumentoVenta>(("V0001", new DateTime(2026, 1, 10), 116m), ("V0002", new DateTime(2026, 1, 31, 18, 0, 0), 58m), ("V0003", new DateTime(2026, 2, 1), 99m));
            List<efDocumentoCobro> cobros = delRango<efDocumentoCobro>(("C0001", new DateTime(2026, 1, 12), 116m));
            List<efDocumentoCompra> compras = delRango<efDocumentoCompra>(("K0001", new DateTime(2026, 1, 15), 300m), ("K0002", new DateTime(2025, 12, 31), 10m));
            List<efDocumentoPago> pagos = delRango<efDocumentoPago>(("G0001", new DateTime(2026, 1, 16), 300m));

            // The session user here, contador, is the same user segment used in the token store
            // path above.
            clsExportarPolizas polizas = new clsExportarPolizas(conexiones(idEmpresa: ""), new modSesion { Usuario = "contador", IdSucursal = "000001" }, directorio);
            // Diary from sales; income from sales plus collections; expense from purchases plus
            // payments. Each call returns one file as a MemoryStream.
            MemoryStream[] archivos =
            {
                polizas.polizaDiario(tablaPoliza(ventas, "3", "4010", "1150")),
                polizas.polizaIngreso(tablaPoliza(ventas, "1", "1020", "4010"), tablaPoliza(cobros, "1", "1020", "1150")),
                polizas.polizaEgreso(tablaPoliza(compras, "2", "5010", "1020"), tablaPoliza(pagos, "2", "2010", "1020"))
            };
            // The two addresses are joined by a semicolon and are expected back as the Bcc list of
            // each message.
            foreach (MemoryStream archivo in archivos)
                polizas.enviarPoliza("contabilidad@correo.test;auditor@correo.test", archivo);

            List<MimeMessage> enviados = Directory.GetFiles(Path.Combine(correo, "enviados"), "*.eml").Select(f => MimeMessage.Load(f)).ToList();
            List<string> textos = enviados.Select(m =>
            {
                MimePart adjunto = (MimePart)m.Attachments.Single();
                Assert.Equal("polizas.zip", adjunto.FileName);
                Assert.Equal(new[] { "contabilidad@correo.test", "auditor@correo.test" }, m.Bcc.Mailboxes.Select(b => b.Address));
                using (MemoryStream contenido = new MemoryStream())
                {
                    adjunto.Content.DecodeTo(contenido);
                    // The byte-order mark is trimmed so the StartsWith match on the first header
                    // works.
                    return System.Text.Encoding.UTF8.GetString(contenido.ToArray()).TrimStart('\uFEFF');
                }
            }).ToList();

            Assert.Equal(3, enviados.Count);
            // One header per folio plus its two movements; documents outside the range are left out.
            string diario = textos.Single(t => t.StartsWith("P  20260110    3"));
            // Two sales in range, each a header and two movements: 2 × 3 = 6 lines.
            Assert.Equal(6, diario.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
            Assert.Contains("V0002", diario);
            Assert.DoesNotContain(textos, t => t.Contains("V0003") || t.Contains("K0002"));
            // The income file is the only one that holds both the collection and the sale it pays.
            Assert.Single(textos, t => t.Contains("C0001") && t.Contains("V0001"));
            Assert.Single(textos, t => t.Contains("G0001") && t.Contains("K0001"));
        }

        [Fact]
        public void LaConexionDeLaEmpresaSeBuscaEnCuentasYUnaEmpresaDesconocidaSeRechaza()
        {
            agregarEmpresa("000001", "empresa@correo.test");
            string servidorEmpresa = "Data Source=servidor-empresa;Initial Catalog=empresa";

            // Succeeds because company 000001 was registered above; the same call with 000099
            // throws.
            new clsExportarPolizas(conexiones(servidorEmpresa), sesion(), carpeta);
            Exception ex = Assert.Throws<Exception>(() => new clsExportarPolizas(conexiones(servidorEmpresa, "000099"), sesion(), carpeta));

            Assert.Equal("No se encontro el registro en la tabla empresas: 000099", ex.Message);
        }
    }
}
