/*
 * Builds and runs stored SQL reports, returns their rows as readers, tables, text, spreadsheets,
 * dBase or text files, or HTML print layouts, and stores report and report-field definitions. It
 * also forwards settings, generic reads and writes to clsHelpersDatos. The constructor picks one
 * connection from the decrypted list and, when the user has a company and the connection names an
 * Initial Catalog, swaps in that company's connection string. Database reads then use that
 * connection's Usuario string, or its Admin string when bdGeneral is set. A report id is resolved
 * per user through a configuration entry, and its fields become a modCondicionesReporte in
 * configurarCondiciones or condicionesEtiquetas. instruccionSqlResultante fills the bracketed
 * placeholders of the stored SQL from those conditions and writes filter text, values and page
 * data back into the same conditions object the caller holds.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using ClosedXML.Excel;
using MimeKit;
using MimeKit.Utils;
using Newtonsoft.Json;
using static libSelvenix.clsEnumeradoresSelvenix;

namespace libSelvenix
{
    /// <summary>
    /// Generic over T so the configuration, CRUD and query calls forwarded to
    /// clsHelpersDatos&lt;T&gt; work on the caller's entity type, while the report methods use
    /// clsAD with efReportes, efReportesCampos, efSucursales and efEmpresas directly.
    /// </summary>
    public class clsReportes<T> : clsReportes_Interfaz<T> where T : class
    {
        /// <summary>
        /// Constructores
        /// </summary>
        /// <param name="_listaConexiones"></param>
        /// <param name="_sesion"></param>
        private readonly modConexiones conexionAleatoria;
        /// <summary>
        /// Decrypted connection list that the constructor hands to clsHelpers.conexionAleatoria to
        /// pick the working connection.
        /// </summary>
        private readonly List<modConexiones> listaConexiones;
        /// <summary>
        /// Built once at the end of the constructor from the final connection string, so settings
        /// and generic reads and writes go through the company connection when one was assigned.
        /// </summary>
        private readonly clsHelpersDatos<T> helper;
        /// <summary>
        /// Same object the caller passed in: the constructor lowercases and trims its Usuario in
        /// place, and that value stamps creation, modification and synchronization fields.
        /// </summary>
        private readonly modSesion sesion;
        /// <summary>
        /// Order matters here: sesion must be set before asignarConexionDeEmpresa, which builds a
        /// clsAD from it, and conexionAleatoria must already hold the picked connection because
        /// that method reads its IdEmpresa; helper is created last so it sees any replaced
        /// connection string.
        /// </summary>
        public clsReportes(List<modConexiones> _listaConexiones, modSesion _sesion)
        {
            //Atributos de la clase
            listaConexiones = clsHelpers.desencriptarConexiones(_listaConexiones);
            conexionAleatoria = clsHelpers.conexionAleatoria(listaConexiones);
            sesion = _sesion;
            conexionAleatoria = asignarConexionDeEmpresa(conexionAleatoria); //Verificamos si tiene asignado una conexion especifica
            // Normalizes the user name on the caller's session object, for example ' ADMIN '
            // becomes 'admin', before helper receives the session.
            sesion.Usuario = sesion.Usuario.ToLower().Trim();
            helper = new clsHelpersDatos<T>(conexionAleatoria.Usuario, sesion, sesion.IdSucursal);
        }
        //CONFIGURACIONES*********************************************
        public efConfiguraciones consultarConfiguracion(efConfiguraciones efConfiguracion, string nombreConfiguracion = "", string valorDefault = "", bool esPorUsuario = false)
        {
            return helper.consultarConfiguracion(efConfiguracion, nombreConfiguracion, valorDefault, esPorUsuario);
        }
        public string consultarConfiguracion(string nombreConfiguracion, string valorDefault, bool esPorUsuario = false)
        {
            return helper.consultarConfiguracion(nombreConfiguracion, valorDefault, esPorUsuario);
        }
        public decimal consultarConfiguracion(string nombreConfiguracion, decimal valorDefault, bool esPorUsuario = false)
        {
            // The default travels as text through ToString() and back through Convert.ToDecimal,
            // both using the current culture; a stored value that is not a decimal in that culture
            // throws FormatException.
            string valor = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            return Convert.ToDecimal(valor);
        }
        /// <summary>
        /// Parses the stored text as an enum member name or number; when parsing fails the result
        /// is default(TEnum), the zero value, not valorDefault.
        /// </summary>
        public TEnum consultarConfiguracion<TEnum>(string nombreConfiguracion, object valorDefault, bool esPorUsuario = false) where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            // valorDefault must not be null, because ToString() is called on it before the lookup.
            string valor = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            TEnum modo;
            try
            {
                modo = (TEnum)Enum.Parse(typeof(TEnum), valor);
                return modo;
            }
            catch
            {
                //En caso de que el contenido de la configuracion no sea valida la cambiamos a su forma mas basica
                modo = default;
                return modo;
            }
        }
        /// <summary>
        /// Returns the stored text boxed as object; no conversion to the type of valorDefault takes
        /// place.
        /// </summary>
        public Object consultarConfiguracion(string nombreConfiguracion, object valorDefault, bool esPorUsuario = false)
        {
            string valor = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            return valor;
        }
        public void editarConfiguracion(efConfiguraciones configuracion)
        {
            helper.editarConfiguracion(configuracion, true);
        }
        public void editarConfiguracion(string nombreConfiguracion, object valorDefault, bool esPorUsuario = false)
        {
            helper.editarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
        }
        public string consultarUltimoId(string nombreTabla)
        {
            return helper.consultarUltimoId(nombreTabla);
        }
        public virtual T consultarUltimo(string nombreTabla)
        {
            return helper.consultarUltimo(nombreTabla);
        }
        public modFechasSincronizacion fechasUltimaSincronizacion(string nombreTabla)
        {
            return helper.fechasUltimaSincronizacion(nombreTabla, "Estatus NOT LIKE -1"); //Construir la condicion sql
        }
        public virtual T consultar(string id)
        {
            return helper.consultar(id);
        }
        public virtual List<T> consultar(string nombreTabla, bool registrosNuevos)
        {
            return helper.consultar(nombreTabla, registrosNuevos);
        }
        public virtual List<T> consultar(string nombreTabla, string condiciones, string ordenamiento = "")
        {
            return helper.consultar(nombreTabla, condiciones, ordenamiento);
        }
        public virtual string consultar(string nombreCampo, string nombreTabla, string condiciones, string ordenamiento = "")
        {
            return helper.consultar(nombreCampo, nombreTabla, condiciones, ordenamiento);
        }
        public virtual int escribir(string instruccionSql)
        {
            return helper.escribir(instruccionSql);
        }
        public virtual bool agregar(List<T> datos)
        {
            return helper.agregar(datos);
        }
        public virtual bool editar(List<T> datos)
        {
            return helper.editar(datos);
        }
        public virtual bool editar(modTextoInstruccionesSql datos, string nombreTabla, string idDocumento)
        {
            return helper.editar(datos, nombreTabla, idDocumento);
        }

        /// <summary>
        /// Exportar los datos de un reporte en  un excel y lo envia por correo
        /// </summary>
        /// <param name="correo"></param>
        /// <param name="nombreListado"></param>
        /// <param name="id"></param>
        /// <param name="progreso"></param>
        public virtual bool enviarExcelPorCorreo(modCorreoElectronico correo, string nombreListado, string id, string directorio = @"C:\Selvenix\Selvenix\", IProgress<string> progreso = null)
        {
            // The attachment list comes from the per-user report lookup and conditions built from
            // id, as done by the ejecutarReporte overload that takes an extension.
            var datosArchivos = ejecutarReporte(nombreListado, id, ".xlsx", progreso);

            return helper.enviarExcelPorCorreo(datosArchivos, correo, sesion.Usuario, directorio);
        }
        /// <summary>
        /// Exporta los datos en un excel y retorna la ubicacion del archivo creado
        /// </summary>
        /// <param name="nombreArchivo"></param>
        /// <param name="datos"></param>
        public virtual string exportarExcel(string nombreArchivo, DataTable datos, bool agregarAutofiltros, string directorio = @"C:\Selvenix\Selvenix\")
        {
            return helper.exportarExcel(nombreArchivo, datos, agregarAutofiltros, sesion.Usuario, directorio);
        }

        public modEtiquetaPlc leerEtiquetaPLC(modConexionPlc PLC, modEtiquetaPlc etiqueta)
        {
            return clsPlcLogix.leerEtiqueta(PLC, etiqueta);
        }

        /// <summary>
        /// Instrucciones sql
        /// </summary>
        /// <param name="idReporte"></param>
        public List<efReportesCampos> consultarCampos(string idReporte)
        {
            clsAD<efReportesCampos> auxiliar = new clsAD<efReportesCampos>(conexionAleatoria.Usuario, sesion, true);
            // Only active fields (Estatus = 1) are read, ordered by UsuarioCreacion, and that
            // order decides which field configurarCondiciones treats as first; doubling quotes
            // turns an id like O'X into 'O''X'.
            string consultaSql = string.Format("SELECT * FROM Tabla.reportescampos WHERE Estatus = 1 AND IdReporte = '{0}' ORDER BY UsuarioCreacion", idReporte?.Replace("'", "''"));

            var dinamica = auxiliar.lecturaDinamica(consultaSql);
            // Dynamic rows are serialized to JSON and read back so columns map onto
            // efReportesCampos properties by name; columns with no matching property are dropped
            // by the deserializer.
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(dinamica);

            List<efReportesCampos> datos = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efReportesCampos>>(json);
            return datos;
        }
        public efReportes consultarReportePorUsuario(string id, IProgress<string> progreso = null)
        {
            // The id is first looked up as a per-user setting whose default is the id itself, so a
            // user entry can point one id at another report; with no entry the id is used as is.
            var nombre = consultarConfiguracion(id, id, true);
            clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, true);
            efReportes reporte = auxiliar.consultar(nombre);
            // A missing report throws instead of returning null, so callers can use the result
            // directly; progress is reported only after a successful lookup.
            if (reporte == null) throw new Exception("No se encontro el reporte: " + nombre);

            if (progreso != null)
            {
                progreso.Report("Consultando reporte " + id);
            }
            return reporte;
        }
        public string agregar(efReportes dato)
        {
            // Validation runs first, so a rejected report reaches no database call.
            validaciones(dato);
            clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, true);
            // Only empty fields are filled: an Id already set by the caller is kept, otherwise a
            // new one comes from the 'reportes' consecutive for the session terminal.
            if (dato.Id == "") dato.Id = auxiliar.idConsecutivo("reportes", sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            auxiliar.agregar(dato);
            return dato.Id;
        }
        public bool editar(efReportes dato)
        {
            validaciones(dato);
            clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, true);
            // Modification user and date are overwritten on every edit, using clsHelpers.DateNow()
            // for the date.
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            auxiliar.editar(dato, false);
            return true;
        }
        public bool eliminar(efReportes dato)
        {
            clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, true);
            // Soft delete through an update with Estatus 0; validaciones is not called, so a
            // record that would fail validation can still be removed.
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            dato.UsuarioModificacion = sesion.Usuario;
            auxiliar.editar(dato, false);
            return true;
        }
        public List<efReportes> asignarFechaSincronizacionActual(List<efReportes> datos)
        {
            //asignamos las fechas de sincronizacion
            foreach (efReportes dato in datos)
            {
                // The list is changed in place and returned; DateTime.Now is read per item, so
                // items can carry slightly different times.
                dato.FechaSincronizacion = DateTime.Now;
                dato.UsuarioSincronizacion = sesion.Usuario;
            }
            return datos;
        }
        public string agregar(efReportesCampos dato)
        {
            validaciones(dato);
            clsAD<efReportesCampos> auxiliar = new clsAD<efReportesCampos>(conexionAleatoria.Usuario, sesion, true);
            // Same defaults as for reports, with ids drawn from the 'reportescampos' consecutive.
            if (dato.Id == "") dato.Id = auxiliar.idConsecutivo("reportescampos", sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            auxiliar.agregar(dato);
            return dato.Id;
        }
        public bool editar(efReportesCampos dato)
        {
            validaciones(dato);
            clsAD<efReportesCampos> auxiliar = new clsAD<efReportesCampos>(conexionAleatoria.Usuario, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            auxiliar.editar(dato, false);
            return true;
        }
        public bool eliminar(efReportesCampos dato)
        {
            clsAD<efReportesCampos> auxiliar = new clsAD<efReportesCampos>(conexionAleatoria.Usuario, sesion, true);
            // Soft delete with Estatus 0, which drops the field from consultarCampos because that
            // query reads only Estatus = 1.
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            dato.UsuarioModificacion = sesion.Usuario;
            auxiliar.editar(dato, false);
            return true;
        }
        public List<efReportesCampos> asignarFechaSincronizacionActual(List<efReportesCampos> datos)
        {
            //asignamos las fechas de sincronizacion
            foreach (efReportesCampos dato in datos)
            {
                dato.FechaSincronizacion = DateTime.Now;
                dato.UsuarioSincronizacion = sesion.Usuario;
            }
            return datos;
        }

        /// <summary>
        /// Builds the paged command first, then counts the rows of the unpaged text by reading them
        /// one by one and writes page data back into condiciones; because the command is built
        /// before the count, a RegistrosPorPagina of 0 gives a command with no paging and is only
        /// afterwards set to the total.
        /// </summary>
        private string prepararInstruccionSql(efReportes reporte, modCondicionesReporte condiciones, bool bdGeneral = false)
        {
            var sinTotal = string.Empty;

            var comando = instruccionSqlResultante(reporte, condiciones, ref sinTotal);

            //Contamos el numero de registros de la consulta sin aplicarle la paginacion
            if (!bdGeneral)
            {
                // The count runs on the user connection; the else branch repeats the same count on
                // the Admin connection.
                clsAD<efReportes> auxiliarTotal = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, false);
                DbDataReader readerTotal = auxiliarTotal.lectura(sinTotal);
                var total = 0;
                while (readerTotal.Read())
                {
                    total++;
                }
                if (condiciones.RegistrosPorPagina == 0) condiciones.RegistrosPorPagina = total;
                // Example: 45 rows at 20 per page gives Ceiling(45 / 20.0) = Ceiling(2.25) = 3
                // pages; with 0 rows and 0 per page the divisor becomes 1 and TotalPaginas is 0.
                // Convert.ToInt16 throws OverflowException past 32767 pages.
                condiciones.TotalPaginas = Convert.ToInt16(Math.Ceiling(total / Math.Max(1d, condiciones.RegistrosPorPagina)));
                // Only the counting reader is closed here; the returned command has not been run
                // yet.
                readerTotal.Close();
            }
            else
            {
                clsAD<efReportes> auxiliarTotal = new clsAD<efReportes>(conexionAleatoria.Admin, sesion);
                DbDataReader readerTotal = auxiliarTotal.lectura(sinTotal);
                var total = 0;
                while (readerTotal.Read())
                {
                    total++;

                }
                if (condiciones.RegistrosPorPagina == 0) condiciones.RegistrosPorPagina = total;
                condiciones.TotalPaginas = Convert.ToInt16(Math.Ceiling(total / Math.Max(1d, condiciones.RegistrosPorPagina)));
                readerTotal.Close();

            }

            return comando;
        }
        /// <summary>
        /// Returns the rows as a DataTable; prepararInstruccionSql has already counted them, so
        /// condiciones holds TotalPaginas when this returns.
        /// </summary>
        public DataTable ejecutarReporte(bool esDataTable, efReportes reporte, modCondicionesReporte condiciones, bool bdGeneral = false)
        {
            var comando = prepararInstruccionSql(reporte, condiciones, bdGeneral);
            if (bdGeneral)
            {
                clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Admin, sesion);

                return auxiliar.lectura(comando, esDataTable);
            }
            else
            {
                clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, false);

                return auxiliar.lectura(comando, esDataTable);

            }
        }
        /// <summary>
        /// Same flow returning the open DbDataReader; it is not closed here, so reading and closing
        /// it is left to the caller.
        /// </summary>
        public DbDataReader ejecutarReporte(efReportes reporte, modCondicionesReporte condiciones, bool bdGeneral = false)
        {
            var comando = prepararInstruccionSql(reporte, condiciones, bdGeneral);
            if (bdGeneral)
            {
                clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Admin, sesion);
                return auxiliar.lectura(comando);
            }
            else
            {
                clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, false);
                return auxiliar.lectura(comando);

            }
        }
        public DbDataReader ejecutarReporte(string idReporte, string valorBuscado, string valorVariable, bool bdGeneral = false)
        {
            // Resolves the report through the per-user setting, which throws when no report is
            // found.
            efReportes reporte = consultarReportePorUsuario(idReporte);

            //Asignamos los valores como parte de la condicion del reporte
            DbDataReader reader = ejecutarReporte(reporte, valorBuscado, valorVariable, bdGeneral);
            return reader;
        }
        /// <summary>
        /// configurarCondiciones gives the search text to both text conditions, joining the second
        /// by OR, and valorVariable to the first Valor field.
        /// </summary>
        public DbDataReader ejecutarReporte(efReportes reporte, string valorBuscado, string valorVariable, bool bdGeneral = false)
        {
            //Asignamos los valores como parte de la condicion del reporte
            modCondicionesReporte condiciones = configurarCondiciones(valorBuscado, reporte.Id, valorVariable);

            DbDataReader reader = ejecutarReporte(reporte, condiciones, bdGeneral);
            return reader;
        }
        public DbDataReader ejecutarReporte(string idReporte, string valorBuscado, string valorBuscado2, string valorVariable, bool bdGeneral = false)
        {
            efReportes reporte = consultarReportePorUsuario(idReporte);

            //Asignamos los valores como parte de la condicion del reporte
            DbDataReader reader = ejecutarReporte(reporte, valorBuscado, valorBuscado2, valorVariable, bdGeneral);
            return reader;
        }
        public DbDataReader ejecutarReporte(efReportes reporte, string valorBuscado, string valorBuscado2, string valorVariable, bool bdGeneral = false)
        {
            // Only this overload rejects an empty first search value; passing valorBuscado2 gives
            // Condicion2 its own value and leaves its stored prefix, which becomes AND when empty,
            // instead of forcing OR.
            if (valorBuscado == "") throw new Exception("No indicaste 'valorBuscado'");
            //Asignamos los valores como parte de la condicion del reporte
            modCondicionesReporte condiciones = configurarCondiciones(valorBuscado, reporte.Id, valorVariable, valorBuscado2);

            DbDataReader reader = ejecutarReporte(reporte, condiciones, bdGeneral);
            return reader;
        }
        /// <summary>
        /// Runs the report through the web API instead of the database and returns only the detail
        /// reader of the response.
        /// </summary>
        public DbDataReader ejecutarReporte(efReportes reporte, modCondicionesReporte condiciones, List<string> urlsAPI, string token = "")
        {
            if (token == "")
            {
                // This local helper shadows the field and is built on the Admin connection; it
                // supplies a token from the session user and password only when none was passed.
                clsHelpersDatos<T> helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
                token = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            }

            clsClienteApi<efDocumento> clienteApi = new clsClienteApi<efDocumento>(urlsAPI);
            modDatosReporteWeb datos = clienteApi.ejecutarReporteWeb(token, reporte, condiciones);

            return datos.datosDesglose;
        }
        /// <summary>
        /// Packs the report as a single attachment named id plus the extension, so id 'F12' gives
        /// 'F12.xlsx'; Datos is an open reader paged by the per-user RegistrosPorPagina setting (20
        /// when unset) wherever the stored SQL has a [PAGINACION] placeholder.
        /// </summary>
        public List<modDatosArchivoAdjunto> ejecutarReporte(string nombreListado, string id, string extensionArchivo = ".xlsx", IProgress<string> progreso = null)
        {
            efReportes reporte = consultarReportePorUsuario(nombreListado, progreso);
            modCondicionesReporte condiciones = configurarCondiciones(id, reporte.Id);

            modDatosArchivoAdjunto datosArchivo = new modDatosArchivoAdjunto
            {
                Datos = ejecutarReporte(reporte, condiciones),
                Nombre = id + extensionArchivo
            };

            List<modDatosArchivoAdjunto> datosArchivos = new List<modDatosArchivoAdjunto> { datosArchivo };

            return datosArchivos;
        }
        /// <summary>
        /// Unlike ejecutarReporte, no count query runs, so TotalPaginas is not updated; rows come
        /// back as dynamic objects.
        /// </summary>
        public IEnumerable<object> ejecutarReporteLista(efReportes reporte, modCondicionesReporte condiciones, bool bdGeneral = false)
        {
            var sinTotal = string.Empty;

            var comando = instruccionSqlResultante(reporte, condiciones, ref sinTotal);

            if (bdGeneral)
            {
                clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Admin, sesion);
                return auxiliar.lecturaDinamica(comando);
            }
            else
            {
                clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, false);
                return auxiliar.lecturaDinamica(comando);

            }
        }
        /// <summary>
        /// Uses the single search text setup of configurarCondiciones with no variable value.
        /// </summary>
        public IEnumerable<object> ejecutarReporteLista(efReportes reporte, string valorBuscado, bool bdGeneral = false)
        {
            //Asignamos los valores como parte de la condicion del reporte
            modCondicionesReporte condiciones = configurarCondiciones(valorBuscado, reporte.Id);

            return ejecutarReporteLista(reporte, condiciones, bdGeneral);
        }
        /// <summary>
        /// Ejecuta un reporte y retorna sus datos en un texto separado por tabuladores
        /// </summary>
        /// <param name="idReporte"></param>
        /// <param name="condiciones"></param>
        /// <param name="urlsAPI"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public string ejecutarReporteTexto(string idReporte, modCondicionesReporte condiciones, List<string> urlsAPI, string token = "")
        {
            efReportes reporte = consultarReportePorUsuario(idReporte);
            DbDataReader reader = ejecutarReporte(reporte, condiciones, urlsAPI, token);
            // The API reader is loaded into a DataTable before clsHelpers.convertirTablaTexto
            // renders it as text.
            DataTable datos = clsHelpers.convertirDataReaderDataTable(reader);
            string texto = clsHelpers.convertirTablaTexto(datos);
            return texto;
        }
        /// <summary>
        /// Ejecuta un reporte y retorna sus datos en un texto separado por tabuladores
        /// </summary>
        /// <param name="idReporte"></param>
        /// <param name="condiciones"></param>
        /// <returns></returns>
        public string ejecutarReporteTexto(string idReporte, modCondicionesReporte condiciones)
        {
            efReportes reporte = consultarReportePorUsuario(idReporte);
            DbDataReader reader = ejecutarReporte(reporte, condiciones);
            DataTable datos = clsHelpers.convertirDataReaderDataTable(reader);
            string texto = clsHelpers.convertirTablaTexto(datos);
            return texto;
        }
        /// <summary>
        /// The per-user ListadoArticulos report must exist, since consultarReportePorUsuario throws
        /// otherwise, but its stored SQL is replaced in memory by the article query built here and
        /// nothing is saved.
        /// </summary>
        public String ejecutarReporteTexto(List<String> idsConsultados, enumDocumento tipoDocumento)
        {
            int SiEsConsulta = 1; //Siempre prendido
            int Precio = 1; //Si es inventario tomamos el precio de venta por defecto

            // For inventario the query reads column Precio0 and sets CantidadCapturada to '0';
            // every other document type reads Precio1 with '1'.
            if (tipoDocumento == enumDocumento.inventario)
            {
                SiEsConsulta = 0;
                Precio = 0; //Usamos el precio de compra para pedidos, etc
            }

            // Quotes are doubled and ids joined so the IN list stays well formed: [A1, B'2] gives
            // A1','B''2 and then IN('A1','B''2'); an empty list yields IN(''), and a null entry
            // joins as an empty string.
            string desgloseIds = string.Join("','", idsConsultados.ConvertAll(idConsultado => idConsultado?.Replace("'", "''")));

            String SQL = String.Format(
                "SELECT Id AS IdArticulo,Descripcion,Precio{0} AS PrecioCapturado,'{1}' AS CantidadCapturada FROM Tabla.articulos WHERE Id IN('{2}') AND Estatus NOT LIKE 0"
                , Precio, SiEsConsulta, desgloseIds);

            efReportes reporteArticulos = consultarReportePorUsuario("ListadoArticulos");
            reporteArticulos.InstruccionSql = SQL;

            // prepararInstruccionSql still runs a separate count of the article rows before the
            // table is read.
            DataTable datos = ejecutarReporte(true, reporteArticulos, new modCondicionesReporte());
            string texto = clsHelpers.convertirTablaTexto(datos);
            return texto;
        }
        /// <summary>
        /// Same article query as the text overload above, returned as a DataTable instead of text.
        /// </summary>
        public DataTable ejecutarReporteTabla(List<String> idsConsultados, enumDocumento tipoDocumento)
        {
            int SiEsConsulta = 1; //Siempre prendido
            int Precio = 1; //Si es inventario tomamos el precio de venta por defecto

            if (tipoDocumento == enumDocumento.inventario)
            {
                SiEsConsulta = 0;
                Precio = 0; //Usamos el precio de compra para pedidos, etc
            }

            string desgloseIds = string.Join("','", idsConsultados.ConvertAll(idConsultado => idConsultado?.Replace("'", "''")));

            String SQL = String.Format(
                "SELECT Id AS IdArticulo,Descripcion,Precio{0} AS PrecioCapturado,'{1}' AS CantidadCapturada FROM Tabla.articulos WHERE Id IN('{2}') AND Estatus NOT LIKE 0"
                , Precio, SiEsConsulta, desgloseIds);

            efReportes reporteArticulos = consultarReportePorUsuario("ListadoArticulos");
            reporteArticulos.InstruccionSql = SQL;

            DataTable datos = ejecutarReporte(true,reporteArticulos, new modCondicionesReporte());
            return datos;
        }
        /// <summary>
        /// Exports every row: the unpaged text from instruccionSqlResultante is read instead of the
        /// paged command, and no count query runs.
        /// </summary>
        public string exportarReporteExcel(efReportes reporte, modCondicionesReporte condiciones, string directorio = @"C:\Selvenix\Selvenix\")
        {
            var sinTotal = string.Empty;
            instruccionSqlResultante(reporte, condiciones, ref sinTotal);

            //Ejecutamos la consulta
            clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, true);
            DbDataReader reader = auxiliar.lectura(sinTotal);

            //Analizamos el directorio indicado
            var archivo = Path.GetFileName(directorio);
            // directorio may be a folder or a full file path: C:\Selvenix\Selvenix\ gives an empty
            // file name, replaced by the report id plus a yyyyMMddHHmmss stamp, while
            // C:\out\ventas.xlsx gives file ventas and folder C:\out.
            var carpeta = Path.GetDirectoryName(directorio);
            if (archivo == "") archivo = reporte.Id + DateTime.Now.ToString("yyyyMMddHHmmss");
            // Replace removes every '.xlsx' in the name, not only a final one.
            archivo = archivo.Replace(".xlsx", "");
            // Path.GetDirectoryName drops the trailing separator, so it is added back before the
            // folder goes to clsGmailExcel.
            carpeta += Path.DirectorySeparatorChar;

            //Exportamos el documento
            clsGmailExcel excel = new clsGmailExcel(sesion.Usuario, carpeta);

            return excel.exportarArchivoExcel(archivo, reader, true);
        }
        /// <summary>
        /// valorBuscado1, valorBuscado2 and variable are turned to text with ToString(), so none
        /// may be null, and an empty valorBuscado1 throws in the four-value ejecutarReporte.
        /// </summary>
        public virtual string exportar(enumExtensionesArchivo formato, string idReporte, object valorBuscado1, object valorBuscado2, object variable, bool bdGeneral = false, string directorio = @"C:\Selvenix\Selvenix\", int SeparadorColumnas = 9, bool ExportarEncabezados = false)
        {
            var datos = ejecutarReporte(idReporte, valorBuscado1.ToString(), valorBuscado2.ToString(), variable.ToString(), bdGeneral);

            return exportar(formato, idReporte, datos, directorio, SeparadorColumnas, ExportarEncabezados);

        }
        /// <summary>
        /// Runs the report with the caller's conditions and hands the open reader to the format
        /// switch below.
        /// </summary>
        public virtual string exportar(enumExtensionesArchivo formato, string idReporte, efReportes reporte, modCondicionesReporte condiciones, bool bdGeneral = false, string directorio = @"C:\Selvenix\Selvenix\", int SeparadorColumnas = 9, bool ExportarEncabezados = false)
        {
            var datos = ejecutarReporte(reporte, condiciones, bdGeneral);

            return exportar(formato, idReporte, datos, directorio, SeparadorColumnas, ExportarEncabezados);

        }
        /// <summary>
        /// Derives file and folder from directorio as exportarReporteExcel does, then dispatches on
        /// formato: xlsx writes straight from a reader, while dbf, zip and txt first load the data
        /// into a DataTable.
        /// </summary>
        public virtual string exportar(enumExtensionesArchivo formato, string idReporte, object datos, string directorio = @"C:\Selvenix\Selvenix\", int SeparadorColumnas = 9, bool ExportarEncabezados = false)
        {
            //Analizamos el directorio indicado
            var archivo = Path.GetFileName(directorio);
            var carpeta = Path.GetDirectoryName(directorio);
            if (archivo == "") archivo = idReporte + DateTime.Now.ToString("yyyyMMddHHmmss");
            // Strips '.' plus the enum member name, so formato txt removes '.txt' from
            // 'datos.txt'.
            archivo = archivo.Replace(("." + formato.ToString()), "");
            // The folder always gets a backslash here, unlike exportarReporteExcel, which uses
            // Path.DirectorySeparatorChar.
            carpeta += @"\";

            // xlsx requires datos to be a DbDataReader; a DataTable passed with this format fails
            // the cast with InvalidCastException.
            if (formato == enumExtensionesArchivo.xlsx) return clsHelpers.guardarArchivoExcel((DbDataReader)datos, archivo, carpeta);

            //Los demas formatos se requiere primero cargar los datos a una tabla
            var valoresDatos = new DataTable();
            // Any other type of datos leaves valoresDatos as an empty DataTable with no columns.
            if (datos is DataTable) valoresDatos = (DataTable)datos;
            else if (datos is DbDataReader) valoresDatos = clsHelpers.convertirDataReaderDataTable((DbDataReader)datos);

            if (formato == enumExtensionesArchivo.dbf) return clsHelpers.guardarArchivoDbase(valoresDatos, archivo, carpeta);
            else if (formato == enumExtensionesArchivo.zip) return clsHelpers.guardarArchivoDbaseZip(valoresDatos, archivo, carpeta);
            else if (formato == enumExtensionesArchivo.txt) return clsHelpers.guardarArchivoTxt(valoresDatos, archivo, carpeta, SeparadorColumnas, ExportarEncabezados);

            // Reached for any format other than xlsx, dbf, zip or txt.
            throw new Exception("No indicaste un formato valido");
        }

        /// <summary>
        /// Crea un formato de impresion sencillo en codigo html para cualquier reporte registrado en el sistema
        /// </summary>
        /// <param name="reporte"></param>
        /// <param name="condiciones"></param>
        /// <param name="token"></param>
        /// <param name="urlsApi"></param>
        /// <returns></returns>
        public string formatoImpresionHtml(efReportes reporte, modCondicionesReporte condiciones, string token, List<string> urlsApi)
        {
            //Consultamos el reporte de impresion en formato texto unicamente
            clsClienteApi<efDocumento> clienteApi = new clsClienteApi<efDocumento>(urlsApi);
            // Report rows come from the web API with the given token; the HTML overload below
            // still reads the branch and the header row through the user connection.
            modDatosReporteWeb datos = clienteApi.ejecutarReporteWeb(token, reporte, condiciones);

            //Construimos html genérico ticket 3"
            string html = formatoImpresionHtml(reporte, condiciones, enumFormatosImpresionDocumentos.Nota, datos.datosDesglose, datos.datosPrimeraFila);

            return html;
        }
        public string formatoImpresionExcel(efReportes reporte, modCondicionesReporte condiciones, string token, List<string> urlsApi, string directorio = @"C:\Selvenix\Selvenix\")
        {
            //Consultamos el reporte de impresion en formato texto unicamente
            clsClienteApi<efDocumento> clienteApi = new clsClienteApi<efDocumento>(urlsApi);
            DataTable datos = clienteApi.ejecutarReporteTabla(token, reporte, condiciones);

            //Construimos la plantilla excel genérica
            string archivo = clsHelpers.guardarArchivoExcel(datos, false, "", directorio);

            return archivo;
        }
        public string formatoImpresionDbase(efReportes reporte, modCondicionesReporte condiciones, string token, List<string> urlsApi, string directorio = @"C:\Selvenix\Selvenix\")
        {
            //Consultamos el reporte de impresion en formato texto unicamente
            clsClienteApi<efDocumento> clienteApi = new clsClienteApi<efDocumento>(urlsApi);
            DataTable datos = clienteApi.ejecutarReporteTabla(token, reporte, condiciones);

            //Construimos la plantilla dbase genérica
            string archivo = clsHelpers.guardarArchivoDbase(datos, "", directorio);

            return archivo;
        }
        /// <summary>
        /// xlsx and dbf write a file and return its path; every other format returns HTML text.
        /// </summary>
        public string formatoImpresionReporte(efReportes reporte, modCondicionesReporte condiciones, string token, List<string> urlsApi, enumExtensionesArchivo formatoArchivo, string directorio = @"C:\Selvenix\Selvenix\")
        {
            if (formatoArchivo == enumExtensionesArchivo.xlsx) return formatoImpresionExcel(reporte, condiciones, token, urlsApi, directorio);
            else if (formatoArchivo == enumExtensionesArchivo.dbf) return formatoImpresionDbase(reporte, condiciones, token, urlsApi, directorio);
            else return formatoImpresionHtml(reporte, condiciones, token, urlsApi);
        }

        /// <summary>
        /// Fills an HTML print template with the session branch, a one-row header and the detail
        /// rows. Detail and first-row readers are built from the report only when the caller passes
        /// null, and a template is chosen only when reporte.FormatoImpresion is empty; the chosen
        /// template is written back to reporte, so a reused report object skips selection next
        /// time.
        /// </summary>
        public string formatoImpresionHtml(efReportes reporte, modCondicionesReporte condiciones, enumFormatosImpresionDocumentos formatoImpresionDocumento = enumFormatosImpresionDocumentos.Ticket, DbDataReader datosDesglose = null, DbDataReader datosPrimeraFila = null, bool bdGeneral = false)
        {
            clsAD<efSucursales> auxiliarSucursal = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);

            //Asignamos la configuracion de la imagen
            efSucursales sucursal = auxiliarSucursal.consultar(sesion.IdSucursal);

            var total = String.Empty;
            string sql = String.Empty;
            // When detail rows are supplied, sql stays empty and the header row shows an empty
            // InstruccionSql.
            if (datosDesglose == null)
            {
                // Running the builder here also rebuilds condiciones.DescripcionFiltro, which the
                // header query below reads.
                sql = instruccionSqlResultante(reporte, condiciones, ref total);
                datosDesglose = auxiliarSucursal.lectura(sql);
            }

            //Ampliamos el reporte con la fecha,nombre,condiciones y sql
            sql = String.Format("SELECT DATETIME('NOW','LOCALTIME') FechaReporte, '{0}' NombreReporte,'{1}' CondicionesReporte,'{2}' InstruccionSql", reporte.Nombre?.Replace("'", "''"), condiciones.DescripcionFiltro?.Replace("'", "''"), sql.Replace("'", "''"));
            // The header query uses SQLite's DATETIME('NOW','LOCALTIME'), and each embedded text
            // has its quotes doubled so the literals stay closed.
            DbDataReader encabezados = auxiliarSucursal.lectura(sql);

            clsImpresion clase = new clsImpresion();

            if (reporte.FormatoImpresion == "")
            {
                //cargamos el formato de impresion segun la categoria del reporte
                string formatoImpresion = formatoImpresionDocumento.ToString();
                // Nota loads the category template with no suffix; any other format appends its
                // enum name, so category Reportes with Ticket loads htmformatoReportesTicket.
                if (formatoImpresionDocumento == enumFormatosImpresionDocumentos.Nota) formatoImpresion = "";// htmformatoReportesTicket
                string plantilla = clsHelpers.cargarHtmEmbebido("htmformato" + reporte.Categoria + formatoImpresion, false);

                // For Impresiones the category template is the fallback and specific ids override
                // it; ids match case-insensitively by substring, and CancelacionFactura is tested
                // before Factura because any id containing it also contains Factura.
                if (reporte.Categoria == "Impresiones")
                {
                    reporte.FormatoImpresion = plantilla;

                    //Aqui verificamos si existen reportes especificos a usar
                    if (reporte.Id.ToUpper().Contains("CortesCaja".ToUpper()))
                    {
                        // Cash-cut reports use a separate template for TicketFT and the regular
                        // one for every other format.
                        if(formatoImpresionDocumento == enumFormatosImpresionDocumentos.TicketFT) reporte.FormatoImpresion = clsHelpers.cargarHtmEmbebido("htmformatocortecajaft", false);
                        else reporte.FormatoImpresion = clsHelpers.cargarHtmEmbebido("htmformatocortecaja", false);

                    }
                    else if (reporte.Id.ToUpper().Contains("CancelacionFactura".ToUpper())) reporte.FormatoImpresion = clsHelpers.cargarHtmEmbebido("htmformatocfdicancelacion", false);
                    else if (reporte.Id.ToUpper().Contains("Factura".ToUpper())) reporte.FormatoImpresion = clsHelpers.cargarHtmEmbebido("htmformatocfdifactura", false);
                    else if (reporte.Id.ToUpper().Contains("Credito".ToUpper())) reporte.FormatoImpresion = clsHelpers.cargarHtmEmbebido("htmformatocfdifactura", false);
                  

                }
                else if (reporte.Categoria == "Etiquetas")
                {
                    reporte.FormatoImpresion = clsHelpers.cargarHtmEmbebido("htmformatoetiquetas", false);
                }
                else
                {

                    if (datosPrimeraFila == null)
                    {
                        var registrosPorPagina = condiciones.RegistrosPorPagina;
                        // A one-row query is built by setting the page size to 1 and restoring it
                        // right after, so the caller's paging is unchanged.
                        condiciones.RegistrosPorPagina = 1;
                        sql = instruccionSqlResultante(reporte, condiciones, ref total);
                        condiciones.RegistrosPorPagina = registrosPorPagina;
                        datosPrimeraFila = auxiliarSucursal.lectura(sql);

                    }
                    // Only this generic branch completes the template from the first data row;
                    // Impresiones and Etiquetas templates are used as loaded.
                    reporte.FormatoImpresion = clase.completarPlantilla(datosPrimeraFila, plantilla, condiciones.AgruparPor);

                }
            }

            // clsImpresion merges branch, header reader, detail reader and template, grouping by
            // AgruparPor.
            var impresion = clase.agregarDatosEnPlantilla(sucursal, encabezados, datosDesglose, reporte.FormatoImpresion, condiciones.AgruparPor);
            return impresion;
        }
        public DataTable camposImpresionHtml(efReportes reporte, modCondicionesReporte condiciones)
        {
            clsAD<efReportes> auxiliar = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, true);

            var sinTotal = String.Empty;
            var sql = instruccionSqlResultante(reporte, condiciones, ref sinTotal);
            DbDataReader datos = auxiliar.lectura(sql);
            // Returns the column metadata of the paged report query, one row per result column,
            // without reading any data row.
            DataTable tablaschema = datos.GetSchemaTable();

            return tablaschema;
        }
        /// <summary>
        /// Permite asignar la condicion1 y variable1 de un reporte segun el tipo de dato que contenga en su configuracion
        /// </summary>
        /// <param name="filtro"></param>
        /// <param name="idReporte"></param>
        /// <param name="valorVariable"></param>
        /// <param name="filtro2"></param>
        public modCondicionesReporte configurarCondiciones(string filtro, string idReporte, string valorVariable = "", string filtro2 = "")
        {
            //Las condiciones por defecto son las primeras
            modCondicionesReporte condiciones = new modCondicionesReporte();
            // Fields arrive in UsuarioCreacion order, so the first two text conditions become
            // Condicion1 and Condicion2, the first date condition becomes CondicionFecha and the
            // first Valor field becomes Variable1; later matches are ignored. The Id checks need
            // modCondicionesReporte to start with non-null condition objects whose Id is empty.
            List<efReportesCampos> campos = consultarCampos(idReporte);
            foreach (var campo in campos)
            {
                if (campo.SeccionReporte == "Condicion" && campo.TipoCampo == "Texto")
                {
                    if (condiciones.Condicion1.Id == "") condiciones.Condicion1 = campo;
                    else if (condiciones.Condicion2.Id == "") condiciones.Condicion2 = campo;
                }
                else if (campo.SeccionReporte == "Condicion" && campo.TipoCampo == "Fechas")
                {
                    if (condiciones.CondicionFecha.Id == "") condiciones.CondicionFecha = campo;
                }
                else if (campo.SeccionReporte == "Valor")
                {
                    if (condiciones.Variable1.Id == "") condiciones.Variable1 = campo;
                }
            }

            condiciones.Criterio1 = "LIKE";
            condiciones.Criterio2 = "LIKE";
            // A space switches only the first condition to word-by-word matching: 'tornillo acero'
            // on Condicion1 needs both words, while Condicion2 with LIKE matches the whole phrase.
            // filtro must not be null, since Contains is called on it.
            if (filtro.Contains(" ")) condiciones.Criterio1 = "LIKE_AND";
            if (filtro2 == "")
            {
                // With one search text both conditions get it and Condicion2 is joined by OR, so
                // the text can match either field.
                filtro2 = filtro;
                condiciones.Condicion2.Prefijo = "OR";
            }
            condiciones.Valor1 = filtro;
            condiciones.Valor2 = filtro2;
            condiciones.ValorVariable1 = valorVariable;

            // Page size comes from the per-user setting RegistrosPorPagina plus the report id,
            // defaulting to 20; the cast truncates a stored 20.7 to 20.
            var auxiliar = consultarConfiguracion("RegistrosPorPagina" + idReporte, 20m, true);
            condiciones.RegistrosPorPagina = (int)auxiliar;
            return condiciones;
        }
        public modConexionPlc configurarPLC()
        {
            // PLC settings are keyed by terminal id; unset values give an empty IP, path '1,0' and
            // a 1000 timeout, and the timeout is truncated to int.
            var ip = consultarConfiguracion("PLCIp" + sesion.IdTerminal, "", false);
            var path = consultarConfiguracion("PLCPath" + sesion.IdTerminal, "1,0", false);
            var timeOut = consultarConfiguracion("PLCTimeOut" + sesion.IdTerminal, 1000m, false);

            var PLC = new modConexionPlc()
            {
                Ip = ip,
                Path = path,
                TimeOut = (int)timeOut
            };

            return PLC;
        }
        /// <summary>
        /// Configura las condiciones del reporte de etiquetas de codigo de barras
        /// </summary>
        /// <param name="filtro"></param>
        /// <param name="idReporte"></param>
        /// <param name="campoCopias"></param>
        /// <param name="nombreDocumento">Se usa para agregar los codigos el los archivos que se automatizan como cortes de caja y consumos</param>
        /// <returns></returns>
        public modCondicionesReporte condicionesEtiquetas(string filtro, string idReporte, string campoCopias, string nombreDocumento = "")
        {
            //Las condiciones por defecto son las primeras
            modCondicionesReporte condiciones = new modCondicionesReporte();
            List<efReportesCampos> campos = consultarCampos(idReporte);
            foreach (var campo in campos)
            {
                // Every Condicion field whose name contains 'Id' (case-sensitive) overwrites
                // Condicion1, so the last one in UsuarioCreacion order wins; Valor fields fill
                // Variable1 and then Variable2.
                if (campo.SeccionReporte == "Condicion" && campo.NombreCampo.Contains("Id"))
                {
                    condiciones.Condicion1 = campo;
                }
                else if (campo.SeccionReporte == "Valor")
                {
                    if (condiciones.Variable1.Id == "") condiciones.Variable1 = campo;
                    else if (condiciones.Variable2.Id == "") condiciones.Variable2 = campo;
                }
            }
            // IN turns Valor1 into a quoted list, so 'A1,B2' becomes IN ('A1','B2'); the copies
            // field goes to the first variable and the document name to the second.
            condiciones.Criterio1 = "IN";
            condiciones.Valor1 = filtro;
            condiciones.ValorVariable1 = campoCopias;
            condiciones.ValorVariable2 = nombreDocumento;
            // A page size of 0 adds no paging, and prepararInstruccionSql then sets it to the row
            // count, so a single page holds every label.
            condiciones.RegistrosPorPagina = 0;



            return condiciones;
        }
        public modCondicionesSincronizacion configurarCondicionesSincronizacion(efReportes reporte, string textoBusqueda, bool esBaseDatosGeneral)
        {
            var condicionesReporte = configurarCondiciones(textoBusqueda, reporte.Id);
            condicionesReporte.RegistrosPorPagina = 1000; //Aplicamos una paginacion de los 1000 mas recientes

            //Nos conectamos a la bd y consultamos el registro respectivo
            var sinTotal = string.Empty;
            // Passing true forces SQL Server syntax whatever the current connection: CAST for
            // dates, OFFSET ... FETCH paging and no CONVERT rewriting.
            var comando = instruccionSqlResultante(reporte, condicionesReporte, ref sinTotal, true);

            modCondicionesSincronizacion condiciones = new modCondicionesSincronizacion();
            // The table name is the text clsHelpers.SubstringContenidoEntre finds between 'FROM '
            // and the next space, so 'FROM Tabla.ventas WHERE' gives Tabla.ventas; CR LF pairs are
            // then removed from it.
            condiciones.NombreTabla = clsHelpers.SubstringContenidoEntre(comando, "FROM ", " ");
            condiciones.NombreTabla = condiciones.NombreTabla.Replace("\r\n", "");

            //Eliminamos el campo calculado de PAGINACION
            var campos = clsHelpers.SubstringContenidoEntre(comando, "SELECT ", " FROM");
            // The select list between 'SELECT ' and ' FROM' is replaced by *, so SELECT Id, Nombre
            // FROM ... becomes SELECT * FROM ...; Replace changes every occurrence of that list
            // text in the command.
            condiciones.InstruccionSql = comando.Replace(campos, "*");

            condiciones.EsBaseDatosGeneral = esBaseDatosGeneral;

            return condiciones;
        }

        /// <summary>
        /// Returns the connection unchanged unless the user has a company and the connection string
        /// contains 'Initial Catalog'; otherwise it reads the company over the Admin connection and
        /// replaces Usuario with the AES-decrypted ConexionBD, changing the passed object in place.
        /// The first test reads the field while the rest uses the argument, and the constructor
        /// passes that same object.
        /// </summary>
        modConexiones asignarConexionDeEmpresa(modConexiones conexion)
        {
            //Si el usuario no tiene ninguna empresa o es una conexion por base de datos, omitimos la instruccion
            if (conexionAleatoria.IdEmpresa == "" || !conexion.Usuario.Contains("Initial Catalog")) return conexion;

            //Asignamos y desencriptamos la cadena de conexion que le corresponde al usuario
            clsAD<efEmpresas> auxiliarDatos = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
            efEmpresas empresa = auxiliarDatos.consultar(conexion.IdEmpresa);
            // A company id with no matching record throws and ends construction.
            if (empresa == null) throw new Exception("No se encontro el registro en la tabla empresas: " + conexion.IdEmpresa);
            conexion.Usuario = clsHelpers.desEncriptarAES(empresa.ConexionBD);

            return conexion;
        }
        /// <summary>
        /// Rejects an empty name or SQL text and any SQL text containing a data- or schema-changing
        /// keyword.
        /// </summary>
        void validaciones(efReportes dato)
        {
            //Verificamos que se indiquen campos obligatorios
            if (dato.Nombre == "") throw new Exception("Debes indicar el campo 'Nombre'");
            if (dato.InstruccionSql == "") throw new Exception("Debes indicar el campo 'InstruccionSql'");
            if (contienePalabraProhibida(dato.InstruccionSql)) throw new Exception("El campo 'InstruccionSql' no puede contener palabras reservadas SQL que modifiquen datos o tablas (INSERT, UPDATE, DELETE, etc.)");
        }
        void validaciones(efReportesCampos dato)
        {
            //Verificamos que se indiquen campos obligatorios
            if (dato.IdReporte == "") throw new Exception("Debes indicar el campo 'IdReporte'");
            if (dato.SeccionReporte == "") throw new Exception("Debes indicar el campo 'SeccionReporte'");
            if (dato.Etiqueta == "") throw new Exception("Debes indicar el campo 'Etiqueta'");
            if (dato.NombreCampo == "") throw new Exception("Debes indicar el campo 'NombreCampo'");
            // NombreCampo gets the keyword check because instruccionSqlResultante splices it into
            // the generated SQL as a column expression.
            if (contienePalabraProhibida(dato.NombreCampo)) throw new Exception("El campo 'NombreCampo' no puede contener palabras reservadas SQL que modifiquen datos o tablas (INSERT, UPDATE, DELETE, etc.)");
        }
        void validaciones(modCondicionesReporte dato)
        {
            //Verificamos que se indiquen campos obligatorios
            if (dato.CondicionFecha != null)
            {
                // A named date condition needs FechaInicio or FechaFin; leaving both at
                // DateTime.MinValue throws, and a null CondicionFecha skips the check.
                if (dato.CondicionFecha.NombreCampo != "" && dato.FechaInicio == DateTime.MinValue && dato.FechaFin == DateTime.MinValue) throw new Exception("Debes indicar el campo 'FechaInicio'");
            }
        }
        /// <summary>
        /// Turns a criterion and value into the fragment placed after a field name, doubling quotes
        /// first: IN splits on commas ('a,b' gives IN ('a','b')); LIKE, LIKE_OR and LIKE_AND all
        /// give LIKE '%v%'; NOT_LIKE gives NOT LIKE; IGUAL gives ='v'; any other criterion, such as
        /// '=', gives only the quoted value.
        /// </summary>
        string valorTexto(string criterio, string valor)
        {
            string comando;
            valor = valor?.Replace("'", "''");
            // IN calls Replace on valor, so a null value throws here; the other criteria
            // concatenate a null as empty text.
            if (criterio == "IN") comando = " IN ('" + valor.Replace(",", "','") + "')";
            else if (criterio == "LIKE") comando = " LIKE '%" + valor + "%'";
            else if (criterio == "NOT_LIKE") comando = " NOT  LIKE '%" + valor + "%'";
            else if (criterio == "LIKE_OR") comando = " LIKE '%" + valor + "%'";
            else if (criterio == "LIKE_AND") comando = " LIKE '%" + valor + "%'";
            else if (criterio == "IGUAL") comando = "='" + valor + "'";
            else comando = "'" + valor + "'";


            return comando;
        }
        bool contienePalabraProhibida(string dato)
        {
            dato = dato.ToUpperInvariant();
            // Case-insensitive substring test, so names such as FechaUpdated, Opened or Closed are
            // also rejected because they contain UPDATE, OPEN and CLOSE.
            if (dato.Contains("INSERT")
                || dato.Contains("DELETE")
                || dato.Contains("UPDATE")
                || dato.Contains("CREATE")
                || dato.Contains("DROP")
                || dato.Contains("ALTER")
                || dato.Contains("GRANT")
                || dato.Contains("REVOKE")
                || dato.Contains("COMMIT")
                || dato.Contains("ROLLBACK")
                || dato.Contains("DECLARE")
                || dato.Contains("OPEN")
                || dato.Contains("CLOSE")) return true;
            else return false;
        }
        /// <summary>
        /// Turns the stored report SQL into runnable text by replacing bracketed placeholders from
        /// condiciones: optional CONVERT rewriting for SQLite, the date condition and two text
        /// conditions, variables, ordering, grouping and paging, then removal of leftover [..]
        /// tokens. The unpaged text goes out through instruccionSqlSinPaginacion. condiciones
        /// changes along the way: DescripcionFiltro is rebuilt, values, prefixes and variable
        /// values are rewritten, and OrdenarPor is cleared at the end.
        /// </summary>
        string instruccionSqlResultante(efReportes reporte, modCondicionesReporte condiciones, ref string instruccionSqlSinPaginacion, bool reporteParaSqlServer = false)
        {
            validaciones(condiciones);
            string comodin;
            string comodin2 = string.Empty;
            string complementoOrden = string.Empty;
            string sqlWithoutComplementos = string.Empty;
            string condicionesSql = string.Empty;

            //Verificamos si el reporte contiene consultas convert para compatibilidad con sqlite siempre y cuando no sea un reporte para una base de sql server
            string sql = reporte.InstruccionSql;
            // CONVERT is rewritten only for SQLite targets, meaning connection strings with
            // neither 'localdb' nor 'Initial Catalog' and reporteParaSqlServer false.
            if (sql.Contains("CONVERT"))
            {
                if (!((conexionAleatoria.Usuario.Contains("localdb") || conexionAleatoria.Usuario.Contains("Initial Catalog")) | reporteParaSqlServer))
                {
                    bool ok = true;
                    var cadena = string.Empty; var cadena2 = string.Empty; var cadena3 = string.Empty;

                    //Tipo de fechas
                    while (ok)
                    {
                        // Each pass rewrites the span found for each style, with all identical
                        // copies of it at once; the loop repeats until no CONVERT is left or a
                        // pass changes nothing.
                        var sqlAnterior = sql;
                        //Tipo de conversiones de fechas
                        if (sql.Contains("CONVERT(VARCHAR"))
                        {
                            // Date styles map to STRFTIME: 23 to %Y-%m-%d, 103 to %d/%m/%Y, 105 to
                            // %d-%m-%Y, 111 to %Y/%m/%d and 120 to %Y-%m-%d %H:%M:%S, with the
                            // expression taken between commas, so CONVERT(VARCHAR(10),Fecha,103)
                            // becomes STRFTIME('%d/%m/%Y',Fecha).
                            cadena = clsHelpers.SubstringCompleto(sql, "CONVERT(VARCHAR", "23)");
                            if (cadena != "")
                            {
                                cadena2 = clsHelpers.SubstringContenidoEntre(cadena, ",", ",");
                                cadena3 = String.Format("STRFTIME('%Y-%m-%d',{0})", cadena2);
                                sql = sql.Replace(cadena, cadena3);
                            }

                            cadena = clsHelpers.SubstringCompleto(sql, "CONVERT(VARCHAR", "103)");
                            if (cadena != "")
                            {
                                cadena2 = clsHelpers.SubstringContenidoEntre(cadena, ",", ",");
                                cadena3 = String.Format("STRFTIME('%d/%m/%Y',{0})", cadena2);
                                sql = sql.Replace(cadena, cadena3);
                            }

                            cadena = clsHelpers.SubstringCompleto(sql, "CONVERT(VARCHAR", "105)");
                            if (cadena != "")
                            {
                                cadena2 = clsHelpers.SubstringContenidoEntre(cadena, ",", ",");
                                cadena3 = String.Format("STRFTIME('%d-%m-%Y',{0})", cadena2);
                                sql = sql.Replace(cadena, cadena3);
                            }

                            cadena = clsHelpers.SubstringCompleto(sql, "CONVERT(VARCHAR", "111)");
                            if (cadena != "")
                            {
                                cadena2 = clsHelpers.SubstringContenidoEntre(cadena, ",", ",");
                                cadena3 = String.Format("STRFTIME('%Y/%m/%d',{0})", cadena2);
                                sql = sql.Replace(cadena, cadena3);
                            }
                            cadena = clsHelpers.SubstringCompleto(sql, "CONVERT(VARCHAR", "120)");
                            if (cadena != "")
                            {
                                cadena2 = clsHelpers.SubstringContenidoEntre(cadena, ",", ",");
                                cadena3 = String.Format("STRFTIME('%Y-%m-%d %H:%M:%S',{0})", cadena2);
                                sql = sql.Replace(cadena, cadena3);
                            }
                        }

                        //Tipo de conversiones de numeros redondeo sqlite
                        if (sql.Contains("CONVERT(DECIMAL"))
                        {
                            // Decimal conversions of precision 10 with scale 0 to 4 become PRINTF
                            // with that many decimals, taking the expression after '),', so
                            // CONVERT(DECIMAL(10,2),Total) becomes PRINTF('%.2f',Total).
                            cadena = clsHelpers.SubstringCompleto(sql, "CONVERT(DECIMAL(10,0)", ")");
                            if (cadena != "")
                            {
                                cadena2 = clsHelpers.SubstringContenidoEntre(cadena, "),", ")");
                                cadena3 = String.Format("PRINTF('%.0f',{0})", cadena2);
                                sql = sql.Replace(cadena, cadena3);
                            }

                            cadena = clsHelpers.SubstringCompleto(sql, "CONVERT(DECIMAL(10,1)", ")");
                            if (cadena != "")
                            {
                                cadena2 = clsHelpers.SubstringContenidoEntre(cadena, "),", ")");
                                cadena3 = String.Format("PRINTF('%.1f',{0})", cadena2);
                                sql = sql.Replace(cadena, cadena3);
                            }

                            cadena = clsHelpers.SubstringCompleto(sql, "CONVERT(DECIMAL(10,2)", ")");
                            if (cadena != "")
                            {
                                cadena2 = clsHelpers.SubstringContenidoEntre(cadena, "),", ")");
                                cadena3 = String.Format("PRINTF('%.2f',{0})", cadena2);
                                sql = sql.Replace(cadena, cadena3);
                            }

                            cadena = clsHelpers.SubstringCompleto(sql, "CONVERT(DECIMAL(10,3)", ")");
                            if (cadena != "")
                            {
                                cadena2 = clsHelpers.SubstringContenidoEntre(cadena, "),", ")");
                                cadena3 = String.Format("PRINTF('%.3f',{0})", cadena2);
                                sql = sql.Replace(cadena, cadena3);
                            }

                            cadena = clsHelpers.SubstringCompleto(sql, "CONVERT(DECIMAL(10,4)", ")");
                            if (cadena != "")
                            {
                                cadena2 = clsHelpers.SubstringContenidoEntre(cadena, "),", ")");
                                cadena3 = String.Format("PRINTF('%.4f',{0})", cadena2);
                                sql = sql.Replace(cadena, cadena3);
                            }
                        }

                        // A CONVERT form that none of the above replaces ends the loop as well.
                        if (!sql.Contains("CONVERT") || sql == sqlAnterior) ok = false;
                    }
                }
            }


            //Asignamos los complementos sql segun las condiciones del usuario
            condiciones.DescripcionFiltro = "";
            if (condiciones.CondicionFecha != null)
            {
                // The date filter applies only when a date field is named and FechaInicio is set.
                if (condiciones.CondicionFecha.NombreCampo != "" && (condiciones.FechaInicio != DateTime.MinValue && condiciones.FechaFin != DateTime.Now))
                {
                    comodin = " DATE(" + condiciones.CondicionFecha.NombreCampo + ")";
                    // SQLite compares DATE(field); SQL Server targets use CAST(field AS DATE).
                    if ((conexionAleatoria.Usuario.Contains("localdb") || conexionAleatoria.Usuario.Contains("Initial Catalog")) | reporteParaSqlServer) comodin = " CAST(" + condiciones.CondicionFecha.NombreCampo + " AS DATE)";
                    // FechaFin left at MinValue means a single day, DATE(f)='yyyy-MM-dd';
                    // otherwise the filter is BETWEEN the two quoted days, both inclusive.
                    if (condiciones.FechaFin == DateTime.MinValue) comodin += valorTexto("IGUAL", condiciones.FechaInicio.ToString("yyyy-MM-dd"));
                    else comodin += " BETWEEN " + valorTexto("=", condiciones.FechaInicio.ToString("yyyy-MM-dd")) + " AND " + valorTexto("=", condiciones.FechaFin.ToString("yyyy-MM-dd"));

                    //EN LOS REPORTES DE DATETIME USAMOS EL ESTANDARD ISO 8601 'u' PARA SQLITE
                    sql = sql.Replace("[AND] [Fechas]", "AND [Fechas]");
                    // The stored SQL can place the date filter through the field's CodigoCampo
                    // text or through [FechaInicio] and [FechaFin], which get full 'u' timestamps
                    // (yyyy-MM-dd HH:mm:ssZ) with no time-zone conversion.
                    if (condiciones.CondicionFecha.CodigoCampo != "") sql = sql.Replace(condiciones.CondicionFecha.CodigoCampo, comodin);
                    sql = sql.Replace("[FechaInicio]", valorTexto("=", condiciones.FechaInicio.ToString("u")));
                    sql = sql.Replace("[FechaFin]", valorTexto("=", condiciones.FechaFin.ToString("u")));
                    condiciones.DescripcionFiltro += "(ENTRE LA FECHA: " + condiciones.FechaInicio.ToString() + " Y " + condiciones.FechaFin.ToString() + ")";
                    // comodin2 is still empty at this point, so the date clause starts the user
                    // condition list without a prefix.
                    condicionesSql += comodin2 + comodin;
                }
            }
            // Condicion1 needs both a field and a value; its prefix defaults to AND and is written
            // only when an earlier clause exists.
            if (condiciones.Condicion1.NombreCampo != "" && condiciones.Valor1 != "")
            {
                comodin2 = ""; //Simpre iniciamos las condiciones con esta condicion limpiada

                comodin = condiciones.Condicion1.NombreCampo;
                if (condiciones.Condicion1.Prefijo == "") condiciones.Condicion1.Prefijo = "AND";
                if (condicionesSql != "") comodin2 = " " + condiciones.Condicion1.Prefijo + " ";
                if (condiciones.Condicion1.TipoCampo == "Texto")
                {
                    if (condiciones.Criterio1 == "NOT_LIKE" || condiciones.Criterio1 == "LIKE")
                    {
                        string cadena = "";
                        // Commas and semicolons both separate alternatives; each non-blank piece
                        // becomes field plus LIKE fragment, ' OR ' is inserted before every
                        // occurrence of the field name and the leading ' OR' is cut, so Nombre
                        // with 'ana,luis' gives Nombre LIKE '%ana%' OR Nombre LIKE '%luis%'.
                        // Valor1 keeps the semicolons afterwards, which shows in DescripcionFiltro
                        // and [Valor1].
                        condiciones.Valor1 = condiciones.Valor1.Replace(",", ";");
                        string[] parte = condiciones.Valor1.Split(';');
                        foreach (string datoParte in parte)
                        {
                            if (datoParte.Trim() != "") cadena = cadena + comodin + valorTexto(condiciones.Criterio1, datoParte.Trim());
                        }

                        comodin = cadena.Replace(comodin, " OR " + comodin);
                        comodin = comodin.Substring(3, comodin.Length - 3);
                    }
                    else if (condiciones.Criterio1 == "LIKE_OR")
                    {
                        string cadena = "";
                        condiciones.Valor1 = condiciones.Valor1.Replace(",", ";");
                        // LIKE_OR also splits on spaces, so each word becomes a separate OR
                        // alternative.
                        condiciones.Valor1 = condiciones.Valor1.Replace(" ", ";");
                        string[] parte = condiciones.Valor1.Split(';');
                        foreach (string datoParte in parte)
                        {
                            if (datoParte.Trim() != "") cadena = cadena + comodin + valorTexto(condiciones.Criterio1, datoParte.Trim());
                        }

                        comodin = cadena.Replace(comodin, " OR " + comodin);
                        comodin = comodin.Substring(3, comodin.Length - 3);
                    }
                    else if (condiciones.Criterio1 == "LIKE_AND")
                    {
                        string cadena = "";
                        condiciones.Valor1 = condiciones.Valor1.Replace(",", ";");
                        // LIKE_AND also splits on spaces and requires every word, so 'tornillo
                        // acero' gives Nombre LIKE '%tornillo%' AND Nombre LIKE '%acero%'; four
                        // characters are cut to drop the leading ' AND'.
                        condiciones.Valor1 = condiciones.Valor1.Replace(" ", ";");
                        string[] parte = condiciones.Valor1.Split(';');
                        foreach (string datoParte in parte)
                        {
                            if (datoParte.Trim() != "") cadena = cadena + comodin + valorTexto(condiciones.Criterio1, datoParte.Trim());
                        }

                        comodin = cadena.Replace(comodin, " AND " + comodin);
                        comodin = comodin.Substring(4, comodin.Length - 4);
                    }
                    else comodin += valorTexto(condiciones.Criterio1, condiciones.Valor1);
                }
                else comodin += valorTexto(condiciones.Criterio1, condiciones.Valor1);

                //Asignamos la condicion en base al tipo de filtro
                if (condiciones.Condicion1.CodigoCampo != "")
                {
                    // The condition can be placed through the field's CodigoCampo text, through
                    // [Condicion1], or collected into [CONDICIONESUSUARIO] below.
                    sql = sql.Replace(condiciones.Condicion1.CodigoCampo, comodin);
                }

                //Sustituimos los comodines dinamicos que alteran la instruccion 
                sql = sql.Replace("[AND] [Condicion1]", "AND [Condicion1]");
                // Normalizing '[AND] [Condicion1]' first keeps its AND when the condition is used;
                // when it is not, the cleanup below removes the whole pair.
                sql = sql.Replace("[Condicion1]", comodin);
                condiciones.DescripcionFiltro += "(" + condiciones.Condicion1.Etiqueta + ": " + condiciones.Valor1 + ")";
                // condicionesSql collects each clause with its prefix for [CONDICIONESUSUARIO].
                condicionesSql += comodin2 + comodin;
            }
            // Condicion2 repeats the Condicion1 steps with Criterio2 and Valor2; its prefix, OR
            // when configurarCondiciones copied the first search text, joins it to the clauses
            // before it.
            if (condiciones.Condicion2.NombreCampo != "" && condiciones.Valor2 != "")
            {
                comodin2 = ""; //Simpre iniciamos las condiciones con esta condicion limpiada

                comodin = condiciones.Condicion2.NombreCampo;
                if (condiciones.Condicion2.Prefijo == "") condiciones.Condicion2.Prefijo = "AND";
                if (condicionesSql != "") comodin2 = " " + condiciones.Condicion2.Prefijo + " ";
                if (condiciones.Condicion2.TipoCampo == "Texto")
                {
                    if (condiciones.Criterio2 == "NOT_LIKE" || condiciones.Criterio2 == "LIKE")
                    {
                        string cadena = "";
                        condiciones.Valor2 = condiciones.Valor2.Replace(",", ";");
                        string[] parte = condiciones.Valor2.Split(';');
                        foreach (string datoParte in parte)
                        {
                            if (datoParte.Trim() != "") cadena = cadena + comodin + valorTexto(condiciones.Criterio2, datoParte.Trim());
                        }

                        comodin = cadena.Replace(comodin, " OR " + comodin);
                        comodin = comodin.Substring(3, comodin.Length - 3);
                    }
                    else if (condiciones.Criterio2 == "LIKE_OR")
                    {
                        string cadena = "";
                        condiciones.Valor2 = condiciones.Valor2.Replace(",", ";");
                        condiciones.Valor2 = condiciones.Valor2.Replace(" ", ";");
                        string[] parte = condiciones.Valor2.Split(';');
                        foreach (string datoParte in parte)
                        {
                            if (datoParte.Trim() != "") cadena = cadena + comodin + valorTexto(condiciones.Criterio2, datoParte.Trim());
                        }

                        comodin = cadena.Replace(comodin, " OR " + comodin);
                        comodin = comodin.Substring(3, comodin.Length - 3);
                    }
                    else if (condiciones.Criterio2 == "LIKE_AND")
                    {
                        string cadena = "";
                        condiciones.Valor2 = condiciones.Valor2.Replace(",", ";");
                        condiciones.Valor2 = condiciones.Valor2.Replace(" ", ";");
                        string[] parte = condiciones.Valor2.Split(';');
                        foreach (string datoParte in parte)
                        {
                            if (datoParte.Trim() != "") cadena = cadena + comodin + valorTexto(condiciones.Criterio2, datoParte.Trim());
                        }

                        comodin = cadena.Replace(comodin, " AND " + comodin);
                        comodin = comodin.Substring(4, comodin.Length - 4);
                    }
                    else comodin += valorTexto(condiciones.Criterio2, condiciones.Valor2);
                }
                else comodin += valorTexto(condiciones.Criterio2, condiciones.Valor2);


                //Asignamos la condicion en base al tipo de filtro
                if (condiciones.Condicion2.CodigoCampo != "")
                {
                    sql = sql.Replace(condiciones.Condicion2.CodigoCampo, comodin);
                }

                sql = sql.Replace("[AND] [Condicion2]", "AND [Condicion2]");
                sql = sql.Replace("[Condicion2]", comodin);
                condiciones.DescripcionFiltro += "(" + condiciones.Condicion2.Etiqueta + ": " + condiciones.Valor2 + ")";
                condicionesSql += comodin2 + comodin;
            }
            // Placeholders for conditions that were not applied are cleared, and unused date
            // bounds become '1900-01-01' and '3000-01-01' so a range written with them keeps all
            // rows.
            sql = sql.Replace("[AND] [Fechas]", "");
            sql = sql.Replace("[Fechas]", "");
            sql = sql.Replace("[FechaInicio]", valorTexto("=", "1900-01-01"));
            sql = sql.Replace("[FechaFin]", valorTexto("=", "3000-01-01"));
            sql = sql.Replace("[AND] [Condicion1]", "");
            sql = sql.Replace("[Condicion1]", "");
            sql = sql.Replace("[Condicion2]", "");
            // [Valor1] and [Valor2] receive the search text with quotes doubled, after any
            // comma-to-semicolon rewrite above.
            sql = sql.Replace("[Valor1]", condiciones.Valor1?.Replace("'", "''"));
            sql = sql.Replace("[Valor2]", condiciones.Valor2?.Replace("'", "''"));
            // [WHERE] and [AND] become keywords only when some condition was built, so a template
            // ending in '[WHERE] [CONDICIONESUSUARIO]' becomes 'WHERE (clauses)' or loses both
            // placeholders.
            if (condicionesSql == "")
            {
                sql = sql.Replace("[WHERE]", "");
                sql = sql.Replace("[AND]", "");
                sql = sql.Replace("[CONDICIONESUSUARIO]", "");
            }
            else
            {
                condicionesSql = "(" + condicionesSql + ")";
                sql = sql.Replace("[WHERE]", "WHERE");
                sql = sql.Replace("[AND]", "AND");
                sql = sql.Replace("[CONDICIONESUSUARIO]", condicionesSql);
            }

            //Asignamos los valores de variable si es que aplica
            if (condiciones.Variable1.NombreCampo != "")
            {

                //Procesamos los comodines que puede tener la variable
                if (condiciones.Variable1.TipoCampo != "Numero" && condiciones.Variable1.TipoCampo != "Objeto") condiciones.ValorVariable1 = "'" + condiciones.ValorVariable1?.Replace("'", "''") + "'";
                // The variable's field name is itself the token searched in the SQL and replaced
                // by Prefijo + value + Sufijo; text values are quoted, Numero and Objeto values go
                // in as they are, and ValorVariable1 is stored back in its quoted form.
                string comodin1 = String.Format("{0}", condiciones.Variable1.NombreCampo);
                string sustituto1 = String.Format("{0}{1}{2}", condiciones.Variable1.Prefijo, condiciones.ValorVariable1, condiciones.Variable1.Sufijo);
                sustituto1 = sustituto1.Replace("Copias", "");//ELIMINAMOS CUALQUIER COMODIN COPIAS PARA UNA SEGUNDA VARIABLE
                sql = sql.Replace(comodin1, sustituto1);
            }
            if (condiciones.Variable2.NombreCampo != "")
            {

                //Procesamos los comodines que puede tener la variable
                if (condiciones.Variable2.TipoCampo != "Numero" && condiciones.Variable2.TipoCampo != "Objeto") condiciones.ValorVariable2 = "'" + condiciones.ValorVariable2?.Replace("'", "''") + "'";
                // Variable2 is substituted like Variable1, except that 'Copias' is not stripped.
                string comodin1 = String.Format("{0}", condiciones.Variable2.NombreCampo);
                string sustituto1 = String.Format("{0}{1}{2}", condiciones.Variable2.Prefijo, condiciones.ValorVariable2, condiciones.Variable2.Sufijo);
                sql = sql.Replace(comodin1, sustituto1);
            }

            //Asignamos el ordenamiento y subconsulta si acaso
            if (condiciones.AgruparPor != "") complementoOrden = "CAMPOAGRUPAR";
            // With grouping, CAMPOAGRUPAR leads the order: AgruparPor Categoria, OrdenarPor Nombre
            // and FormaOrdenar ASC give ORDER BY CAMPOAGRUPAR,Nombre ASC, and [CAMPOAGRUPAR]
            // becomes 'Categoria AS CAMPOAGRUPAR,'.
            if (condiciones.OrdenarPor != "" && complementoOrden != "") complementoOrden += ",";
            condiciones.OrdenarPor = complementoOrden + condiciones.OrdenarPor;
            if (condiciones.OrdenarPor != "")
            {
                // Any '-' in the order text replaces the whole order, CAMPOAGRUPAR included, with
                // CAST (Folio AS Int) followed by FormaOrdenar.
                if(condiciones.OrdenarPor.Contains("-")) condiciones.OrdenarPor = " CAST (Folio AS Int) ";
                
                // An order that already holds 'ORDER BY' is kept as given, without FormaOrdenar.
                if(!condiciones.OrdenarPor.Contains("ORDER BY")) condiciones.OrdenarPor = "ORDER BY " + condiciones.OrdenarPor + " " + condiciones.FormaOrdenar;
            }
            else 
            { 
                // With no order, the newest modification comes first; with a JOIN the column gets
                // the word after the first table name as prefix, so FROM Tabla.ventas v JOIN ...
                // gives ORDER BY v.FechaModificacion DESC.
                condiciones.OrdenarPor = "ORDER BY FechaModificacion DESC";
                if (sql.Contains("JOIN"))  //Si es consulta de mas de 1 tabla, le ponemos el prefijo
                {
                    var tabla1 = clsHelpers.SubstringContenidoEntre(sql, "FROM "," ");
                    var tabla2 = clsHelpers.SubstringContenidoEntre(sql, "FROM " + tabla1 + " "," ");
                    condiciones.OrdenarPor = "ORDER BY " + tabla2 + ".FechaModificacion DESC";
                }
            }

            var campoAgrupar = condiciones.AgruparPor;
            if (campoAgrupar != "") campoAgrupar += " AS CAMPOAGRUPAR,";
            sql = sql.Replace("[CAMPOAGRUPAR]", campoAgrupar);
            // [GRUPOCAMPOAGRUPAR] gets the same text, alias and trailing comma included.
            sql = sql.Replace("[GRUPOCAMPOAGRUPAR]", campoAgrupar);
            sql = sql.Replace("[ORDEN]", condiciones.OrdenarPor);

            //COMPATIBILIDAD SQLITE - SQLSERVER
            //Los reportes dispondran de una paginacion basica compatibles para sqlserver y sqlite
            instruccionSqlSinPaginacion = sql.Replace("[PAGINACION]", "");
            // The unpaged text was captured after every substitution above but before the final
            // removal of unknown [..] tokens, so it can still hold tokens that the returned text
            // loses.
            string comodinPaginacion = string.Empty;
            if (condiciones.RegistrosPorPagina > 0)
            {
                // Pages are 1-based: page 3 at 20 rows gives OFFSET 40, written LIMIT 20 OFFSET 40
                // for SQLite or OFFSET 40 ROWS FETCH NEXT 20 ROWS ONLY for SQL Server, which T-SQL
                // accepts only after an ORDER BY such as the one [ORDEN] supplies.
                int registroInicial = ((condiciones.NumeroPagina - 1) * condiciones.RegistrosPorPagina);
                comodinPaginacion = "LIMIT " + condiciones.RegistrosPorPagina.ToString() + " OFFSET " + registroInicial.ToString();
                if ((conexionAleatoria.Usuario.Contains("localdb") || conexionAleatoria.Usuario.Contains("Initial Catalog")) | reporteParaSqlServer) comodinPaginacion = " OFFSET " + registroInicial.ToString() + " ROWS FETCH NEXT " + condiciones.RegistrosPorPagina.ToString() + " ROWS ONLY";

            }
            sql = sql.Replace("[PAGINACION]", comodinPaginacion);


            //Sustituimos todos los comodines desconocidos []
            sqlWithoutComplementos = "_";
            // Every remaining span that clsHelpers.SubstringCompleto finds between [ and ] is
            // removed until none is left, including bracketed SQL Server identifiers such as
            // [Nombre] written in the stored SQL.
            while (sqlWithoutComplementos != "")
            {
                sqlWithoutComplementos = clsHelpers.SubstringCompleto(sql, "[", "]");
                if (sqlWithoutComplementos != "") sql = sql.Replace(sqlWithoutComplementos, "");
            }
            // OrdenarPor is cleared, so an order set before this call does not survive it and the
            // next build starts from grouping and the default order.
            condiciones.OrdenarPor = "";
            return sql;
        }
    }
}
