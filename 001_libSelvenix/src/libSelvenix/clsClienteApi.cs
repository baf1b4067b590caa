/*
 * Wraps a remote HTTP API behind typed calls: each public method builds a route under one base URL
 * and serializes any argument to JSON with Newtonsoft.Json. The base URL is picked at random from
 * the given list at construction. Every call except obtenerToken goes through consumirApi, which
 * posts with a bearer token via consumirApiPoint and returns the response body as text. Callers
 * then use that text as is, or deserialize it into List<T>, sync or document models, or a DataSet
 * read through a DataTable or DataTableReader. Every request blocks, since each async call is
 * finished through .Result, and a non-success status becomes an exception whose message is built
 * by mensajeError.
 */
using libSelvenix;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;

namespace libSelvenix
{
    /// <summary>
    /// T is the row type only for the methods that return or send List&lt;T&gt;; methods that work
    /// with modFechasSincronizacion, modDocumento, DataTable or plain text ignore it.
    /// </summary>
    public class clsClienteApi<T> : clsClienteApi_Interfaz<T> where T : class
    {
        /// <summary>
        /// Chosen once in the constructor and reused by every request, so all calls from one
        /// instance go to the same server.
        /// </summary>
        private readonly string urlAPI;

        /// <summary>
        /// A null list throws when Count is read; an empty list makes Random.Next(0) return 0 and
        /// the indexer then throws ArgumentOutOfRangeException.
        /// </summary>
        public clsClienteApi(List<string> urlsAPI)
        {
            urlAPI = urlAleatoria(urlsAPI);
        }

        #region Implementaciones de Interfaz
        #region Usuarios

        /// <summary>
        /// The credentials travel in the query string, while the form body carries only one empty
        /// pair; the response text, with quotes stripped, is what the method returns.
        /// </summary>
        public string obtenerToken(string usuario, string contrasena, string numeroLicencia = "")
        {
            // Lower-cased and trimmed before encoding, so " USER " and "user" send the same value;
            // the password is not trimmed, so its surrounding spaces are kept.
            usuario = usuario.ToLower().Trim();
            var cliente = new HttpClient();
            // UrlEncode escapes characters such as & and = so a password containing them cannot
            // split the query string into extra parameters.
            contrasena = HttpUtility.UrlEncode(contrasena);
            usuario = HttpUtility.UrlEncode(usuario);
            var url = string.Format("{0}/token?nombreUsuario={1}&contrasena={2}&numeroLicencia={3}", urlAPI, usuario, contrasena, numeroLicencia);
            var datos = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("", ""),
            });

            // .Result blocks the calling thread until the response arrives; this client keeps the
            // default HttpClient timeout of 100 seconds, not the 200 seconds set in
            // consumirApiPoint.
            HttpResponseMessage respuesta = cliente.PostAsync(url, datos).Result;

