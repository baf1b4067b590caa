/*
 * Manages account-level data for a setup spread over several SQL Server connections, where the
 * first decrypted connection acts as master: companies, users, licenses, settings, catalogs and
 * the per-company databases. The constructor decrypts the connection list, picks a working
 * connection and may point its user string at the company's own database. Most methods then build
 * a short-lived data-access object on either the working connection or the master one. New
 * companies and users are written to the master first and then copied to every other connection,
 * and password changes and bulk account syncs follow the same master-to-replicas path. Several
 * flows temporarily repoint the shared working connection, so the order of calls inside them
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace libSelvenix
{
    /// <summary>
    /// Generic account service whose lazily built data helper is typed by T; the entity-specific
    /// overloads further down ignore T and use their own data-access types.
    /// </summary>
    public class clsCatalogosCuentas<T> : clsHelpersDatos_Interfaz<T> where T : class
    {
        /// <summary>
        /// Working connection used by most methods; it is reassigned during registration and user
        /// flows, so its value depends on which calls ran before.
        /// </summary>
        private modConexiones conexionAleatoria;
        /// <summary>
        /// Shared data helper, created on first use from whatever conexionAleatoria.Admin is at
        /// that moment; later reassignments of conexionAleatoria do not rebuild it.
        /// </summary>
        private clsHelpersDatos<T> helper;
        /// <summary>
        /// Master connection, always the first entry of the decrypted list; account writes go here
        /// and are then replicated to entries 1..n.
        /// </summary>
        private readonly modConexiones conexionMaster;
        /// <summary>
        /// Decrypted connections; index 0 is the master and every later index is a replica that
        /// account data is copied to.
        /// </summary>
        private readonly List<modConexiones> listaConexiones;
        /// <summary>
        /// The list exactly as received, kept so it can be passed on to report and sync helpers
        /// that take the encrypted form.
        /// </summary>
        private readonly List<modConexiones> conexionesEncriptadas;
        private readonly modSesion sesion;
        /// <summary>
        /// Scratch connection holding the new company's database string during registrarEmpresa, or
        /// the previous working connection during registrarUsuario.
        /// </summary>
        private modConexiones conexionTemporal = new modConexiones();

        #region Constructor

        /// <summary>
        /// Order matters: the list is decrypted before a working connection is picked and before
        /// index 0 becomes master, and sesion must be set before asignarConexionDeEmpresa because
        /// that method builds a data-access object with it.
        /// </summary>
        public clsCatalogosCuentas(List<modConexiones> _listaConexiones, modSesion _sesion)
        {
            conexionesEncriptadas = _listaConexiones;
            listaConexiones = clsHelpers.desencriptarConexiones(_listaConexiones);
            conexionAleatoria = clsHelpers.conexionAleatoria(listaConexiones);
            conexionMaster = listaConexiones[0];
            sesion = _sesion;
            // When the working connection carries a company id, its Usuario string is replaced by
            // that company's stored database connection, so later per-company calls reach the
            // company database.
            conexionAleatoria = asignarConexionDeEmpresa(conexionAleatoria);
            // The session user name is stored lowercased and trimmed, matching how every lookup
            // below normalizes names; a null Usuario throws here.
            sesion.Usuario = sesion.Usuario.ToLower().Trim();
        }

        #endregion Constructor

        #region Funciones Configuraciones

        /// <summary>
        /// Passes a whole settings record through to the helper; the string, decimal, bool and enum
        /// overloads below all reduce to the string form.
        /// </summary>
        public efConfiguraciones consultarConfiguracion(efConfiguraciones configuracion, string nombreConfiguracion = "", string valorDefault = "", bool esPorUsuario = false) 
        {
            if (helper == null) inicializarHelpers();
            return helper.consultarConfiguracion(configuracion, nombreConfiguracion, valorDefault, esPorUsuario);
        }
        public string consultarConfiguracion(string nombreConfiguracion, string valorDefault, bool esPorUsuario = false)
        {
            if (helper == null) inicializarHelpers();
            return helper.consultarConfiguracion(nombreConfiguracion, valorDefault, esPorUsuario);
        }
        public decimal consultarConfiguracion(string nombreConfiguracion, decimal valorDefault, bool esPorUsuario = false)
        {
            if (helper == null) inicializarHelpers();
            // The default is turned into text with the current culture and parsed back the same
            // way, so 1.5 survives the round trip only while the culture that stored it is still
            // in effect.
            string respuesta = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            return Convert.ToDecimal(respuesta);
        }
        public bool consultarConfiguracion(string nombreConfiguracion, bool valorDefault, bool esPorUsuario = false)
        {
            if (helper == null) inicializarHelpers();
            // bool.ToString yields "True" or "False", which Convert.ToBoolean reads
            // case-insensitively; any other stored text makes it throw FormatException.
            string respuesta = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            return Convert.ToBoolean(respuesta);
        }
        public TEnum consultarConfiguracion<TEnum>(string nombreConfiguracion, Object valorDefault, bool esPorUsuario = false)
            where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            if (helper == null) inicializarHelpers();
            // valorDefault must not be null, since ToString is called on it before the lookup.
            string respuesta = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            try
            {
                // Enum.Parse accepts either a member name or its numeric text, so a stored "2" and
                // the name of the member with value 2 give the same result.
                return (TEnum)Enum.Parse(typeof(TEnum), respuesta);
            }
            catch
            {
                // Any parse failure, including an empty setting, yields default(TEnum), the enum's
                // zero value, rather than an exception.
                TEnum retorno = default(TEnum);
                return retorno;
            }
        }

        public void editarConfiguracion(efConfiguraciones configuracion)
        {
            if (helper == null) inicializarHelpers();
            // Whole-record edits pass true as the helper's second argument, while the by-name
            // overload below forwards the caller's per-user flag instead.
            helper.editarConfiguracion(configuracion, true);
        }
        public void editarConfiguracion(string nombreConfiguracion, Object valorDefault, bool esPorUsuario = false)
        {
            if (helper == null) inicializarHelpers();
            // The value is stored as its ToString text, which is how the typed
            // consultarConfiguracion overloads read it back.
            helper.editarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
        }

        #endregion Funciones Configuraciones

        #region Funciones Generales

        public string consultarUltimoId(string nombreTabla)
        {
            if (helper == null) inicializarHelpers();
            return helper.consultarUltimoId(nombreTabla);
        }
        public virtual T consultarUltimo(string nombreTabla)
        {
            if (helper == null) inicializarHelpers();
            return helper.consultarUltimo(nombreTabla);
        }
        public modFechasSincronizacion fechasUltimaSincronizacion(string nombreTabla)
        {
            if (helper == null) inicializarHelpers();
            // Restricts the sync-date lookup to rows whose Estatus is not -1, so rows marked -1
            // never move the last-sync dates.
            return helper.fechasUltimaSincronizacion(nombreTabla, "Estatus NOT LIKE -1");
        }

        public virtual T consultar(string id)
        {
            if (helper == null) inicializarHelpers();
            return helper.consultar(id);
        }
        public virtual List<T> consultar(string nombreTabla, bool registrosNuevos)
        {
            if (helper == null) inicializarHelpers();
            return helper.consultar(nombreTabla, registrosNuevos);
        }
        public virtual List<T> consultar(string nombreTabla, string condiciones, string ordenamiento = "")
        {
            if (helper == null) inicializarHelpers();
            return helper.consultar(nombreTabla, condiciones, ordenamiento);
        }
        /// <summary>
        /// Runs arbitrary SQL through a new data-access object on the current admin connection
        /// instead of the shared helper, so it always follows the present working connection.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<Object> consultaDinamica(string instruccionSql)
        {
            clsAD<efEmpresas> helper = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
            return helper.lecturaDinamica(instruccionSql);
        }

        public virtual string consultar(string nombreCampo, string nombreTabla, string condiciones, string ordenamiento = "")
        {
            if (helper == null) inicializarHelpers();
            return helper.consultar(nombreCampo, nombreTabla, condiciones, ordenamiento);
        }
        public virtual int escribir(string instruccionSql)
        {
            if (helper == null) inicializarHelpers();
            return helper.escribir(instruccionSql);
        }

        public virtual bool agregar(List<T> datos)
        {
            if (helper == null) inicializarHelpers();
            return helper.agregar(datos);
        }
        public virtual bool editar(List<T> datos)
        {
            if (helper == null) inicializarHelpers();
            return helper.editar(datos);
        }

        /// <summary>
        /// Applies prepared SQL instructions to one document by forwarding to the helper's longer
        /// overload with four empty strings and true.
        /// </summary>
        public virtual bool editar(modTextoInstruccionesSql datos, string nombreTabla, string idDocumento)
        {
            if (helper == null) inicializarHelpers();
            return helper.editar(datos, nombreTabla, idDocumento, "", "", "", "", true);
        }

        public virtual int descargar(string nombreTabla, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            if (helper == null) inicializarHelpers();
            return helper.descargar(nombreTabla, token, urlsAPI, progreso);
        }
        /// <summary>
        /// The report is generated first with the encrypted connection list, and its .xlsx
        /// attachments are then mailed by the helper under the session user.
        /// </summary>
        public virtual bool enviarExcelPorCorreo(modCorreoElectronico correo, string nombreListado, string id, string directorio = @"C:\Selvenix\Selvenix\", IProgress<string> progreso = null)
        {
            clsReportes<efReportes> reportes = new clsReportes<efReportes>(conexionesEncriptadas, sesion);
            List<modDatosArchivoAdjunto> adjuntos = reportes.ejecutarReporte(nombreListado, id, ".xlsx", progreso);
            if (helper == null) inicializarHelpers();
            return helper.enviarExcelPorCorreo(adjuntos, correo, sesion.Usuario, directorio);
        }
        public string obtenerUltimoToken(List<string> urlsAPI)
        {
            if (helper == null) inicializarHelpers();
            return helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
        }

        /// <summary>
        /// Reads a PLC tag through the static PLC client alone; no database or session state is
        /// involved.
        /// </summary>
        public modEtiquetaPlc leerEtiquetaPLC(modConexionPlc PLC, modEtiquetaPlc etiqueta)
        {
            return clsPlcLogix.leerEtiqueta(PLC, etiqueta);
        }

        #endregion Funciones Generales

        #region Sesion del usuario

        /// <summary>
        /// Creates SQL Server logins and database users on every connection, and is allowed only
        /// for the user named master.
        /// </summary>
        public void iniciarBasesDatos(string nombreUsuario)
        {
            nombreUsuario = nombreUsuario.ToLower().Trim();
            iniciarBasesDatosValidaciones(nombreUsuario);
            string errorException = "";

            // Each of the three steps has its own try, so a failure such as an existing login is
            // recorded in errorException and the loop still reaches every server.
            foreach (modConexiones conexion in listaConexiones)
            {
                try //usuario admin
                {
                    clsAD<modSesion> helper = new clsAD<modSesion>(conexion.Master, sesion);
                    modSesion maestro = usuarioCadenaConexion(conexion.Admin);
                    // The password is embedded as a quoted literal with its single quotes doubled
                    // by textoSql.
                    string query = "CREATE LOGIN " + maestro.Usuario + " WITH PASSWORD = '" + textoSql(maestro.Contrasena) + "'";
                    helper.escritura(query);
                }
                catch (Exception exc)
                {
                    errorException += "No se creo usuario 'Admin': " + exc.Message;
                }
                try //usuario dbo
                {
                    clsAD<modSesion> helper = new clsAD<modSesion>(conexion.Master, sesion);
                    modSesion usuario = usuarioCadenaConexion(conexion.Usuario);
                    string query = "CREATE LOGIN " + usuario.Usuario + " WITH PASSWORD = '" + textoSql(usuario.Contrasena) + "'";
                    helper.escritura(query);
                }
                catch (Exception exc)
                {
                    errorException += "No se creo usuario 'Usuario': " + exc.Message;
                }
                try //nombreBD y usuarios asiganadas a su base de datos
                {
                    // The admin connection's catalog name is put into the server-level Master
                    // string, so the user is created inside the admin database rather than in
                    // master.
                    string nombreMaster = nombreBDCadenaConexion(conexion.Admin);
                    string cadenaConexion = cambiarNombreBDCadena(conexion.Master, nombreMaster);
                    modSesion maestro = usuarioCadenaConexion(conexion.Admin);
                    clsAD<modSesion> helper = new clsAD<modSesion>(cadenaConexion, sesion);
                    string query =
                            "CREATE USER [" + maestro.Usuario + "] FROM LOGIN [" + maestro.Usuario + "] WITH DEFAULT_SCHEMA = dbo " +
                            "ALTER ROLE db_owner ADD MEMBER [" + maestro.Usuario + "]";
                    helper.escritura(query);
                }
                catch (Exception exc)
                {
                    errorException += "No se asigno usuario 'Admin' a su base de datos: " + exc.Message;
                }
            }

            // Account rows are synced to all replicas even when some steps failed; only afterwards
            // are the collected messages thrown as one exception.
            sincronizarCuentasUsuario();
            if (errorException != "") throw new Exception(errorException);
        }

        /// <summary>
        /// Ends SQL Server sessions that have slept for at least one minute, skipping system ids 1
        /// to 50 and the current session; the loop repeats until none are left, and any error is
        /// swallowed.
        /// </summary>
        public void limpiarSesionesSqlServer()
        {
            try
            {
                clsAD<modSesion> helper = new clsAD<modSesion>(conexionAleatoria.Master, sesion);

                string query =
                    @"DECLARE @spid INT
                    DECLARE @SQLString NVARCHAR(50)

                    USE master
                    WHILE EXISTS(SELECT spid
                      FROM master..sysprocesses
                      WHERE status = 'sleeping' AND
                      last_batch <= DATEADD(mi, -1, GETDATE())
                      AND spid > 50 and spid <> @@spid)  -- Los spids del 1 al 50, son del sistema
                    BEGIN
                      SELECT TOP 1 @spid = spid FROM master..sysprocesses
                        WHERE status = 'sleeping' AND
                        last_batch <= DATEADD(mi, -1, GETDATE())
                        AND spid > 50 and spid <> @@spid
                      SET @SQLString = N'KILL ' + CONVERT(VARCHAR(10), @spid)
                      EXECUTE sp_executesql @SQLString
                      CONTINUE
                    END";

                helper.escritura(query);
            }
            catch { }
        }

        /// <summary>
        /// Companies are copied before users, both from the master to every other connection.
        /// </summary>
        public void sincronizarCuentasUsuario()
        {
            sincronizarEmpresas();
            sincronizarUsuarios();
        }

        /// <summary>
        /// Self-service change: the new password must differ from the old one, and
        /// usuarioAutenticado throws if the old one does not match an active user.
        /// </summary>
        public bool cambiarContrasena(string nombreUsuario, string contrasenaAnterior, string contrasenaActual)
        {
            nombreUsuario = nombreUsuario.ToLower().Trim();
            cambiarContrasenaValidaciones(contrasenaAnterior, contrasenaActual);
            efUsuarios usuario = usuarioAutenticado(nombreUsuario, contrasenaAnterior);
            usuario.Contrasena = clsHelpers.encriptarContrasena(contrasenaActual);
            usuario.FechaModificacion = DateTime.Now;
            usuario.UsuarioModificacion = usuario.Usuario;
            // The change is written to the master first and then pushed as an edit to each
            // replica, so every connection ends with the same hashed password.
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            helper.editar(usuario, false);

            sincronizarUsuarios(usuario);
            return true;
        }
        /// <summary>
        /// Administrative reset: the empty first argument makes the validation reject only an empty
        /// new password, and the target user must belong to the caller's company.
        /// </summary>
        public bool cambiarContrasena(string idUsuario, string contrasenaActual)
        {
            cambiarContrasenaValidaciones("", contrasenaActual);
            efUsuarios usuarioAutenticado = consultarUsuario(idUsuario);
            if (sesion.IdEmpresa != usuarioAutenticado.IdEmpresa) throw new Exception("El usuario que trata de modificar no pertenece a su empresa");
            usuarioAutenticado.Contrasena = clsHelpers.encriptarContrasena(contrasenaActual);
            usuarioAutenticado.FechaModificacion = DateTime.Now;
            usuarioAutenticado.UsuarioModificacion = sesion.Usuario;
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            helper.editar(usuarioAutenticado, false);

            sincronizarUsuarios(usuarioAutenticado);
            return true;
        }
        /// <summary>
        /// Reads the user from the master admin connection and puts conexionAleatoria back
        /// afterwards; an exception from the lookup skips that restore and leaves the working
        /// connection on master.
        /// </summary>
        public efUsuarios consultarUsuario(string id)
        {
            modConexiones conexionPrevia = conexionAleatoria;
            conexionAleatoria = conexionMaster;
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            efUsuarios usuarioConsultado = helper.consultar(id);
            conexionAleatoria = conexionPrevia;
            return usuarioConsultado;
        }

        #endregion Sesion del usuario

        #region Autenticacion o registro

        /// <summary>
        /// Matches the credentials locally first; with no local match it logs in through the web
        /// API, which stores a token and syncs, and then matches again.
        /// </summary>
        public modSesion iniciarSesionLocal(string nombreUsuario, string contrasena, List<string> urlsAPI)
        {
            nombreUsuario = nombreUsuario.ToLower().Trim();
            verificaciones(nombreUsuario, contrasena);

            string idUsuario = idUsuarioAutenticado(nombreUsuario, contrasena);
            if (idUsuario == "") idUsuario = iniciarSesionWeb(nombreUsuario, contrasena, urlsAPI);

            clsHelpersDatos<T> helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            // Requests the latest token for these credentials through a fresh helper on the
            // current admin connection before the user record is read.
            helper.obtenerUltimoToken(urlsAPI, nombreUsuario, contrasena);

            clsAD<efUsuarios> helperUsuarios = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            efUsuarios usuario = helperUsuarios.consultar(idUsuario);

            // Fills the session from the user record; the branch id is always set to "000001"
            // here, whatever branches the company has.
            modSesion sesionIniciada = sesion;
            sesionIniciada.Usuario = nombreUsuario;
            sesionIniciada.IdEmpresa = usuario.IdEmpresa;
            sesionIniciada.Contrasena = contrasena;
            sesionIniciada.IdSucursal = "000001";
            sesionIniciada.NumeroLicencia = usuario.NumeroLicencia;
            return sesionIniciada;
        }
        /// <summary>
        /// Stores UltimoUsuario and UltimoToken plus the user name as settings, then runs a full
        /// account sync so the user can be found locally; returns "" if the credentials still match
        /// no active user.
        /// </summary>
        public string iniciarSesionWeb(string nombreUsuario, string contrasena, List<string> urlsAPI)
        {
            clsClienteApi<efUsuarios> api = new clsClienteApi<efUsuarios>(urlsAPI);
            string token = api.obtenerToken(nombreUsuario, contrasena);
            sesion.Usuario = nombreUsuario;

            editarConfiguracion("UltimoUsuario", nombreUsuario);
            editarConfiguracion("UltimoToken" + nombreUsuario, token);
            sincronizar(urlsAPI);

            string idUsuario = idUsuarioAutenticado(nombreUsuario, contrasena);
            return idUsuario;
        }
        
        /// <summary>
        /// For the name master, a missing master account is created on the spot with the given
        /// password, so the first master login sets that password.
        /// </summary>
        public efUsuarios usuarioAutenticado(string nombreUsuario, string contrasena)
        {
            nombreUsuario = nombreUsuario.ToLower().Trim();
            verificaciones(nombreUsuario, contrasena);
            if (nombreUsuario == "master")
                if (!existeUsuario("master"))
                    crearUsuarioMaster(contrasena);
            string idUsuario = idUsuarioAutenticado(nombreUsuario, contrasena);

            if (idUsuario == "") throw new Exception("Usuario o contraseña incorrectos");

            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            efUsuarios usuario = helper.consultar(idUsuario);
            return usuario;
        }
        /// <summary>
        /// Checks only that the license number exists (consultarLicencia throws otherwise), then
        /// returns the active master user without any password check.
        /// </summary>
        public efUsuarios usuarioAutenticado(string numeroLicencia)
        {
            consultarLicencia(numeroLicencia);

            string nombreUsuario = "master";
            if (nombreUsuario == "master")
                if (!existeUsuario("master")) throw new Exception("No existe el usuario necesario para registrar empresas nuevas");
            string idUsuario = idUsuarioAutenticado(nombreUsuario);

            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            efUsuarios usuario = helper.consultar(idUsuario);
            return usuario;
        }

        /// <summary>
        /// Registers a new company end to end: checks the license, writes the company, license and
        /// owner user under the master, then creates the company database and adds its first branch
        /// and permission there.
        /// </summary>
        public string registrarEmpresa(modRegistroEmpresaNueva empresanueva)
        {
            efLicencias licencia = new efLicencias();
            if (empresanueva.NumeroLicencia != "") 
                licencia = consultarLicencia(empresanueva.NumeroLicencia);
            // A license already tied to a company is refused before anything is written.
            if (licencia.IdEmpresa != "") 
                throw new Exception("Esta licencia ya fue asignada a otra empresa.");
            
            empresanueva.Usuario = empresanueva.Usuario.ToLower().Trim();
            // ConexionBD starts as the working connection's plain user string; agregarEmpresa
            // later appends the new id to its catalog and stores it encrypted.
            efEmpresas empresa = new efEmpresas
            {
                NombreComercial = empresanueva.NombreComercial,
                Correo = empresanueva.Correo,
                Telefono = empresanueva.Telefono,
                UsuarioCreacion = empresanueva.Usuario,
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                ConexionBD = conexionAleatoria.Usuario
            };
            efUsuarios usuario = new efUsuarios
            {
                Usuario = empresanueva.Usuario,
                Contrasena = empresanueva.Contrasena,
                UsuarioCreacion = empresanueva.Usuario,
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                NumeroLicencia = licencia.NumeroLicencia
            };

            // The new company's connection is a copy, so the instance's own stays as it was.
            var conexionAnterior = conexionAleatoria;
            conexionTemporal = new modConexiones { Master = conexionAleatoria.Master, Admin = conexionAleatoria.Admin, Usuario = conexionAleatoria.Usuario, Prefijo = conexionAleatoria.Prefijo, IdEmpresa = conexionAleatoria.IdEmpresa };
            conexionAleatoria = conexionMaster;
            // Both validations run before the first write, so a missing field or a duplicate user
            // name aborts with nothing stored.
            registrarEmpresaValidaciones(empresa);
            registrarUsuarioValidaciones(usuario);

            string conexionBD = empresa.ConexionBD;
            string idEmpresa = agregarEmpresa(empresa);
            // The database name is the base catalog plus the new company id; for example catalog
            // Cuentas and id 000012 give Cuentas000012, and the copied user string is pointed at
            // that database.
            string nombreBD = nombreBDCadenaConexion(conexionBD, idEmpresa);
            conexionTemporal.Usuario = cambiarNombreBDCadena(conexionTemporal.Usuario, nombreBD);

            licencia.IdEmpresa = idEmpresa;
            licencia.FechaActivacion = clsHelpers.DateNow();
            // Expiration is now plus MesesContratados months; for example 12 months from an
            // activation on the 15th ends on the 15th a year later.
            licencia.FechaExpiracion = clsHelpers.Date(DateTime.Now.AddMonths(licencia.MesesContratados));
            // Only a license that was actually looked up is saved; without a number the in-memory
            // license is just used to fill the new user's fields.
            if (empresanueva.NumeroLicencia != "") 
                editarLicencia(licencia);
            // agregarUsuario hashes the plain password set above and copies the user to every
            // replica.
            usuario.IdEmpresa = idEmpresa; agregarUsuario(usuario);
            // From here the working connection targets the new company database, which
            // crearBaseDatosEmpresa, agregarSucursal and agregarPermiso all rely on.
            conexionAleatoria = conexionTemporal;

            crearBaseDatosEmpresa(nombreBD);

            efSucursales sucursal = new efSucursales {
                NombreComercial = empresanueva.NombreComercial,
                Telefono = empresanueva.Telefono,
                Correo = empresanueva.Correo,
                RazonSocial = empresanueva.NombreComercial,
                NumeroLicencia = licencia.NumeroLicencia
            }; 
            string idSucursal = agregarSucursal(sucursal);

            efPermisos permiso = new efPermisos
            {
                IdSucursal = idSucursal,
                Usuario = empresanueva.Usuario,
                Nombre = empresanueva.Usuario,
                Telefono = empresanueva.Telefono,
                Correo = empresanueva.Correo,
                NumeroLicencia = licencia.NumeroLicencia
            };
            agregarPermiso(permiso);
            // Restores the connection saved before registration; an exception anywhere above skips
            // this line and leaves the working connection changed.
            conexionAleatoria = conexionAnterior;
            return empresa.Id;
        }

        /// <summary>
        /// Fails first when the license already has as many active permission rows as it has
        /// contracted users.
        /// </summary>
        public string registrarUsuario(efUsuarios usuario, string idSucursal)
        {
            validarLicencia(usuario.NumeroLicencia, "permisos");
            usuario.Usuario = usuario.Usuario.ToLower().Trim();
            // The user row goes to the master and its replicas while the working connection points
            // at master; the permission row then goes to the restored company connection.
            conexionTemporal = conexionAleatoria;
            conexionAleatoria = conexionMaster;
            agregarUsuario(usuario);
            conexionAleatoria = conexionTemporal;

            efPermisos permiso = new efPermisos
            {
                Nombre = usuario.Usuario,
                IdSucursal = idSucursal,
                Usuario = usuario.Usuario,
                UsuarioCreacion = usuario.Usuario,
                UsuarioModificacion = usuario.Usuario,
                UsuarioActualizacion = usuario.Usuario,
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                NumeroLicencia = usuario.NumeroLicencia
            };
            agregarPermiso(permiso);
            return usuario.Id;
        }

        /// <summary>
        /// Also sets conexionAleatoria to master without restoring it, so callers that need the
        /// earlier connection must save and restore it themselves.
        /// </summary>
        public string agregarEmpresa(efEmpresas dato)
        {
            conexionAleatoria = conexionMaster;
            registrarEmpresaValidaciones(dato);
            clsAD<efEmpresas> helper = new clsAD<efEmpresas>(conexionMaster.Admin, sesion);
            // An empty Id is replaced by the next consecutive id for the empresas table.
            if (dato.Id == "") dato.Id = helper.idConsecutivo("empresas", "");
            // The stored connection string has the company id appended to its catalog and is
            // encrypted before saving.
            dato.ConexionBD = conexionEmpresaEncriptada(dato.ConexionBD, dato.Id);
            dato.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            // Written to the master first, then added to every other connection by
            // replicarEmpresa.
            helper.agregar(dato);
            replicarEmpresa(dato);
            return dato.Id;
        }
        /// <summary>
        /// Normalizes the name, switches the working connection to master without restoring it,
        /// rejects duplicate names, hashes the password and adds the user to the master and every
        /// replica.
        /// </summary>
        public string agregarUsuario(efUsuarios dato)
        {
            dato.Usuario = dato.Usuario.ToLower().Trim();
            conexionAleatoria = conexionMaster;
            registrarUsuarioValidaciones(dato);
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            if (dato.Id == "") dato.Id = helper.idConsecutivo("usuarios", "");
            // The password is hashed here, so callers must pass it in plain text; passing an
            // already hashed value would hash it twice.
            dato.Contrasena = clsHelpers.encriptarContrasena(dato.Contrasena);
            dato.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            helper.agregar(dato);
            replicarUsuario(dato);
            return dato.Id;
        }
        /// <summary>
        /// Writes into whatever database the working connection's user string points at; during
        /// registrarEmpresa that is the new company database.
        /// </summary>
        public string agregarSucursal(efSucursales dato)
        {
            registrarSucursalValidaciones(dato);
            clsAD<efSucursales> helper = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
            if (dato.Id == "") dato.Id = helper.idConsecutivo("sucursales", "");
            dato.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            helper.agregar(dato);
            return dato.Id;
        }
        /// <summary>
        /// Same pattern as agregarSucursal; the time zone is read once so all four timestamps use
        /// the same offset.
        /// </summary>
        public string agregarPermiso(efPermisos dato)
        {
            registrarPermisoValidaciones(dato);
            int zonaHoraria = sesion.ZonaHoraria;
            clsAD<efPermisos> helper = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            if (dato.Id == "") dato.Id = helper.idConsecutivo("permisos", "");
            dato.FechaCreacion = clsHelpers.DateNow(zonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(zonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(zonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(zonaHoraria);
            helper.agregar(dato);
            return dato.Id;
        }

        /// <summary>
        /// Converts pasted text into SQL instructions in Agregar mode, numbering new rows after the
        /// table's last id, and applies them through the instruction overload of editar.
        /// </summary>
        public void importarTexto(string textoCopiado, string nombreTabla)
        {
            string ultimoId = consultarUltimoId(nombreTabla);
            modConvertirTexto convertir = new modConvertirTexto
            {
                modoImportacion = enumModoImportacion.Agregar.ToString(),
                nombreTabla = nombreTabla,
                textoCopiado = textoCopiado,
                idDocumento = "",
                nombreUsuario = sesion.Usuario,
                idTerminal = sesion.IdTerminal,
                ultimoId = ultimoId,
                actualizarTodosCampos = false,
                zonaHoraria = sesion.ZonaHoraria,
                esMotorSql = true
            };
            modTextoInstruccionesSql instrucciones = clsHelpers.convertirTextoAinstruccionesSql(convertir);
            editar(instrucciones, convertir.nombreTabla, convertir.idDocumento);            
        }

        #endregion Autenticacion o registro

        #region Funciones CRUD para Sincronizar

        /// <summary>
        /// Returns the subset of the given tables that have at least one row changed after the
        /// dates the caller last saw.
        /// </summary>
        public List<modFechasSincronizacion> descargarTablasActualizadas(List<modFechasSincronizacion> listaFechas)
        {
            clsAD<efPermisos> helper = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, false);
            List<modFechasSincronizacion> lista = new List<modFechasSincronizacion>();

            foreach (modFechasSincronizacion fecha in listaFechas)
            {
                // Tables whose name contains desglose, in any case, are skipped and never appear
                // in the result.
                if (fecha.NombreTabla.Contains("desglose",StringComparison.OrdinalIgnoreCase))
                {
                }
                else
                {
                    // Branch-level tables carry an S plus branch-id prefix; for example branch
                    // 000001 and table tablaA become [S000001tablaA], while the listed account and
                    // branch tables are queried unprefixed.
                    string modalidadSincronizacion = "S" + sesion.IdSucursal;
                    if (fecha.NombreTabla == enumTablaSucursal.permisos.ToString() ||
                        fecha.NombreTabla == enumTablaSucursal.sucursales.ToString() ||
                        fecha.NombreTabla == enumTablaSucursal.terminales.ToString() ||
                        fecha.NombreTabla == enumTablaCuenta.empresas.ToString() ||
                        fecha.NombreTabla == enumTablaCuenta.usuarios.ToString() ||
                        fecha.NombreTabla == enumTablaCuenta.licencias.ToString() ||
                        fecha.NombreTabla == enumTablaCuenta.distribuidores.ToString())
                        modalidadSincronizacion = "";

                    // A table counts as changed if any row was created, modified or updated after
                    // the corresponding saved date; the name goes through identificadorSql so it
                    // is bracket-quoted.
                    string queryActualizados = string.Format("SELECT TOP 1 Id " +
                        "FROM {0}{1} WHERE " +
                        "FechaCreacion > '{2}' OR " +
                        "FechaModificacion > '{3}' OR " +
                        "FechaActualizacion > '{4}' " +
                        "ORDER BY FechaSincronizacion", "", identificadorSql(modalidadSincronizacion + fecha.NombreTabla),
                        clsHelpers.Fecha(fecha.FechaCreacion), clsHelpers.Fecha(fecha.FechaModificacion), clsHelpers.Fecha(fecha.FechaActualizacion));
                    // Document tables also require the modification or update date to be later
                    // than creation, so rows that were only created do not count.
                    if (fecha.NombreTabla.Contains("documento", StringComparison.OrdinalIgnoreCase))
                        queryActualizados = string.Format("SELECT TOP 1 Id " +
                        "FROM {0}{1} WHERE " +
                        "(FechaCreacion > '{2}' OR FechaModificacion > '{3}' OR FechaActualizacion > '{4}') AND " +
                        "(FechaModificacion > FechaCreacion OR FechaActualizacion > FechaCreacion) " +
                        "ORDER BY FechaSincronizacion", "", identificadorSql(modalidadSincronizacion + fecha.NombreTabla),
                        clsHelpers.Fecha(fecha.FechaCreacion), clsHelpers.Fecha(fecha.FechaModificacion), clsHelpers.Fecha(fecha.FechaActualizacion));

                    // Account tables live in the admin database and are checked there; all others
                    // are checked on the company user connection.
                    if (fecha.NombreTabla == enumTablaCuenta.empresas.ToString() ||
                        fecha.NombreTabla == enumTablaCuenta.usuarios.ToString() ||
                        fecha.NombreTabla == enumTablaCuenta.licencias.ToString() ||
                        fecha.NombreTabla == enumTablaCuenta.distribuidores.ToString())
                    {
                        clsAD<efUsuarios> helperEmpresas = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
                        string buscar = helperEmpresas.lectura(queryActualizados, "id");
                        if (buscar != "") lista.Add(fecha);
                    }
                    else
                    {
                        string buscar = helper.lectura(queryActualizados, "id");
                        if (buscar != "") lista.Add(fecha);
                    }                    
                }                
            }
            return lista;
        }

        /// <summary>
        /// Names containing empresas or usuarios, matched case-sensitively, read from the admin
        /// database; every other table reads from the company user connection.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Object> descargarActualizados(modFechasSincronizacion fechas)
        {
            if (fechas.NombreTabla.Contains("empresas") || fechas.NombreTabla.Contains("usuarios"))
            {
                clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
                return helper.lectura(fechas);
            }
            else
            {
                clsAD<efPermisos> helper = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, false);
                return helper.lectura(fechas);
            }            
        }
        /// <summary>
        /// The caller's EsBaseDatosGeneral flag alone chooses between the admin database and the
        /// company database.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Object> descargarCatalogos(modCondicionesSincronizacion condiciones)
        {
            if (condiciones.EsBaseDatosGeneral)
            {
                clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
                return helper.lectura(condiciones);
            }
            else
            {
                clsAD<efPermisos> helper = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, false);
                return helper.lectura(condiciones);
            }            
        }

        public void sincronizar(List<string> urlsAPI, IProgress<string> progreso = null)
        {
            List<string> tablasASincronizar = new List<string>(); 
            // Every account table is synced except the two catalog tables and configuraciones.
            List<string> tablasSistema = clsHelpers.listaEnum<enumTablaCuenta>();
            tablasSistema.Remove(enumTablaCuenta.catalogoscartaporte.ToString());
            tablasSistema.Remove(enumTablaCuenta.catalogossat.ToString());
            tablasSistema.Remove(enumTablaCuenta.configuraciones.ToString());
            tablasASincronizar.AddRange(tablasSistema);
            sincronizar(tablasASincronizar, urlsAPI, progreso);
        }

        /// <summary>
        /// Needs a saved UltimoUsuario and the session password to get a token; it throws when no
        /// token is obtained, before any table is touched.
        /// </summary>
        public void sincronizar(List<string> nombresTablas, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            string idSucursal = sesion.IdSucursal;
            string ultimoUsuario = consultarConfiguracion("UltimoUsuario", "");
            clsHelpersDatos<T> api = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            string ultimoToken = api.obtenerUltimoToken(urlsAPI, ultimoUsuario, sesion.Contrasena);
            if (ultimoToken == "") throw new Exception("No hay token aún para sincronizar usuarios.");
            // The shared helper receives the encrypted connection list and the session branch id
            // for the actual sync.
            helper.sincronizar(nombresTablas, ultimoToken, urlsAPI, idSucursal, conexionesEncriptadas, progreso);
        }

        #endregion Funciones CRUD para Sincronizar

        #region Funciones Licencias
        
        /// <summary>
        /// Reads one permission column for a user from the company database; the column name is
        /// bracket-quoted, and because the match uses LIKE, % or _ inside the name act as
        /// wildcards.
        /// </summary>
        public string verificarPermiso(string nombrePermiso, string usuario)
        {
            usuario = usuario.ToLower().Trim();
            string query = string.Format("SELECT {0} FROM Permisos WHERE usuario LIKE '{1}'", identificadorSql(nombrePermiso), textoSql(usuario));
            clsAD<efPermisos> helper = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            return helper.lectura(query, nombrePermiso);
        }
        /// <summary>
        /// Throws when no row has that number; otherwise loads the full license record by its Id.
        /// </summary>
        public efLicencias consultarLicencia(string numeroLicencia)
        {
            clsAD<efLicencias> helper = new clsAD<efLicencias>(conexionAleatoria.Admin, sesion);
            string id_ = helper.lectura("SELECT Id FROM licencias WHERE NumeroLicencia = '" + textoSql(numeroLicencia) + "'", "Id");
            if (id_ == "") throw new Exception("No se encontro el numero de licencia indicado.");
            efLicencias registroConsultado = helper.consultar(id_);
            return registroConsultado;
        }
        public bool editarLicencia(efLicencias datos)
        {
            clsAD<efLicencias> helper = new clsAD<efLicencias>(conexionAleatoria.Admin, sesion);
            datos.FechaModificacion = clsHelpers.DateNow();
            datos.UsuarioModificacion = sesion.Usuario;
            helper.editar(datos, false);
            return true;
        }

        /// <summary>
        /// Counts active rows of the target table already holding the license and refuses when the
        /// count has reached the contracted amount; for example 3 terminals contracted and 3 active
        /// throws.
        /// </summary>
        public bool asignarLicencia(string id, string nombreTabla, string numeroLicencia)
        {
            efLicencias registroConsultado = consultarLicencia(numeroLicencia);
            string contadorRegistros = consultar("COUNT(Id)", nombreTabla, "Estatus = 1 AND NumeroLicencia = '" + textoSql(registroConsultado.NumeroLicencia) + "'", "");
            int numeroRegistros = Convert.ToInt32(contadorRegistros);
            // Only terminales, permisos and sucursales are accepted; each branch stamps the
            // license, update date and session user on the record.
            if (nombreTabla == "terminales")
            {
                if (numeroRegistros >= registroConsultado.TerminalesContratadas) 
                    throw new Exception("Ya activaste " + registroConsultado.TerminalesContratadas + " " + nombreTabla + " disponibles en esta licencia.");
                clsAD<efTerminales> terminales = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
                efTerminales terminal = terminales.consultar(id);
                terminal.NumeroLicencia = numeroLicencia;
                terminal.FechaActualizacion = clsHelpers.DateNow();
                terminal.UsuarioActualizacion = sesion.Usuario;
                terminales.editar(terminal, false);
            }
            else if (nombreTabla == "permisos")
            {
                if (numeroRegistros >= registroConsultado.UsuariosContratados) 
                    throw new Exception("Ya activaste " + registroConsultado.UsuariosContratados + " " + nombreTabla + " disponibles en esta licencia.");
                clsAD<efPermisos> permisos = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
                efPermisos permiso = permisos.consultar(id);
                permiso.NumeroLicencia = numeroLicencia;
                permiso.FechaActualizacion = clsHelpers.DateNow();
                permiso.UsuarioActualizacion = sesion.Usuario;
                permisos.editar(permiso, false);
            }
            else if (nombreTabla == "sucursales")
            {
                if (numeroRegistros >= registroConsultado.SucursalesContratadas) 
                    throw new Exception("Ya activaste " + registroConsultado.SucursalesContratadas + " " + nombreTabla + " disponibles en esta licencia.");
                clsAD<efSucursales> sucursales = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
                efSucursales sucursal = sucursales.consultar(id);
                sucursal.NumeroLicencia = numeroLicencia;
                sucursal.FechaActualizacion = clsHelpers.DateNow();
                sucursal.UsuarioActualizacion = sesion.Usuario;
                sucursales.editar(sucursal, false);
            }
            else
                throw new Exception("No indicaste 'nombreTabla' correcto. ejem. (terminales,permisos,sucursales).");
            return true;
		}
		/// <summary>
		/// Checks that the license exists, then clears it from the record only if the record
		/// currently holds that exact number.
		/// </summary>
		public bool liberarLicencia(string id, string nombreTabla, string numeroLicencia)
		{
			string contadorRegistros = consultar("Id", "licencias", "NumeroLicencia = '" + textoSql(numeroLicencia) + "'", "Id");
			if (contadorRegistros == "") throw new Exception("No se encontro el numero de licencia indicado.");
			if (nombreTabla == "terminales")
			{
				clsAD<efTerminales> terminales = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
				efTerminales terminal = terminales.consultar(id);
				if (terminal.NumeroLicencia != numeroLicencia) throw new Exception("Este numero de licencia no pertenece al elemento que selecciono.");
				terminal.NumeroLicencia = "";
                terminal.FechaActualizacion = clsHelpers.DateNow();
                terminal.UsuarioActualizacion = sesion.Usuario;
                terminales.editar(terminal, false);
			}
			else if (nombreTabla == "permisos")
			{
				clsAD<efPermisos> permisos = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
				efPermisos permiso = permisos.consultar(id);
				if (permiso.NumeroLicencia != numeroLicencia) throw new Exception("Este numero de licencia no pertenece al elemento que selecciono.");
				permiso.NumeroLicencia = "";
				permiso.FechaActualizacion = clsHelpers.DateNow();
                permiso.UsuarioActualizacion = sesion.Usuario;
                permisos.editar(permiso, false);
			}
			else if (nombreTabla == "sucursales")
			{
				clsAD<efSucursales> sucursales = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
				efSucursales sucursal = sucursales.consultar(id);
                if (sucursal.NumeroLicencia != numeroLicencia) throw new Exception("Este numero de licencia no pertenece al elemento que selecciono.");
                sucursal.NumeroLicencia = "";
                sucursal.FechaActualizacion = clsHelpers.DateNow();
                sucursal.UsuarioActualizacion = sesion.Usuario;
                sucursales.editar(sucursal, false);
			}
			else
				throw new Exception("No indicaste 'nombreTabla' correcto. ejem. (terminales,permisos,sucursales).");
			return true;
		}
        /// <summary>
        /// Looks the license up by number and applies the capacity check of the overload below.
        /// </summary>
        public bool validarLicencia(string numeroLicencia, string nombreTabla)
        {
            efLicencias registroConsultado = consultarLicencia(numeroLicencia);
            bool retorno = validarLicencia(registroConsultado, nombreTabla);
            return retorno;
        }
        /// <summary>
        /// Expiration is checked before status, so an expired inactive license reports expiration.
        /// </summary>
        public bool licenciaVigente(string numeroLicencia)
        {
            efLicencias registroConsultado = consultarLicencia(numeroLicencia);
            if (registroConsultado.FechaExpiracion < clsHelpers.DateNow()) throw new Exception("Su licencia ha expirado.");
            if (registroConsultado.Estatus != 1) throw new Exception("Su licencia esta inactiva.");
            return true;
        }
        /// <summary>
        /// Capacity defaults to contracted terminals; permisos uses contracted users and sucursales
        /// contracted branches, so any other table name is checked against terminals.
        /// </summary>
        public bool validarLicencia(efLicencias licencia, string nombreTabla)
        {
            string contadorRegistros = consultar("COUNT(Id)", nombreTabla, "Estatus = 1 AND NumeroLicencia = '" + textoSql(licencia.NumeroLicencia) + "'", "");
            int numeroRegistros = Convert.ToInt32(contadorRegistros);
            int numeroLicencias = licencia.TerminalesContratadas;
            if (nombreTabla == "permisos") numeroLicencias = licencia.UsuariosContratados;
            else if (nombreTabla == "sucursales") numeroLicencias = licencia.SucursalesContratadas;
            // For example 5 users contracted and 5 active permission rows throws, reporting 5
            // active and 5 contracted.
            if (numeroRegistros >= numeroLicencias) throw new Exception("Ya activaste " + numeroRegistros + " " + nombreTabla + ", solo dispones de " + numeroLicencias + " contratadas.");
            return true;
        }
        /// <summary>
        /// Builds fresh license objects carrying only the copied fields, marked active and stamped
        /// with the session user, and sends them in one call; fields not copied keep the new
        /// object's defaults.
        /// </summary>
        public void activarLicencia(List<efLicencias> licencias, string token, List<string> urlsAPI)
        {
            List<efLicencias> listaEnvio = new List<efLicencias>();
            foreach (efLicencias licencia in licencias)
            {
                efLicencias licenciaActualizada = new efLicencias();
                licenciaActualizada.IdEmpresa = licencia.IdEmpresa;
                licenciaActualizada.NumeroLicencia = licencia.NumeroLicencia;
                licenciaActualizada.Descripcion = licencia.Descripcion;
                licenciaActualizada.TerminalesContratadas = licencia.TerminalesContratadas;
                licenciaActualizada.PrecioTerminal = licencia.PrecioTerminal;
                licenciaActualizada.MesesContratados = licencia.MesesContratados;
                licenciaActualizada.FechaCreacion = licencia.FechaCreacion;
                licenciaActualizada.UsuarioCreacion = licencia.UsuarioCreacion;
                licenciaActualizada.FechaActualizacion = licencia.FechaActualizacion;
                licenciaActualizada.FechaSincronizacion = licencia.FechaSincronizacion;
                licenciaActualizada.FechaActivacion = licencia.FechaActivacion;
                licenciaActualizada.FechaExpiracion = licencia.FechaExpiracion;
                licenciaActualizada.Estatus = 1;
                licenciaActualizada.UsuarioModificacion = sesion.Usuario;
                listaEnvio.Add(licenciaActualizada);
            }
            clsClienteApi<efLicencias> api = new clsClienteApi<efLicencias>(urlsAPI);
            api.activarLicencia(token, listaEnvio);
        }

        #endregion Funciones Licencias

        #region Crear Registro

        /// <summary>
        /// Downloads companies and users from the API only when the last local company id is
        /// something other than 000000.
        /// </summary>
        public void verificarEmpresa(string token, List<string> urlsAPI)
        {
            string idUltimoEmpresa = consultarUltimoId("empresas");
            if (idUltimoEmpresa != "000000") //es el ultimo de un empresa nueva
            {
                descargar(new efEmpresas(), token, urlsAPI, "empresas");
                descargar(new efUsuarios(), token, urlsAPI, "usuarios");
            }
        }
        /// <summary>
        /// Quietly does nothing without a saved user or token; otherwise refreshes the token and
        /// downloads companies and users only when the stored token is more than 72 hours old.
        /// </summary>
        public void descargarEmpresas(List<string> urlsAPI)
        {
            string ultimoUsuario = consultarConfiguracion("UltimoUsuario", "");
            if (ultimoUsuario == "") return;
            efConfiguraciones ultimoToken = consultarConfiguracion((efConfiguraciones)null, "UltimoToken" + ultimoUsuario);
            if (ultimoToken.Valor == "") return;
            if (ultimoToken.FechaModificacion.AddHours(72) < DateTime.Now)
            {
                // The private obtenerUltimoToken returns an empty string when no password is
                // saved, and that empty value is what gets stored.
                ultimoToken.Valor = obtenerUltimoToken(urlsAPI, ultimoUsuario);
                editarConfiguracion(ultimoToken); 
                descargar(new efEmpresas(), ultimoToken.Valor, urlsAPI, "empresas");
                descargar(new efUsuarios(), ultimoToken.Valor, urlsAPI, "usuarios");
            }
        }

        /// <summary>
        /// Returns a new session holding the saved user name and the decrypted saved password; both
        /// may be empty.
        /// </summary>
        public modSesion cargarConfiguracionesSesion()
        {
            modSesion retorno = new modSesion();
            retorno.Usuario = consultarConfiguracion("UltimoUsuario", "");
            retorno.Contrasena = obtenerUltimaContrasena();
            return retorno;
        }
        /// <summary>
        /// Requires a saved user, password and token, and authenticates them locally (throwing on
        /// mismatch) before any refresh.
        /// </summary>
        public string tokenIniciarSesionLocal(List<string> urlsAPI)
        {
            string ultimoUsuario = consultarConfiguracion("UltimoUsuario", "");
            if (ultimoUsuario == "") throw new Exception("No haz indicado usuario para autenticarte.");
            
            string ultimaContrasena = obtenerUltimaContrasena();
            if (ultimaContrasena == "") throw new Exception("No indicaste una contraseña.");

            efConfiguraciones ultimoToken = consultarConfiguracion((efConfiguraciones)null, "UltimoToken" + ultimoUsuario);
            if (ultimoToken.Valor == "") throw new Exception("No se ha descargado ningun token.");

            usuarioAutenticado(ultimoUsuario, ultimaContrasena);
            // For example, a token saved at 09:00 is used as is until 09:00 three days later;
            // after that it is replaced and companies and users are downloaded again.
            if (ultimoToken.FechaModificacion.AddHours(72) < DateTime.Now) 
            {
                if (helper == null) inicializarHelpers();
                ultimoToken.Valor = helper.obtenerUltimoToken(urlsAPI, ultimoUsuario, ultimaContrasena);
                editarConfiguracion(ultimoToken);
                descargar(new efEmpresas(), ultimoToken.Valor, urlsAPI, "empresas");
                descargar(new efUsuarios(), ultimoToken.Valor, urlsAPI, "usuarios");
            }
            return ultimoToken.Valor;
        }
        /// <summary>
        /// Gets a token, saves user, AES-encrypted password and token as settings, then downloads
        /// companies and users.
        /// </summary>
        public string tokenIniciarSesionWeb(List<string> urlsAPI, string usuario, string contrasena, bool autenticacionWeb = false, string IdEmpresa = "")
        {
            if (helper == null) inicializarHelpers();
            string tokenFinal = helper.obtenerUltimoToken(urlsAPI, usuario, contrasena);
            contrasena = clsHelpers.encriptarAES(contrasena);
            editarConfiguracion("UltimoUsuario", usuario);
            editarConfiguracion("UltimaContrasena", contrasena);
            editarConfiguracion("UltimoToken" + usuario, tokenFinal);

            // With web authentication the same three values are also saved under keys suffixed
            // with the company id, for example IdEmpresa 000012 gives usuario000012.
            if(autenticacionWeb)
            {
                editarConfiguracion("usuario"+IdEmpresa, usuario);
                editarConfiguracion("contrasena"+IdEmpresa, contrasena);
                editarConfiguracion("token"+IdEmpresa, tokenFinal);
            }
            descargar(new efEmpresas(), tokenFinal, urlsAPI, "empresas");
            descargar(new efUsuarios(), tokenFinal, urlsAPI, "usuarios");
            return tokenFinal;
        }
        /// <summary>
        /// Obtains a token for the master account and sends the whole registration to the API;
        /// nothing is written locally.
        /// </summary>
        public void registrarEmpresa(modRegistroEmpresaNueva datos, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            string idSucursal = sesion.IdSucursal;
            clsHelpersDatos<T> api = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            string token = api.descargarToken("master", "<MASTER_PASSWORD>", urlsAPI);

            string resultadoSincronizarActualizados = string.Empty;
            clsClienteApi<efEmpresas> update = new clsClienteApi<efEmpresas>(urlsAPI);
            update.registrarEmpresa(token, datos);
        }
        /// <summary>
        /// Builds an HTML body with the expiration date as dd-MM-yyyy and the license number, then
        /// sends it through the mail client.
        /// </summary>
        public void enviarLicenciaPorCorreo(efLicencias licencia, string email)
        {
            string cuerpo="Selvenix Sistemas <br>Licencia de prueba de 30 dias <br><br>" +
                "Su licencia expira el día "+ licencia.FechaExpiracion.ToString("dd-MM-yyyy")+ "<br><br><br><br>Su número de licencia es <br><br>"+licencia.NumeroLicencia;
            modCorreoElectronico correo = new modCorreoElectronico();
            correo.Asunto = "Mandarina POS licencia de prueba";
            correo.Cuerpo = cuerpo;
            correo.Para = email;
            clsEmailAws smtp = new clsEmailAws("", @"C:\Selvenix\Selvenix\");
            smtp.enviarCorreoHtml(correo);
        }
        /// <summary>
        /// Same mail flow as the license message, with the distributor id in the body.
        /// </summary>
        public void enviarCodigoDistribuidor(string Id, string email)
        {
            string cuerpo = "Selvenix Sistemas <br>Distribuidor de Mandarina POS <br><br><br><br>Su código de distribuidor es <br><br>" + Id;
            modCorreoElectronico correo = new modCorreoElectronico();
            correo.Asunto = "Código de distribuidor Mandarina POS";
            correo.Cuerpo = cuerpo;
            correo.Para = email;
            clsEmailAws smtp = new clsEmailAws("", @"C:\Selvenix\Selvenix\");
            smtp.enviarCorreoHtml(correo);
        }
        #endregion Funciones Cuentas de usuario

        #region Helper Create, Read, Update, Delete, Upload, Download
        /// <summary>
        /// Binds the shared helper to the working admin connection at the time of the first call.
        /// </summary>
        private void inicializarHelpers() { helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion); }

        /// <summary>
        /// Returns an empty string without contacting the API when no password has been saved.
        /// </summary>
        private string obtenerUltimoToken(List<string> urlsAPI, string ultimoUsuario)
		{
            string ultimaContrasena = obtenerUltimaContrasena();
            if (ultimaContrasena == "") return "";
            if (helper == null) inicializarHelpers();
            string ultimoToken = helper.obtenerUltimoToken(urlsAPI, ultimoUsuario, ultimaContrasena);
            return ultimoToken;
        }
        private string obtenerUltimaContrasena()
		{
			string ultimaContrasena = consultarConfiguracion("UltimaContrasena", "");
			// Only a non-empty value is decrypted, so a missing setting comes back as an empty
			// string.
			if (ultimaContrasena != "") ultimaContrasena = clsHelpers.desEncriptarAES(ultimaContrasena);
			return ultimaContrasena;
		}
		#endregion Helper Create, Read, Update, Delete, Upload, Download

		#region Funciones Validando Datos

		private void iniciarBasesDatosValidaciones(string nombreUsuario)
		{
			if (nombreUsuario != "master") throw new Exception("Debes iniciar sesión con el usuario 'master'");
		}
        /// <summary>
        /// Rejects empty NombreComercial, Correo or Telefono, in that order.
        /// </summary>
        private void registrarEmpresaValidaciones(efEmpresas dato)
        {
            if (dato.NombreComercial == "") throw new Exception("Debes indicar el campo 'Nombre Comercial'");
            if (dato.Correo == "") throw new Exception("Debes indicar el campo 'Correo Electronico'");
            if (dato.Telefono == "") throw new Exception("Debes indicar el campo 'Telefono'");
        }
        /// <summary>
        /// Besides required fields, rejects a name that already exists; that check may trigger a
        /// full account sync.
        /// </summary>
        private void registrarUsuarioValidaciones(efUsuarios dato)
        {
            if (dato.Usuario == "") throw new Exception("Debes indicar el campo 'Usuario'");
            if (dato.Contrasena == "") throw new Exception("Debes indicar el campo 'Contraseña'");
            if (existeUsuario(dato.Usuario)) throw new Exception("Ya existe un usuario registrado '" + dato.Usuario + "'");
        }
        private void registrarSucursalValidaciones(efSucursales dato)
        {
            if (dato.NombreComercial == "") throw new Exception("Debes indicar el campo 'NombreComercial'");
        }
        private void registrarPermisoValidaciones(efPermisos dato)
        {
            if (dato.IdSucursal == "") throw new Exception("Debes indicar el campo 'IdSucursal'");
            if (dato.Usuario == "") throw new Exception("Debes indicar el campo 'Usuario'");
        }
        private void registrarTerminalValidaciones(efTerminales dato)
        {
            if (dato.MacAdress == "") throw new Exception("Debes indicar el campo 'MacAdress'");
        }
        /// <summary>
        /// With an empty previous password this rejects only an empty new one.
        /// </summary>
        private void cambiarContrasenaValidaciones(string contrasenaAnterior, string contrasenaActual)
        {
            if (contrasenaAnterior == contrasenaActual) throw new Exception("La contraseña debe ser diferente a la anterior");
        }
        private void verificaciones(string nombreUsuario, string contrasena)
        {
            if (nombreUsuario == "") throw new Exception("Debes indicar el campo 'nombreUsuario'");
            if (contrasena == "") throw new Exception("Debes indicar el campo 'contrasena'");
        }

        #endregion Funciones Validando Datos

        #region Funciones que desencriptan o cambian las conexiones

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal; O'Neil becomes
        /// O''Neil, and null stays null.
        /// </summary>
        private static string textoSql(string valor)
        {
            return valor?.Replace("'", "''");
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket; a]b becomes [a]]b], and null
        /// becomes [].
        /// </summary>
        private static string identificadorSql(string nombre)
        {
            return "[" + (nombre ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Looks for the name on the working admin connection; when absent there and that
        /// connection is not the master, it syncs accounts from the master and looks once more.
        /// </summary>
        private bool existeUsuario(string nombreUsuario)
        {
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            string query = "SELECT Usuario FROM Tabla.usuarios WHERE Usuario = '" + textoSql(nombreUsuario) + "'";
            string existe = helper.lectura(query, "Usuario");
            if (existe == "")
            {
                if (conexionAleatoria.Admin == conexionMaster.Admin) return false;
                sincronizarCuentasUsuario();
                existe = helper.lectura(query, "Usuario");
                if (existe == "") return false;
            }
            return true;
        }
        /// <summary>
        /// Splits on semicolons and takes the text after uid= and pwd=; for example
        /// ...;uid=adm;pwd=x gives adm and x, and other spellings such as User Id= leave the value
        /// empty.
        /// </summary>
        private modSesion usuarioCadenaConexion(string cadenaConexion)
        {
            string[] array = cadenaConexion.Split(';');
            string usuario = "";
            string contrasena = "";
            foreach (string item in array)
            {
                if (item.Contains("uid=")) usuario = item.Replace("uid=", "").Trim();
                if (item.Contains("pwd=")) contrasena = item.Replace("pwd=", "").Trim();
            }
            return new modSesion { Usuario = usuario, Contrasena = contrasena };
        }
        /// <summary>
        /// Returns the value of the first Initial Catalog= segment, trimmed, or an empty string
        /// when there is none.
        /// </summary>
        private string nombreBDCadenaConexion(string cadenaConexion)
        {
            string[] array = cadenaConexion.Split(';');
            foreach (string item in array)
            {
                if (item.Contains("Initial Catalog=")) return item.Replace("Initial Catalog=", "").Trim();
            }
            return "";
        }
        private string nombreBDCadenaConexion(string cadenaConexion, string idEmpresa)
        {
            string resultado = nombreBDCadenaConexion(cadenaConexion);
            return resultado + idEmpresa;
        }
        /// <summary>
        /// Replaces the whole Initial Catalog segment with the new name; a string without that
        /// segment yields an empty string.
        /// </summary>
        private string cambiarNombreBDCadena(string cadenaConexion, string nuevoNombreBD)
        {
            string[] array = cadenaConexion.Split(';');
            foreach (string item in array)
            {
                if (item.Contains("Initial Catalog=")) return cadenaConexion.Replace(item, "Initial Catalog=" + nuevoNombreBD).Trim();
            }
            return "";
        }
        /// <summary>
        /// Appends the company id to the catalog segment, for example Initial Catalog=Cuentas with
        /// id 000012 becomes Initial Catalog=Cuentas000012, then AES-encrypts the result.
        /// </summary>
        private string conexionEmpresaEncriptada(string cadenaConexion, string idEmpresa)
        {
            string[] array = cadenaConexion.Split(';');
            string resultado = "";
            foreach (string dato in array)
            {
                if (dato.Contains("Initial Catalog=")) resultado = cadenaConexion.Replace(dato, dato + idEmpresa).Trim();
            }
            return clsHelpers.encriptarAES(resultado);
        }
             
        /// <summary>
        /// Leaves the connection unchanged when it has no company id or its user string has no
        /// catalog; otherwise replaces Usuario on the same object with the company's decrypted
        /// connection, throwing if the company row is missing.
        /// </summary>
        private modConexiones asignarConexionDeEmpresa(modConexiones conexion)
        {
            if (conexionAleatoria.IdEmpresa == "" || !conexion.Usuario.Contains("Initial Catalog")) return conexion;
            clsAD<efEmpresas> helper = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
            efEmpresas empresa = helper.consultar(conexion.IdEmpresa);
            if (empresa == null) throw new Exception("No se encontro el registro en la tabla empresas: " + conexion.IdEmpresa);
            conexion.Usuario = clsHelpers.desEncriptarAES(empresa.ConexionBD);
            return conexion;
        }
        /// <summary>
        /// Hashes the password the same way agregarUsuario stores it and matches name, hash and
        /// Estatus = 1; returns an empty string when nothing matches.
        /// </summary>
        private string idUsuarioAutenticado(string nombreUsuario, string contrasena)
        {
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            contrasena = clsHelpers.encriptarContrasena(contrasena);
            string query = "SELECT Id FROM Tabla.usuarios WHERE Usuario = '" + textoSql(nombreUsuario) + "' AND Contrasena = '" + textoSql(contrasena) + "' AND Estatus = 1";
            string usuario = helper.lectura(query, "Id");
            return usuario;
        }
        /// <summary>
        /// Matches an active user by name only and throws Usuario incorrecto when none is found.
        /// </summary>
        private string idUsuarioAutenticado(string nombreUsuario)
        {
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            string query = "SELECT Id FROM Tabla.usuarios WHERE Usuario = '" + textoSql(nombreUsuario) + "' AND Estatus = 1";
            string usuario = helper.lectura(query, "Id");
            if (usuario == "") throw new Exception("Usuario incorrecto");
            return usuario;
        }

        #endregion Funciones que desencriptan o cambian las conexiones

        #region Creando, Sincronizando y Replicando Info de las Cuentas

        /// <summary>
        /// The master account always gets id 000000 and is written to the master and every replica
        /// through agregarUsuario.
        /// </summary>
        private void crearUsuarioMaster(string contrasena)
        {
            efUsuarios usuarioMaster = new efUsuarios
            {
                Id = "000000",
                Usuario = "master",
                Contrasena = contrasena,
            };
            usuarioMaster.UsuarioCreacion = usuarioMaster.Usuario;
            agregarUsuario(usuarioMaster);
        }

        /// <summary>
        /// Points the server-level Master string at the new database; per the inline note, building
        /// the data-access object with true sets up the tables there.
        /// </summary>
        private void crearBaseDatosEmpresa(string nombreBD)
        {
            string nuevaConexion = cambiarNombreBDCadena(conexionAleatoria.Master, nombreBD);
            clsAD<efSucursales> sucursales = new clsAD<efSucursales>(nuevaConexion, sesion, true); // aqui crea las tablas en la nueva bd (en uso)

            // The company user login is then added to the new database as a db_owner user.
            modSesion usuarioDB = usuarioCadenaConexion(conexionAleatoria.Usuario);
            clsAD<modSesion> helper = new clsAD<modSesion>(nuevaConexion, sesion);
            string query = "CREATE USER [" + usuarioDB.Usuario + "] FROM LOGIN [" + usuarioDB.Usuario + "] WITH DEFAULT_SCHEMA = dbo " +
                    "ALTER ROLE db_owner ADD MEMBER [" + usuarioDB.Usuario + "]";
            helper.escritura(query);
        }

        /// <summary>
        /// Reads every company from the master and upserts the whole list into each other
        /// connection; index 0 is skipped because it is the master itself.
        /// </summary>
        private void sincronizarEmpresas()
        {
            clsAD<efEmpresas> helper = new clsAD<efEmpresas>(conexionMaster.Admin, sesion);
            List<efEmpresas> lista = helper.consultar();
            int i = 0;
            foreach (modConexiones conexion in listaConexiones)
            {
                if (i > 0)
                {
                    helper = new clsAD<efEmpresas>(conexion.Admin, sesion);
                    helper.actualizar(lista);
                }
                i++;
            }
        }
        /// <summary>
        /// Same master-to-replica copy as sincronizarEmpresas, for users.
        /// </summary>
        private void sincronizarUsuarios()
        {
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            List<efUsuarios> lista = helper.consultar();
            int i = 0;
            foreach (modConexiones conexion in listaConexiones)
            {
                if (i > 0)
                {
                    helper = new clsAD<efUsuarios>(conexion.Admin, sesion);
                    helper.actualizar(lista);
                }
                i++;
            }
        }        
        /// <summary>
        /// Pushes a single company as an edit to every connection after the master.
        /// </summary>
        private void sincronizarEmpresas(efEmpresas empresa)
        {
            int i = 0;
            foreach (modConexiones conexion in listaConexiones)
            {
                if (i > 0)
                {
                    clsAD<efEmpresas> helper = new clsAD<efEmpresas>(conexion.Admin, sesion);
                    helper.editar(empresa, false);
                }
                i++;
            }
        }
        /// <summary>
        /// Pushes a single user as an edit to every connection after the master; used after
        /// password changes.
        /// </summary>
        private void sincronizarUsuarios(efUsuarios usuario)
        {
            int i = 0;
            foreach (modConexiones conexion in listaConexiones)
            {
                if (i > 0)
                {
                    clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexion.Admin, sesion);
                    helper.editar(usuario, false);
                }
                i++;
            }
        }

        /// <summary>
        /// Inserts the company into every connection after the master; callers write to the master
        /// themselves first.
        /// </summary>
        private void replicarEmpresa(efEmpresas empresa)
        {
            int i = 0;
            foreach (modConexiones conexion in listaConexiones)
            {
                if (i > 0)
                {
                    clsAD<efEmpresas> helper = new clsAD<efEmpresas>(conexion.Admin, sesion);
                    helper.agregar(empresa);
                }
                i++;
            }
        }
        /// <summary>
        /// Inserts the user into every connection after the master, with the password already
        /// hashed by agregarUsuario.
        /// </summary>
        private void replicarUsuario(efUsuarios usuario)
        {
            int i = 0;
            foreach (modConexiones conexion in listaConexiones)
            {
                if (i > 0)
                {
                    clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexion.Admin, sesion);
                    helper.agregar(usuario);
                }
                i++;
            }
        }

        #endregion Creando, Sincronizando y Replicando Info de las Cuentas

        #region Funciones para CATEMPRESAS CRUD

        /// <summary>
        /// Same required fields as registrarEmpresaValidaciones.
        /// </summary>
        private void validaciones(efEmpresas dato)
        {
            if (dato.NombreComercial == "") throw new Exception("Debes indicar el campo 'Nombre Comercial'");
            if (dato.Correo == "") throw new Exception("Debes indicar el campo 'Correo Electronico'");
            if (dato.Telefono == "") throw new Exception("Debes indicar el campo 'Telefono'");
        }

        /// <summary>
        /// Writes only to the working admin connection, with no replication; creation user and
        /// terminal are filled from the session only when empty.
        /// </summary>
        public string agregar(efEmpresas dato, string nombreTabla = "empresas")
        {
            validaciones(dato);
            clsAD<efEmpresas> helper = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
            if (dato.Id == "") dato.Id = helper.idConsecutivo(nombreTabla, "");
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            dato.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            helper.agregar(dato);
            return dato.Id;
        }
        /// <summary>
        /// Stamps the session user and the current date as the modifier before saving.
        /// </summary>
        public bool editar(efEmpresas dato)
        {
            validaciones(dato);
            clsAD<efEmpresas> helper = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            helper.editar(dato, false);
            return true;
        }
        /// <summary>
        /// Soft delete: the row stays and Estatus becomes 0.
        /// </summary>
        public bool eliminar(efEmpresas dato)
        {
            clsAD<efEmpresas> helper = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            dato.UsuarioModificacion = sesion.Usuario;
            helper.editar(dato, false);
            return true;
        }

        /// <summary>
        /// Fetches rows changed since the last local sync dates and upserts them; an empty download
        /// returns true without touching the database.
        /// </summary>
        public bool descargar(efEmpresas dato, string token, List<string> urlsAPI, string nombreTabla = "empresas")
        {
            modFechasSincronizacion fechas = fechasUltimaSincronizacion(nombreTabla);
            clsClienteApi<efEmpresas> api = new clsClienteApi<efEmpresas>(urlsAPI);
            List<efEmpresas> decargados = api.obtenerActualizados(token, fechas);
            if (decargados.Count == 0) return true;
            clsAD<efEmpresas> helper = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
            helper.actualizar(decargados);
            return true;
        }
        /// <summary>
        /// Sends local rows in two batches, read with the first flag true and then false; each
        /// batch is stamped, sent, then saved locally.
        /// </summary>
        public bool subir(efEmpresas dato, string token, List<string> urlsAPI, string nombreTabla = "empresas")
        {
            clsAD<efEmpresas> helper = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
            clsClienteApi<efEmpresas> update = new clsClienteApi<efEmpresas>(urlsAPI);
            List<efEmpresas> datos = helper.consultar(nombreTabla, true, false);
            foreach (efEmpresas dato_ in datos)
            {
                // Formatting and parsing back drops fractional seconds, so 10:15:30.987 is stored
                // as 10:15:30.
                dato_.FechaSincronizacion = Convert.ToDateTime(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                dato_.UsuarioSincronizacion = sesion.Usuario;
            }
            update.enviarDatos(token, datos, nombreTabla, true);
            helper.editar(datos, false);
            datos = helper.consultar(nombreTabla, false, false);
            foreach (efEmpresas dato_ in datos)
            {
                dato_.FechaSincronizacion = Convert.ToDateTime(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                dato_.UsuarioSincronizacion = sesion.Usuario;
            }
            update.enviarDatos(token, datos, nombreTabla);
            helper.editar(datos, false);
            return true;
        }

        #endregion Funciones para CATEMPRESAS CRUD

        #region Funciones para CATUSUARIOS CRUD

        /// <summary>
        /// Same rules as registrarUsuarioValidaciones, including the duplicate-name check that can
        /// trigger a sync.
        /// </summary>
        private void validaciones(efUsuarios dato)
        {
            if (dato.Usuario == "") throw new Exception("Debes indicar el campo 'Usuario'");
            if (dato.Contrasena == "") throw new Exception("Debes indicar el campo 'Contraseña'");
            if (existeUsuario(dato.Usuario)) throw new Exception("Ya existe un usuario registrado '" + dato.Usuario + "'");
        }

        /// <summary>
        /// Stores the password exactly as given, unlike agregarUsuario, and writes only to the
        /// working admin connection.
        /// </summary>
        public string agregar(efUsuarios dato, string nombreTabla = "usuarios")
        {
            validaciones(dato);
            int zonaHoraria = sesion.ZonaHoraria;
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            if (dato.Id == "") dato.Id = helper.idConsecutivo(nombreTabla, "");
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            dato.FechaCreacion = clsHelpers.DateNow(zonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(zonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(zonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(zonaHoraria);
            helper.agregar(dato);
            return dato.Id;
        }
        public bool editar(efUsuarios dato)
        {
            validaciones(dato);
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            helper.editar(dato, false);
            return true;
        }
        public bool eliminar(efUsuarios dato)
        {
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            dato.UsuarioModificacion = sesion.Usuario;
            helper.editar(dato, false);
            return true;
        }

        /// <summary>
        /// Same download flow as for companies; an empty result also returns early here.
        /// </summary>
        public bool descargar(efUsuarios dato, string token, List<string> urlsAPI, string nombreTabla = "usuarios")
        {
            modFechasSincronizacion fechas = fechasUltimaSincronizacion(nombreTabla);
            clsClienteApi<efUsuarios> api = new clsClienteApi<efUsuarios>(urlsAPI);
            List<efUsuarios> decargados = api.obtenerActualizados(token, fechas);
            if (decargados.Count == 0) return true;
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            helper.actualizar(decargados);
            return true;
        }
        /// <summary>
        /// Same two-batch upload as for companies, for users.
        /// </summary>
        public bool subir(efUsuarios dato, string token, List<string> urlsAPI, string nombreTabla = "usuarios")
        {
            clsAD<efUsuarios> helper = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            clsClienteApi<efUsuarios> update = new clsClienteApi<efUsuarios>(urlsAPI);
            List<efUsuarios> datos = helper.consultar(nombreTabla, true, false);
            foreach (efUsuarios dato_ in datos)
            {
                dato_.FechaSincronizacion = Convert.ToDateTime(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                dato_.UsuarioSincronizacion = sesion.Usuario;
            }
            update.enviarDatos(token, datos, nombreTabla, true);
            helper.editar(datos, false);
            datos = helper.consultar(nombreTabla, false, false);
            foreach (efUsuarios dato_ in datos)
            {
                dato_.FechaSincronizacion = Convert.ToDateTime(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                dato_.UsuarioSincronizacion = sesion.Usuario;
            }
            update.enviarDatos(token, datos, nombreTabla);
            helper.editar(datos, false);
            return true;
        }

        #endregion Funciones para CATUSUARIOS CRUD
                
        #region Funciones para CATALOGOSSAT CRUD

        /// <summary>
        /// Only NombreCatalogo is required.
        /// </summary>
        private void validaciones(efCatalogosSat dato)
        {
            if (dato.NombreCatalogo == "") throw new Exception("Debes indicar el campo 'NombreCatalogo'");
        }

        public string agregar(efCatalogosSat dato, string nombreTabla = "catalogossat")
        {
            validaciones(dato);
            int zonaHoraria = sesion.ZonaHoraria;
            clsAD<efCatalogosSat> helper = new clsAD<efCatalogosSat>(conexionAleatoria.Admin, sesion);
            if (dato.Id == "") dato.Id = helper.idConsecutivo(nombreTabla, "");
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            dato.FechaCreacion = clsHelpers.DateNow(zonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(zonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(zonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(zonaHoraria);
            helper.agregar(dato);
            return dato.Id;
        }
        public bool editar(efCatalogosSat dato)
        {
            validaciones(dato);
            clsAD<efCatalogosSat> helper = new clsAD<efCatalogosSat>(conexionAleatoria.Admin, sesion);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            helper.editar(dato, false);
            return true;
        }
        public bool eliminar(efCatalogosSat dato)
        {
            clsAD<efCatalogosSat> helper = new clsAD<efCatalogosSat>(conexionAleatoria.Admin, sesion);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            dato.UsuarioModificacion = sesion.Usuario;
            helper.editar(dato, false);
            return true;
        }

        /// <summary>
        /// Unlike the company and user versions, the downloaded list is passed on even when empty.
        /// </summary>
        public bool descargar(efCatalogosSat dato, string token, List<string> urlsAPI, string nombreTabla = "catalogossat")
        {
            modFechasSincronizacion fechas = fechasUltimaSincronizacion(nombreTabla);
            clsClienteApi<efCatalogosSat> api = new clsClienteApi<efCatalogosSat>(urlsAPI);
            List<efCatalogosSat> decargados = api.obtenerActualizados(token, fechas);
            clsAD<efCatalogosSat> helper = new clsAD<efCatalogosSat>(conexionAleatoria.Admin, sesion);
            helper.actualizar(decargados);
            return true;
        }

        /// <summary>
        /// Requires search text, builds sync conditions from the report, and downloads into
        /// catalogossat or catalogoscartaporte, matched case-insensitively; any other table name
        /// throws.
        /// </summary>
        public bool sincronizar(efReportes reporte, string textoBusqueda, bool esBaseDatosGeneral, List<string> urlsAPI)
        {
            if (textoBusqueda == null || textoBusqueda == "") throw new Exception("Debes indicar el texto a buscar");
            clsReportes<efReportes> reportes = new clsReportes<efReportes>(conexionesEncriptadas, sesion);
            modCondicionesSincronizacion condiciones = reportes.configurarCondicionesSincronizacion(reporte, textoBusqueda, esBaseDatosGeneral);
            // The token comes from the saved user and password; with no saved password it is an
            // empty string.
            string token = obtenerUltimoToken(urlsAPI);
            if (condiciones.NombreTabla.ToLower() == "catalogossat")
            {
                clsClienteApi<efCatalogosSat> api = new clsClienteApi<efCatalogosSat>(urlsAPI);
                List<efCatalogosSat> decargados = api.descargarCatalogo(token, condiciones);
                clsAD<efCatalogosSat> helper = new clsAD<efCatalogosSat>(conexionAleatoria.Admin, sesion);
                helper.actualizar(decargados);
            }
            else if (condiciones.NombreTabla.ToLower() == "catalogoscartaporte")
            {
                clsClienteApi<efCatalogosCartaPorte> api = new clsClienteApi<efCatalogosCartaPorte>(urlsAPI);
                List<efCatalogosCartaPorte> decargados = api.descargarCatalogo(token, condiciones);
                clsAD<efCatalogosCartaPorte> helper = new clsAD<efCatalogosCartaPorte>(conexionAleatoria.Admin, sesion);
                helper.actualizar(decargados);
            }
            else throw new Exception(condiciones.NombreTabla+": El nombre de la tabla es invalido.");
            return true;
        }

        public bool subir(efCatalogosSat dato, string token, List<string> urlsAPI, string nombreTabla = "catalogossat")
        {
            clsAD<efCatalogosSat> helper = new clsAD<efCatalogosSat>(conexionAleatoria.Admin, sesion);
            clsClienteApi<efCatalogosSat> update = new clsClienteApi<efCatalogosSat>(urlsAPI);
            List<efCatalogosSat> datos = helper.consultar(nombreTabla, true, false);
            foreach (efCatalogosSat dato_ in datos)
            {
                dato_.FechaSincronizacion = Convert.ToDateTime(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                dato_.UsuarioSincronizacion = sesion.Usuario;
            }
            update.enviarDatos(token, datos, nombreTabla, true);
            helper.editar(datos, false);
            datos = helper.consultar(nombreTabla, false, false);
            foreach (efCatalogosSat dato_ in datos)
            {
                dato_.FechaSincronizacion = Convert.ToDateTime(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                dato_.UsuarioSincronizacion = sesion.Usuario;
            }
            update.enviarDatos(token, datos, nombreTabla);
            helper.editar(datos, false);
            return true;
        }

        #endregion Funciones para CATALOGOSSAT CRUD

        #region Funciones para LICENCIAS CRUD

        /// <summary>
        /// Needs a description, at least one contracted branch, terminal or user, and at least one
        /// month.
        /// </summary>
        private void validaciones(efLicencias dato)
        {
            if (dato.Descripcion == "") throw new Exception("Debes indicar el campo 'Descripcion'");
            if (dato.SucursalesContratadas == 0 && dato.TerminalesContratadas == 0 && dato.UsuariosContratados == 0) throw new Exception("Esta licencia debe contener al menos 1 elemento Contratado");
            if (dato.MesesContratados < 1) throw new Exception("'MesesContratados' debe ser mayor que 0");
        }

        /// <summary>
        /// Any NumeroLicencia passed in is replaced by a new GUID, and that number, not the Id, is
        /// returned.
        /// </summary>
        public string agregar(efLicencias dato, string nombreTabla = "licencias")
        {
            validaciones(dato);
            clsAD<efLicencias> helper = new clsAD<efLicencias>(conexionAleatoria.Admin, sesion);
            if (dato.Id == "") dato.Id = helper.idConsecutivo(nombreTabla, "");
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            dato.NumeroLicencia = clsHelpers.crearGUID();
            helper.agregar(dato);
            return dato.NumeroLicencia;
        }

        /// <summary>
        /// Creates an active distributor whose id is the first six characters of a new GUID in
        /// upper case; for example 3f2a9c... gives 3F2A9C.
        /// </summary>
        public string agregar(string RazonSocial, string Nombre, string Telefono, string Celular, string Correo, string nombreTabla = "distribuidores")
        {
            clsAD<efDistribuidores> helper = new clsAD<efDistribuidores>(conexionAleatoria.Admin, sesion);
            
            efDistribuidores dato = new efDistribuidores();
            dato.NombreEmpresa = Nombre;
            dato.RazonSocial = RazonSocial;
            dato.Telefono = Telefono;
            dato.Celular = Celular;
            dato.Correo = Correo;
            dato.Estatus = 1;
            dato.Id = clsHelpers.crearGUID().Substring(0, 6).ToUpper();
            helper.agregar(dato);
            return dato.Id;
        }
        public bool editar(efLicencias dato)
        {
            validaciones(dato);
            clsAD<efLicencias> helper = new clsAD<efLicencias>(conexionAleatoria.Admin, sesion);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            helper.editar(dato, false);
            return true;
        }
        /// <summary>
        /// Validates each license just before writing it, so an invalid entry stops the loop with
        /// earlier ones already saved; no modifier or date is stamped here.
        /// </summary>
        public bool editar (List<efLicencias> datos)
        {
            clsAD<efLicencias> helper = new clsAD<efLicencias>(conexionAleatoria.Admin, sesion);
            foreach (efLicencias dato in datos)
            {
                validaciones(dato);
                helper.editar(dato, false);
            }
            return true;
        }

        /// <summary>
        /// Soft delete: Estatus becomes 0 and the row is kept.
        /// </summary>
        public bool eliminar(efLicencias dato)
        {
            clsAD<efLicencias> helper = new clsAD<efLicencias>(conexionAleatoria.Admin, sesion);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            dato.UsuarioModificacion = sesion.Usuario;
            helper.editar(dato, false);
            return true;
        }

        /// <summary>
        /// Downloads licenses changed since the last sync and upserts them, even an empty list.
        /// </summary>
        public bool descargar(efLicencias dato, string token, List<string> urlsAPI, string nombreTabla = "licencias")
        {
            modFechasSincronizacion fechas = fechasUltimaSincronizacion(nombreTabla);
            clsClienteApi<efLicencias> api = new clsClienteApi<efLicencias>(urlsAPI);
            List<efLicencias> decargados = api.obtenerActualizados(token, fechas);
            clsAD<efLicencias> helper = new clsAD<efLicencias>(conexionAleatoria.Admin, sesion);
            helper.actualizar(decargados);
            return true;
        }
        /// <summary>
        /// Same two-batch upload, for licenses.
        /// </summary>
        public bool subir(efLicencias dato, string token, List<string> urlsAPI, string nombreTabla = "licencias")
        {
            clsAD<efLicencias> helper = new clsAD<efLicencias>(conexionAleatoria.Admin, sesion);
            clsClienteApi<efLicencias> update = new clsClienteApi<efLicencias>(urlsAPI);
            List<efLicencias> datos = helper.consultar(nombreTabla, true, false);
            foreach (efLicencias dato_ in datos)
            {
                dato_.FechaSincronizacion = Convert.ToDateTime(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                dato_.UsuarioSincronizacion = sesion.Usuario;
            }
            update.enviarDatos(token, datos, nombreTabla, true);
            helper.editar(datos, false);
            datos = helper.consultar(nombreTabla, false, false);
            foreach (efLicencias dato_ in datos)
            {
                dato_.FechaSincronizacion = Convert.ToDateTime(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                dato_.UsuarioSincronizacion = sesion.Usuario;
            }
            update.enviarDatos(token, datos, nombreTabla);
            helper.editar(datos, false);
            return true;
        }

        #endregion Funciones para LICENCIAS CRUD

        #region Funciones para CONFIGURACIONES CRUD

        /// <summary>
        /// Only Dato is required.
        /// </summary>
        private void validaciones(efConfiguraciones dato)
        {
            if (dato.Dato == "") throw new Exception("Debes indicar el campo 'Dato'");
        }

        /// <summary>
        /// Unlike the other agregar overloads, no timestamps are set here.
        /// </summary>
        public string agregar(efConfiguraciones dato, string nombreTabla = "configuraciones")
        {
            validaciones(dato);
            clsAD<efConfiguraciones> helper = new clsAD<efConfiguraciones>(conexionAleatoria.Admin, sesion);
            if (dato.Id == "") dato.Id = helper.idConsecutivo(nombreTabla, "");
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            helper.agregar(dato);
            return dato.Id;
        }
        public bool editar(efConfiguraciones dato)
        {
            validaciones(dato);
            clsAD<efConfiguraciones> helper = new clsAD<efConfiguraciones>(conexionAleatoria.Admin, sesion);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            helper.editar(dato, false);
            return true;
        }
        public bool eliminar(efConfiguraciones dato)
        {
            clsAD<efConfiguraciones> helper = new clsAD<efConfiguraciones>(conexionAleatoria.Admin, sesion);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            dato.UsuarioModificacion = sesion.Usuario;
            helper.editar(dato, false);
            return true;
        }

        /// <summary>
        /// Downloads settings changed since the last sync and upserts them.
        /// </summary>
        public bool descargar(efConfiguraciones dato, string token, List<string> urlsAPI, string nombreTabla = "configuraciones")
        {
            modFechasSincronizacion fechas = fechasUltimaSincronizacion(nombreTabla);
            clsClienteApi<efConfiguraciones> api = new clsClienteApi<efConfiguraciones>(urlsAPI);
            List<efConfiguraciones> decargados = api.obtenerActualizados(token, fechas);
            clsAD<efConfiguraciones> helper = new clsAD<efConfiguraciones>(conexionAleatoria.Admin, sesion);
            helper.actualizar(decargados);
            return true;
        }
        /// <summary>
        /// Same two-batch upload, for settings.
        /// </summary>
        public bool subir(efConfiguraciones dato, string token, List<string> urlsAPI, string nombreTabla = "configuraciones")
        {
            clsAD<efConfiguraciones> helper = new clsAD<efConfiguraciones>(conexionAleatoria.Admin, sesion);
            clsClienteApi<efConfiguraciones> update = new clsClienteApi<efConfiguraciones>(urlsAPI);
            List<efConfiguraciones> datos = helper.consultar(nombreTabla, true, false);
            foreach (efConfiguraciones dato_ in datos)
            {
                dato_.FechaSincronizacion = Convert.ToDateTime(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                dato_.UsuarioSincronizacion = sesion.Usuario;
            }
            update.enviarDatos(token, datos, nombreTabla, true);
            helper.editar(datos, false);
            datos = helper.consultar(nombreTabla, false, false);
            foreach (efConfiguraciones dato_ in datos)
            {
                dato_.FechaSincronizacion = Convert.ToDateTime(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                dato_.UsuarioSincronizacion = sesion.Usuario;
            }
            update.enviarDatos(token, datos, nombreTabla);
            helper.editar(datos, false);
            return true;
        }

        #endregion Funciones para CONFIGURACIONES CRUD
    }
}
