/*
 * Gives one entry point for catalog records (articles, banks, clients, suppliers, promotions,
 * reports, configurations, validations and modifier groups), for local database work and for
 * pushing rows to the remote API. The constructor picks one decrypted connection, may swap its
 * user connection string for the company's own database, and builds a shared clsHelpersDatos
 * helper that the generic members delegate to. Per-type agregar, editar and eliminar members
 * validate through the private verificaciones overloads, fill audit fields from the session, and
 * write through a fresh clsAD on the user connection. The subir members send new rows and then
 * modified rows to the API, stamping sync dates and writing each batch back locally. Token-based
 * calls first get a token through a helper built on the admin connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace libSelvenix
{
    /// <summary>
    /// Generic over T so the shared helper and the virtual generic members work on one entity type,
    /// while the typed overloads below handle specific entities whatever T is.
    /// </summary>
    public class clsCatalogos<T> : clsHelpersDatos_Interfaz<T> where T : class
    {
        #region Varibles

        /// <summary>
        /// The connection chosen at construction and then possibly redirected to the company
        /// database; its Usuario string is used for every local read and write, and its Admin
        /// string for token and company lookups.
        /// </summary>
        private readonly modConexiones conexionAleatoria;

        /// <summary>
        /// Decrypted copy of the connection list, used only to pick conexionAleatoria in the
        /// constructor.
        /// </summary>
        private readonly List<modConexiones> listaConexiones;

        /// <summary>
        /// The list exactly as the caller passed it, still encrypted, because clsReportes and
        /// helper.sincronizar are handed encrypted connections and build their own.
        /// </summary>
        private readonly List<modConexiones> conexionesEncriptadas;

        /// <summary>
        /// Helper built once in the constructor on the user connection; most generic members are
        /// thin calls into it.
        /// </summary>
        private readonly clsHelpersDatos<T> helper;

        /// <summary>
        /// Session that supplies the user, password, terminal, branch and time zone used for audit
        /// fields, tokens and id generation.
        /// </summary>
        private readonly modSesion sesion;

        #endregion

        /// <summary>
        /// The order of these steps matters: asignarConexionDeEmpresa reads the conexionAleatoria
        /// field, so that field must be set first, and the helper is built last so it gets the
        /// final connection and the normalized user name.
        /// </summary>
        public clsCatalogos(List<modConexiones> _listaConexiones, modSesion _sesion)
        {
            conexionesEncriptadas = _listaConexiones;
            // Decryption comes before selection so the chosen connection already holds usable
            // connection strings.
            listaConexiones = clsHelpers.desencriptarConexiones(_listaConexiones);
            // Picks one connection from the decrypted list; which one is decided inside
            // clsHelpers.conexionAleatoria.
            conexionAleatoria = clsHelpers.conexionAleatoria(listaConexiones);
            sesion = _sesion;
            // May replace the connection's Usuario string with the company database connection
            // taken from the empresas table; this throws if the company id has no record there.
            conexionAleatoria = asignarConexionDeEmpresa(conexionAleatoria);
            // Lower-cases and trims the session user so audit fields and token requests all use
            // one form; a null user name throws here.
            sesion.Usuario = sesion.Usuario.ToLower().Trim();
            // The helper gets the final user connection plus the session branch, which its
            // branch-scoped queries and saves rely on.
            helper = new clsHelpersDatos<T>(conexionAleatoria.Usuario, sesion, sesion.IdSucursal);

        }

        #region Metodos Genericos

        #region Configuraciones
        /// <summary>
        /// Entity overload that passes the configuration record, name, default and per-user flag to
        /// the helper unchanged.
        /// </summary>
        public efConfiguraciones consultarConfiguracion(efConfiguraciones efConfiguracion, string nombreConfiguracion = "", string valorDefault = "", bool esPorUsuario = false)
        {
            return helper.consultarConfiguracion(efConfiguracion, nombreConfiguracion, valorDefault, esPorUsuario);
        }

        /// <summary>
        /// String overload; the default is handed to the helper, which decides when to use it in
        /// place of a stored value.
        /// </summary>
        public string consultarConfiguracion(string nombreConfiguracion, string valorDefault, bool esPorUsuario = false)
        {
            return helper.consultarConfiguracion(nombreConfiguracion, valorDefault, esPorUsuario);
        }

        /// <summary>
        /// The default is turned into text for the helper and the result is converted back with
        /// Convert.ToDecimal, which uses the current culture and throws FormatException if the
        /// stored text is not a number.
        /// </summary>
        public decimal consultarConfiguracion(string nombreConfiguracion, decimal valorDefault, bool esPorUsuario = false)
        {
            var valor = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);

            return Convert.ToDecimal(valor);
        }
        /// <summary>
        /// The default is sent as "True" or "False"; Convert.ToBoolean accepts those words in any
        /// case and throws FormatException on any other stored text, such as "1".
        /// </summary>
        public bool consultarConfiguracion(string nombreConfiguracion, bool valorDefault, bool esPorUsuario = false)
        {
            var valor = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);

            return Convert.ToBoolean(valor);
        }

        /// <summary>
        /// Unlike the other overloads, this one can read another user's value through the usuario
        /// argument, and it never throws on bad text.
        /// </summary>
        public TEnum consultarConfiguracion<TEnum>(string nombreConfiguracion, object valorDefault, bool esPorUsuario = false, string usuario = "") where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            var valor = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario, usuario);

            try
            {
                // Enum.Parse accepts either a member name or its numeric text, so both "Alto" and
                // "2" parse when TEnum defines them.
                return (TEnum)Enum.Parse(typeof(TEnum), valor);
            }
            catch
            {
                // Any parse failure, including empty or unknown text, returns default(TEnum),
                // which is the enum's zero value and not the given valorDefault.
                return default;
            }

        }

        /// <summary>
        /// Always passes true as the helper's second argument.
        /// </summary>
        public void editarConfiguracion(efConfiguraciones configuracion)
        {
            helper.editarConfiguracion(configuracion, true);
        }

        /// <summary>
        /// The value is stored as its ToString() text, so the typed consultarConfiguracion
        /// overloads must be able to parse that text back.
        /// </summary>
        public void editarConfiguracion(string nombreConfiguracion, object valorDefault, bool esPorUsuario = false)
        {
            helper.editarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
        }
        #endregion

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
            // Passes a fixed filter so the sync dates are taken only from rows whose Estatus is
            // not -1.
            return helper.fechasUltimaSincronizacion(nombreTabla, "Estatus NOT LIKE -1");
        }

        public virtual T consultar(string id)
        {
            return helper.consultar(id);
        }

        /// <summary>
        /// The registrosNuevos flag is passed to the helper unchanged to choose which rows of the
        /// table come back.
        /// </summary>
        public virtual List<T> consultar(string nombreTabla, bool registrosNuevos)
        {
            return helper.consultar(nombreTabla, registrosNuevos);
        }

        public virtual List<T> consultar(string nombreTabla, string condiciones, string ordenamiento = "")
        {
            return helper.consultar(nombreTabla, condiciones, ordenamiento);
        }

        /// <summary>
        /// Remote query: gets the latest token with the session credentials through an
        /// admin-connection helper, then asks the shared helper for every column ("*") from the
        /// API.
        /// </summary>
        public virtual List<T> consultar(string nombreTabla, string condiciones, string ordenamiento, List<string> urlsAPI)
        {
            clsHelpersDatos<T> helperAdmin = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            // A new helper on the admin connection is built just for the token, so the shared
            // helper's user connection is not used for this lookup.
            var token = helperAdmin.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);

            return helper.consultar("*", nombreTabla, condiciones, ordenamiento, token, urlsAPI);
        }

        /// <summary>
        /// Returns one field as text; verificaCodigoExistente relies on this overload and treats an
        /// empty string as no match.
        /// </summary>
        public virtual string consultar(string nombreCampo, string nombreTabla, string condiciones, string ordenamiento = "")
        {
            return helper.consultar(nombreCampo, nombreTabla, condiciones, ordenamiento);
        }

        /// <summary>
        /// Runs the given SQL text on the helper's connection and returns its integer result.
        /// </summary>
        public virtual int escribir(string instruccionSql)
        {
            return helper.escribir(instruccionSql);
        }

        public virtual bool agregar(List<T> datos)
        {
            return helper.agregar(datos);
        }

        /// <summary>
        /// The branch id is read from the session at call time, so a session whose branch changes
        /// after construction saves under the new branch.
        /// </summary>
        public virtual bool guardar(string nombreTabla, string datos, bool registrosNuevos)
        {
            var idSucursal = sesion.IdSucursal;

            return helper.guardar(nombreTabla, datos, idSucursal, registrosNuevos);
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
        /// Single-table download with a token the caller already has; returns the helper's count.
        /// </summary>
        public virtual int descargar(string nombreTabla, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            return helper.descargar(nombreTabla, token, urlsAPI, progreso);
        }

        /// <summary>
        /// Downloads every table named in enumTablaCatalogo followed by every one in
        /// enumTablaSucursal, in that order, by handing the list to the overload below.
        /// </summary>
        public void descargar(List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var listaTablas = new List<string>();
            var tablasCatalogo = clsHelpers.listaEnum<enumTablaCatalogo>();
            listaTablas.AddRange(tablasCatalogo);
            var tablasSucursal = clsHelpers.listaEnum<enumTablaSucursal>();
            listaTablas.AddRange(tablasSucursal);
            descargar(listaTablas, urlsAPI, progreso);
        }

        /// <summary>
        /// Gets a fresh token through the admin connection and downloads the named tables for the
        /// session's branch.
        /// </summary>
        public void descargar(List<string> nombresTablas, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var idSucursal = sesion.IdSucursal;
            var helperAdmin = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            var token = helperAdmin.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);

            helper.descargar(nombresTablas, token, urlsAPI, idSucursal, progreso);
        }

        /// <summary>
        /// The local helper declared here is typed to efEmpresas, built on the admin connection,
        /// and hides the class field of the same name for this method.
        /// </summary>
        public bool descargar(List<string> nombresTablas, string idDistribuidor, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var helper = new clsHelpersDatos<efEmpresas>(conexionAleatoria.Admin, sesion);
            var token = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);

            return helper.descargarLicenciasDistribuidor(nombresTablas, idDistribuidor, token, urlsAPI, progreso);
        }

        /// <summary>
        /// Runs raw SQL through clsAD&lt;efPermisos&gt; on the user connection and returns untyped
        /// rows; consultar(efValidaciones, …) uses it and maps the rows afterwards.
        /// </summary>
        public virtual IEnumerable<object> descargar(string instruccionSql)
        {
            var ad = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);

            return ad.lecturaDinamica(instruccionSql);
        }

        /// <summary>
        /// Builds the same catalog-then-branch table list as the full descargar and passes it to
        /// the list overload.
        /// </summary>
        public void sincronizar(List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var listaTablas = new List<string>();

            var tablasCatalogo = clsHelpers.listaEnum<enumTablaCatalogo>();
            listaTablas.AddRange(tablasCatalogo);

            var tablasSucursal = clsHelpers.listaEnum<enumTablaSucursal>();
            listaTablas.AddRange(tablasSucursal);

            sincronizar(listaTablas, urlsAPI, progreso);
        }

        /// <summary>
        /// Gets a token through the admin connection, then syncs the tables for the session's
        /// branch; the encrypted connection list goes along because the helper receives connections
        /// in that form.
        /// </summary>
        public void sincronizar(List<string> nombresTablas, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var idSucursal = sesion.IdSucursal;
            var helperAdmin = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            var token = helperAdmin.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            helper.sincronizar(nombresTablas, token, urlsAPI, idSucursal, conexionesEncriptadas, progreso);
        }

        /// <summary>
        /// Runs the named listing through clsReportes as .xlsx files, then the helper mails the
        /// returned attachments; the directory defaults to a fixed local path.
        /// </summary>
        public virtual bool enviarExcelPorCorreo(modCorreoElectronico correo, string nombreListado, string id, string directorio = @"C:\Selvenix\Selvenix\", IProgress<string> progreso = null)
        {
            var reportes = new clsReportes<efReportes>(conexionesEncriptadas, sesion);

            // clsReportes gets the encrypted list so it builds its own connections, independent of
            // the one chosen here.
            List<modDatosArchivoAdjunto> archivosAdjuntos = reportes.ejecutarReporte(nombreListado, id, ".xlsx", progreso);

            return helper.enviarExcelPorCorreo(archivosAdjuntos, correo, sesion.Usuario, directorio);
        }

        /// <summary>
        /// Always passes true to the helper along with the session user and directory; the file
        /// name and table come from the caller.
        /// </summary>
        public virtual string exportarExcel(string nombreArchivo, DataTable datos, string directorio = @"C:\Selvenix\Selvenix\")
        {
            return helper.exportarExcel(nombreArchivo, datos, true, sesion.Usuario, directorio);
        }

        /// <summary>
        /// Same token lookup as the other methods but made through the shared user-connection
        /// helper instead of an admin one.
        /// </summary>
        public string obtenerUltimoToken(List<string> urlsAPI)
        {
            return helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
        }

        /// <summary>
        /// Direct pass-through to clsPlcLogix; this class adds nothing to the PLC read.
        /// </summary>
        public modEtiquetaPlc leerEtiquetaPLC(modConexionPlc PLC, modEtiquetaPlc etiqueta)
        {
            return clsPlcLogix.leerEtiqueta(PLC, etiqueta);
        }

        /// <summary>
        /// Copies exactly 17 properties, from Id through UsuarioSincronizacion, out of the combined
        /// client/supplier finance record; any other property of the result keeps its default.
        /// </summary>
        public efProveedoresFinanzas obtenerProveedorFinanzas(efClientesProveedoresFinanzas clienteProveedorFinanzas)
        {
            efProveedoresFinanzas proveedorFinanzas = new efProveedoresFinanzas()
            {
                Id = clienteProveedorFinanzas.Id,
                Puntos = clienteProveedorFinanzas.Puntos,
                CaducidadPuntos = clienteProveedorFinanzas.CaducidadPuntos,
                LimiteCredito = clienteProveedorFinanzas.LimiteCredito,
                CreditoEjercido = clienteProveedorFinanzas.CreditoEjercido,
                CreditoVencido = clienteProveedorFinanzas.CreditoVencido,
                NotificarFinanzas = clienteProveedorFinanzas.NotificarFinanzas,
                Estatus = clienteProveedorFinanzas.Estatus,
                TerminalCreacion = clienteProveedorFinanzas.TerminalCreacion,
                FechaCreacion = clienteProveedorFinanzas.FechaCreacion,
                UsuarioCreacion = clienteProveedorFinanzas.UsuarioCreacion,
                FechaModificacion = clienteProveedorFinanzas.FechaModificacion,
                UsuarioModificacion = clienteProveedorFinanzas.UsuarioModificacion,
                FechaActualizacion = clienteProveedorFinanzas.FechaActualizacion,
                UsuarioActualizacion = clienteProveedorFinanzas.UsuarioActualizacion,
                FechaSincronizacion = clienteProveedorFinanzas.FechaSincronizacion,
                UsuarioSincronizacion = clienteProveedorFinanzas.UsuarioSincronizacion
            };

            return proveedorFinanzas;
        }
        /// <summary>
        /// Same 17-property copy as obtenerProveedorFinanzas, into the client finance type, so both
        /// stay aligned when the source type gains a field.
        /// </summary>
        public efClientesFinanzas obtenerClienteFinanzas(efClientesProveedoresFinanzas clienteProveedorFinanzas)
        {
            efClientesFinanzas clienteFinanzas = new efClientesFinanzas()
            {
                Id = clienteProveedorFinanzas.Id,
                Puntos = clienteProveedorFinanzas.Puntos,
                CaducidadPuntos = clienteProveedorFinanzas.CaducidadPuntos,
                LimiteCredito = clienteProveedorFinanzas.LimiteCredito,
                CreditoEjercido = clienteProveedorFinanzas.CreditoEjercido,
                CreditoVencido = clienteProveedorFinanzas.CreditoVencido,
                NotificarFinanzas = clienteProveedorFinanzas.NotificarFinanzas,
                Estatus = clienteProveedorFinanzas.Estatus,
                TerminalCreacion = clienteProveedorFinanzas.TerminalCreacion,
                FechaCreacion = clienteProveedorFinanzas.FechaCreacion,
                UsuarioCreacion = clienteProveedorFinanzas.UsuarioCreacion,
                FechaModificacion = clienteProveedorFinanzas.FechaModificacion,
                UsuarioModificacion = clienteProveedorFinanzas.UsuarioModificacion,
                FechaActualizacion = clienteProveedorFinanzas.FechaActualizacion,
                UsuarioActualizacion = clienteProveedorFinanzas.UsuarioActualizacion,
                FechaSincronizacion = clienteProveedorFinanzas.FechaSincronizacion,
                UsuarioSincronizacion = clienteProveedorFinanzas.UsuarioSincronizacion
            };

            return clienteFinanzas;
        }
        #endregion

        #region Articulos

        /// <summary>
        /// Validates, fills a missing Id and the creation audit fields, inserts, and returns the Id
        /// so the caller learns an Id it did not supply.
        /// </summary>
        public string agregar(efArticulos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "articulos";

            // Validation runs while Id may still be empty, so the duplicate checks compare against
            // every row whose id is not empty.
            verificaciones(dato);

            var ad = new clsAD<efArticulos>(conEscritura, sesion, true);
            // Only an exact empty string triggers generation; a null Id is left as it is. The
            // consecutive id is derived from the table and the session terminal.
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            // Caller-supplied creation user and terminal are kept, which lets imports keep their
            // original authorship.
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        /// <summary>
        /// Besides validating, this fills a default code-series scheme for articles sold by weight
        /// before saving.
        /// </summary>
        public bool editar(efArticulos dato)
        {
            verificaciones(dato);

            // All three conditions are needed: sold by weight, no scheme yet, and a barcode to
            // measure; an article with an empty barcode is saved without a scheme.
            if (dato.VentaPorPesada && dato.EsquemaCodigoSeries == "" && dato.CodigoBarras != "")
                dato.EsquemaCodigoSeries = esquemaCodigoSeriesPredeterminado(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulos>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            // Uses DateNow() without the session time zone, unlike the subir methods, which pass
            // sesion.ZonaHoraria.
            dato.FechaModificacion = clsHelpers.DateNow();

            // The false second argument is passed to every single-record and list edit in this
            // class.
            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Writes the whole list in one clsAD call with no validation and no audit stamping; the
        /// rows are saved as given.
        /// </summary>
        public bool editar(List<efArticulos> datos, bool actualizarTodosCampos)
        {
            var conEscritura = conexionAleatoria.Usuario;
            bool soloNuevos = false;

            var ad = new clsAD<efArticulos>(conEscritura, sesion, true);

            ad.editar(datos, soloNuevos);

            return true;
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Estatus 0, which queries filtering on
        /// Estatus = 1 or Estatus NOT LIKE 0 then skip.
        /// </summary>
        public bool eliminar(efArticulos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulos>(conEscritura, sesion, true);

            // Setting Estatus before stamping and editing means the status, date and user all
            // reach the database in one write.
            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Two batched phases: first rows the local query marks as new, then rows it marks as
        /// changed; each batch is stamped, sent to the API, and written back locally so its sync
        /// date is recorded.
        /// </summary>
        public bool subir(efArticulos dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "articulos";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulos>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efArticulos>(urlsAPI);

            bool ciclo = true;

            // Each pass re-queries instead of paging by offset, so the loop moves forward only as
            // far as the write-back changes what consultar returns next.
            do
            {
                // The second argument true asks clsAD for new rows; the modified phase below
                // passes false.
                var datos = ad.consultar(nombreTabla, true, false);

                #region Agregar Datos Automaticos
                // For new rows creation, modification and update dates are set to one instant, and
                // the sync date gets a separate DateNow call in the session zone.
                datos.ForEach(doc =>
                {
                    doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    // Copying FechaCreacion instead of calling DateNow again keeps the three dates
                    // exactly equal.
                    doc.FechaModificacion = doc.FechaCreacion;
                    doc.FechaActualizacion = doc.FechaCreacion;
                    doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.UsuarioSincronizacion = sesion.Usuario;
                });
                #endregion

                // Sends even an empty batch; the two trailing true flags mark the rows as new and
                // request every field.
                gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, true, true);
                // Writes the stamped dates back locally; this happens only after the send call
                // returns, so an exception from the API leaves the batch unstamped locally.
                ad.editar(datos, false);

                // A batch under 10000 rows ends the loop: 9999 rows ends it, while exactly 10000
                // triggers another query, which may come back empty.
                if (datos.Count < 10000)
                    ciclo = false;

                // Progress is reported only for non-empty batches and only when a reporter was
                // passed.
                if (datos.Count > 0 && progreso != null)
                    progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            } while (ciclo);

            // Reset so the modified-rows loop runs at least once even though the first loop ended
            // with ciclo false.
            ciclo = true;

            do
            {
                // false asks for modified rows instead of new ones.
                var datos = ad.consultar(nombreTabla, false, false);

                #region Agregar Datos Automaticos
                // Only the date that is ahead moves to now. Example: modification 10:00 and update
                // 09:00 give modification = now (say 12:00); the next test, 09:00 > 12:00, fails,
                // so the update date stays 09:00.
                datos.ForEach(doc =>
                {
                    // This test runs first, and its result feeds the next one, which then compares
                    // against the updated modification date.
                    if (doc.FechaModificacion > doc.FechaActualizacion)
                        doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                    // Example: modification 09:00 and update 10:00 skip the first test and set the
                    // update date to now here; equal dates change neither field.
                    if (doc.FechaActualizacion > doc.FechaModificacion)
                        doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                    doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.UsuarioSincronizacion = sesion.Usuario;
                });
                #endregion

                // Read again on every batch from the configuration "actualizarTodosCampos" plus
                // the table name, defaulting to false, so changing the setting mid-upload affects
                // later batches.
                bool actualizarTodosCampos = consultarConfiguracion("actualizarTodosCampos" + nombreTabla, false);
                gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, false, actualizarTodosCampos);
                ad.editar(datos, false);

                if (datos.Count < 10000)
                    ciclo = false;

                if (datos.Count > 0 && progreso != null)
                    progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            } while (ciclo);

            return true;
        }

        #endregion

        #region ArticulosArchivos

        /// <summary>
        /// Same flow as article insertion, but verificaciones here only normalizes Estatus and
        /// checks no codes.
        /// </summary>
        public string agregar(efArticulosArchivos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "articulosarchivos";

            // Turns Estatus -1 into 1 before the insert so the stored file record is active.
            verificaciones(dato);

            var ad = new clsAD<efArticulosArchivos>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efArticulosArchivos dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulosArchivos>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efArticulosArchivos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulosArchivos>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Same two batched phases as articles: new rows with all fields, then modified rows with
        /// the field mode from configuration.
        /// </summary>
        public bool subir(efArticulosArchivos dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "articulosarchivos";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulosArchivos>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efArticulosArchivos>(urlsAPI);

            bool ciclo = true;

            do
            {
                var datos = ad.consultar(nombreTabla, true, false);

                #region Agregar Datos Automaticos
                datos.ForEach(doc =>
                {
                    doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.FechaModificacion = doc.FechaCreacion;
                    doc.FechaActualizacion = doc.FechaCreacion;
                    doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.UsuarioSincronizacion = sesion.Usuario;
                });
                #endregion

                gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, true, true);
                ad.editar(datos, false);

                if (datos.Count < 10000)
                    ciclo = false;

                if (datos.Count > 0 && progreso != null)
                    progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            } while (ciclo);

            ciclo = true;

            do
            {
                var datos = ad.consultar(nombreTabla, false, false);

                #region Agregar Datos Automaticos
                datos.ForEach(doc =>
                {
                    if (doc.FechaModificacion > doc.FechaActualizacion)
                        doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                    if (doc.FechaActualizacion > doc.FechaModificacion)
                        doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                    doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.UsuarioSincronizacion = sesion.Usuario;
                });
                #endregion

                bool actualizarTodosCampos = consultarConfiguracion("actualizarTodosCampos" + nombreTabla, false);
                gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, false, actualizarTodosCampos);
                ad.editar(datos, false);

                if (datos.Count < 10000)
                    ciclo = false;

                if (datos.Count > 0 && progreso != null)
                    progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            } while (ciclo);

            return true;
        }

        #endregion

        #region ArticulosInventario

        /// <summary>
        /// Inventory rows are inserted with no verificaciones call; only the Id and creation audit
        /// fields are filled.
        /// </summary>
        public string agregar(efArticulosInventario dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "articulosinventario";

            var ad = new clsAD<efArticulosInventario>(conEscritura, sesion, true);
            // Generates the Id from the "articulosinventario" table and the session terminal when
            // the caller left it empty.
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        /// <summary>
        /// Stamps the modifier and saves without any validation.
        /// </summary>
        public bool editar(efArticulosInventario dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulosInventario>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Saves the list in one call with soloNuevos false and no stamping or validation.
        /// </summary>
        public bool editar(List<efArticulosInventario> datos, bool actualizarTodosCampos)
        {
            var conEscritura = conexionAleatoria.Usuario;
            bool soloNuevos = false;

            var ad = new clsAD<efArticulosInventario>(conEscritura, sesion, true);

            ad.editar(datos, soloNuevos);

            return true;
        }

        /// <summary>
        /// Soft delete through Estatus 0, as for the other catalogs.
        /// </summary>
        public bool eliminar(efArticulosInventario dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulosInventario>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Differs from the catalog uploads: new rows go through enviarDatos, and modified rows are
        /// uploaded only when the table's actualizarTodosCampos setting is true.
        /// </summary>
        public bool subir(efArticulosInventario dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "articulosinventario";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulosInventario>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efArticulosInventario>(urlsAPI);

            bool ciclo = true;

            do
            {
                var datos = ad.consultar(nombreTabla, true, false);

                #region Agregar Datos Automaticos
                datos.ForEach(doc =>
                {
                    doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.FechaModificacion = doc.FechaCreacion;
                    doc.FechaActualizacion = doc.FechaCreacion;
                    doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.UsuarioSincronizacion = sesion.Usuario;
                });
                #endregion

                // Uses enviarDatos with the new-row and all-fields flags instead of
                // enviarDatosCatalogos.
                gadgetAPI.enviarDatos(token, datos, nombreTabla, true, true);
                ad.editar(datos, false);

                if (datos.Count < 10000)
                    ciclo = false;

                if (datos.Count > 0 && progreso != null)
                    progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            } while (ciclo);

            // Read once, after all new rows are sent; when it is false the method returns true
            // without sending any modified rows.
            bool actualizarTodosCampos = consultarConfiguracion("actualizarTodosCampos" + nombreTabla, false);
            if (!actualizarTodosCampos)
                return true;

            ciclo = true;

            do
            {
                // Unlike the other tables, the third query argument is true here.
                var datos = ad.consultar(nombreTabla, false, true);

                #region Agregar Datos Automaticos
                datos.ForEach(doc =>
                {
                    if (doc.FechaModificacion > doc.FechaActualizacion)
                        doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                    if (doc.FechaActualizacion > doc.FechaModificacion)
                        doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                    doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.UsuarioSincronizacion = sesion.Usuario;
                });
                #endregion

                // Always sends all fields, since this loop runs only when the setting asked for
                // that.
                gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, false, true);
                ad.editar(datos, false);

                if (datos.Count < 10000)
                    ciclo = false;

                if (datos.Count > 0 && progreso != null)
                    progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            } while (ciclo);

            return true;
        }

        #endregion

        #region Bancos
        /// <summary>
        /// Bank ids are not optional: verificaciones throws on an empty Id, so the generation line
        /// below never runs for this type.
        /// </summary>
        public string agregar(efBancos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "bancos";

            verificaciones(dato);

            var ad = new clsAD<efBancos>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efBancos dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efBancos>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efBancos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efBancos>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Single pass per phase with no batching and no progress reporting: all new rows, then all
        /// modified rows, each sent through enviarDatos with four arguments.
        /// </summary>
        public bool subir(efBancos dato, string token, List<string> urlsAPI)
        {
            var nombreTabla = "bancos";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efBancos>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efBancos>(urlsAPI);

            // Every new row comes back in one list; there is no 10000-row cutoff here.
            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            // Each date is a separate DateNow call, so creation, modification and update dates can
            // differ by a few ticks, unlike the batched uploads, which copy one value.
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            // The true flag marks these rows as new for the API.
            gadgetAPI.enviarDatos(token, datos, nombreTabla, true);
            ad.editar(datos, false);

            // The same list variable is reused for the modified rows.
            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            // false marks these rows as changes, not inserts.
            gadgetAPI.enviarDatos(token, datos, nombreTabla, false);
            ad.editar(datos, false);

            return true;
        }
        #endregion

        #region BancosCortes
        /// <summary>
        /// Like banks, a bank cut requires the caller to supply its Id.
        /// </summary>
        public string agregar(efBancosCortes dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "bancoscortes";

            verificaciones(dato);

            var ad = new clsAD<efBancosCortes>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efBancosCortes dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efBancosCortes>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efBancosCortes dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efBancosCortes>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Same single-pass, two-phase upload as banks, with no progress reporting.
        /// </summary>
        public bool subir(efBancosCortes dato, string token, List<string> urlsAPI)
        {
            var nombreTabla = "bancoscortes";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efBancosCortes>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efBancosCortes>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, true);
            ad.editar(datos, false);

            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, false);
            ad.editar(datos, false);

            return true;
        }
        #endregion

        #region Clientes
        /// <summary>
        /// Client validation gets the catalog name explicitly so the code-uniqueness query targets
        /// the clientes table.
        /// </summary>
        public string agregar(efClientes dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "clientes";

            // Requires NombreEmpresa and rejects a Codigo already used by another client id.
            verificaciones(dato, enumCatalogo.clientes);

            var ad = new clsAD<efClientes>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        /// <summary>
        /// Runs the same checks on edit; the check excludes this record's own id, so keeping the
        /// same code passes.
        /// </summary>
        public bool editar(efClientes dato)
        {
            verificaciones(dato, enumCatalogo.clientes);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efClientes>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efClientes dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efClientes>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Single pass per phase with progress messages after each, using enviarDatos.
        /// </summary>
        public bool subir(efClientes dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "clientes";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efClientes>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efClientes>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, true);
            ad.editar(datos, false);

            // Counts reported here are of rows sent in this call, including zero-row calls only
            // when something was found.
            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, false);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            return true;
        }
        #endregion

        #region ClientesFinanzas
        /// <summary>
        /// Finance rows must come with an Id, since verificaciones throws on an empty one.
        /// </summary>
        public string agregar(efClientesFinanzas dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "clientesfinanzas";

            verificaciones(dato);

            var ad = new clsAD<efClientesFinanzas>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efClientesFinanzas dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efClientesFinanzas>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efClientesFinanzas dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efClientesFinanzas>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Uploads only the new finance rows; modified finance rows are not sent by this method.
        /// </summary>
        public bool subir(efClientesFinanzas dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "clientesfinanzas";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efClientesFinanzas>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efClientesFinanzas>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            // New rows go out with all fields through enviarDatosCatalogos.
            gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, true, true);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            return true;
        }
        #endregion

        #region ClientesArchivos
        /// <summary>
        /// Client file records have no field checks; verificaciones for this type is empty.
        /// </summary>
        public string agregar(efClientesArchivos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "clientesarchivos";

            verificaciones(dato);

            var ad = new clsAD<efClientesArchivos>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efClientesArchivos dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efClientesArchivos>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efClientesArchivos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efClientesArchivos>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Same single-pass, two-phase upload as clients, through enviarDatos.
        /// </summary>
        public bool subir(efClientesArchivos dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "clientesarchivos";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efClientesArchivos>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efClientesArchivos>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, true);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, false);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            return true;
        }
        #endregion

        #region Medicos
        /// <summary>
        /// Requires NombreEmpresa, with no code-uniqueness check.
        /// </summary>
        public string agregar(efMedicos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "medicos";

            verificaciones(dato);

            var ad = new clsAD<efMedicos>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efMedicos dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efMedicos>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efMedicos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efMedicos>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Single-pass upload of new then modified rows through enviarDatos, reporting progress for
        /// each phase.
        /// </summary>
        public bool subir(efMedicos dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "medicos";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efMedicos>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efMedicos>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, true);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, false);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            return true;
        }
        #endregion

        #region Proveedores
        /// <summary>
        /// Requires NombreEmpresa; supplier codes are not checked for duplicates here.
        /// </summary>
        public string agregar(efProveedores dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "proveedores";

            verificaciones(dato);

            var ad = new clsAD<efProveedores>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efProveedores dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efProveedores>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efProveedores dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efProveedores>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Same single-pass, two-phase upload with progress as clients.
        /// </summary>
        public bool subir(efProveedores dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "proveedores";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efProveedores>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efProveedores>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, true);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, false);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            return true;
        }
        #endregion

        #region ProveedoresFinanzas
        /// <summary>
        /// Requires a caller-supplied Id, like client finance.
        /// </summary>
        public string agregar(efProveedoresFinanzas dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "proveedoresfinanzas";

            verificaciones(dato);

            var ad = new clsAD<efProveedoresFinanzas>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efProveedoresFinanzas dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efProveedoresFinanzas>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efProveedoresFinanzas dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efProveedoresFinanzas>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Sends only new rows, matching clientesfinanzas; modified rows are not uploaded here.
        /// </summary>
        public bool subir(efProveedoresFinanzas dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "proveedoresfinanzas";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efProveedoresFinanzas>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efProveedoresFinanzas>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, true, true);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            return true;
        }
        #endregion

        #region ProveedoresArchivos
        /// <summary>
        /// No validation beyond the empty verificaciones overload.
        /// </summary>
        public string agregar(efProveedoresArchivos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "proveedoresarchivos";

            verificaciones(dato);

            var ad = new clsAD<efProveedoresArchivos>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efProveedoresArchivos dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efProveedoresArchivos>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efProveedoresArchivos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efProveedoresArchivos>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Same two-phase upload through enviarDatos with progress.
        /// </summary>
        public bool subir(efProveedoresArchivos dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "proveedoresarchivos";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efProveedoresArchivos>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efProveedoresArchivos>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, true);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, false);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            return true;
        }
        #endregion

        #region Promociones
        /// <summary>
        /// Requires both Codigo and TipoDescuento before insertion or edit.
        /// </summary>
        public string agregar(efPromociones dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "promociones";

            verificaciones(dato);

            var ad = new clsAD<efPromociones>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efPromociones dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efPromociones>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efPromociones dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efPromociones>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Single pass per phase through enviarDatos; no progress argument is taken.
        /// </summary>
        public bool subir(efPromociones dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "promociones";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efPromociones>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efPromociones>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, true);
            ad.editar(datos, false);

            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, false);
            ad.editar(datos, false);

            return true;
        }
        #endregion

        #region Reportes
        /// <summary>
        /// Requires a name and the report's SQL text.
        /// </summary>
        public string agregar(efReportes dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "reportes";

            verificaciones(dato);

            var ad = new clsAD<efReportes>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efReportes dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efReportes>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efReportes dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efReportes>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// New rows go through enviarDatosCatalogos with all fields; modified rows are sent with
        /// the all-fields flag false and no configuration lookup.
        /// </summary>
        public bool subir(efReportes dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "reportes";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efReportes>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efReportes>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, true, true);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            // false as the last argument fixes the partial-field mode for reports whatever the
            // actualizarTodosCampos setting says.
            gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, false, false);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            return true;
        }
        #endregion

        #region ReportesCampos
        /// <summary>
        /// Each report field must name its report, section, label and column.
        /// </summary>
        public string agregar(efReportesCampos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "reportescampos";

            verificaciones(dato);

            var ad = new clsAD<efReportesCampos>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efReportesCampos dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efReportesCampos>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efReportesCampos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efReportesCampos>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Same fixed modes as reports: all fields for new rows, partial for modified rows.
        /// </summary>
        public bool subir(efReportesCampos dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "reportescampos";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efReportesCampos>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efReportesCampos>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, true, true);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, false, false);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            return true;
        }
        #endregion

        #region Configuraciones

        /// <summary>
        /// A configuration row needs a non-empty Dato before it is inserted.
        /// </summary>
        public string agregar(efConfiguraciones dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "configuraciones";

            verificaciones(dato);

            var ad = new clsAD<efConfiguraciones>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        /// <summary>
        /// Direct entity edit; the generic editarConfiguracion goes through the helper instead.
        /// </summary>
        public bool editar(efConfiguraciones dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efConfiguraciones>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efConfiguraciones dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efConfiguraciones>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Same fixed modes as reports; the actualizarTodosCampos settings themselves are uploaded
        /// here without consulting one.
        /// </summary>
        public bool subir(efConfiguraciones dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "configuraciones";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efConfiguraciones>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efConfiguraciones>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, true, true);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, false, false);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            return true;
        }

        #endregion

        #region Validaciones
        /// <summary>
        /// Returns the active validations of one document, ordered by Id.
        /// </summary>
        public List<efValidaciones> consultar(efValidaciones dato, enumDocumento nombreDocumento)
        {
            // The enum's name is placed in the query, and NOT LIKE 0 drops rows soft-deleted by
            // eliminar.
            var instruccionSql = $@"SELECT * FROM Tabla.validaciones WHERE NombreDocumento = '{nombreDocumento}' AND Estatus NOT LIKE 0 ORDER BY Id";

            var datosObj = descargar(instruccionSql);

            // A JSON round trip maps the untyped rows onto efValidaciones; columns map to
            // properties by name, and Newtonsoft matches names without regard to case by default.
            var dataJason = Newtonsoft.Json.JsonConvert.SerializeObject(datosObj);

            var datosLista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efValidaciones>>(dataJason);

            return datosLista;
        }

        /// <summary>
        /// Requires NombreDocumento, the same field consultar filters on.
        /// </summary>
        public string agregar(efValidaciones dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "validaciones";

            verificaciones(dato);

            var ad = new clsAD<efValidaciones>(conEscritura, sesion, true);
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efValidaciones dato)
        {
            verificaciones(dato);

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efValidaciones>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efValidaciones dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efValidaciones>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Two single passes through enviarDatos, new rows then modified rows, with progress.
        /// </summary>
        public bool subir(efValidaciones dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "validaciones";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efValidaciones>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efValidaciones>(urlsAPI);

            var datos = ad.consultar(nombreTabla, true, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, true);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            datos = ad.consultar(nombreTabla, false, false);

            #region Agregar Datos Automaticos
            datos.ForEach(doc =>
            {
                if (doc.FechaModificacion > doc.FechaActualizacion)
                    doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                if (doc.FechaActualizacion > doc.FechaModificacion)
                    doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                doc.UsuarioSincronizacion = sesion.Usuario;
            });
            #endregion

            gadgetAPI.enviarDatos(token, datos, nombreTabla, false);
            ad.editar(datos, false);

            if (datos.Count > 0 && progreso != null)
                progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            return true;
        }
        #endregion

        #region Catalogos Locales

        /// <summary>
        /// Puts a promotion in the first of three slots for the listed articles and pushes older
        /// ones down; rows already holding the id in any slot are left untouched by both
        /// statements.
        /// </summary>
        public void agregarPromocionArticulo(string idPromocion, string condicion)
        {
            // Doubles single quotes so the id stays inside its quoted literal; condicion is not
            // escaped and goes verbatim into IN (…), so it must be a ready list such as 'A1','A2'.
            idPromocion = escaparSql(idPromocion);
            // Shift first. Example with new id N: slots (X,'','') become (X,X,''); slots ('',Y,'')
            // become ('','',Y); slots ('','','') are skipped because both first slots are empty.
            // The old third slot is overwritten.
            var instruccionSql = $@"UPDATE Tabla.Articulos Set Promocion3 = Promocion2, Promocion2 = Promocion1 WHERE (Promocion1 <> '' OR Promocion2 <> '') AND (Promocion1 <> '{idPromocion}' AND  Promocion2 <> '{idPromocion}' AND Promocion3 <> '{idPromocion}') AND Id IN ({condicion})";
            var ad = new clsAD<efArticulos>(conexionAleatoria.Usuario, sesion, true);
            ad.lectura(instruccionSql);
            // Local machine time, not the session time zone used elsewhere in this class.
            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Must run after the shift, or the old first promotion would be lost. Continuing the
            // example: (X,X,'') becomes (N,X,''), ('','',Y) becomes (N,'',Y), and ('','','')
            // becomes (N,'','').
            instruccionSql = $@"UPDATE Tabla.Articulos SET Promocion1= '{idPromocion}', FechaModificacion = '{time}' WHERE Id IN ({condicion}) AND Promocion1 <> '{idPromocion}' AND Promocion2 <> '{idPromocion}' AND Promocion3 <> '{idPromocion}'";
            ad.lectura(instruccionSql);
        }

        /// <summary>
        /// Same two-step shift and assignment as agregarPromocionArticulo but over every article
        /// row; the condicion argument is not used in either statement.
        /// </summary>
        public void agregarPromocionTodosArticulos(string idPromocion, string condicion)
        {
            idPromocion = escaparSql(idPromocion);
            var instruccionSql = $@"UPDATE Tabla.Articulos Set Promocion3 = Promocion2, Promocion2 = Promocion1 WHERE (Promocion1 <> '' OR Promocion2 <> '') AND (Promocion1 <> '{idPromocion}' AND  Promocion2 <> '{idPromocion}' AND Promocion3 <> '{idPromocion}')";
            var ad = new clsAD<efArticulos>(conexionAleatoria.Usuario, sesion, true);
            ad.lectura(instruccionSql);
            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            instruccionSql = $@"UPDATE Tabla.Articulos SET Promocion1= '{idPromocion}', FechaModificacion = '{time}' WHERE  Promocion1 <> '{idPromocion}' AND Promocion2 <> '{idPromocion}' AND Promocion3 <> '{idPromocion}'";
            ad.lectura(instruccionSql);
        }

        /// <summary>
        /// Same two steps limited to one article group; both the promotion id and the group are
        /// quote-escaped.
        /// </summary>
        public void agregarPromocionGrupoArticulo(string idPromocion, string grupo)
        {
            idPromocion = escaparSql(idPromocion);
            grupo = escaparSql(grupo);
            // The shift reads the group's rows through a derived table joined back on Id, and SQL
            // Server's UPDATE … FROM sets the columns from those rows' values.
            var instruccionSql = $@"UPDATE Tabla.Articulos Set Promocion3 = promo2, Promocion2 = promo1 FROM (SELECT Id idArt, Promocion1 promo1, Promocion2 promo2, Promocion3 promo3 FROM Tabla.Articulos WHERE Grupo = '{grupo}') art WHERE art.idArt = Tabla.Articulos.Id AND (art.promo1 <> '' OR art.promo2 <> '') AND (art.promo1 <> '{idPromocion}' AND  art.promo2 <> '{idPromocion}' AND art.promo3 <> '{idPromocion}') AND Grupo = '{grupo}'";
            var ad = new clsAD<efArticulos>(conexionAleatoria.Usuario, sesion, true);
            ad.lectura(instruccionSql);
            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            instruccionSql = $@"UPDATE Tabla.Articulos SET Promocion1= '{idPromocion}', FechaModificacion = '{time}' WHERE Grupo = '{grupo}' AND Promocion1 <> '{idPromocion}' AND Promocion2 <> '{idPromocion}' AND Promocion3 <> '{idPromocion}'";
            ad.lectura(instruccionSql);
        }

        /// <summary>
        /// Client version of the shift-then-assign update, limited to ids given as a raw SQL list
        /// in condicion.
        /// </summary>
        public void agregarPromocionCliente(string idPromocion, string condicion)
        {
            idPromocion = escaparSql(idPromocion);
            var instruccionSql = $@"UPDATE Tabla.Clientes Set Promocion3 = Promocion2, Promocion2 = Promocion1 WHERE (Promocion1 <> '' OR Promocion2 <> '') AND (Promocion1 <> '{idPromocion}' AND  Promocion2 <> '{idPromocion}' AND Promocion3 <> '{idPromocion}') AND Id IN ({condicion})";
            var ad = new clsAD<efArticulos>(conexionAleatoria.Usuario, sesion, true);
            ad.lectura(instruccionSql);
            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            instruccionSql = $@"UPDATE Tabla.Clientes SET Promocion1= '{idPromocion}', FechaModificacion = '{time}' WHERE Id IN ({condicion}) AND Promocion1 <> '{idPromocion}' AND Promocion2 <> '{idPromocion}' AND Promocion3 <> '{idPromocion}'";
            ad.lectura(instruccionSql);
        }

        /// <summary>
        /// Applies the promotion to every client row; condicion is not used.
        /// </summary>
        public void agregarPromocionTodosClientes(string idPromocion, string condicion)
        {
            idPromocion = escaparSql(idPromocion);
            var instruccionSql = $@"UPDATE Tabla.Clientes Set Promocion3 = Promocion2, Promocion2 = Promocion1 WHERE (Promocion1 <> '' OR Promocion2 <> '') AND (Promocion1 <> '{idPromocion}' AND  Promocion2 <> '{idPromocion}' AND Promocion3 <> '{idPromocion}')";
            var ad = new clsAD<efArticulos>(conexionAleatoria.Usuario, sesion, true);
            ad.lectura(instruccionSql);
            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            instruccionSql = $@"UPDATE Tabla.Clientes SET Promocion1= '{idPromocion}', FechaModificacion = '{time}' WHERE  Promocion1 <> '{idPromocion}' AND Promocion2 <> '{idPromocion}' AND Promocion3 <> '{idPromocion}'";
            ad.lectura(instruccionSql);
        }

        /// <summary>
        /// Limits the client update to one route code, escaped the same way as the promotion id.
        /// </summary>
        public void agregarPromocionRutaCliente(string idPromocion, string ruta)
        {
            idPromocion = escaparSql(idPromocion);
            ruta = escaparSql(ruta);
            var instruccionSql = $@"UPDATE Tabla.Clientes Set Promocion3 = Promocion2, Promocion2 = Promocion1 WHERE (Promocion1 <> '' OR Promocion2 <> '') AND (Promocion1 <> '{idPromocion}' AND  Promocion2 <> '{idPromocion}' AND Promocion3 <> '{idPromocion}') AND CodigoRuta = '{ruta}'";
            var ad = new clsAD<efArticulos>(conexionAleatoria.Usuario, sesion, true);
            ad.lectura(instruccionSql);
            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            instruccionSql = $@"UPDATE Tabla.Clientes SET Promocion1= '{idPromocion}', FechaModificacion = '{time}' WHERE CodigoRuta = '{ruta}' AND Promocion1 <> '{idPromocion}' AND Promocion2 <> '{idPromocion}' AND Promocion3 <> '{idPromocion}'";
            ad.lectura(instruccionSql);
        }

        /// <summary>
        /// Distinct non-empty groups of active articles (Estatus = 1); without ORDER BY the
        /// database decides their order.
        /// </summary>
        public List<string> obtenerGruposArticulos()
        {
            List<string> listaGrupos = new List<string>();
            // Soft-deleted articles are excluded, so a group whose articles are all deleted does
            // not appear.
            string instruccionSql = $"SELECT DISTINCT Grupo FROM Tabla.Articulos WHERE Grupo <> '' AND Estatus = 1";
            var ad = new clsAD<efArticulos>(conexionAleatoria.Usuario, sesion, true);
            var datos1 = ad.lectura(instruccionSql);
            DataTable DT = new DataTable();
            // Loading the reader into a DataTable reads every row before the list is built.
            DT.Load(datos1);

            if (DT.Rows.Count == 0) return listaGrupos;

            for (int i = 0; i < DT.Rows.Count; i++)
                listaGrupos.Add(DT.Rows[i][0].ToString());

            return listaGrupos;
        }

        /// <summary>
        /// Same approach as obtenerGruposArticulos for the CodigoRuta values of active clients.
        /// </summary>
        public List<string> obtenerRutasClientes()
        {
            List<string> listaRutas = new List<string>();
            string instruccionSql = $"SELECT DISTINCT CodigoRuta FROM Tabla.Clientes WHERE CodigoRuta <> '' AND Estatus = 1";
            var ad = new clsAD<efClientes>(conexionAleatoria.Usuario, sesion, true);
            var datos1 = ad.lectura(instruccionSql);
            DataTable DT = new DataTable();
            DT.Load(datos1);

            if (DT.Rows.Count == 0) return listaRutas;

            for (int i = 0; i < DT.Rows.Count; i++)
                listaRutas.Add(DT.Rows[i][0].ToString());

            return listaRutas;
        }

        #endregion



        /// <summary>
        /// Metodo para exportar un modelo en especifico, por ejemplo exportar todos los reportes y sus campos
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="modelo"></param>
        /// <param name="extension"></param>
        public string exportarModelo(List<string> ids, object modelo, enumExtensionesArchivo extension)
        {
            // The format check comes first, so an unsupported extension throws even when the model
            // type is valid.
            if (extension != enumExtensionesArchivo.json && extension != enumExtensionesArchivo.xml)
                throw new Exception("Solo se puede exportar a Json y Xml");

            // The model object only chooses the type; its contents are never read.
            if (modelo is modReporte)
            {
                var listaExportar = new modReportes();
                var reportes = new clsReportes<efReportes>(conexionesEncriptadas, sesion);
                // Each id gets its report and its fields loaded through clsReportes; an empty id
                // list gives an empty container that still serializes.
                foreach (string id in ids)
                {
                    modReporte reporteCompleto = new modReporte();
                    reporteCompleto.reporte = reportes.consultar(id);
                    reporteCompleto.campos = reportes.consultarCampos(id);
                    listaExportar.reportes.Add(reporteCompleto);
                }

                // XML goes through clsHelpers.xmlDeUnModelo and JSON through Newtonsoft, so
                // exportarModelo and importarModelo must use matching formats.
                if (extension == enumExtensionesArchivo.xml)
                    return clsHelpers.xmlDeUnModelo(listaExportar);
                else
                    return Newtonsoft.Json.JsonConvert.SerializeObject(listaExportar);

            }
            else
                throw new Exception("Solo se puede exportar modReporte");
        }

        /// <summary>
        /// Metodo para importar un modelo en especifico, por ejemplo importar todos los reportes y sus campos
        /// </summary>
        /// <param name="datos"></param>
        /// <param name="modelo"></param>
        /// <param name="extension"></param>
        public void importarModelo(string datos, object modelo, enumExtensionesArchivo extension)
        {
            // Only the exact empty string is rejected here.
            if (datos == "")
                throw new Exception("No seleccionaste datos para importar");

            if (extension != enumExtensionesArchivo.json && extension != enumExtensionesArchivo.xml)
                throw new Exception("Solo se puede importar desde Json y Xml");

            // As in export, the model argument is used only for its type.
            if (modelo is modReporte)
            {
                modReportes lista = new modReportes();
                if (extension == enumExtensionesArchivo.xml)
                    lista = clsHelpers.modeloDeUnXml<modReportes>(datos);
                else
                    lista = Newtonsoft.Json.JsonConvert.DeserializeObject<modReportes>(datos);

                // These clsAD instances get false as the third argument, where the rest of this
                // class passes true.
                var reportes = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, false);
                var reportesCampos = new clsAD<efReportesCampos>(conexionAleatoria.Usuario, sesion, false);

                // Each report is written before its fields, so a failure partway leaves earlier
                // reports fully written and the current one possibly without its fields.
                foreach (modReporte item in lista.reportes)
                {
                    reportes.actualizar(item.reporte);

                    foreach (efReportesCampos campos in item.campos)
                        reportesCampos.actualizar(campos);
                }

            }
            else
                throw new Exception("Solo se puede importar modReporte");
        }

        /// <summary>
        /// Eliminar elemento de un catalgo
        /// </summary>
        /// <param name="listaIds">Lista de los Ids a eliminar</param>
        /// <param name="nombreCatalogo">Nombre del Catalgo </param>
        public void eliminarElementosDeCatalogo(List<string> listaIds, enumCatalogo nombreCatalogo)
        {
            // Each id is quote-escaped, then joined. Example: A and B'C become A','B''C, which the
            // quotes in the statement wrap into 'A','B''C'. An empty list gives IN(''), which
            // matches only rows whose id is empty.
            string ids = string.Join("','", listaIds.Select(escaparSql));
            DateTime fechaEliminacion = clsHelpers.DateNow((double)sesion.ZonaHoraria);
            // The table name is the enum member's name, and the modification date uses the session
            // time zone formatted by clsHelpers.Fecha.
            string instruccionSql = $"UPDATE Tabla.{nombreCatalogo.ToString()} SET Estatus=0, FechaModificacion='{clsHelpers.Fecha(fechaEliminacion)}', UsuarioModificacion='{escaparSql(sesion.Usuario)}' WHERE id IN('{ids}')";
            var ad = new clsAD<efClientes>(conexionAleatoria.Usuario, sesion, true);
            ad.escritura(instruccionSql);
        }

        #region Grupos y Modificadores

        #region GruposModificadoresProductos

        /// <summary>
        /// Modifier groups check only that DescripcionGrupo is filled; that check throws before any
        /// Id is generated.
        /// </summary>
        public string agregar(efGruposModificadoresProductos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "gruposmodificadoresproductos";

            var ad = new clsAD<efGruposModificadoresProductos>(conEscritura, sesion, true);
            // Validated inline because this type has no verificaciones overload.
            if (dato.DescripcionGrupo == "") throw new Exception("No indicaste el campo de Descripcion");
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efGruposModificadoresProductos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efGruposModificadoresProductos>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efGruposModificadoresProductos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efGruposModificadoresProductos>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Same two batched phases as articles, with the field mode for modified rows read from
        /// configuration on every batch.
        /// </summary>
        public bool subir(efGruposModificadoresProductos dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "gruposModificadoresProductos";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efGruposModificadoresProductos>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efGruposModificadoresProductos>(urlsAPI);

            bool ciclo = true;

            do
            {
                var datos = ad.consultar(nombreTabla, true, false);

                #region Agregar Datos Automaticos
                datos.ForEach(doc =>
                {
                    doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.FechaModificacion = doc.FechaCreacion;
                    doc.FechaActualizacion = doc.FechaCreacion;
                    doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.UsuarioSincronizacion = sesion.Usuario;
                });
                #endregion

                gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, true, true);
                ad.editar(datos, false);

                if (datos.Count < 10000)
                    ciclo = false;

                if (datos.Count > 0 && progreso != null)
                    progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            } while (ciclo);

            ciclo = true;

            do
            {
                var datos = ad.consultar(nombreTabla, false, false);

                #region Agregar Datos Automaticos
                datos.ForEach(doc =>
                {
                    if (doc.FechaModificacion > doc.FechaActualizacion)
                        doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                    if (doc.FechaActualizacion > doc.FechaModificacion)
                        doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                    doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.UsuarioSincronizacion = sesion.Usuario;
                });
                #endregion

                // The setting name is built from nombreTabla exactly as spelled in this method.
                bool actualizarTodosCampos = consultarConfiguracion("actualizarTodosCampos" + nombreTabla, false);
                gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, false, actualizarTodosCampos);
                ad.editar(datos, false);

                if (datos.Count < 10000)
                    ciclo = false;

                if (datos.Count > 0 && progreso != null)
                    progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            } while (ciclo);

            return true;
        }
        #endregion

        #region ArticulosCompuestos

        /// <summary>
        /// A compound article must name its modifier group before it gets an Id.
        /// </summary>
        public string agregar(efArticulosCompuestos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;
            var nombreTabla = "articuloscompuestos";

            var ad = new clsAD<efArticulosCompuestos>(conEscritura, sesion, true);
            // Thrown before idConsecutivo, so a rejected record consumes no consecutive id.
            if (dato.idGrupoModificadorProducto == "") throw new Exception("No Indicaste Grupo");
            if (dato.Id == "") dato.Id = ad.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            ad.agregar(dato);

            return dato.Id;
        }

        public bool editar(efArticulosCompuestos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulosCompuestos>(conEscritura, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            ad.editar(dato, false);

            return true;
        }

        public bool eliminar(efArticulosCompuestos dato)
        {
            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulosCompuestos>(conEscritura, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            ad.editar(dato, false);

            return true;
        }

        /// <summary>
        /// Same two batched phases as the modifier groups upload.
        /// </summary>
        public bool subir(efArticulosCompuestos dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var nombreTabla = "articuloscompuestos";

            var conEscritura = conexionAleatoria.Usuario;

            var ad = new clsAD<efArticulosCompuestos>(conEscritura, sesion, true);

            var gadgetAPI = new clsClienteApi<efArticulosCompuestos>(urlsAPI);

            bool ciclo = true;

            do
            {
                var datos = ad.consultar(nombreTabla, true, false);

                #region Agregar Datos Automaticos
                datos.ForEach(doc =>
                {
                    doc.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.FechaModificacion = doc.FechaCreacion;
                    doc.FechaActualizacion = doc.FechaCreacion;
                    doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.UsuarioSincronizacion = sesion.Usuario;
                });
                #endregion

                gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, true, true);
                ad.editar(datos, false);

                if (datos.Count < 10000)
                    ciclo = false;

                if (datos.Count > 0 && progreso != null)
                    progreso.Report($"Subieron {datos.Count} {nombreTabla} nuevos");

            } while (ciclo);

            ciclo = true;

            do
            {
                var datos = ad.consultar(nombreTabla, false, false);

                #region Agregar Datos Automaticos
                datos.ForEach(doc =>
                {
                    if (doc.FechaModificacion > doc.FechaActualizacion)
                        doc.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                    if (doc.FechaActualizacion > doc.FechaModificacion)
                        doc.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);

                    doc.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                    doc.UsuarioSincronizacion = sesion.Usuario;
                });
                #endregion

                bool actualizarTodosCampos = consultarConfiguracion("actualizarTodosCampos" + nombreTabla, false);
                gadgetAPI.enviarDatosCatalogos(token, datos, nombreTabla, false, actualizarTodosCampos);
                ad.editar(datos, false);

                if (datos.Count < 10000)
                    ciclo = false;

                if (datos.Count > 0 && progreso != null)
                    progreso.Report($"Subieron {datos.Count} {nombreTabla} modificados");

            } while (ciclo);

            return true;
        }
        #endregion

        #endregion

        /// <summary>
        /// Reads the last code stored in configuration "UltimoCodigo" plus the catalog name and
        /// returns the next one with no terminal prefix; this only computes the value and does not
        /// save it.
        /// </summary>
        public string calcularUltimoCodigo(enumCatalogo catalogo)
        {
            // An empty stored value is turned into "000000" below, so the result is then "000001".
            string Codigo = consultarConfiguracion("UltimoCodigo" + catalogo.ToString(), "000000");

            if (Codigo == "")
                Codigo = "000000";

            // Example: a stored value "000041" gives "000042".
            string CodigoActual = calcularConsecutivo(Codigo, "");

            return CodigoActual;

        }

        /// <summary>
        /// Increments the last six characters of a code and pads the result back to six digits,
        /// prefixed with idTerminal.
        /// </summary>
        private static string calcularConsecutivo(string ultimoId, string idTerminal)
        {
            string consecutivo = "000001";
            // An empty input skips the calculation and yields idTerminal plus "000001".
            if (ultimoId != "") //Si el consulta trae un resultado...
            {
                consecutivo = "000000";
                // Characters before the last six are dropped; non-digit characters in those six
                // make Convert.ToInt32 throw FormatException.
                ultimoId = clsHelpers.Right(ultimoId, 6); //Solo me quedo con los 6 ultimos caracteres... de lado derecho
                int ultimo = Convert.ToInt32(ultimoId);
                ultimo++;
                // Example: 41 becomes 42, and "000000" plus 42 gives "00000042".
                consecutivo += ultimo; //Concatenar los 6 ceros y el consecutivo, ej. 000000 + 1
                // Keeps six digits: "00000042" becomes "000042". With 999999 the value 1000000
                // becomes "0000001000000", whose last six characters are "000000".
                consecutivo = clsHelpers.Right(consecutivo, 6); //Me quedo solo con los 6 ultimos caracteres
            }

            return idTerminal + consecutivo;
        }


        #region [ MetodosPrivados ]
        /// <summary>
        /// Returns the connection unchanged when there is no company id or the user string has no
        /// "Initial Catalog" keyword; otherwise replaces that string with the company's decrypted
        /// database connection.
        /// </summary>
        private modConexiones asignarConexionDeEmpresa(modConexiones conexion)
        {
            // Reads conexionAleatoria, which the constructor must have assigned before calling
            // this; at that point it is the same object as conexion.
            if (conexionAleatoria.IdEmpresa == "" || !conexion.Usuario.Contains("Initial Catalog"))
                return conexion;

            // The company record is read through the admin connection, not the user connection
            // being replaced.
            var ad = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
            var empresa = ad.consultar(conexion.IdEmpresa);

            if (empresa == null)
                throw new Exception("No se encontro el registro en la tabla empresas: " + conexion.IdEmpresa);

            // The passed object is changed in place and also returned.
            conexion.Usuario = clsHelpers.desEncriptarAES(empresa.ConexionBD);

            return conexion;
        }

        /// <summary>
        /// Articles need a description and unit of measure, and both Codigo and CodigoBarras must
        /// be unused by other article ids.
        /// </summary>
        private void verificaciones(efArticulos dato)
        {
            if (dato.Descripcion == "") throw new Exception("Debes indicar el campo 'Descripcion'");
            if (dato.UnidadMedida == "") throw new Exception("Debes indicar el campo 'ClaveUnidadMedida'");
            // An empty code skips the database check, so several articles may have no code.
            if (verificaCodigoExistente(enumCatalogo.articulos, dato.Id, dato.Codigo)) throw new Exception("Ya existe un articulo con este Codigo");
            // Checked against the CodigoBarras column by passing that column name instead of the
            // default "codigo".
            if (verificaCodigoExistente(enumCatalogo.articulos, dato.Id, dato.CodigoBarras, "CodigoBarras")) throw new Exception("Ya existe un articulo con este Codigo de Barras");
        }

        private void verificaciones(efArticulosArchivos dato)
        {
            // Only rewrites an Estatus of -1 to 1; it rejects nothing.
            if (dato.Estatus == -1) dato.Estatus = 1;
        }

        private void verificaciones(efBancos dato)
        {
            if (dato.Id == "") throw new Exception("Debes indicar el campo 'Id'");
        }

        private void verificaciones(efBancosCortes dato)
        {
            if (dato.Id == "") throw new Exception("Debes indicar el campo 'Id'");
        }

        /// <summary>
        /// tabla names the table for the code check and defaults to clientes, which is also what
        /// both callers pass.
        /// </summary>
        private void verificaciones(efClientes dato, enumCatalogo tabla = enumCatalogo.clientes)
        {
            if (dato.NombreEmpresa == "") throw new Exception("Debes indicar el campo 'NombreEmpresa'");

            // The existing id is excluded, so an edit that keeps its own code passes.
            if (verificaCodigoExistente(tabla, dato.Id, dato.Codigo)) throw new Exception("Ya existe un cliente con ese codigo");
        }

        private void verificaciones(efClientesFinanzas dato)
        {
            if (dato.Id == "") throw new Exception("Debes indicar el campo 'Id'");
        }

        private void verificaciones(efClientesArchivos dato)
        {
        }

        private void verificaciones(efMedicos dato)
        {
            if (dato.NombreEmpresa == "") throw new Exception("Debes indicar el campo 'NombreEmpresa'");
        }

        private void verificaciones(efProveedores dato)
        {
            if (dato.NombreEmpresa == "") throw new Exception("Debes indicar el campo 'NombreEmpresa'");
        }

        private void verificaciones(efProveedoresFinanzas dato)
        {
            if (dato.Id == "") throw new Exception("Debes indicar el campo 'Id'");
        }

        private void verificaciones(efProveedoresArchivos dato)
        {
        }

        /// <summary>
        /// Both Codigo and TipoDescuento are required; empty strings throw with the field's name.
        /// </summary>
        private void verificaciones(efPromociones dato)
        {
            if (dato.Codigo == "") throw new Exception("Debes indicar el campo 'Codigo'");
            if (dato.TipoDescuento == "") throw new Exception("Debes indicar el campo 'TipoDescuento'");
        }

        private void verificaciones(efReportes dato)
        {
            if (dato.Nombre == "") throw new Exception("Debes indicar el campo 'Nombre'");
            if (dato.InstruccionSql == "") throw new Exception("Debes indicar el campo 'InstruccionSql'");
        }

        /// <summary>
        /// Checked in order, so only the first missing field is reported.
        /// </summary>
        private void verificaciones(efReportesCampos dato)
        {
            if (dato.IdReporte == "") throw new Exception("Debes indicar el campo 'IdReporte'");
            if (dato.SeccionReporte == "") throw new Exception("Debes indicar el campo 'SeccionReporte'");
            if (dato.Etiqueta == "") throw new Exception("Debes indicar el campo 'Etiqueta'");
            if (dato.NombreCampo == "") throw new Exception("Debes indicar el campo 'NombreCampo'");
        }

        /// <summary>
        /// Only Dato is required; an empty configuration name is not rejected here.
        /// </summary>
        private void verificaciones(efConfiguraciones dato)
        {
            if (dato.Dato == "") throw new Exception("Debes indicar el campo 'Dato'");
        }

        private void verificaciones(efValidaciones dato)
        {
            if (dato.NombreDocumento == "") throw new Exception("Debes indicar el campo 'NombreDocumento'");
        }

        /// <summary>
        /// Builds three dash-separated pairs from the barcode length. Example: a 13-character
        /// barcode gives "1-13;14-2;16-2".
        /// </summary>
        private string esquemaCodigoSeriesPredeterminado(efArticulos articulo)
        {
            int longitud = articulo.CodigoBarras.Length;
            // The second pair starts at length plus one and the third at length plus three.
            string esquema = $"1-{longitud.ToString()};{(longitud + 1).ToString()}-2;{(longitud + 3).ToString()}-2";
            return esquema;
        }

        /// <summary>
        /// Returns true when another row of the table already has this value in the given column.
        /// </summary>
        private bool verificaCodigoExistente(enumCatalogo tabla, string id, string codigo, string campo = "codigo")
        {
            bool existe = false;
            // An empty code returns false without a query.
            if (codigo != "")
            {
                // Both id and code are quote-escaped; the condition has no Estatus filter, so rows
                // soft-deleted by eliminar still count as matches.
                var idExistente = consultar(campo, tabla.ToString(), $" id <> '{escaparSql(id)}' AND {campo} = '{escaparSql(codigo)}' ", "");

                if (idExistente != "") existe = true;
            }
            return existe;
        }

        /// <summary>
        /// Doubles each single quote, so it's becomes it''s; null returns null, which string
        /// interpolation writes as an empty string.
        /// </summary>
        private static string escaparSql(string valor)
        {
            return valor?.Replace("'", "''");
        }

        #endregion
    }
}