            // EnsureSuccessStatusCode throws on any non-2xx status; the catch replaces that
            // exception with one whose message comes from the server's error body via
            // mensajeError.
            try
            {
                respuesta.EnsureSuccessStatusCode();
            }
            catch
            {
                throw new Exception(mensajeError(respuesta));
            }
            var respuestaContenido = respuesta.Content.ReadAsStringAsync().Result;
            // Removes every double quote, so a JSON string reply such as "abc" comes back as abc.
            return respuestaContenido.Replace("\"", "");
        }

        /// <summary>
        /// Both passwords are URL-encoded into the query string and the request is posted with the
        /// caller's token and the empty form body; the reply text is returned unparsed.
        /// </summary>
        public string cambiarContrasena(string token, string contrasenaAnterior, string contrasenaActual)
        {
            contrasenaAnterior = HttpUtility.UrlEncode(contrasenaAnterior);
            contrasenaActual = HttpUtility.UrlEncode(contrasenaActual);
            var rutaApi = string.Format("{0}/cambiarcontrasena?contrasenaAnterior={1}&contrasenaActual={2}", urlAPI, contrasenaAnterior, contrasenaActual);
            var datos = consumirApi(token, rutaApi);
            return datos;
        }

        /// <summary>
        /// Same pattern as cambiarContrasena but aimed at another user by id; the value passed as
        /// contrasenaActual is sent under the contrasenaNueva parameter.
        /// </summary>
        public string forzarCambioContrasena(string token, string idUsuario, string contrasenaActual)
        {
            contrasenaActual = HttpUtility.UrlEncode(contrasenaActual);
            idUsuario = HttpUtility.UrlEncode(idUsuario);
            var rutaApi = string.Format("{0}/forzarcambiocontrasena?idUsuarioModificar={1}&contrasenaNueva={2}", urlAPI, idUsuario, contrasenaActual);
            var datos = consumirApi(token, rutaApi);
            return datos;
        }
        #endregion

        #region Obtener Datos
        /// <summary>
        /// Sends the SQL text URL-encoded in the query string and returns the JSON reply as is;
        /// descargarReader and descargarLista post to the same route and parse the reply.
        /// </summary>
        public string descargarSerializado(string token, string instruccionSql)
        {
            var rutaApi = string.Format("{0}/descargar?instruccionSql={1}", urlAPI, HttpUtility.UrlEncode(instruccionSql));
            var datos = consumirApi(token, rutaApi);
            return datos;
        }

        /// <summary>
        /// Turns the JSON array reply into a single-table DataSet by wrapping it in an object whose
        /// one property name becomes the table name.
        /// </summary>
        public DbDataReader descargarReader(string token, string instruccionSql)
        {
            var rutaApi = string.Format("{0}/descargar?instruccionSql={1}", urlAPI, HttpUtility.UrlEncode(instruccionSql));
            string datos = consumirApi(token, rutaApi);
            // An empty JSON array is raised as an exception instead of returning an empty reader,
            // so callers must catch it for no-row results.
            if (datos == "[]")
                throw new Exception("No existe información con esos filtros");
            // The helper's result only names the table; when it is empty the wrapper uses Datos so
            // the JSON key is never empty.
            string campo = clsHelpers.SubstringContenidoEntre(instruccionSql, "FROM ", " ");
            if (campo == "")
                campo = "Datos";
            // With campo Clientes and a reply of [{"Id":1}] this builds {"Clientes":[{"Id":1}]},
            // which the DataSet converter reads as one table named Clientes.
            datos = "{\"" + campo + "\":" + datos + "}";
            DataSet ds = JsonConvert.DeserializeObject<DataSet>(datos);
            // Only the first table is read, and the reader runs over an in-memory DataTable rather
            // than a database connection.
            return new DataTableReader(ds.Tables[0]);
        }

        /// <summary>
        /// Deserializes straight into List&lt;T&gt;, skipping JSON nulls so properties of T keep
        /// their initialized values when the server sends null.
        /// </summary>
        public List<T> descargarLista(string token, string instruccionSql)
        {
            var rutaApi = string.Format("{0}/descargar?instruccionSql={1}", urlAPI, HttpUtility.UrlEncode(instruccionSql));
            string datos = consumirApi(token, rutaApi);
            if (datos == "[]")
                throw new Exception("No existe información con esos filtros");
            var listaDatos = JsonConvert.DeserializeObject<List<T>>(datos, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return listaDatos;
        }

        /// <summary>
        /// Sending a non-empty JSON body makes consumirApiPoint post application/json instead of
        /// the empty form; unlike descargarLista, an empty array yields an empty list rather than
        /// an exception.
        /// </summary>
        public List<T> obtenerActualizados(string token, modFechasSincronizacion datos)
        {
            var rutaApi = string.Format("{0}/descargaractualizados", urlAPI);
            var modFechasSincronizacionSerializado = JsonConvert.SerializeObject(datos);

            var datosSerializados = consumirApi(token, rutaApi, modFechasSincronizacionSerializado);
            var listaDatos = JsonConvert.DeserializeObject<List<T>>(datosSerializados, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return listaDatos;
        }
        /// <summary>
        /// Same flow as obtenerActualizados, posting the dates to the modified-records route.
        /// </summary>
        public List<T> obtenerModificados(string token, modFechasSincronizacion datos)
        {
            var rutaApi = string.Format("{0}/descargarmodificados", urlAPI);
            var modFechasSincronizacionSerializado = JsonConvert.SerializeObject(datos);

            var datosSerializados = consumirApi(token, rutaApi, modFechasSincronizacionSerializado);
            var listaDatos = JsonConvert.DeserializeObject<List<T>>(datosSerializados, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return listaDatos;
        }

        /// <summary>
        /// Posts the whole list of sync markers and parses the reply into the same model type,
        /// independent of T.
        /// </summary>
        public List<modFechasSincronizacion> obtenerTablasActualizadas(string token, List<modFechasSincronizacion> datos)
        {
            var rutaApi = string.Format("{0}/descargartablasactualizadas", urlAPI);
            var modFechasSincronizacionListaSerializado = JsonConvert.SerializeObject(datos);

            var datosSerializados = consumirApi(token, rutaApi, modFechasSincronizacionListaSerializado);
            List<modFechasSincronizacion> listaDatos = JsonConvert.DeserializeObject<List<modFechasSincronizacion>>(datosSerializados, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return listaDatos;
        }

        /// <summary>
        /// Same flow as obtenerTablasActualizadas against the documents route, returning
        /// modFechasSincronizacion items with nulls ignored.
        /// </summary>
        public List<modFechasSincronizacion> obtenerTablasDocumentosModificados(string token, List<modFechasSincronizacion> datos)
        {
            var rutaApi = string.Format("{0}/descargartablasdocumentosmodificados", urlAPI);
            var modFechasSincronizacionListaSerializado = JsonConvert.SerializeObject(datos);

            var datosSerializados = consumirApi(token, rutaApi, modFechasSincronizacionListaSerializado);
            List<modFechasSincronizacion> listaDatos = JsonConvert.DeserializeObject<List<modFechasSincronizacion>>(datosSerializados, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return listaDatos;
        }

        /// <summary>
        /// The condition model is the JSON body; the reply is parsed into List&lt;T&gt; with JSON
        /// nulls skipped.
        /// </summary>
        public List<T> descargarCatalogo(string token, modCondicionesSincronizacion datos)
        {
            var rutaApi = string.Format("{0}/descargarcatalogo", urlAPI);
            var modCondicionesSincronizacionSerializado = JsonConvert.SerializeObject(datos);

            var datosSerializados = consumirApi(token, rutaApi, modCondicionesSincronizacionSerializado);
            List<T> listaDatos = JsonConvert.DeserializeObject<List<T>>(datosSerializados, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return listaDatos;
        }


        /// <summary>
        /// idTerminal goes into the query string as given, without URL encoding, and the request
        /// body is the empty form.
        /// </summary>
        public List<T> obtenerUltimosDesgloses(string token, string idTerminal)
        {
            var rutaApi = string.Format("{0}/descargarultimosdesgloses?idTerminal={1}", urlAPI, idTerminal);

            string datosSerializados = consumirApi(token, rutaApi);

            List<T> listaDatos = JsonConvert.DeserializeObject<List<T>>(datosSerializados, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return listaDatos;
        }

        /// <summary>
        /// Same flow as obtenerUltimosDesgloses against the documents route.
        /// </summary>
        public List<T> obtenerUltimosDocumentos(string token, string idTerminal)
        {
            var rutaApi = string.Format("{0}/descargarultimosdocumentos?idTerminal={1}", urlAPI, idTerminal);

            string datosSerializados = consumirApi(token, rutaApi);

            List<T> listaDatos = JsonConvert.DeserializeObject<List<T>>(datosSerializados, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return listaDatos;
        }

        #endregion

        #region Reportes
        /// <summary>
        /// The report definition and its conditions are bundled into one modReporteador body; the
        /// four report methods share the ejecutarreporte route and differ only in how they shape
        /// the reply. Here the elements come back as Json.NET tokens such as JObject, not typed
        /// rows.
        /// </summary>
        public IEnumerable<object> ejecutarReporte(string token, efReportes reporte, modCondicionesReporte condiciones)
        {
            var rutaApi = string.Format("{0}/ejecutarreporte", urlAPI);
            modReporteador modReporteador = new modReporteador() { Reporte = reporte, Condiciones = condiciones };
            var modReporteadorSerializado = JsonConvert.SerializeObject(modReporteador);

            var datos = consumirApi(token, rutaApi, modReporteadorSerializado);
            var datosDeserializados = JsonConvert.DeserializeObject<IEnumerable<object>>(datos);
            return datosDeserializados;
        }

        public DataTable ejecutarReporteTabla(string token, efReportes reporte, modCondicionesReporte condiciones)
        {
            var rutaApi = string.Format("{0}/ejecutarreporte", urlAPI);
            modReporteador modReporteador = new modReporteador() { Reporte = reporte, Condiciones = condiciones };
            var modReporteadorSerializado = JsonConvert.SerializeObject(modReporteador);

            var datos = consumirApi(token, rutaApi, modReporteadorSerializado);
            // Wraps the rows under the report Id so it becomes the DataSet table name; an Id of R1
            // gives {"R1":[...]}.
            datos = "{\"" + reporte.Id + "\":" + datos + "}";
            // When the report SQL contains LEFT, each ":{}" in the text becomes ":\"\"", turning
            // empty-object values into empty strings before the DataSet is built. The check is a
            // plain substring test on the SQL text.
            if (reporte.InstruccionSql.Contains("LEFT"))
                datos = datos.Replace("\":{}", "\":\"\"");
            DataSet ds = JsonConvert.DeserializeObject<DataSet>(datos);
            return ds.Tables[0];
        }

        /// <summary>
        /// Returns two readers over the same result: one over every row and one over a separate
        /// table holding only the first row.
        /// </summary>
        public modDatosReporteWeb ejecutarReporteWeb(string token, efReportes reporte, modCondicionesReporte condiciones)
        {
            var rutaApi = string.Format("{0}/ejecutarreporte", urlAPI);
            modReporteador modReporteador = new modReporteador() { Reporte = reporte, Condiciones = condiciones };
            var modReporteadorSerializado = JsonConvert.SerializeObject(modReporteador);

            var datos = consumirApi(token, rutaApi, modReporteadorSerializado);
            // Checked before Rows[0] is read below, so an empty result gives a clear message.
            if (datos == "[]")
                throw new Exception("No existe información con esos filtros");
            datos = "{\"" + reporte.Id + "\":" + datos + "}";
            DataSet ds = JsonConvert.DeserializeObject<DataSet>(datos);
            // Clone copies the schema without rows, and ImportRow then copies row 0 into it, so
            // dtImporte is independent of the full table.
            DataTable dtImporte = ds.Tables[0].Clone();
            dtImporte.ImportRow(ds.Tables[0].Rows[0]);
            modDatosReporteWeb datosReporte = new modDatosReporteWeb();
            datosReporte.datosDesglose = new DataTableReader(ds.Tables[0]);
            datosReporte.datosPrimeraFila = new DataTableReader(dtImporte);
            return datosReporte;
        }

        /// <summary>
        /// Returns the unparsed reply text of the report route, leaving parsing to the caller.
        /// </summary>
        public string ejecutarReporteDbDataReader(string token, efReportes reporte, modCondicionesReporte condiciones)
        {
            var rutaApi = string.Format("{0}/ejecutarreporte", urlAPI);
            modReporteador modReporteador = new modReporteador() { Reporte = reporte, Condiciones = condiciones };
            var modReporteadorSerializado = JsonConvert.SerializeObject(modReporteador);

            var datos = consumirApi(token, rutaApi, modReporteadorSerializado);
            return datos;
        }
        #endregion

        #region Registrar Datos
        /// <summary>
        /// Posts the new-company model as JSON and passes the server's reply back unparsed;
        /// registrarUsuario and registrarTerminal follow the same pattern with an extra id in the
        /// query string.
        /// </summary>
        public string registrarEmpresa(string token, modRegistroEmpresaNueva datos)
        {
            var rutaApi = string.Format("{0}/agregarempresa", urlAPI);
            var condicionesSerializado = JsonConvert.SerializeObject(datos);

            var datosSerializados = consumirApi(token, rutaApi, condicionesSerializado);
            return datosSerializados;
        }

        public string registrarUsuario(string token, string idSucursal, efUsuarios datos)
        {
            var rutaApi = string.Format("{0}/agregarusuario?idSucursal={1}", urlAPI, idSucursal);
            var condicionesSerializado = JsonConvert.SerializeObject(datos);

            var datosSerializados = consumirApi(token, rutaApi, condicionesSerializado);
            return datosSerializados;
        }

        public string registrarTerminal(string token, string idEmpresa, efTerminales datos)
        {
            var rutaApi = string.Format("{0}/agregarterminal?idEmpresa={1}", urlAPI, idEmpresa);
            var condicionesSerializado = JsonConvert.SerializeObject(datos);

            var datosSerializados = consumirApi(token, rutaApi, condicionesSerializado);
            return datosSerializados;
        }
        #endregion

        #region Enviar Datos
        /// <summary>
        /// Two tokens are involved: token authenticates this request in the Authorization header,
        /// while tokenEmpresa travels as the token query parameter.
        /// </summary>
        public string descargarDesdeEmpresa(string token, string tokenEmpresa, string nombreTabla)
        {
            var rutaApi = string.Format("{0}/descargardesdeempresa?nombreTabla={1}&token={2}", urlAPI, nombreTabla, tokenEmpresa);
            var datos = consumirApi(token, rutaApi);
            return datos;
        }

        /// <summary>
        /// Only condicionesOrigen is URL-encoded; the other values go into the query string as
        /// given, and tokenEmpresa again goes in the token parameter.
        /// </summary>
        public string descargarDocumentoDesdeEmpresa(string token, string tokenEmpresa, string condicionesOrigen, string idValidacionNuevaOrigen, string documentoOrigen, string idValidacionDestino, string documentoDestino)
        {
            var rutaApi = string.Format("{0}/descargardocumentodesdeempresa?condicionesOrigen={1}&idValidacionNuevaOrigen={2}&documentoOrigen={3}&idValidacionDestino={4}&documentoDestino={5}&token={6}", urlAPI, HttpUtility.UrlEncode(condicionesOrigen), idValidacionNuevaOrigen, documentoOrigen, idValidacionDestino, documentoDestino, tokenEmpresa);
            var datos = consumirApi(token, rutaApi);
            return datos;
        }


        /// <summary>
        /// An empty list returns the text "false" without any request. Otherwise the table name is
        /// appended to the route, so nombreTabla Ventas posts to urlAPI/enviarVentas, and
        /// string.Format writes the flag as True or False.
        /// </summary>
        public string enviarDatos(string token, List<T> datos, string nombreTabla, bool registrosNuevos = false)
        {
            if (datos.Count == 0)
                return "false";
            var rutaApi = string.Format("{0}/enviar{1}?registrosNuevos={2}", urlAPI, nombreTabla, registrosNuevos);
            var datosSerializados = JsonConvert.SerializeObject(datos);

            var datosRespuesta = consumirApi(token, rutaApi, datosSerializados);
            return datosRespuesta;
        }

        /// <summary>
        /// Overload that also sends actualizarTodosCampos; both flags are written as True or False
        /// in the query string.
        /// </summary>
        public string enviarDatos(string token, List<T> datos, string nombreTabla, bool registrosNuevos, bool actualizarTodosCampos)
        {
            if (datos.Count == 0)
                return "false";
            var rutaApi = string.Format("{0}/enviar{1}?registrosNuevos={2}&actualizarTodosCampos={3}", urlAPI, nombreTabla, registrosNuevos, actualizarTodosCampos);
            var datosSerializados = JsonConvert.SerializeObject(datos);

            var datosRespuesta = consumirApi(token, rutaApi, datosSerializados);
            return datosRespuesta;
        }

        /// <summary>
        /// The route is fixed, and the table name and flags travel inside modSubirCatalogo. The
        /// rows are serialized first and carried as a JSON string inside that body, so the row data
        /// is JSON-encoded twice.
        /// </summary>
        public string enviarDatosCatalogos(string token, List<T> datos, string nombreTabla, bool registrosNuevos, bool actualizarTodosCampos)
        {
            if (datos.Count == 0)
                return "false";
            var rutaApi = string.Format("{0}/enviarCatalogo", urlAPI);
            var datosSerializados = JsonConvert.SerializeObject(datos);
            modSubirCatalogo modSubirCatalogo = new modSubirCatalogo();
            modSubirCatalogo.NombreTabla = nombreTabla;
            modSubirCatalogo.Datos = datosSerializados;
            modSubirCatalogo.RegistrosNuevos = registrosNuevos;
            modSubirCatalogo.ActualizarTodosCampos = actualizarTodosCampos;
            var modSubirCatalogoSerializado = JsonConvert.SerializeObject(modSubirCatalogo);
            var datosRespuesta = consumirApi(token, rutaApi, modSubirCatalogoSerializado);
            return datosRespuesta;
        }

        /// <summary>
        /// The empty case reports "true" where the other send methods report "false", and no
        /// request is made.
        /// </summary>
        public string enviarDatosDesglose(string token, List<T> datos, string nombreTabla, bool registrosNuevos)
        {
            if (datos.Count == 0)
                return "true";
            var rutaApi = string.Format("{0}/enviar{1}?registrosNuevos={2}", urlAPI, nombreTabla, registrosNuevos);
            var datosSerializados = JsonConvert.SerializeObject(datos);

            var datosRespuesta = consumirApi(token, rutaApi, datosSerializados);
            return datosRespuesta;
        }

        /// <summary>
        /// Posts the rows to the fixed pruebaenviardesglose route with the registrosNuevos flag; an
        /// empty list returns "false" without a request.
        /// </summary>
        public string enviarDatosPrueba(string token, List<T> datos, string nombreTabla, bool registrosNuevos)
        {
            if (datos.Count == 0)
                return "false";
            var rutaApi = string.Format("{0}/pruebaenviardesglose?registrosNuevos={2}", urlAPI, nombreTabla, registrosNuevos);
            var datosSerializados = JsonConvert.SerializeObject(datos);

            var datosRespuesta = consumirApi(token, rutaApi, datosSerializados);
            return datosRespuesta;
        }

        /// <summary>
        /// Same empty-list rule as enviarDatos, but the body is a list of modDocumento rather than
        /// T.
        /// </summary>
        public string enviarDocumentoIndividual(string token, List<modDocumento> datos, bool registrosNuevos)
        {
            if (datos.Count == 0)
                return "false";
            var rutaApi = string.Format("{0}/enviarDocumentoIndividual?registrosNuevos={1}", urlAPI, registrosNuevos);
            var datosSerializados = JsonConvert.SerializeObject(datos);

            var datosRespuesta = consumirApi(token, rutaApi, datosSerializados);
            return datosRespuesta;
        }

        #endregion

        #region Modificar Datos

        /// <summary>
        /// Sends the documents as the JSON body and parses the reply into modTimbrarCfdi items,
        /// skipping JSON nulls.
        /// </summary>
        public List<modTimbrarCfdi> consultarDocumentosFacturables(string token, List<modDocumentosFacturables> documentosFacturables)
        {
            var rutaApi = string.Format("{0}/consultardocumentosfacturables", urlAPI);
            var documentosSerializados = JsonConvert.SerializeObject(documentosFacturables);
            var respuestaSerializada = consumirApi(token, rutaApi, documentosSerializados);
            List<modTimbrarCfdi> listaRespuesta = JsonConvert.DeserializeObject<List<modTimbrarCfdi>>(respuestaSerializada, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return listaRespuesta;
        }

        /// <summary>
        /// The enum goes into the query string through ToString, which writes its member name. The
        /// reply is parsed without the NullValueHandling setting used elsewhere, so JSON nulls
        /// overwrite property defaults.
        /// </summary>
        public List<modDocumento> consultarDocumentos(string token, List<modFechasSincronizacion> fechas, enumDocumento nombreDocumento, bool descargarDesgloses)
        {
            var rutaApi = string.Format("{0}/consultardocumentos?nombreDocumento={1}&descargarDesgloses={2}", urlAPI, nombreDocumento, descargarDesgloses);
            var fechaSerializado = JsonConvert.SerializeObject(fechas);
            var respuestaSerializada = consumirApi(token, rutaApi, fechaSerializado);
            List<modDocumento> listaRespuesta = JsonConvert.DeserializeObject<List<modDocumento>>(respuestaSerializada);
            return listaRespuesta;
        }

        /// <summary>
        /// A null or empty id list is rejected before any request. The reply is wrapped under a
        /// fixed table name, and empty-object values are turned into empty strings unconditionally
        /// before the DataSet is built, unlike the LEFT check in ejecutarReporteTabla.
        /// </summary>
        public DataTable descargarDesglosesFacturar(string token, List<string> ids, enumTablaDesglose nombreTablaDesglose, bool omitirFacturados)
        {
            if (ids == null || ids.Count == 0)
                throw new Exception("No envio documentos para facturar");
            var rutaApi = string.Format("{0}/descargardesglosesfacturar?nombreTablaDesglose={1}&omitirFacturados={2}", urlAPI, nombreTablaDesglose, omitirFacturados);
            var idsSerializados = JsonConvert.SerializeObject(ids);
            string datos = consumirApi(token, rutaApi, idsSerializados);
            datos = "{\"ConsultarDesgloseVentaFactura\":" + datos + "}";
            datos = datos.Replace("\":{}", "\":\"\"");
            DataSet ds = JsonConvert.DeserializeObject<DataSet>(datos);
            return ds.Tables[0];
        }

        /// <summary>
        /// Returns the reply text as is; regresarFolioFactura posts the same nombreDocumento and
        /// serie plus a folio value.
        /// </summary>
        public string descargarFolioFactura(string token, enumDocumento enumDocumento, string serie)
        {
            var rutaApi = string.Format("{0}/descargarfoliofactura?nombreDocumento={1}&serie={2}", urlAPI, enumDocumento, serie);
            string datos = consumirApi(token, rutaApi);
            return datos;
        }

        public string regresarFolioFactura(string token, enumDocumento enumDocumento, string serie, string folio)
        {
            var rutaApi = string.Format("{0}/regresarfoliofactura?nombreDocumento={1}&serie={2}&folio={3}", urlAPI, enumDocumento, serie, folio);
            string datos = consumirApi(token, rutaApi);
            return datos;
        }

        /// <summary>
        /// Adds cantidad to the query string alongside the document and series, and returns the
        /// reply as text.
        /// </summary>
        public string descargarFolioDocumento(string token, enumDocumento enumDocumento, string serie, int cantidad)
        {
            var rutaApi = string.Format("{0}/descargarfoliodocumento?nombreDocumento={1}&serie={2}&cantidad={3}", urlAPI, enumDocumento, serie, cantidad);
            string datos = consumirApi(token, rutaApi);
            return datos;
        }

        /// <summary>
        /// Guards against a null or empty id list before calling; the ids go in the JSON body and
        /// the target validation id goes in the query string.
        /// </summary>
        public string cambiarValidacionDocumentos(string token, List<string> ids, enumDocumento nombreDocumento, string idValidacionDestino)
        {
            if (ids == null || ids.Count == 0)
                throw new Exception("No envio ids para validar");
            var rutaApi = string.Format("{0}/cambiarValidacionDocumentos?NombreDocumento={1}&idValidacionDestino={2}", urlAPI, nombreDocumento, idValidacionDestino);
            var idsSerializados = JsonConvert.SerializeObject(ids);
            string respuesta = consumirApi(token, rutaApi, idsSerializados);
            return respuesta;
        }

        /// <summary>
        /// The reason and substitution UUID are read from modCancelarCfdi into the query string, so
        /// a null argument throws NullReferenceException before any request; the ids are also sent
        /// as the JSON body.
        /// </summary>
        public string cancelarDocumento(string token, List<string> ids, enumDocumento nombreDocumento, modCancelarCfdi modCancelarCfdi)
        {
            var rutaApi = string.Format("{0}/cancelarDocumento?ids={1}&nombreDocumento={2}&motivo={3}&uuidSustitucion={4}", urlAPI, ids, nombreDocumento, modCancelarCfdi.motivo, modCancelarCfdi.uuidSustitucion);
            var idsSerializados = JsonConvert.SerializeObject(ids);
            string respuesta = consumirApi(token, rutaApi, idsSerializados);
            return respuesta;
        }

        /// <summary>
        /// There is no empty-list guard here, so an empty list is sent as [] and the reply is
        /// returned as text.
        /// </summary>
        public string eliminarElementoDeCatalogo(string token, List<string> ids, enumCatalogo nombreCatalogo)
        {
            var rutaApi = string.Format("{0}/eliminarElementoDeCatalogo?nombreCatalogo={1}", urlAPI, nombreCatalogo);
            var idsSerializados = JsonConvert.SerializeObject(ids);
            string respuesta = consumirApi(token, rutaApi, idsSerializados);
            return respuesta;
        }


        #endregion

        #region Licencias

        /// <summary>
        /// The email goes into the query string as given and the reply comes back as text.
        /// </summary>
        public string crearLicenciaPrueba(string token, string email)
        {
            var rutaApi = string.Format("{0}/agregarlicenciaprueba?email={1}", urlAPI, email);
            string datos = consumirApi(token, rutaApi);
            return datos;
        }

        /// <summary>
        /// Posts the licenses as a JSON array to the editarlicencia route and returns the reply
        /// unparsed.
        /// </summary>
        public string activarLicencia(string token, List<efLicencias> licencias)
        {
            var rutaApi = string.Format("{0}/editarlicencia", urlAPI);
            var licenciassSerializado = JsonConvert.SerializeObject(licencias);

            var datosSerializados = consumirApi(token, rutaApi, licenciassSerializado);
            return datosSerializados;
        }



        /// <summary>
        /// The distributor model is the JSON body; the reply is parsed into List&lt;T&gt; with JSON
        /// nulls skipped.
        /// </summary>
        public List<T> descargarLicenciasDistribuidor(string token, modDistribuidor datos)
        {
            var rutaApi = string.Format("{0}/descargarlicenciasdistribuidor", urlAPI);
            var modDistribuidorSerializado = JsonConvert.SerializeObject(datos);

            var datosSerializados = consumirApi(token, rutaApi, modDistribuidorSerializado);
            List<T> listaDatos = JsonConvert.DeserializeObject<List<T>>(datosSerializados, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return listaDatos;
        }


        /// <summary>
        /// Posts a single license object rather than a list and returns the reply text.
        /// </summary>
        public string actualizarConfiguracionVigencia(string token, efLicencias licencia)
        {
            var rutaApi = string.Format("{0}/configuracionvigencia", urlAPI);
            var modDistribuidorSerializado = JsonConvert.SerializeObject(licencia);

            var datosSerializados = consumirApi(token, rutaApi, modDistribuidorSerializado);
            return datosSerializados;
        }


        #endregion

        #endregion

        #region Métodos auxiliares

        /// <summary>
        /// Random.Next(n) returns a value from 0 to n-1, so with three URLs any of indexes 0, 1 or
        /// 2 can be chosen.
        /// </summary>
        private string urlAleatoria(List<string> urlsAPI)
        {
            Random rnd = new Random();
            var indiceAleatorio = rnd.Next(urlsAPI.Count);
            return urlsAPI[indiceAleatorio];
        }

        /// <summary>
        /// Shared path for every call except obtenerToken: consumirApiPoint sends the request and
        /// this method blocks while reading the body as a string.
        /// </summary>
        private string consumirApi(string token, string rutaApi, string json = "")
        {
            HttpContent datosSerializados = consumirApiPoint(token, rutaApi, json);
            return datosSerializados.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Same request as consumirApi, but the body is returned as a stream that the caller must
        /// read and dispose.
        /// </summary>
        private Stream consumirApiStream(string token, string rutaApi, string json = "")
        {
            HttpContent datosSerializados = consumirApiPoint(token, rutaApi, json);
            return datosSerializados.ReadAsStreamAsync().Result;
        }

        /// <summary>
        /// Builds a client per request with a 200-second timeout, a bearer token and a JSON Accept
        /// header, then posts either the empty form or the JSON body. It returns the response
        /// content rather than a string, so each wrapper chooses how to read it.
        /// </summary>
        private HttpContent consumirApiPoint(string token, string rutaApi, string json = "")
        {
            HttpClient cliente = new HttpClient();
            cliente.Timeout = TimeSpan.FromSeconds(200);

            // Sent when no JSON is passed, so parameter-only routes still receive a POST with a
            // body.
            var datos = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("", ""),
            });

            var datosJson = new StringContent(json, Encoding.UTF8, "application/json");

            // The token is attached as Bearer plus the token text in the Authorization header of
            // this client only.
            cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

            // new Uri throws UriFormatException when the formatted route is not an absolute URI.
            cliente.BaseAddress = new Uri(rutaApi);
            cliente.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));

            HttpResponseMessage respuesta;
            // An empty json selects the form body; any other text is sent as UTF-8
            // application/json.
            if (json == "")
                respuesta = cliente.PostAsync(cliente.BaseAddress, datos).Result;
            else
                respuesta = cliente.PostAsync(cliente.BaseAddress, datosJson).Result;

            // A failing status becomes a plain Exception carrying the text from mensajeError.
            try
            {
                respuesta.EnsureSuccessStatusCode();
            }
            catch
            {
                throw new Exception(mensajeError(respuesta));
            }
            var datosSerializados = respuesta.Content;
            return datosSerializados;
        }

        /// <summary>
        /// First tries to read the body as a modErrorApi and return its detail with a prefix;
        /// otherwise it falls back to the raw body, and when the body is empty it uses the
        /// response's ToString.
        /// </summary>
        private string mensajeError(HttpResponseMessage respuesta)
        {
            string mensaje = string.Empty;
            try
            {
                mensaje = respuesta.Content.ReadAsStringAsync().Result;
                modErrorApi respuestaError = JsonConvert.DeserializeObject<modErrorApi>(mensaje);
                // A plain-text body fails to deserialize and lands in the empty catch with mensaje
                // still holding that raw text; a body that deserializes to null also falls through
                // to the raw text.
                if (respuestaError != null)
                    return "Respuesta API: " + respuestaError.detail;
            }
            catch
            {

            }

            // Reached only when the body text is empty, either because it was read as empty or
            // because reading it failed before mensaje was set.
            if (mensaje == "")
                mensaje = "Respuesta API: " + respuesta.ToString();

            return mensaje;
        }
        #endregion
    }
}
