// Stands in for the backend REST server that clsClienteApi calls. Each route takes the request as
// clsClienteApi sends it (POST, bearer token, JSON or an empty form body) and hands it to the
// library's own classes on the server's SQLite data. Every licence route refuses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using libSelvenix;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace ServidorApi
{
    public class Program
    {
        private const string mensajeLicencia = "Licencia no valida en este servidor";

        public static int Main(string[] args)
        {
            bool sembrar = args.Length >= 2 && args[0] == "sembrar";
            WebApplicationBuilder builder = WebApplication.CreateBuilder(sembrar ? args.Skip(2).ToArray() : args);
            string carpetaDatos = builder.Configuration["Datos"] ?? Environment.GetEnvironmentVariable("SERVIDORAPI_DATOS") ?? "datos-servidor";
            clsServidorDatos datos = new clsServidorDatos(carpetaDatos);

            if (sembrar)
            {
                new clsSemilla(datos).cargar(args[1], builder.Configuration["AndroidId"] ?? "a1b2c3d4e5f60718");
                Console.WriteLine("Semilla cargada en " + Path.GetFullPath(carpetaDatos));
                return 0;
            }

            if (builder.Configuration["urls"] == null)
                builder.WebHost.UseUrls("http://127.0.0.1:5180");
            WebApplication app = builder.Build();
            mapearRutas(app, datos);
            app.Run();
            return 0;
        }

        /// <summary>
        /// Starts the server in the caller's process (tests) on the given data folder and URL.
        /// </summary>
        public static WebApplication iniciar(string carpetaDatos, string url)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls(url);
            WebApplication app = builder.Build();
            mapearRutas(app, new clsServidorDatos(carpetaDatos));
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        private static void mapearRutas(WebApplication app, clsServidorDatos datos)
        {
            #region Usuarios
            app.MapPost("/token", (HttpContext c) =>
            {
                try
                {
                    if (consulta(c, "numeroLicencia") != "")
                        return error(mensajeLicencia);
                    return respuesta(datos.emitirToken(consulta(c, "nombreUsuario"), consulta(c, "contrasena")));
                }
                catch (Exception ex)
                {
                    return error(ex.GetBaseException().Message);
                }
            });
            app.MapPost("/cambiarcontrasena", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                new clsCatalogosCuentas<efUsuarios>(datos.conexiones(), datos.sesion(usuario))
                    .cambiarContrasena(usuario, consulta(c, "contrasenaAnterior"), consulta(c, "contrasenaActual"))));
            app.MapPost("/forzarcambiocontrasena", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                new clsCatalogosCuentas<efUsuarios>(datos.conexiones(), datos.sesion(usuario))
                    .cambiarContrasena(consulta(c, "idUsuarioModificar"), consulta(c, "contrasenaNueva"))));
            #endregion

            #region Obtener Datos
            app.MapPost("/descargar", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
            {
                // Only a single SELECT is run: any other SQL could write licence rows (terminals).
                string instruccionSql = consulta(c, "instruccionSql");
                if (!Regex.IsMatch(instruccionSql, @"^\s*SELECT\s[^;]*;?\s*$", RegexOptions.IgnoreCase))
                    throw new Exception(mensajeLicencia);
                return new clsCatalogos<efPermisos>(datos.conexiones(), datos.sesion(usuario)).descargar(instruccionSql).ToList();
            }));
            app.MapPost("/descargaractualizados", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
            {
                modFechasSincronizacion fechas = JsonConvert.DeserializeObject<modFechasSincronizacion>(cuerpo);
                fechas.Usuario = usuario;
                return new clsCuentasUsuarioEmpresas<efPermisos>(datos.conexiones(), datos.sesion(usuario)).descargarActualizados(fechas).ToList();
            }));
            app.MapPost("/descargarmodificados", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                datos.sucursal<efPermisos>(usuario).lecturaModificados(JsonConvert.DeserializeObject<modFechasSincronizacion>(cuerpo)).ToList()));
            app.MapPost("/descargartablasactualizadas", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                tablasConCambios(datos, usuario, JsonConvert.DeserializeObject<List<modFechasSincronizacion>>(cuerpo), false)));
            app.MapPost("/descargartablasdocumentosmodificados", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                tablasConCambios(datos, usuario, JsonConvert.DeserializeObject<List<modFechasSincronizacion>>(cuerpo), true)));
            app.MapPost("/descargarcatalogo", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                new clsCatalogosCuentas<efUsuarios>(datos.conexiones(), datos.sesion(usuario))
                    .descargarCatalogos(JsonConvert.DeserializeObject<modCondicionesSincronizacion>(cuerpo)).ToList()));
            app.MapPost("/descargarlicenciasdistribuidor", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                new clsCuentasUsuarioEmpresas<efEmpresas>(datos.conexiones(), datos.sesion(usuario), true)
                    .descargarLicenciasDistribuidor(JsonConvert.DeserializeObject<modDistribuidor>(cuerpo)).ToList()));
            app.MapPost("/descargarultimosdocumentos", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                clsUltimosRegistros.documentos(datos, usuario, consulta(c, "idTerminal"))));
            app.MapPost("/descargarultimosdesgloses", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                clsUltimosRegistros.desgloses(datos, usuario, consulta(c, "idTerminal"))));
            #endregion

            #region Reportes
            app.MapPost("/ejecutarreporte", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
            {
                modReporteador reporteador = JsonConvert.DeserializeObject<modReporteador>(cuerpo);
                return new clsReportes<efReportes>(datos.conexiones(), datos.sesion(usuario))
                    .ejecutarReporteLista(reporteador.Reporte, reporteador.Condiciones).ToList();
            }));
            #endregion

            #region Enviar Datos
            app.MapPost("/enviarCatalogo", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
            {
                modSubirCatalogo catalogo = JsonConvert.DeserializeObject<modSubirCatalogo>(cuerpo);
                return new clsGuardarEnvios(datos, usuario).guardar(catalogo.NombreTabla, catalogo.Datos, catalogo.RegistrosNuevos);
            }));
            app.MapPost("/enviarDocumentoIndividual", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
            {
                documentos(datos, usuario).guardarDocumentosWeb(JsonConvert.DeserializeObject<List<modDocumento>>(cuerpo), consultaBool(c, "registrosNuevos"));
                return true;
            }));
            app.MapPost("/pruebaenviardesglose", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
            {
                documentos(datos, usuario).guardarDesglosesWeb(JsonConvert.DeserializeObject<List<efDesglose>>(cuerpo), consultaBool(c, "registrosNuevos"));
                return true;
            }));
            app.MapPost("/enviar{tabla}", (HttpContext c, string tabla) => atender(c, datos, (usuario, cuerpo) =>
                new clsGuardarEnvios(datos, usuario).guardar(tabla, cuerpo, consultaBool(c, "registrosNuevos"))));
            #endregion

            #region Documentos y folios
            app.MapPost("/consultardocumentos", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                documentos(datos, usuario).consultar(documento(consulta(c, "nombreDocumento")),
                    JsonConvert.DeserializeObject<List<modFechasSincronizacion>>(cuerpo), consultaBool(c, "descargarDesgloses"))));
            app.MapPost("/consultardocumentosfacturables", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                documentos(datos, usuario).consultarDocumentosFacturables(JsonConvert.DeserializeObject<List<modDocumentosFacturables>>(cuerpo))));
            app.MapPost("/descargardesglosesfacturar", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                documentos(datos, usuario).descargarDesglosesFacturar(JsonConvert.DeserializeObject<List<string>>(cuerpo),
                    Enum.Parse<enumTablaDesglose>(consulta(c, "nombreTablaDesglose"), true), consultaBool(c, "omitirFacturados")).ToList()));
            app.MapPost("/descargarfoliofactura", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                documentos(datos, usuario).descargarFolioFactura(documento(consulta(c, "nombreDocumento")), consulta(c, "serie"))));
            app.MapPost("/regresarfoliofactura", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                documentos(datos, usuario).regresarFolioFactura(documento(consulta(c, "nombreDocumento")), consulta(c, "serie"), consulta(c, "folio"))));
            app.MapPost("/descargarfoliodocumento", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                documentos(datos, usuario).descargarFolioDocumento(documento(consulta(c, "nombreDocumento")), consulta(c, "serie"), Convert.ToInt32(consulta(c, "cantidad")))));
            app.MapPost("/cambiarValidacionDocumentos", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
            {
                documentos(datos, usuario).cambiarValidacion(JsonConvert.DeserializeObject<List<string>>(cuerpo), documento(consulta(c, "NombreDocumento")), consulta(c, "idValidacionDestino"));
                return true;
            }));
            app.MapPost("/cancelarDocumento", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
            {
                // The ids come in the body; the client's "ids" query value is not a list.
                enumDocumento nombreDocumento = documento(consulta(c, "nombreDocumento"));
                clsDocumentos<efDocumento> docs = documentos(datos, usuario);
                foreach (string id in JsonConvert.DeserializeObject<List<string>>(cuerpo))
                    docs.cancelarDocumento(docs.consultar(id, nombreDocumento), nombreDocumento);
                return true;
            }));
            #endregion

            #region Cuentas y licencias
            app.MapPost("/agregarusuario", (HttpContext c) => atender(c, datos, (usuario, cuerpo) =>
                new clsCuentasUsuarioEmpresas<efUsuarios>(datos.conexiones(), datos.sesion(usuario))
                    .registrarUsuario(JsonConvert.DeserializeObject<efUsuarios>(cuerpo), consulta(c, "idSucursal"))));
            foreach (string ruta in new[] { "/agregarempresa", "/agregarterminal", "/agregarlicenciaprueba", "/editarlicencia", "/configuracionvigencia" })
                app.MapPost(ruta, (HttpContext c) => atender(c, datos, (usuario, cuerpo) => throw new Exception(mensajeLicencia)));
            #endregion
        }

        #region Métodos auxiliares

        /// <summary>
        /// Checks the bearer token, reads the body and answers the work's result as JSON (Newtonsoft,
        /// like the library), or a {detail} error. It writes the answer itself: a handler that takes
        /// only HttpContext and returns a Task is taken as a plain RequestDelegate.
        /// </summary>
        private static async Task atender(HttpContext contexto, clsServidorDatos datos, Func<string, string, object> trabajo)
        {
            IResult resultado;
            try
            {
                string encabezado = contexto.Request.Headers.Authorization.ToString();
                string token = encabezado.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? encabezado.Substring(7).Trim() : "";
                string usuario = datos.usuarioDelToken(token);
                if (usuario == "")
                    resultado = error("Token no valido", StatusCodes.Status401Unauthorized);
                else
                {
                    string cuerpo;
                    using (StreamReader lector = new StreamReader(contexto.Request.Body))
                        cuerpo = await lector.ReadToEndAsync();
                    resultado = respuesta(trabajo(usuario, cuerpo));
                }
            }
            catch (Exception ex)
            {
                resultado = error(ex.GetBaseException().Message);
            }
            await resultado.ExecuteAsync(contexto);
        }

        private static IResult respuesta(object datos)
        {
            return Results.Content(JsonConvert.SerializeObject(datos), "application/json");
        }

        private static IResult error(string mensaje, int codigo = StatusCodes.Status400BadRequest)
        {
            return Results.Content(JsonConvert.SerializeObject(new modErrorApi { detail = mensaje }), "application/json", null, codigo);
        }

        private static string consulta(HttpContext contexto, string nombre)
        {
            return contexto.Request.Query[nombre].ToString();
        }

        private static bool consultaBool(HttpContext contexto, string nombre)
        {
            return bool.TryParse(consulta(contexto, nombre), out bool valor) && valor;
        }

        private static enumDocumento documento(string nombre)
        {
            return Enum.Parse<enumDocumento>(nombre, true);
        }

        private static clsDocumentos<efDocumento> documentos(clsServidorDatos datos, string usuario)
        {
            return new clsDocumentos<efDocumento>(datos.conexiones(), datos.sesion(usuario));
        }

        /// <summary>
        /// The tables of the list that have rows newer than the client's dates. Same rule as
        /// clsCatalogosCuentas.descargarTablasActualizadas and clsDocumentos.descargarTablasDocumentosModificados,
        /// whose SELECT TOP does not run on SQLite: the rows are read with clsAD.lectura/lecturaModificados.
        /// </summary>
        private static List<modFechasSincronizacion> tablasConCambios(clsServidorDatos datos, string usuario, List<modFechasSincronizacion> listaFechas, bool soloModificados)
        {
            List<string> tablasCuenta = new List<string> { "empresas", "usuarios", "licencias", "distribuidores" };
            List<modFechasSincronizacion> lista = new List<modFechasSincronizacion>();
            foreach (modFechasSincronizacion fechas in listaFechas)
            {
                if (!soloModificados && fechas.NombreTabla.Contains("desglose", StringComparison.OrdinalIgnoreCase))
                    continue;
                fechas.Usuario = usuario;
                try
                {
                    bool modificados = soloModificados || fechas.NombreTabla.Contains("documento", StringComparison.OrdinalIgnoreCase);
                    IEnumerable<object> filas;
                    if (tablasCuenta.Contains(fechas.NombreTabla))
                        filas = datos.cuentas<efUsuarios>(usuario).lectura(fechas);
                    else if (modificados)
                        filas = datos.sucursal<efPermisos>(usuario).lecturaModificados(fechas);
                    else
                        filas = datos.sucursal<efPermisos>(usuario).lectura(fechas);
                    if (filas.Any())
                        lista.Add(fechas);
                }
                catch
                {
                    // A table this server does not hold has nothing to hand back.
                }
            }
            return lista;
        }
        #endregion
    }
}
