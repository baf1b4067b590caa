/*
 * Keeps company, user, branch, permission, terminal and license records in step across a list of
 * database connection sets, and treats the first set in the list as the master. The constructor
 * decrypts the connection list and picks one set through clsHelpers.conexionAleatoria. If that set
 * belongs to a company, its user connection string is replaced with the encrypted string stored in
 * the empresas table. Generic reads and writes go to a clsHelpersDatos<T> bound to that set.
 * Company and user rows are written on the master's Admin connection, then copied to every other
 * set by the replicar and sincronizar helpers. Many methods reassign the shared conexionAleatoria
 * field to the master and back, so the order of those assignments decides which database later
 * calls reach.
 */
namespace libSelvenix
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// T is used only for the helper and the forwarded generic calls. The company, user, branch,
    /// permission, terminal and license methods always work with their own entity types, whatever T
    /// is.
    /// </summary>
    public class clsCuentasUsuarioEmpresas<T> : clsHelpersDatos_Interfaz<T> where T : class
    {
        /// <summary>
        /// The connection set that most methods read when they build a clsAD. agregarEmpresa,
        /// agregarUsuario, editarEmpresa and editarUsuario (both overloads of each) assign
        /// conexionMaster here and do not restore it, so later calls on the same instance go to the
        /// master. registrarEmpresa, registrarUsuario and validarFormulario swap it to the master
        /// and then back.
        /// </summary>
        private modConexiones conexionAleatoria;

        /// <summary>
        /// Holding slot for conexionAleatoria while it is swapped. In registrarEmpresa it becomes a
        /// separate object whose Usuario string is rewritten to point at the new company's
        /// database.
        /// </summary>
        private modConexiones conexionTemporal = new modConexiones();

        /// <summary>
        /// The first entry of the decrypted list. Company and user rows are inserted and edited
        /// here first, and the other sets receive copies.
        /// </summary>
        private readonly modConexiones conexionMaster;

        /// <summary>
        /// Decrypted connection sets in their original order. Index 0 is the master, and the
        /// replication loops skip it by counting positions.
        /// </summary>
        private readonly List<modConexiones> listaConexiones;

        /// <summary>
        /// The list exactly as the caller passed it, still encrypted. It is kept for clsReportes
        /// and helper.sincronizar, which receive the encrypted form.
        /// </summary>
        private readonly List<modConexiones> conexionesEncriptadas;

        /// <summary>
        /// Built once in the constructor from a connection string. Strings are immutable, so later
        /// reassignments of conexionAleatoria do not change which database the forwarded calls
        /// reach.
        /// </summary>
        private readonly clsHelpersDatos<T> helper;

        /// <summary>
        /// Session shared with every clsAD created here. Its Usuario is normalized to lower case
        /// and trimmed in the constructor.
        /// </summary>
        private readonly modSesion sesion;

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="_listaConexiones"></param>
        /// <param name="_sesion"></param>
        /// <param name="bdGeneral"></param>
        public clsCuentasUsuarioEmpresas(List<modConexiones> _listaConexiones, modSesion _sesion, bool bdGeneral = false)
        {
            conexionesEncriptadas = _listaConexiones;
            // The [0] index below requires at least one connection set, so an empty list throws
            // there.
            listaConexiones = clsHelpers.desencriptarConexiones(_listaConexiones);
            conexionAleatoria = clsHelpers.conexionAleatoria(listaConexiones);
            // The master is always the first set in the list, whichever set was picked at random.
            conexionMaster = listaConexiones[0];
            // sesion must be assigned before the next call, because asignarConexionDeEmpresa
            // passes it to the clsAD it creates.
            sesion = _sesion;
            // This may overwrite conexionAleatoria.Usuario in place with the decrypted per-company
            // string. The helper built below then targets that company's database.
            conexionAleatoria = asignarConexionDeEmpresa(conexionAleatoria);
            // Normalizing here lets later comparisons against stored lower-case user names match,
            // for example " Admin " becomes "admin". A null Usuario throws at this point.
            sesion.Usuario = sesion.Usuario.ToLower().Trim();
            // With bdGeneral the helper uses the Admin connection and no branch id. Otherwise it
            // uses the company's Usuario connection and is scoped by sesion.IdSucursal.
            if (bdGeneral)
                helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            else
                helper = new clsHelpersDatos<T>(conexionAleatoria.Usuario, sesion, sesion.IdSucursal);
        }

        #region clsHelpers sin terminales

        /// <summary>
        ///     Consulta dato individual de la tabla configuraciones
        /// </summary>
        /// <param name="configuracion"></param>
        /// <param name="nombreConfiguracion"></param>
        /// <param name="valorDefault"></param>
        /// <param name="esPorUsuario"></param>
        /// <returns></returns>
        public efConfiguraciones consultarConfiguracion(efConfiguraciones configuracion, string nombreConfiguracion = "", string valorDefault = "", bool esPorUsuario = false)
        {
            return helper.consultarConfiguracion(configuracion, nombreConfiguracion, valorDefault, esPorUsuario);
        }

        public string consultarConfiguracion(string nombreConfiguracion, string valorDefault, bool esPorUsuario = false)
        {
            return helper.consultarConfiguracion(nombreConfiguracion, valorDefault, esPorUsuario);
        }

        public decimal consultarConfiguracion(string nombreConfiguracion, decimal valorDefault, bool esPorUsuario = false)
        {
            // The default travels as text and is parsed back with Convert.ToDecimal in the current
            // culture. A stored value that is not numeric throws FormatException instead of
            // falling back to the default.
            string valor = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            return Convert.ToDecimal(valor);
        }

        public bool consultarConfiguracion(string nombreConfiguracion, bool valorDefault, bool esPorUsuario = false)
        {
            // bool.ToString yields "True" or "False". Convert.ToBoolean accepts those in any
            // letter case, and any other stored text throws FormatException.
            string valor = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            return Convert.ToBoolean(valor);
        }

        public TEnum consultarConfiguracion<TEnum>(string nombreConfiguracion, object valorDefault, bool esPorUsuario = false) where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            // valorDefault.ToString() runs before the try block, so a null default throws
            // NullReferenceException instead of returning default.
            string valor = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            try
            {
                // The result of Enum.TryParse is not checked. Text that does not parse, for
                // example a stored "Foo" that is not a member, leaves resultado at the enum's zero
                // value. A numeric string such as "7" parses even when no member has that value.
                Enum.TryParse(valor, out TEnum resultado);
                return resultado;
            }
            catch
            {
                return default;
            }
        }

        /// <summary>
        ///     Edita dato individual de la tabla configuraciones
        /// </summary>
        /// <param name="configuracion"></param>
        public void editarConfiguracion(efConfiguraciones configuracion)
        {
            helper.editarConfiguracion(configuracion, true);
        }

        public void editarConfiguracion(string nombreConfiguracion, object valorDefault, bool esPorUsuario = false)
        {
            // The value is stored as its ToString text, so a null value throws before reaching the
            // helper.
            helper.editarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
        }

        /// <summary>
        ///     Consulta el ID más reciente de cualquier tabla
        /// </summary>
        /// <param name="nombreTabla"></param>
        /// <returns></returns>
        public string consultarUltimoId(string nombreTabla)
        {
            return helper.consultarUltimoId(nombreTabla);
        }

        /// <summary>
        ///     Trae el registro mas reciente de la tabla indicada de acuerdo a su ID
        /// </summary>
        /// <param name="nombreTabla"></param>
        /// <returns></returns>
        public virtual T consultarUltimo(string nombreTabla)
        {
            return helper.consultarUltimo(nombreTabla);
        }

        /// <summary>
        ///     Obtiene un objeto que contiene las fechas mas recientes que se ha realizado la sincronización de la tabla indicada
        ///     (envio, actualizacion, descarga)
        /// </summary>
        /// <param name="nombreTabla"></param>
        /// <returns></returns>
        public modFechasSincronizacion fechasUltimaSincronizacion(string nombreTabla)
        {
            // The condition is handed to the helper, so rows with Estatus -1 are left out when the
            // last synchronization dates are worked out.
            return helper.fechasUltimaSincronizacion(nombreTabla, "Estatus NOT LIKE -1");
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

        public virtual IEnumerable<object> consultaDinamica(string instruccionSql)
        {
            // A new clsAD is built on the Admin connection of the current conexionAleatoria
            // instead of the helper. This call therefore follows any earlier swap to the master,
            // and the SQL text is run as given.
            var AD_EFC = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);

            return AD_EFC.lecturaDinamica(instruccionSql);
        }

        public virtual string consultar(string nombreCampo, string nombreTabla, string condiciones, string ordenamiento = "")
        {
            return helper.consultar(nombreCampo, nombreTabla, condiciones, ordenamiento);
        }

        /// <summary>
        ///     Permite ejecutar cualquier instruccion Sql
        /// </summary>
        /// <param name="instruccionSql"></param>
        /// <returns></returns>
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

        public virtual int descargar(string nombreTabla, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            return helper.descargar(nombreTabla, token, urlsAPI, progreso);
        }

        /// <summary>
        ///     Genera un listado, toma la ruta que esta en configuraciones de acuerdo al nombre legible del documento, lo exporta
        ///     a excel y envia por correo
        ///     el widget sera nulo, no funciona aqui la impresion por medio del plugin
        /// </summary>
        /// <param name="correo"></param>
        /// <param name="nombreListado"></param>
        /// <param name="id"></param>
        /// <param name="directorio"></param>
        /// <param name="progreso"></param>
        /// <returns></returns>
        public virtual bool enviarExcelPorCorreo(modCorreoElectronico correo, string nombreListado, string id, string directorio = @"C:\Selvenix\Selvenix\", IProgress<string> progreso = null)
        {
            // The report is built from the encrypted connection list and produced as ".xlsx". The
            // resulting attachments are then mailed by the helper under the session user, with
            // directorio as the working folder.
            var reporteMultiempresa = new clsReportes<efReportes>(conexionesEncriptadas, sesion);
            List<modDatosArchivoAdjunto> datosArchivo = reporteMultiempresa.ejecutarReporte(nombreListado, id, ".xlsx", progreso);
            return helper.enviarExcelPorCorreo(datosArchivo, correo, sesion.Usuario, directorio);
        }

        public string obtenerUltimoToken(List<string> urlsAPI)
        {
            // The token is requested with the session's own user and password as loaded when this
            // instance was created.
            return helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
        }

        /// <summary>
        ///     Lee una etiqueta de un dispositivo PLC
        /// </summary>
        /// <param name="PLC"></param>
        /// <param name="etiqueta"></param>
        /// <returns></returns>
        public modEtiquetaPlc leerEtiquetaPLC(modConexionPlc PLC, modEtiquetaPlc etiqueta)
        {
            // Goes straight to clsPlcLogix and touches no database connection.
            return clsPlcLogix.leerEtiqueta(PLC, etiqueta);
        }

        #endregion clsHelpers sin terminales

        #region Transacciones personalizadas

        /// <summary>
        ///     Crea bases de datos
        /// </summary>
        /// <param name="nombreUsuario"></param>
        public void iniciarBasesDatos(string nombreUsuario)
        {
            // Normalizing before the check lets " Master " pass as "master".
            nombreUsuario = nombreUsuario.ToLower().Trim();
            iniciarBasesDatosValidaciones(nombreUsuario);
            // Errors are collected instead of thrown, so every connection set is still attempted.
            // The messages are joined with no separator and raised together after synchronization.
            var conError = "";
            foreach (var conexion in listaConexiones)
            {
                try
                {
                    // Logins are created through each set's Master connection. The name and
                    // password come from the uid= and pwd= parts of the Admin string, so the login
                    // matches what that Admin connection later authenticates with.
                    var AD_Login = new clsAD<modSesion>(conexion.Master, sesion);
                    var sesionAdmin = usuarioCadenaConexion(conexion.Admin);
                    var query = "CREATE LOGIN " + sesionAdmin.Usuario + @" WITH PASSWORD = '" + sesionAdmin.Contrasena + "'";
                    AD_Login.escritura(query);
                }
                catch (Exception exLogin)
                {
                    conError += "No se creo usuario 'Admin': " + exLogin.Message;
                }

                try
                {
                    // A second login is created in the same way for the credentials in the Usuario
                    // connection string of the same set.
                    var AD_Login = new clsAD<modSesion>(conexion.Master, sesion);
                    var sesionUsuario = usuarioCadenaConexion(conexion.Usuario);
                    var query = "CREATE LOGIN " + sesionUsuario.Usuario + @" WITH PASSWORD = '" + sesionUsuario.Contrasena + "'";
                    AD_Login.escritura(query);
                }
                catch (Exception exLogin)
                {
                    conError += "No se creo usuario 'Usuario': " + exLogin.Message;
                }

                try
                {
                    // The database named in the Admin string's Initial Catalog becomes the target.
                    // The Master string is rewritten to that catalog so CREATE USER runs inside
                    // that database. For example, Initial Catalog=erp in Admin turns the Master
                    // string's catalog into erp.
                    var nombreBD = nombreBDCadenaConexion(conexion.Admin);
                    var conexionMaster = cambiarNombreBDCadena(conexion.Master, nombreBD);
                    //crear usuario para la nueva base de datos
                    var sesionAdmin = usuarioCadenaConexion(conexion.Admin);
                    var AD_CrearUsuarios = new clsAD<modSesion>(conexionMaster, sesion); //este comando no soporta que se envien varias instrucciones en un solo lote
                    // Maps the Admin login to a database user with schema dbo and adds it to
                    // db_owner, in one batch sent through escritura.
                    var query = "CREATE USER [" + sesionAdmin.Usuario + @"] FROM LOGIN [" + sesionAdmin.Usuario + "] WITH DEFAULT_SCHEMA = dbo " + "ALTER ROLE db_owner ADD MEMBER [" + sesionAdmin.Usuario + "]";
                    AD_CrearUsuarios.escritura(query);
                }
                catch (Exception exUsarios)
                {
                    conError += "No se asigno usuario 'Admin' a su base de datos: " + exUsarios.Message;
                }
            }

            // Runs even when some steps above failed. It copies the master's companies and users
            // to every other set before any collected error is thrown.
            sincronizarCuentasUsuario();
            if (conError != "")
                throw new Exception(conError);
        }

        public void limpiarSesionesSqlServer()
        {
            try
            {
                // Uses the Master connection of the current set. Every exception is swallowed, so
                // the caller gets no signal whether any session was ended.
                var AD_SqlServer = new clsAD<modSesion>(conexionAleatoria.Master, sesion);

                // Loops while any session other than this one is sleeping, has spid above 50 and
                // last ran a batch at least one minute ago. Each pass picks one such spid and ends
                // it with KILL through sp_executesql, until none is left.
                var query = @"DECLARE @spid INT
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
                AD_SqlServer.escritura(query);
            }
            catch
            {
            }
        }

        public void sincronizarCuentasUsuario()
        {
            // Companies are copied before users, and both copies take the master's full tables and
            // push them to every set after the first.
            sincronizarEmpresas();
            sincronizarUsuarios();
        }

        public bool cambiarContrasena(string nombreUsuario, string contrasenaAnterior, string contrasenaActual)
        {
            nombreUsuario = nombreUsuario.ToLower().Trim();
            // Compares the plain texts, so a new password equal to the old one throws before any
            // database access.
            cambiarContrasenaValidaciones(contrasenaAnterior, contrasenaActual);
            // Throws "Usuario o contraseña incorrectos" when the old password does not match an
            // active user. This check is what authorizes the change.
            var usuario = usuarioAutenticado(nombreUsuario, contrasenaAnterior);
            // Stored passwords are compared in encrypted form by idUsuarioAutenticado, so the new
            // one must go through the same encriptarContrasena.
            usuario.Contrasena = clsHelpers.encriptarContrasena(contrasenaActual);
            usuario.FechaModificacion = DateTime.Now;
            usuario.UsuarioModificacion = usuario.Usuario;
            // Written first on the master. sincronizarUsuarios then edits the same record on each
            // other set, so an error on a later set leaves the earlier ones updated.
            var AD_EFC = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            AD_EFC.editar(usuario, false);
            sincronizarUsuarios(usuario);
            return true;
        }

        public bool cambiarContrasena(string idUsuario, string contrasenaActual)
        {
            // Passing "" as the old password means only an empty new password is rejected here,
            // because "" equals "".
            cambiarContrasenaValidaciones("", contrasenaActual);
            var usuario = consultarUsuario(idUsuario);
            // Only users of the session's own company may be changed. A user from another company
            // throws before anything is written.
            if (sesion.IdEmpresa != usuario.IdEmpresa)
                throw new Exception("El usuario que trata de modificar no pertenece a su empresa");
            usuario.Contrasena = clsHelpers.encriptarContrasena(contrasenaActual);
            usuario.FechaModificacion = DateTime.Now;
            usuario.UsuarioModificacion = sesion.Usuario;
            var AD_EFC = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            AD_EFC.editar(usuario, false);
            sincronizarUsuarios(usuario);
            return true;
        }

        public string consultarIdTerminalRegistrada(string direccionMac)
        {
            // Single quotes in the MAC address are doubled before it is placed in the condition.
            // The column is spelled MacAdress, as in the terminales table.
            var condiciones = $"MacAdress = '{escaparSql(direccionMac)}'";
            var idTerminal = consultar("Id", "terminales", condiciones, "");
            return idTerminal;
        }

        public efUsuarios usuarioAutenticado(string nombreUsuario, string contrasena)
        {
            nombreUsuario = nombreUsuario.ToLower().Trim();
            usuarioAutenticadoValidaciones(nombreUsuario, contrasena);
            // First login as master when no master user exists anywhere creates one with the
            // password just supplied, so that first password becomes master's.
            if (nombreUsuario == "master")
                if (!existeUsuario("master"))
                    crearUsuarioMaster(contrasena);
            // The id lookup runs on whatever conexionAleatoria holds now. After crearUsuarioMaster
            // that is the master, because agregarUsuario switched to it.
            var idUsuario = idUsuarioAutenticado(nombreUsuario, contrasena);
            var AD_EFC = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            var usuario = AD_EFC.consultar(idUsuario);
            return usuario;
        }

        public efUsuarios usuarioAutenticado(string numeroLicencia)
        {
            // consultarLicencia throws when the number is not found, so an unknown license stops
            // here before any user lookup.
            var licencia = consultarLicencia(numeroLicencia);
            var nombreUsuario = "master";
            if (nombreUsuario == "master")
                if (!existeUsuario("master"))
                    throw new Exception("No existe el usuario necesario para registrar empresas nuevas");
            // The master user is found by name alone, with no password, as long as it is active.
            var idUsuario = idUsuarioAutenticado(nombreUsuario);
            var AD_EFC = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            var usuario = AD_EFC.consultar(idUsuario);
            return usuario;
        }

        public string registrarEmpresa(modRegistroEmpresaNueva empresanueva)
        {
            //validar que se haya indicado la licencia
            var licenciaNueva = new efLicencias();
            // With a license number, the license is loaded and must exist. Without one,
            // licenciaNueva stays a fresh, unsaved efLicencias.
            if (empresanueva.NumeroLicencia != "")
                licenciaNueva = consultarLicencia(empresanueva.NumeroLicencia);
            // With a license number, a license already tied to a company throws before anything is
            // written.
            if (licenciaNueva.IdEmpresa != "")
                throw new Exception("Esta licencia ya fue asignada a otra empresa.");

            //iniciar variables
            empresanueva.Usuario = empresanueva.Usuario.ToLower().Trim();
            // ConexionBD starts as the current Usuario connection string. agregarEmpresa later
            // appends the new company id to its Initial Catalog and stores it encrypted.
            var //crea una empresa
                empresa = new efEmpresas
                {
                    NombreComercial = empresanueva.NombreComercial,
                    Correo = empresanueva.Correo,
                    Telefono = empresanueva.Telefono,
                    UsuarioCreacion = empresanueva.Usuario,
                    CodigoPostal = empresanueva.CodigoPostal,
                    IdDistribuidor = empresanueva.IdDistribuidor,
                    FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                    FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                    FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                    FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                    ConexionBD = conexionAleatoria.Usuario
                };
            //crea un usuario asociado a esta empresa
            var usuario = new efUsuarios
            {
                Usuario = empresanueva.Usuario,
                Contrasena = empresanueva.Contrasena,
                UsuarioCreacion = empresanueva.Usuario,
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                NumeroLicencia = licenciaNueva.NumeroLicencia
            };
            // preparar la conexion auxiliar y asignar temporalmente la conexion del metodo contructor
            // The new company's connection is a copy, so the instance's own stays as it was.
            var conexionAnterior = conexionAleatoria;
            // The copy's Usuario string is later pointed at the new company's database.
            // conexionAleatoria is then set to this copy so the branch and permission are created
            // there.
            conexionTemporal = new modConexiones { Master = conexionAleatoria.Master, Admin = conexionAleatoria.Admin, Usuario = conexionAleatoria.Usuario, Prefijo = conexionAleatoria.Prefijo, IdEmpresa = conexionAleatoria.IdEmpresa };
            // While on the master, existeUsuario checks only the master and returns without
            // starting a full synchronization.
            conexionAleatoria = conexionMaster;
            //validar datos primero
            registrarEmpresaValidaciones(empresa);
            registrarUsuarioValidaciones(usuario);

            //registrar empresa
            var nombreBDViejo = empresa.ConexionBD;
            var idEmpresa = agregarEmpresa(empresa);
            // The new database name is the old catalog plus the company id, matching what
            // conexionEmpresaEncriptada stored. For example, catalog erp and id 000012 give
            // erp000012.
            var nombreBDNuevo = nombreBDCadenaConexion(nombreBDViejo, idEmpresa);
            conexionTemporal.Usuario = cambiarNombreBDCadena(conexionTemporal.Usuario, nombreBDNuevo);

            //asignar empresa a su licencia
            licenciaNueva.IdEmpresa = idEmpresa;
            licenciaNueva.FechaActivacion = clsHelpers.DateNow();
            // Expiry is today plus MesesContratados months, passed through clsHelpers.Date. For
            // example, 12 contracted months give an expiry one year from today.
            licenciaNueva.FechaExpiracion = clsHelpers.Date(DateTime.Now.AddMonths(licenciaNueva.MesesContratados));
            // The license is saved only when a number was given, on conexionAleatoria.Admin, which
            // is the master at this point. Otherwise the assigned values are never stored.
            if (empresanueva.NumeroLicencia != "")
                editarLicencia(licenciaNueva);

            //registrar usario
            usuario.IdEmpresa = idEmpresa;
            // agregarUsuario validates again, encrypts the password, stamps the dates, inserts on
            // the master and copies the user to every other set.
            agregarUsuario(usuario);

            // regresar la conexion
            conexionAleatoria = conexionTemporal;
            // Uses the copy's unchanged Master string, rewritten to the new catalog, plus the
            // credentials from the copy's Usuario string to create the database user.
            crearBaseDatosEmpresa(nombreBDNuevo);

            //crear sucursal sin terminales apuntando a esta BD
            var sucursalNueva = new efSucursales
            {
                NombreComercial = empresanueva.NombreComercial,
                Telefono = empresanueva.Telefono,
                Correo = empresanueva.Correo,
                RazonSocial = empresanueva.NombreComercial,
                NumeroLicencia = licenciaNueva.NumeroLicencia
            };
            // The branch is inserted through the new database's Usuario connection, and its id is
            // generated from that database's sucursales table.
            var idSucursal = agregarSucursal(sucursalNueva);

            //crear permisos de usuario para esa sucursal
            var permisoNuevo = new efPermisos
            {
                IdSucursal = idSucursal,
                Usuario = empresanueva.Usuario,
                Nombre = empresanueva.Usuario,
                Telefono = empresanueva.Telefono,
                Correo = empresanueva.Correo,
                NumeroLicencia = licenciaNueva.NumeroLicencia,
                ConfiguracionesBasicas = true,
                ConfiguracionesAvanzadas = true,
                ClientesCrear = true,
                ClientesConsultar = true,
                ClientesModificar = true,
                ClientesEliminar = true,
                ClientesRecibirSincronizacion = true,
                ClientesEnviarSincronizacion = true,
                ProveedoresCrear = true,
                ProveedoresConsultar = true,
                ProveedoresModificar = true,
                ProveedoresEliminar = true,
                ProveedoresRecibirSincronizacion = true,
                ProveedoresEnviarSincronizacion = true,
                ArticulosCrear = true,
                ArticulosConsultar = true,
                ArticulosModificar = true,
                ArticulosEliminar = true,
                ArticulosRecibirSincronizacion = true,
                ArticulosEnviarSincronizacion = true,
                CotizacionesCrear = true,
                CotizacionesConsultar = true,
                CotizacionesModificar = true,
                CotizacionesEliminar = true,
                CotizacionesValidacion = true,
                CotizacionesDescargar = true,
                VentasCrear = true,
                VentasConsultar = true,
                VentasModificar = true,
                VentasEliminar = true,
                VentasValidacion = true,
                VentasDescargar = true,
                FacturasCrear = true,
                FacturasConsultar = true,
                FacturasModificar = true,
                FacturasEliminar = true,
                FacturasValidacion = true,
                FacturasDescargar = true,
                CreditosCrear = true,
                CreditosConsultar = true,
                CreditosModificar = true,
                CreditosEliminar = true,
                CreditosValidacion = true,
                CreditosDescargar = true,
                DevolucionesCrear = true,
                DevolucionesConsultar = true,
                DevolucionesModificar = true,
                DevolucionesEliminar = true,
                DevolucionesValidacion = true,
                DevolucionesDescargar = true,
                RequisicionesCrear = true,
                RequisicionesConsultar = true,
                RequisicionesModificar = true,
                RequisicionesEliminar = true,
                RequisicionesValidacion = true,
                RequisicionesDescargar = true,
                ComprasCrear = true,
                ComprasConsultar = true,
                ComprasModificar = true,
                ComprasEliminar = true,
                ComprasValidacion = true,
                ComprasDescargar = true,
                RechazosCrear = true,
                RechazosConsultar = true,
                RechazosModificar = true,
                RechazosEliminar = true,
                RechazosValidacion = true,
                RechazosDescargar = true,
                CobrosCrear = true,
                CobrosConsultar = true,
                CobrosModificar = true,
                CobrosEliminar = true,
                CobrosValidacion = true,
                CobrosDescargar = true,
                PagosCrear = true,
                PagosConsultar = true,
                PagosModificar = true,
                PagosEliminar = true,
                PagosValidacion = true,
                PagosDescargar = true,
                EntradasCrear = true,
                EntradasConsultar = true,
                EntradasModificar = true,
                EntradasEliminar = true,
                EntradasRecibirSincronizacion = true,
                EntradasEnviarSincronizacion = true,
                EntradasDescargar = true,
                SalidasCrear = true,
                SalidasConsultar = true,
                SalidasModificar = true,
                SalidasEliminar = true,
                SalidasRecibirSincronizacion = true,
                SalidasEnviarSincronizacion = true,
                SalidasDescargar = true,
                PrecioDocumentoModificar = true,
                DescuentoDocumentoModificar = true,
                DiasCreditoDocumentoModificar = true,
                FechaDocumentoModificar = true,
                MonedaDocumentoModificar = true,
                NotaPendiente = true,
                NotaVencida = true,
                LimiteCredito = true,
                MostrarCostos = true,
                PromocionesCrear = true,
                PromocionesConsultar = true,
                PromocionesModificar = true,
                PromocionesEliminar = true,
                PromocionesRecibirSincronizacion = true,
                PromocionesEnviarSincronizacion = true,
                InventariosCrear = true,
                InventariosConsultar = true,
                InventariosModificar = true,
                InventariosEliminar = true,
                InventariosValidacion = true,
                InventariosDescargar = true,
                CortesCajaCrear = true,
                CortesCajaConsultar = true,
                CortesCajaModificar = true,
                CortesCajaEliminar = true,
                CortesCajaValidacion = true,
                CortesCajaDescargar = true,
                ReportesCrear = true,
                ReportesConsultar = true,
                ReportesModificar = true,
                ReportesEliminar = true,
                ReportesRecibirSincronizacion = true,
                ReportesEnviarSincronizacion = true,
                SucursalesCrear = true,
                SucursalesConsultar = true,
                SucursalesModificar = true,
                SucursalesEliminar = true,
                UsuariosCrear = true,
                UsuariosConsultar = true,
                UsuariosModificar = true,
                UsuariosEliminar = true
            };
            // agregarPermiso stamps the dates itself, with the sync stamp one second later than
            // the others.
            agregarPermiso(permisoNuevo);
            // Restores the connection held before registration. If any step above throws, this
            // line is skipped and the instance stays on the master or on the new company's copy.
            conexionAleatoria = conexionAnterior;

            // Returns the id agregarEmpresa assigned to the company.
            return empresa.Id;
        }

        public string validarFormulario(modRegistroEmpresaNueva empresanueva)
        {
            //validar que se haya indicado la licencia
            var licenciaNueva = new efLicencias();
            if (empresanueva.NumeroLicencia != "")
                licenciaNueva = consultarLicencia(empresanueva.NumeroLicencia);
            if (licenciaNueva.IdEmpresa != "")
                throw new Exception("Esta licencia ya fue asignada a otra empresa.");

            //iniciar variables
            empresanueva.Usuario = empresanueva.Usuario.ToLower().Trim();
            var //crea una empresa
                empresa = new efEmpresas
                {
                    NombreComercial = empresanueva.NombreComercial,
                    Correo = empresanueva.Correo,
                    Telefono = empresanueva.Telefono,
                    UsuarioCreacion = empresanueva.Usuario,
                    IdDistribuidor = empresanueva.IdDistribuidor,
                    FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                    FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                    FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                    FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                    ConexionBD = conexionAleatoria.Usuario
                };
            //crea un usuario asociado a esta empresa
            var usuario = new efUsuarios
            {
                Usuario = empresanueva.Usuario,
                Contrasena = empresanueva.Contrasena,
                UsuarioCreacion = empresanueva.Usuario,
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                NumeroLicencia = licenciaNueva.NumeroLicencia
            };
            // preparar la conexion auxiliar y asignar temporalmente la conexion del metodo contructor
            conexionTemporal = conexionAleatoria;
            // Switching to the master makes existeUsuario check only the master, with no
            // synchronization.
            conexionAleatoria = conexionMaster;
            // The try/finally puts the previous connection back even when a check throws. Nothing
            // is inserted, so a failed form leaves no rows.
            try
            {
                //validar datos primero
                registrarEmpresaValidaciones(empresa);
                // The email format is checked only here, not in registrarEmpresa.
                var emailValido = clsHelpers.esEmail(empresa.Correo);
                if (!emailValido)
                    throw new Exception("Debes verificar el campo 'Correo electronico', no es valido");
                registrarUsuarioValidaciones(usuario);
            }
            finally
            {
                // regresar la conexion
                conexionAleatoria = conexionTemporal;
            }

            // No id is assigned in this method, so this is whatever the new, unsaved efEmpresas
            // holds.
            return empresa.Id;
        }

        public string registrarUsuario(efUsuarios usuario, string idSucursal)
        {
            // Throws when the license is unknown or when its active permisos already reach
            // UsuariosContratados. The check happens before the user is written anywhere.
            validarLicencia(usuario.NumeroLicencia, "permisos");
            usuario.Usuario = usuario.Usuario.ToLower().Trim();
            conexionTemporal = conexionAleatoria;
            // The user row lives on the master and is copied to the other sets. The swap back
            // below is skipped if agregarUsuario throws.
            conexionAleatoria = conexionMaster;
            agregarUsuario(usuario);
            conexionAleatoria = conexionTemporal;

            // agregarPermiso overwrites all four dates, reapplying the one-second offset on
            // FechaSincronizacion. The permission lands in the current company's database.
            var permisoNuevo = new efPermisos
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
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria).AddSeconds(1),
                NumeroLicencia = usuario.NumeroLicencia
            };
            agregarPermiso(permisoNuevo);
            return usuario.Id;
        }

        public efEmpresas consultarEmpresa(string id)
        {
            var conexionAnterior = conexionAleatoria;
            conexionAleatoria = conexionMaster;
            // The clsAD receives the master Admin string directly, so the swap around it does not
            // change which database is read.
            var AD_EFC = new clsAD<efEmpresas>(conexionMaster.Admin, sesion);
            conexionAleatoria = conexionAnterior;
            return AD_EFC.consultar(id);
        }

        public string agregarEmpresa(efEmpresas dato)
        {
            // Leaves conexionAleatoria on the master after the call.
            conexionAleatoria = conexionMaster;
            registrarEmpresaValidaciones(dato);
            var AD_EFC = new clsAD<efEmpresas>(conexionMaster.Admin, sesion);
            // An empty Id is filled from the master's empresas sequence. A caller-supplied Id is
            // kept as is.
            if (dato.Id == "") dato.Id = AD_EFC.idConsecutivo("empresas");
            // For example, a string with Initial Catalog=erp and Id 000012 becomes Initial
            // Catalog=erp000012 and is AES-encrypted. asignarConexionDeEmpresa decrypts it when
            // the company's connection is built.
            dato.ConexionBD = conexionEmpresaEncriptada(dato.ConexionBD, dato.Id);
            dato.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            AD_EFC.agregar(dato);
            // Inserts the same record on every set after the first. A failure partway leaves the
            // earlier sets written and the later ones not.
            replicarEmpresa(dato);
            return dato.Id;
        }

        public string agregarEmpresa(List<efEmpresas> dato)
        {
            // The list overload skips validation, id generation, the ConexionBD rewrite and
            // replication, and writes only to the master. It returns the literal text "true".
            conexionAleatoria = conexionMaster;
            var AD_EFC = new clsAD<efEmpresas>(conexionMaster.Admin, sesion);
            foreach (var datoItem in dato)
            {
                datoItem.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                datoItem.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                datoItem.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                datoItem.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            }

            AD_EFC.agregar(dato);
            return "true";
        }

        public efUsuarios consultarUsuario(string id)
        {
            var conexionAnterior = conexionAleatoria;
            // As in consultarEmpresa, the read always uses the master's Admin string whatever the
            // swap does.
            conexionAleatoria = conexionMaster;
            var AD_EFC = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            conexionAleatoria = conexionAnterior;
            return AD_EFC.consultar(id);
        }

        public string agregarUsuario(efUsuarios dato)
        {
            // Lower-casing before validation makes the duplicate check compare the same form that
            // gets stored.
            dato.Usuario = dato.Usuario.ToLower().Trim();
            conexionAleatoria = conexionMaster;
            registrarUsuarioValidaciones(dato);
            var AD_EFC = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            // An empty Id is filled from the master's usuarios sequence. crearUsuarioMaster passes
            // a fixed Id so none is generated.
            if (dato.Id == "") dato.Id = AD_EFC.idConsecutivo("usuarios");
            // Encryption comes after validation, so the empty-password check sees the plain text.
            // idUsuarioAutenticado encrypts the login attempt the same way to compare.
            dato.Contrasena = clsHelpers.encriptarContrasena(dato.Contrasena);
            dato.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            AD_EFC.agregar(dato);
            replicarUsuario(dato);
            return dato.Id;
        }

        public string agregarUsuario(List<efUsuarios> dato)
        {
            // The list overload stores passwords as given, without encriptarContrasena, writes
            // only to the master, and does not replicate.
            conexionAleatoria = conexionMaster;
            var AD_EFC = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            foreach (var datoItem in dato)
            {
                datoItem.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                datoItem.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                datoItem.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                datoItem.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            }

            AD_EFC.agregar(dato);
            return "true";
        }

        public efSucursales consultarSucursal(string id)
        {
            // Reads through the current set's Usuario connection, so the result depends on which
            // company database conexionAleatoria points at when called.
            var AD_EFC = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
            return AD_EFC.consultar(id);
        }

        public string agregarSucursal(efSucursales dato)
        {
            registrarSucursalValidaciones(dato);
            var AD_EFC = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
            // An empty Id is taken from the target database's sucursales sequence.
            if (dato.Id == "") dato.Id = AD_EFC.idConsecutivo("sucursales");
            dato.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            AD_EFC.agregar(dato);
            return dato.Id;
        }

        public string agregarSucursal(List<efSucursales> dato)
        {
            var AD_EFC = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
            foreach (var datoItem in dato)
            {
                datoItem.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                datoItem.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                datoItem.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                datoItem.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            }

            AD_EFC.agregar(dato);
            return "true";
        }

        public efPermisos consultarPermiso(string id)
        {
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            return AD_EFC.consultar(id);
        }

        public string agregarPermiso(efPermisos dato)
        {
            registrarPermisoValidaciones(dato);
            // Despite its name, dateNow holds the session time zone, which clsHelpers.DateNow uses
            // to compute each stamp.
            var dateNow = sesion.ZonaHoraria;
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            if (dato.Id == "") dato.Id = AD_EFC.idConsecutivo("permisos");
            dato.FechaCreacion = clsHelpers.DateNow(dateNow);
            dato.FechaModificacion = clsHelpers.DateNow(dateNow);
            dato.FechaActualizacion = clsHelpers.DateNow(dateNow);
            // Each stamp comes from a separate DateNow call, and the sync stamp is moved one
            // second past the others.
            dato.FechaSincronizacion = clsHelpers.DateNow(dateNow).AddSeconds(1);
            AD_EFC.agregar(dato);
            return dato.Id;
        }

        public string agregarPermiso(List<efPermisos> dato)
        {
            // The list overload stamps all four dates alike, with no one-second offset and no
            // validation.
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            var dateNow = sesion.ZonaHoraria;
            foreach (var datoItem in dato)
            {
                datoItem.FechaCreacion = clsHelpers.DateNow(dateNow);
                datoItem.FechaModificacion = clsHelpers.DateNow(dateNow);
                datoItem.FechaActualizacion = clsHelpers.DateNow(dateNow);
                datoItem.FechaSincronizacion = clsHelpers.DateNow(dateNow);
            }

            AD_EFC.agregar(dato);
            return "true";
        }

        public efTerminales consultarTerminal(string id)
        {
            var AD_EFC = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
            return AD_EFC.consultar(id);
        }

        public string agregarTerminal(efTerminales dato)
        {
            // The license quota is checked only when the terminal carries a license number. It
            // counts active terminales with that number against TerminalesContratadas.
            if (dato.NumeroLicencia != "")
                validarLicencia(dato.NumeroLicencia, "terminales");
            registrarTerminalValidaciones(dato);
            var AD_EFC = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
            if (dato.Id == "") dato.Id = AD_EFC.idConsecutivo("terminales");
            dato.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            AD_EFC.agregar(dato);
            return dato.Id;
        }

        public string agregarTerminal(List<efTerminales> dato)
        {
            var AD_EFC = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
            var dateNow = sesion.ZonaHoraria;
            foreach (var datoItem in dato)
            {
                datoItem.FechaCreacion = clsHelpers.DateNow(dateNow);
                datoItem.FechaModificacion = clsHelpers.DateNow(dateNow);
                datoItem.FechaActualizacion = clsHelpers.DateNow(dateNow);
                datoItem.FechaSincronizacion = clsHelpers.DateNow(dateNow);
            }

            AD_EFC.agregar(dato);
            return "true";
        }

        public bool editarEmpresa(efEmpresas dato)
        {
            // Leaves conexionAleatoria on the master after the call.
            conexionAleatoria = conexionMaster;
            registrarEmpresaValidaciones(dato);
            var AD_EFC = new clsAD<efEmpresas>(conexionMaster.Admin, sesion);
            AD_EFC.editar(dato, false);
            // After the master edit, the same record is edited on every other set, so all sets
            // keep the same company row.
            sincronizarEmpresas(dato);
            return true;
        }

        public bool editarEmpresa(List<efEmpresas> dato)
        {
            // The list overload edits only the master and does not propagate to the other sets.
            conexionAleatoria = conexionMaster;
            var AD_EFC = new clsAD<efEmpresas>(conexionMaster.Admin, sesion);
            AD_EFC.editar(dato, false);
            return true;
        }

        public bool editarUsuario(efUsuarios dato)
        {
            // Contrasena is saved exactly as it is on dato, with no encriptarContrasena here,
            // unlike agregarUsuario.
            dato.Usuario = dato.Usuario.ToLower().Trim();
            conexionAleatoria = conexionMaster;
            registrarUsuarioValidaciones(dato);
            var AD_EFC = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            AD_EFC.editar(dato, false);
            // Propagates the edited user to every set after the first.
            sincronizarUsuarios(dato);
            return true;
        }

        public bool editarUsuario(List<efUsuarios> dato)
        {
            // The list overload edits only the master, with no validation or propagation.
            conexionAleatoria = conexionMaster;
            var AD_EFC = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            AD_EFC.editar(dato, false);
            return true;
        }

        public bool editarSucursal(efSucursales dato)
        {
            registrarSucursalValidaciones(dato);
            var AD_EFC = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
            AD_EFC.editar(dato, false);
            return true;
        }

        public bool editarSucursal(List<efSucursales> dato)
        {
            var AD_EFC = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
            AD_EFC.editar(dato, false);
            return true;
        }

        public bool editarPermiso(efPermisos dato)
        {
            registrarPermisoValidaciones(dato);
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            AD_EFC.editar(dato, false);
            return true;
        }

        public bool editarPermiso(List<efPermisos> dato)
        {
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            AD_EFC.editar(dato, false);
            return true;
        }

        public bool editarTerminal(efTerminales dato)
        {
            registrarTerminalValidaciones(dato);
            var AD_EFC = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
            AD_EFC.editar(dato, false);
            return true;
        }

        public bool editarTerminal(List<efTerminales> dato)
        {
            var AD_EFC = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
            AD_EFC.editar(dato, false);
            return true;
        }

        public bool eliminarEmpresa(efEmpresas dato)
        {
            // Soft delete: Estatus becomes 0 and the row stays. The stamp uses DateTime.Now, not
            // the session time zone.
            var AD_EFC = new clsAD<efEmpresas>(conexionMaster.Admin, sesion);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            AD_EFC.editar(dato, false);
            // The deactivated company is pushed to every other set, so the flag matches
            // everywhere.
            sincronizarEmpresas(dato);
            return true;
        }

        public bool eliminarUsuario(efUsuarios dato)
        {
            // Soft delete on the master, then the same edit on every other set.
            var AD_EFC = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            AD_EFC.editar(dato, false);
            sincronizarUsuarios(dato);
            return true;
        }

        public bool eliminarSucursal(efSucursales dato)
        {
            // Branches, permissions and terminals live in the company database, so their soft
            // delete is not copied to other sets.
            var AD_EFC = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            AD_EFC.editar(dato, false);
            return true;
        }

        public bool eliminarPermiso(efPermisos dato)
        {
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            AD_EFC.editar(dato, false);
            return true;
        }

        public bool eliminarTerminal(efTerminales dato)
        {
            var AD_EFC = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            AD_EFC.editar(dato, false);
            return true;
        }

        public IEnumerable<object> descargarActualizados(modFechasSincronizacion fechas)
        {
            // Substring matches send the shared tables to the Admin connection, so a name such as
            // usuarios or licencias reads there. Any other table name reads from the company's
            // Usuario connection.
            if (fechas.NombreTabla.Contains("empresas") ||
                fechas.NombreTabla.Contains("usuarios") ||
                fechas.NombreTabla.Contains("licencias") ||
                fechas.NombreTabla.Contains("distribuidores"))
            {
                // The entity type of the clsAD varies between the two branches, but both results
                // are returned as plain objects.
                var AD_EFC = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
                return AD_EFC.lectura(fechas);
            }

            var AD_EFC_Terminales = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, false);
            var listaDescargados = AD_EFC_Terminales.lectura(fechas);
            return listaDescargados;
        }

        public IEnumerable<object> descargarLicenciasDistribuidor(modDistribuidor distribuidor)
        {
            var AD_EFC = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
            return AD_EFC.lectura(distribuidor);
        }

        public void sincronizar(List<string> urlsAPI, IProgress<string> progreso = null)
        {
            List<string> listaTablas = new List<string>();
            // Synchronizes every table named in enumTablaSucursal, in the order listaEnum returns
            // them.
            List<string> enumTablas = clsHelpers.listaEnum<enumTablaSucursal>();
            listaTablas.AddRange(enumTablas);
            sincronizar(listaTablas, urlsAPI, progreso);
        }

        public void sincronizar(List<string> nombresTablas, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var idSucursal = sesion.IdSucursal;
            // The token is requested for the last user saved in configuration, together with the
            // password held in the current session.
            var ultimoUsuario = consultarConfiguracion("UltimoUsuario", "");
            // A fresh helper on the Admin connection of the current set is used for the token,
            // separate from the instance's own helper.
            var casiT = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            var token = casiT.obtenerUltimoToken(urlsAPI, ultimoUsuario, sesion.Contrasena);
            // An empty token stops the run before any table is touched.
            if (token == "")
                throw new Exception("No hay token aún para sincronizar terminales.");

            // The instance helper does the transfer, scoped by the session branch and given the
            // encrypted connection list.
            helper.sincronizar(nombresTablas, token, urlsAPI, idSucursal, conexionesEncriptadas, progreso);
        }

        public virtual bool descargaInicial(List<string> urlsAPI, IProgress<string> progreso = null)
        {
            // Each query returns the Id of any row whose Id is not '0'. An empty result means the
            // table holds only the placeholder row or nothing.
            var permisos = consultar("Id", "permisos", "Id NOT LIKE '0'", "");
            var sucursales = consultar("Id", "sucursales", "Id NOT LIKE '0'", "");
            var terminales = consultar("Id", "terminales", "Id NOT LIKE '0'", "");
            // The initial download runs only when all three tables are empty in that sense. For
            // example, one existing terminal makes this return false without synchronizing.
            if (permisos != "" || sucursales != "" || terminales != "")
                return false;
            sincronizar(urlsAPI, progreso);
            return true;
        }

        public string verificarPermiso(string nombrePermiso, string usuario)
        {
            usuario = usuario.ToLower().Trim();
            // The column name is wrapped in brackets with any ] doubled, so Ventas]x becomes
            // [Ventas]]x]. The user value has its quotes doubled, and LIKE without % or _ matches
            // the exact text.
            var query = $"SELECT {delimitarIdentificadorSql(nombrePermiso)} FROM Permisos WHERE usuario LIKE '{escaparSql(usuario)}'";
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            // Returns the text of that single permission column for the user.
            return AD_EFC.lectura(query, nombrePermiso);
        }

        #endregion Transacciones personalizadas

        #region Licencias

        public efLicencias consultarLicencia(string numeroLicencia)
        {
            var AD_EFC = new clsAD<efLicencias>(conexionAleatoria.Admin, sesion);
            // Two steps: first the Id is found by license number on the Admin connection, then the
            // full record is loaded by that Id.
            var idLicencia = AD_EFC.lectura("SELECT Id FROM licencias WHERE NumeroLicencia = '" + escaparSql(numeroLicencia) + "'", "Id");
            // An unknown number throws, so every caller of this method can rely on getting a real
            // license back.
            if (idLicencia == "")
                throw new Exception("No se encontro el numero de licencia indicado.");
            var licencia = AD_EFC.consultar(idLicencia);
            return licencia;
        }

        public efDistribuidores consultarDistribuidor(string idEmpresa)
        {
            var AD_EFC = new clsAD<efDistribuidores>(conexionAleatoria.Admin, sesion);
            // The distributor is found by joining the company's IdDistribuidor to distribuidores.
            // A company without a matching distributor throws.
            var idDistribuidor = AD_EFC.lectura("SELECT d.Id FROM distribuidores d INNER JOIN empresas e ON e.IdDistribuidor=d.Id WHERE e.Id = '" + escaparSql(idEmpresa) + "'", "Id");
            if (idDistribuidor == "")
                throw new Exception("No se encontro el numero de licencia indicado.");
            var Distribuidor = AD_EFC.consultar(idDistribuidor);
            return Distribuidor;
        }

        public efDistribuidores consultarDistribuidorPorId(string idDistribuidor)
        {
            var AD_EFC = new clsAD<efDistribuidores>(conexionAleatoria.Admin, sesion);
            var Distribuidor = AD_EFC.consultar(idDistribuidor);
            return Distribuidor;
        }

        public efCustomer consultarCustomer(string idDistribuidor = "")
        {
            var customer = new efCustomer();
            var Distribuidor = new efDistribuidores();
            // An explicit distributor id wins. Otherwise the session company's distributor is
            // used, and either lookup throws when nothing is found.
            if (idDistribuidor != "")
                Distribuidor = consultarDistribuidorPorId(idDistribuidor);
            else
                Distribuidor = consultarDistribuidor(sesion.IdEmpresa);
            customer.name = Distribuidor.NombreEmpresa;
            customer.phone_number = Distribuidor.Telefono;
            customer.email = Distribuidor.Correo;
            return customer;
        }

        public bool editarLicencia(efLicencias datos)
        {
            var AD_EFC = new clsAD<efLicencias>(conexionAleatoria.Admin, sesion);
            // Uses clsHelpers.DateNow() without the session time zone, unlike the creation paths.
            datos.FechaModificacion = clsHelpers.DateNow();
            datos.UsuarioModificacion = sesion.Usuario;
            AD_EFC.editar(datos, false);
            return true;
        }

        public bool asignarLicencia(string id, string nombreTabla, string numeroLicencia)
        {
            var licencia = consultarLicencia(numeroLicencia);
            // Counts active rows in nombreTabla that already carry this license number. The table
            // name goes into the query before it is checked below, so an unknown name may fail in
            // this query first.
            var sumaItemsEnTabla = consultar("COUNT(Id)", nombreTabla, "Estatus = 1 AND NumeroLicencia = '" + escaparSql(licencia.NumeroLicencia) + "'", "");
            var contador = Convert.ToInt32(sumaItemsEnTabla);
            if (nombreTabla == "terminales")
            {
                // For example, 3 contracted terminals with 3 active ones throws, while 2 active
                // ones lets the assignment go ahead. The count does not exclude the item being
                // assigned.
                if (contador >= licencia.TerminalesContratadas)
                    throw new Exception("Ya activaste " + licencia.TerminalesContratadas + " " + nombreTabla +
                                        " disponibles en esta licencia.");
                var AD_EFC_T = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
                var datos = AD_EFC_T.consultar(id);
                datos.NumeroLicencia = numeroLicencia;
                datos.FechaActualizacion = clsHelpers.DateNow();
                datos.UsuarioActualizacion = sesion.Usuario;
                AD_EFC_T.editar(datos, false);
            }
            else if (nombreTabla == "permisos")
            {
                if (contador >= licencia.UsuariosContratados)
                    throw new Exception("Ya activaste " + licencia.UsuariosContratados + " " + nombreTabla +
                                        " disponibles en esta licencia.");
                var AD_EFC_P = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
                var datos = AD_EFC_P.consultar(id);
                datos.NumeroLicencia = numeroLicencia;
                datos.FechaActualizacion = clsHelpers.DateNow();
                datos.UsuarioActualizacion = sesion.Usuario;
                AD_EFC_P.editar(datos, false);
            }
            else if (nombreTabla == "sucursales")
            {
                if (contador >= licencia.SucursalesContratadas)
                    throw new Exception("Ya activaste " + licencia.SucursalesContratadas + " " + nombreTabla +
                                        " disponibles en esta licencia.");
                var AD_EFC_S = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
                var datos = AD_EFC_S.consultar(id);
                datos.NumeroLicencia = numeroLicencia;
                datos.FechaActualizacion = clsHelpers.DateNow();
                datos.UsuarioActualizacion = sesion.Usuario;
                AD_EFC_S.editar(datos, false);
            }
            else
            {
                // Reached only for a table name other than terminales, permisos or sucursales that
                // got through the count query.
                throw new Exception("No indicaste 'nombreTabla' correcto. ejem. (terminales,permisos,sucursales).");
            }

            return true;
        }

        public bool liberarLicencia(string id, string nombreTabla, string numeroLicencia)
        {
            // Only checks that the license exists. Its quotas are not consulted when releasing.
            var licenciaId = consultar("Id", "licencias", "NumeroLicencia = '" + escaparSql(numeroLicencia) + "'", "Id");
            if (licenciaId == "")
                throw new Exception("No se encontro el numero de licencia indicado.");
            if (nombreTabla == "terminales")
            {
                var AD_EFC_T = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
                var datos = AD_EFC_T.consultar(id);
                // The item must hold exactly this license number. Otherwise it throws and nothing
                // changes.
                if (datos.NumeroLicencia != numeroLicencia)
                    throw new Exception("Este numero de licencia no pertenece al elemento que selecciono.");
                // Releasing clears the number to "", which frees one slot in the next count for
                // that license.
                datos.NumeroLicencia = "";
                datos.FechaActualizacion = clsHelpers.DateNow();
                datos.UsuarioActualizacion = sesion.Usuario;
                AD_EFC_T.editar(datos, false);
            }
            else if (nombreTabla == "permisos")
            {
                var AD_EFC_P = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
                var datos = AD_EFC_P.consultar(id);
                if (datos.NumeroLicencia != numeroLicencia)
                    throw new Exception("Este numero de licencia no pertenece al elemento que selecciono.");
                datos.NumeroLicencia = "";
                datos.FechaActualizacion = clsHelpers.DateNow();
                datos.UsuarioActualizacion = sesion.Usuario;
                AD_EFC_P.editar(datos, false);
            }
            else if (nombreTabla == "sucursales")
            {
                var AD_EFC_S = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
                var datos = AD_EFC_S.consultar(id);
                if (datos.NumeroLicencia != numeroLicencia)
                    throw new Exception("Este numero de licencia no pertenece al elemento que selecciono.");
                datos.NumeroLicencia = "";
                datos.FechaActualizacion = clsHelpers.DateNow();
                datos.UsuarioActualizacion = sesion.Usuario;
                AD_EFC_S.editar(datos, false);
            }
            else
            {
                throw new Exception("No indicaste 'nombreTabla' correcto. ejem. (terminales,permisos,sucursales).");
            }

            return true;
        }

        public bool validarLicencia(string numeroLicencia, string nombreTabla)
        {
            var licencia = consultarLicencia(numeroLicencia);
            var validacion = validarLicencia(licencia, nombreTabla);
            return validacion;
        }

        public bool validarLicencia(efLicencias licencia, string nombreTabla)
        {
            // Counts active rows in the table that hold the license, the same count
            // asignarLicencia uses.
            var sumaItemsEnTabla = consultar("COUNT(Id)", nombreTabla, "Estatus = 1 AND NumeroLicencia = '" + escaparSql(licencia.NumeroLicencia) + "'", "");
            var contadorActual = Convert.ToInt32(sumaItemsEnTabla);
            // Any table name other than permisos or sucursales falls back to the terminal quota.
            var MaximosEnLicencia = licencia.TerminalesContratadas;
            if (nombreTabla == "permisos")
                MaximosEnLicencia = licencia.UsuariosContratados;
            else if (nombreTabla == "sucursales") MaximosEnLicencia = licencia.SucursalesContratadas;
            // The limit is reached at equality. For example, UsuariosContratados 5 and 5 active
            // permisos throws, while 4 passes.
            if (contadorActual >= MaximosEnLicencia)
                throw new Exception("Ya activaste " + contadorActual + " " + nombreTabla + ", solo dispones de " + MaximosEnLicencia + " contratadas.");
            return true;
        }

        public bool licenciaVigente(string numeroLicencia)
        {
            var licencia = consultarLicencia(numeroLicencia);
            // Expiry is checked before status, so an expired, inactive license reports expiry.
            if (licencia.FechaExpiracion < clsHelpers.DateNow())
                throw new Exception("Su licencia ha expirado.");
            if (licencia.Estatus != 1)
                throw new Exception("Su licencia esta inactiva.");
            return true;
        }

        public bool validarFechaLicencia()
        {
            var valido = true;
            try
            {
                // The date is read from the cadExp configuration, AES-decrypted and parsed. It is
                // invalid only when earlier than now.
                var ultimaActividad = consultarConfiguracion("cadExp", "");
                var fechaDesencriptada = clsHelpers.desEncriptarAES(ultimaActividad);
                var fechaLocal = Convert.ToDateTime(fechaDesencriptada);
                if (fechaLocal < clsHelpers.DateNow())
                    valido = false;
            }
            catch
            {
                // A value that cannot be decrypted or parsed also ends here and allows access.
                valido = true; //si no hay fecha aun para la licencia entonces permitir el acceso
            }

            return valido;
        }

        public void validarFechaUso()
        {
            // The key carries the terminal id, so each terminal keeps its own last-use date.
            var ultimaActividad = consultarConfiguracion("ultimaActividad" + sesion.IdTerminal, "");
            if (ultimaActividad != "")
            {
                var fechaDesencriptada = clsHelpers.desEncriptarAES(ultimaActividad);
                var fechaLocal = Convert.ToDateTime(fechaDesencriptada);
                var fechaHoy = clsHelpers.FechaHoy();
                // For example, a stored date one day later than today throws. The stored date is
                // not moved forward when the check passes.
                if (Convert.ToDateTime(fechaHoy) < fechaLocal) //si el usuario ha cambiado de fecha su sistema operativo
                    throw new Exception("La fecha de su dispositivo parece tener un problema.");
            }
            else
            {
                // With nothing stored yet, today's date is saved so later runs have a reference.
                guardarFechaUso();
            }
        }

        public void guardarFechaUso()
        {
            var hoy = clsHelpers.FechaHoy();
            // The date is stored AES-encrypted under the per-terminal key that validarFechaUso
            // reads.
            editarConfiguracion("ultimaActividad" + sesion.IdTerminal, clsHelpers.encriptarAES(hoy));
        }

        public efLicencias obtenerLicenciaPrueba()
        {
            // Built in memory and not saved. It expires 30 days from now, with 1 contracted month,
            // 1 terminal and 100 branches and users.
            var inicio = DateTime.Now;
            var fin = inicio.AddDays(30);
            var licenciaGratis = new efLicencias
            {
                Descripcion = "Licencia gratuita por 30 días",
                SucursalesContratadas = 100,
                UsuariosContratados = 100,
                TerminalesContratadas = 1,
                FechaExpiracion = fin,
                MesesContratados = 1,
                TerminalCreacion = "",
                Estatus = 1
            };
            return licenciaGratis;
        }

        #endregion Licencias

        #region Helpers

        public modSesion cargarConfiguracionesSesion()
        {
            // Only the user and the decrypted password are filled in. Every other session field
            // keeps its default.
            var s = new modSesion();
            s.Usuario = consultarConfiguracion("UltimoUsuario", "");
            s.Contrasena = obtenerUltimaContrasena();
            return s;
        }

        public void guardarFechaUltimoUso()
        {
            var hoy = clsHelpers.FechaHoy();
            consultarConfiguracion("ultimaActividad", clsHelpers.encriptarAES(hoy), true);
        }

        public string tokenIniciarSesionWeb(List<string> urlsAPI, string usuario, string contrasena)
        {
            if (usuario == "")
                throw new Exception("No indicaste usuario");
            if (contrasena == "")
                throw new Exception("No indicaste contraseña");

            var ultimoUsuario = consultarConfiguracion("UltimoUsuario" + usuario, "");
            var ultimaContrasena = consultarConfiguracion("UltimaContrasena" + usuario, "");
            var ultimoToken = consultarConfiguracion("UltimoToken" + usuario, "");
            // The web token is requested with the plain password before anything is stored, so a
            // failed request leaves configuration unchanged.
            var token = helper.obtenerUltimoTokenWeb(urlsAPI, usuario, contrasena);

            // From here on, contrasena holds the AES-encrypted form, which is what gets stored.
            contrasena = clsHelpers.encriptarAES(contrasena);

            //if las contraseñas son diferentes, asignar el token como vacio para que se lance una nueva solicitud al servidor por token
            if (ultimaContrasena != "")
                if (ultimaContrasena != clsHelpers.encriptarAES(contrasena))
                    editarConfiguracion("UltimoToken" + usuario, "");

            //siempre que se abra sesion, el usuario obtiene un nuevo token
            //efectuar los cambios necesarios en configuracion de Sesion
            editarConfiguracion("UltimoUsuario" + usuario, usuario);
            // All three values are stored under keys suffixed with the user name, so each user
            // keeps a separate entry.
            editarConfiguracion("UltimaContrasena" + usuario, contrasena);
            editarConfiguracion("UltimoToken" + usuario, token);

            // Always returns the token just requested, not the one stored before.
            return token;
        }
        #endregion Helpers

        #region Metodos de Tablas

        /// <summary>
        ///     Agrega registro en transaccion SQL
        /// </summary>
        /// <param name="dato">Datos a guardar</param>
        /// <param name="nombreTabla">Nombre de la tabla destino para hacer el insert</param>
        /// <returns></returns>
        public string agregar(efConfiguraciones dato, string nombreTabla = "configuraciones")
        {
            // Configuration rows use the Admin connection. Creator user and terminal are filled
            // from the session only when empty, and no dates are stamped here.
            validaciones(dato);
            var sesionTemporal = new clsAD<efConfiguraciones>(conexionAleatoria.Admin, sesion);
            // An empty Id is filled from the sequence of the given table, which defaults to
            // configuraciones.
            if (dato.Id == "") dato.Id = sesionTemporal.idConsecutivo(nombreTabla);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            sesionTemporal.agregar(dato);
            return dato.Id;
        }

        /// <summary>
        ///     Actualiza registro de una transaccion en SQL
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        public bool editar(efConfiguraciones dato)
        {
            validaciones(dato);
            var conexionTemporal = new clsAD<efConfiguraciones>(conexionAleatoria.Admin, sesion);
            dato.UsuarioModificacion = sesion.Usuario;
            // Uses DateNow() without the session time zone, as the other edit methods here do.
            dato.FechaModificacion = clsHelpers.DateNow();
            conexionTemporal.editar(dato, false);
            return true;
        }

        /// <summary>
        ///     Cambia el estatus en la BD de MySql, no actualiza en el WebService
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        public bool eliminar(efConfiguraciones dato)
        {
            var AD_EFC = new clsAD<efConfiguraciones>(conexionAleatoria.Admin, sesion);
            // Soft delete: the row stays with Estatus 0, stamped with DateTime.Now.
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            dato.UsuarioModificacion = sesion.Usuario;
            AD_EFC.editar(dato, false);
            return true;
        }

        /// <summary>
        ///     Actualiza al ultimo registro en MySql con los datos del WebSelect
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool descargar(efConfiguraciones dato, string token, List<string> urlsAPI, string nombreTabla = "configuraciones")
        {
            // The last sync dates (rows with Estatus -1 left out) tell the API which server rows
            // changed since then. Those rows are then applied locally through actualizar.
            var fechas = fechasUltimaSincronizacion(nombreTabla);
            var AD_CA = new clsClienteApi<efConfiguraciones>(urlsAPI);
            var lista = AD_CA.obtenerActualizados(token, fechas);
            var AD_EFC = new clsAD<efConfiguraciones>(conexionAleatoria.Admin, sesion);
            AD_EFC.actualizar(lista);
            return true;
        }

        /// <summary>
        ///     Actualiza todos los registros en la BD de tipo web
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool subir(efConfiguraciones dato, string token, List<string> urlsAPI, string nombreTabla = "configuraciones")
        {
            var AD_EFC = new clsAD<efConfiguraciones>(conexionAleatoria.Admin, sesion);
            var AD_CA = new clsClienteApi<efConfiguraciones>(urlsAPI);

            //recibir configuraciones en la tabla principal
            var lista = AD_EFC.consultar(nombreTabla, true, false);
            foreach (var d in lista)
            {
                d.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            // The server is sent the new rows first. The local edit only runs if that send
            // returns, so a failed send leaves the local stamps unchanged.
            AD_CA.enviarDatos(token, lista, nombreTabla, true);
            AD_EFC.editar(lista, false);
            //ahora en datos modificados
            lista = AD_EFC.consultar(nombreTabla, false, false);
            foreach (var d in lista)
            {
                //en caso de que un campo no se actualice o no devuelva marcas de fecha correctas, forzar actualizacion
                if (d.FechaModificacion > d.FechaActualizacion) d.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                if (d.FechaActualizacion > d.FechaModificacion) d.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            AD_CA.enviarDatos(token, lista, nombreTabla, false); //enviar datos modificados
            AD_EFC.editar(lista, false);
            return true;
        }

        /// <summary>
        ///     Agrega registro en transaccion SQL
        /// </summary>
        /// <param name="dato">Datos a guardar</param>
        /// <param name="nombreTabla">Nombre de la tabla destino para hacer el insert</param>
        /// <returns></returns>
        public string agregar(efSucursales dato, string nombreTabla = "sucursales")
        {
            validaciones(dato);
            var AD_EFC = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
            // The branch id sequence is also given the session terminal id.
            if (dato.Id == "") dato.Id = AD_EFC.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            dato.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            AD_EFC.agregar(dato);
            return dato.Id;
        }

        /// <summary>
        ///     Actualiza registro de una transaccion en SQL
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        public bool editar(efSucursales dato)
        {
            validaciones(dato);
            var AD_EFC = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            AD_EFC.editar(dato, false);
            return true;
        }

        /// <summary>
        ///     Cambia el estatus en la BD de MySql, no actualiza en el WebService
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        public bool eliminar(efSucursales dato)
        {
            var AD_EFC = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            dato.UsuarioModificacion = sesion.Usuario;
            AD_EFC.editar(dato, false);
            return true;
        }

        /// <summary>
        ///     Actualiza al ultimo registro en MySql con los datos del WebSelect
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool descargar(efSucursales dato, string token, List<string> urlsAPI, string nombreTabla = "sucursales")
        {
            var fechas = fechasUltimaSincronizacion(nombreTabla);
            var AD_CA = new clsClienteApi<efSucursales>(urlsAPI);
            var lista = AD_CA.obtenerActualizados(token, fechas);
            var AD_EFC = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, false);
            AD_EFC.actualizar(lista);
            return true;
        }

        /// <summary>
        ///     Actualiza todos los registros en la BD de tipo web
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool subir(efSucursales dato, string token, List<string> urlsAPI, string nombreTabla = "sucursales", IProgress<string> progreso = null)
        {
            // Same two-pass upload as the configuration overload, on the company's Usuario
            // connection, reporting each pass's count when there is one.
            var AD_EFC = new clsAD<efSucursales>(conexionAleatoria.Usuario, sesion, true);
            var AD_CA = new clsClienteApi<efSucursales>(urlsAPI);

            //recibir datos de MySql a la tabla historica
            var lista = AD_EFC.consultar(nombreTabla, true, false);
            foreach (var d in lista)
            {
                d.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            AD_CA.enviarDatos(token, lista, nombreTabla, true);
            AD_EFC.editar(lista, false);
            // Progress is reported only when rows were sent and a reporter was given.
            if (lista.Count > 0 && progreso != null) progreso.Report($"Subieron {lista.Count} {nombreTabla} nuevos");

            //ahora en datos modificados
            lista = AD_EFC.consultar(nombreTabla, false, false);
            foreach (var d in lista)
            {
                //en caso de que un campo no se actualice o no devuelva marcas de fecha correctas, forzar actualizacion
                if (d.FechaModificacion > d.FechaActualizacion) d.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                if (d.FechaActualizacion > d.FechaModificacion) d.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            AD_CA.enviarDatos(token, lista, nombreTabla, false); //enviar datos modificados
            AD_EFC.editar(lista, false);
            if (lista.Count > 0 && progreso != null) progreso.Report($"Subieron {lista.Count} {nombreTabla} modificados");
            return true;
        }

        /// <summary>
        ///     Agrega registro en transaccion SQL
        /// </summary>
        /// <param name="dato">Datos a guardar</param>
        /// <param name="nombreTabla">Nombre de la tabla destino para hacer el insert</param>
        /// <returns></returns>
        public string agregar(efPermisos dato, string nombreTabla = "permisos")
        {
            validaciones(dato);
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            if (dato.Id == "")
            {
                // Roles get a readable id built from the user name, so caja gives rol-caja. Two
                // roles for the same user produce the same id.
                if (nombreTabla == "roles")
                    dato.Id = "rol-" + dato.Usuario;
                else
                    dato.Id = AD_EFC.idConsecutivo(nombreTabla, sesion.IdTerminal);
            }

            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            dato.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            // Unlike the other agregar overloads, FechaSincronizacion is not stamped here.
            AD_EFC.agregar(dato);
            return dato.Id;
        }

        /// <summary>
        ///     Actualiza registro de una transaccion en SQL
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        public bool editar(efPermisos dato)
        {
            validaciones(dato);
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            AD_EFC.editar(dato, false);
            return true;
        }

        /// <summary>
        ///     Cambia el estatus en la BD de MySql, no actualiza en el WebService
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        public bool eliminar(efPermisos dato)
        {
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            dato.UsuarioModificacion = sesion.Usuario;
            AD_EFC.editar(dato, false);
            return true;
        }

        /// <summary>
        ///     Actualiza al ultimo registro en MySql con los datos del WebSelect
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool descargar(efPermisos dato, string token, List<string> urlsAPI, string nombreTabla = "permisos")
        {
            var fechas = fechasUltimaSincronizacion(nombreTabla);
            var AD_CA = new clsClienteApi<efPermisos>(urlsAPI);
            var lista = AD_CA.obtenerActualizados(token, fechas);
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, false);
            AD_EFC.actualizar(lista);
            return true;
        }

        /// <summary>
        ///     Actualiza todos los registros en la BD de tipo web
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool subir(efPermisos dato, string token, List<string> urlsAPI, string nombreTabla = "permisos", IProgress<string> progreso = null)
        {
            // Same two-pass upload for permissions: new rows with reset stamps, then modified rows
            // with repaired stamps.
            var AD_EFC = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, true);
            var AD_CA = new clsClienteApi<efPermisos>(urlsAPI);

            //recibir datos de MySql a la tabla historica
            var lista = AD_EFC.consultar(nombreTabla, true, false);
            foreach (var d in lista)
            {
                d.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            AD_CA.enviarDatos(token, lista, nombreTabla, true);
            AD_EFC.editar(lista, false);
            if (lista.Count > 0 && progreso != null) progreso.Report($"Subieron {lista.Count} {nombreTabla} nuevos");

            //ahora en datos modificados
            lista = AD_EFC.consultar(nombreTabla, false, false);
            foreach (var d in lista)
            {
                //en caso de que un campo no se actualice o no devuelva marcas de fecha correctas, forzar actualizacion
                if (d.FechaModificacion > d.FechaActualizacion) d.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                if (d.FechaActualizacion > d.FechaModificacion) d.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            AD_CA.enviarDatos(token, lista, nombreTabla, false); //enviar datos modificados
            AD_EFC.editar(lista, false);
            if (lista.Count > 0 && progreso != null) progreso.Report($"Subieron {lista.Count} {nombreTabla} modificados");
            return true;
        }

        /// <summary>
        ///     Agrega registro en transaccion SQL
        /// </summary>
        /// <param name="dato">Datos a guardar</param>
        /// <param name="nombreTabla">Nombre de la tabla destino para hacer el insert</param>
        /// <returns></returns>
        public string agregar(efTerminales dato, string nombreTabla = "terminales")
        {
            validaciones(dato);
            var AD_EFC = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
            // The terminal id sequence is also given the session terminal id.
            if (dato.Id == "") dato.Id = AD_EFC.idConsecutivo(nombreTabla, sesion.IdTerminal);
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            dato.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            dato.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            AD_EFC.agregar(dato);
            return dato.Id;
        }

        /// <summary>
        ///     Actualiza registro de una transaccion en SQL
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        public bool editar(efTerminales dato)
        {
            validaciones(dato);
            var AD_EFC = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            AD_EFC.editar(dato, false);
            return true;
        }

        /// <summary>
        ///     Cambia el estatus en la BD de MySql, no actualiza en el WebService
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        public bool eliminar(efTerminales dato)
        {
            var AD_EFC = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
            dato.Estatus = 0;
            dato.FechaModificacion = DateTime.Now;
            dato.UsuarioModificacion = sesion.Usuario;
            AD_EFC.editar(dato, false);
            return true;
        }

        /// <summary>
        ///     Actualiza al ultimo registro en MySql con los datos del WebSelect
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool descargar(efTerminales dato, string token, List<string> urlsAPI, string nombreTabla = "terminales")
        {
            var fechas = fechasUltimaSincronizacion(nombreTabla);
            var AD_CA = new clsClienteApi<efTerminales>(urlsAPI);
            var lista = AD_CA.obtenerActualizados(token, fechas);
            var AD_EFC = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, false);
            AD_EFC.actualizar(lista);
            return true;
        }

        /// <summary>
        ///     Actualiza todos los registros en la BD de tipo web
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool subir(efTerminales dato, string token, List<string> urlsAPI, string nombreTabla = "terminales", IProgress<string> progreso = null)
        {
            // Same two-pass upload for terminals, on the company's Usuario connection.
            var AD_EFC = new clsAD<efTerminales>(conexionAleatoria.Usuario, sesion, true);
            var AD_CA = new clsClienteApi<efTerminales>(urlsAPI);

            //recibir datos de MySql a la tabla historica
            var lista = AD_EFC.consultar(nombreTabla, true, false);
            foreach (var d in lista)
            {
                d.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            AD_CA.enviarDatos(token, lista, nombreTabla, true);
            AD_EFC.editar(lista, false);
            if (lista.Count > 0 && progreso != null) progreso.Report($"Subieron {lista.Count} {nombreTabla} nuevos");

            //ahora en datos modificados
            lista = AD_EFC.consultar(nombreTabla, false, false);
            foreach (var d in lista)
            {
                //en caso de que un campo no se actualice o no devuelva marcas de fecha correctas, forzar actualizacion
                if (d.FechaModificacion > d.FechaActualizacion) d.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                if (d.FechaActualizacion > d.FechaModificacion) d.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            AD_CA.enviarDatos(token, lista, nombreTabla, false); //enviar datos modificados
            AD_EFC.editar(lista, false);
            if (lista.Count > 0 && progreso != null)
                progreso.Report($"Subieron {lista.Count} {nombreTabla} modificados");
            return true;
        }

        /// <summary>
        ///     Busca el token mas reciente identificado por url, usuario y contraseña
        /// </summary>
        /// <param name="ultimoUsuario"></param>
        /// <returns></returns>
        private string obtenerUltimoToken(List<string> urlsAPI, string ultimoUsuario)
        {
            var contrasena = obtenerUltimaContrasena();
            // Without a stored password, "" is returned without asking the helper.
            if (contrasena == "")
                return "";
            var token = helper.obtenerUltimoToken(urlsAPI, ultimoUsuario, contrasena);
            return token;
        }

        /// <summary>
        ///     Obtener la contraseña usada en la ulima sesion.
        /// </summary>
        /// <returns></returns>
        private string obtenerUltimaContrasena()
        {
            // Reads the global UltimaContrasena key, not the per-user keys written by
            // tokenIniciarSesionWeb. An empty value is returned as is, without decryption.
            var lastPass = consultarConfiguracion("UltimaContrasena", "", false);
            if (lastPass != "")
                lastPass = clsHelpers.desEncriptarAES(lastPass);
            return lastPass;
        }

        private void iniciarBasesDatosValidaciones(string nombreUsuario)
        {
            if (nombreUsuario != "master")
                throw new Exception("Debes iniciar sesión con el usuario 'master'");
        }

        private void registrarEmpresaValidaciones(efEmpresas dato)
        {
            if (dato.NombreComercial == "") throw new Exception("Debes indicar el campo 'Nombre Comercial'");
            if (dato.Correo == "") throw new Exception("Debes indicar el campo 'Correo Electronico'");
            if (dato.Telefono == "") throw new Exception("Debes indicar el campo 'Telefono'");
        }

        private void registrarUsuarioValidaciones(efUsuarios dato)
        {
            if (dato.Usuario == "") throw new Exception("Debes indicar el campo 'Usuario'");
            if (dato.Contrasena == "") throw new Exception("Debes indicar el campo 'Contraseña'");
            // existeUsuario may trigger a full account synchronization when the current set is not
            // the master.
            if (existeUsuario(dato.Usuario))
                throw new Exception("Ya existe un usuario registrado '" + dato.Usuario + "'");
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

        private void cambiarContrasenaValidaciones(string contrasenaAnterior, string contrasenaActual)
        {
            if (contrasenaAnterior == contrasenaActual)
                throw new Exception("La contraseña debe ser diferente a la anterior");
        }

        private void usuarioAutenticadoValidaciones(string nombreUsuario, string contrasena)
        {
            if (nombreUsuario == "") throw new Exception("Debes indicar el campo 'nombreUsuario'");
            if (contrasena == "") throw new Exception("Debes indicar el campo 'contrasena'");
        }

        private bool existeUsuario(string nombreUsuario)
        {
            var AD_EFC = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            // Names are compared exactly against the usuarios table on the current set's Admin
            // connection.
            var query = "SELECT Usuario FROM Tabla.usuarios WHERE Usuario = '" + escaparSql(nombreUsuario) + "'";
            var usuarioExistente = AD_EFC.lectura(query, "Usuario");
            if (usuarioExistente == "")
            {
                //si la conexion actual es la master, no hay mas bases de datos que revisar
                if (conexionAleatoria.Admin == conexionMaster.Admin)
                    return false;
                // A miss on a company set first copies all companies and users from the master to
                // every other set, then queries once more.
                sincronizarCuentasUsuario();
                usuarioExistente = AD_EFC.lectura(query, "Usuario");
                if (usuarioExistente == "")
                    return false;
            }

            return true;
        }

        private static string escaparSql(string valor)
        {
            // Doubles single quotes, so d'or becomes d''or. Null returns null, and when that is
            // concatenated into a query it becomes an empty literal.
            return valor?.Replace("'", "''");
        }

        private static string delimitarIdentificadorSql(string identificador)
        {
            // A null identifier yields [], and every ] inside is doubled so the name cannot close
            // the brackets early.
            return "[" + (identificador ?? "").Replace("]", "]]") + "]";
        }

        private modSesion usuarioCadenaConexion(string cadenaConexion)
        {
            // Segments are split on ';', so a password that contains ';' is cut short.
            var listConexion = cadenaConexion.Split(';');
            var uid = "";
            var pass = "";
            foreach (var itemCadneaConexion in listConexion)
            {
                // The match is case-sensitive, so UID= or User ID= leave the user empty. For
                // example, uid=app;pwd=x gives user app and password x.
                if (itemCadneaConexion.Contains("uid="))
                    uid = itemCadneaConexion.Replace("uid=", "").Trim();
                if (itemCadneaConexion.Contains("pwd="))
                    pass = itemCadneaConexion.Replace("pwd=", "").Trim();
            }
            return new modSesion
            {
                Usuario = uid,
                Contrasena = pass
            };
        }

        private string nombreBDCadenaConexion(string cadenaConexion)
        {
            var listConexion = cadenaConexion.Split(';');
            foreach (var itemCadneaConexion in listConexion)
            {
                // Returns the first segment with exactly this spelling, trimmed, or "" when there
                // is none.
                if (itemCadneaConexion.Contains("Initial Catalog="))
                    return itemCadneaConexion.Replace("Initial Catalog=", "").Trim();
            }
            return "";
        }

        private string nombreBDCadenaConexion(string cadenaConexion, string idEmpresa)
        {
            var bd = nombreBDCadenaConexion(cadenaConexion);
            // For example, catalog erp and id 000012 give erp000012, the same name
            // conexionEmpresaEncriptada builds.
            bd += idEmpresa;
            return bd;
        }

        private string cambiarNombreBDCadena(string cadenaConexion, string nuevoNombreBD)
        {
            var listConexion = cadenaConexion.Split(';');
            foreach (var itemCadneaConexion in listConexion)
            {
                if (itemCadneaConexion.Contains("Initial Catalog="))
                    return cadenaConexion.Replace(itemCadneaConexion, "Initial Catalog=" + nuevoNombreBD).Trim();
            }
            return "";
        }

        private string conexionEmpresaEncriptada(string cadenaConexion, string idEmpresa)
        {
            var listConexion = cadenaConexion.Split(';');
            var ultimaConexion = "";
            foreach (var itemCadneaConexion in listConexion)
            {
                if (itemCadneaConexion.Contains("Initial Catalog="))
                    ultimaConexion = cadenaConexion.Replace(itemCadneaConexion, itemCadneaConexion + idEmpresa).Trim();
            }
            return clsHelpers.encriptarAES(ultimaConexion);
        }

        private modConexiones asignarConexionDeEmpresa(modConexiones conexion)
        {
            //si la conexion pertenece a una empresa, usar la cadena encriptada en el campo ConexionBD de la tabla empresas
            if (conexionAleatoria.IdEmpresa != "" && conexion.Usuario.Contains("Initial Catalog"))
            {
                var AD_EFC = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
                var empresa = AD_EFC.consultar(conexion.IdEmpresa);
                if (empresa == null) throw new Exception("No se encontro el registro en la tabla empresas: " + conexion.IdEmpresa);

                // Replaces the Usuario string on the passed object with the decrypted per-company
                // string saved by agregarEmpresa.
                conexion.Usuario = clsHelpers.desEncriptarAES(empresa.ConexionBD);
            }
            return conexion;
        }

        private string idUsuarioAutenticado(string nombreUsuario, string contrasena)
        {
            var AD_EFC = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            // The attempt is encrypted the same way agregarUsuario stores passwords, so the match
            // happens on encrypted text.
            contrasena = clsHelpers.encriptarContrasena(contrasena);
            // Only active users (Estatus 1) can authenticate.
            var query = "SELECT Id FROM Tabla.usuarios WHERE Usuario = '" + escaparSql(nombreUsuario) + "' AND Contrasena = '" + escaparSql(contrasena) + "' AND Estatus = 1";
            var idUsuario = AD_EFC.lectura(query, "Id");

            if (idUsuario == "") throw new Exception("Usuario o contraseña incorrectos");
            return idUsuario;
        }

        private string idUsuarioAutenticado(string nombreUsuario)
        {
            var AD_EFC = new clsAD<efUsuarios>(conexionAleatoria.Admin, sesion);
            // Matches by name alone. usuarioAutenticado(numeroLicencia) uses this to fetch the
            // master user.
            var query = "SELECT Id FROM Tabla.usuarios WHERE Usuario = '" + escaparSql(nombreUsuario) + "' AND Estatus = 1";
            var idUsuario = AD_EFC.lectura(query, "Id");

            if (idUsuario == "") throw new Exception("Usuario incorrecto");
            return idUsuario;
        }

        private void crearUsuarioMaster(string contrasena)
        {
            var usuario = new efUsuarios
            {
                Id = "000000",
                Usuario = "master",
                Contrasena = contrasena
            };
            usuario.UsuarioCreacion = usuario.Usuario;
            // agregarUsuario encrypts the password, inserts on the master, copies to every other
            // set, and leaves conexionAleatoria on the master.
            agregarUsuario(usuario);
        }

        private void crearBaseDatosEmpresa(string nombreBD)
        {
            // The current Master string, pointed at the new catalog, is used both to create the
            // database and to add its user.
            var conexionNuevaBaseDatos = cambiarNombreBDCadena(conexionAleatoria.Master, nombreBD);
            //crear la base de datos desde su tabla padre
            var T_BaseDatosSucursal = new clsAD<efSucursales>(conexionNuevaBaseDatos, sesion, true);
            //crear usuario para la nueva base de datos
            var sesionConexionUsuario = usuarioCadenaConexion(conexionAleatoria.Usuario);
            var AD_CrearUsuarios = new clsAD<modSesion>(conexionNuevaBaseDatos, sesion); //este comando no soporta que se envien varias instrucciones en un solo lote
            // Maps the login from the current Usuario string to a db_owner user in the new
            // database, so the company's Usuario connection can work there.
            var query = "CREATE USER [" + sesionConexionUsuario.Usuario + @"] FROM LOGIN [" + sesionConexionUsuario.Usuario + "] WITH DEFAULT_SCHEMA = dbo " + "ALTER ROLE db_owner ADD MEMBER [" + sesionConexionUsuario.Usuario + "]";
            AD_CrearUsuarios.escritura(query);
        }

        private void sincronizarEmpresas()
        {
            //sincronizar la tabla empresas
            var AD_EFC = new clsAD<efEmpresas>(conexionMaster.Admin, sesion);
            // The master's full company table is the source for every other set.
            var listEmpresas = AD_EFC.consultar();
            var contador = 0;
            foreach (var conexion in listaConexiones)
            {
                // Counting positions skips index 0, the master itself, so the source is never
                // written back onto itself.
                if (contador > 0) //ignorar primera conexion para evitar duplicacion de registros
                {
                    AD_EFC = new clsAD<efEmpresas>(conexion.Admin, sesion);
                    AD_EFC.actualizar(listEmpresas);
                }
                contador++;
            }
        }

        private void sincronizarUsuarios()
        {
            //sincronizar la tabla usuarios
            var AD_EFC = new clsAD<efUsuarios>(conexionMaster.Admin, sesion);
            // The master's full user table is read once and applied to each secondary set with
            // actualizar.
            var listEmpresas = AD_EFC.consultar();
            var contador = 0;
            foreach (var conexion in listaConexiones)
            {
                if (contador > 0) //ignorar primera conexion para evitar duplicacion de registros
                {
                    AD_EFC = new clsAD<efUsuarios>(conexion.Admin, sesion);
                    AD_EFC.actualizar(listEmpresas);
                }
                contador++;
            }
        }

        private void sincronizarEmpresas(efEmpresas empresa)
        {
            var contador = 0;
            // Edits one company on each secondary set. An error on one set stops the loop and
            // leaves the later sets unchanged.
            foreach (var conexion in listaConexiones)
            {
                if (contador > 0) //ignorar primera conexion para evitar duplicacion de registros
                {
                    var AD_EFC = new clsAD<efEmpresas>(conexion.Admin, sesion);
                    AD_EFC.editar(empresa, false);
                }
                contador++;
            }
        }

        private void sincronizarUsuarios(efUsuarios usuario)
        {
            var contador = 0;
            // Edits one user on each secondary set, after the master has already been edited by
            // the caller.
            foreach (var conexion in listaConexiones)
            {
                if (contador > 0) //ignorar primera conexion para evitar duplicacion de registros
                {
                    var AD_EFC = new clsAD<efUsuarios>(conexion.Admin, sesion);
                    AD_EFC.editar(usuario, false);
                }
                contador++;
            }
        }

        private void replicarEmpresa(efEmpresas empresa)
        {
            var contador = 0;
            // Inserts rather than edits, so it is used only right after a new company is added on
            // the master.
            foreach (var conexion in listaConexiones)
            {
                if (contador > 0) //ignorar primera conexion para evitar duplicacion de registros
                {
                    var AD_EFC = new clsAD<efEmpresas>(conexion.Admin, sesion);
                    AD_EFC.agregar(empresa);
                }
                contador++;
            }
        }

        private void replicarUsuario(efUsuarios usuario)
        {
            var contador = 0;
            // Inserts the new user on each secondary set. The password is already encrypted by
            // agregarUsuario at this point.
            foreach (var conexion in listaConexiones)
            {
                if (contador > 0) //ignorar primera conexion para evitar duplicacion de registros
                {
                    var AD_EFC = new clsAD<efUsuarios>(conexion.Admin, sesion);
                    AD_EFC.agregar(usuario);
                }
                contador++;
            }
        }

        /// <summary>
        ///     Verificar que el dato nuevo contenga los campos obligatorios y que no se repita con valores anteriores
        /// </summary>
        /// <param name="dato">Datos a verificar</param>
        private void validaciones(efConfiguraciones dato)
        {
            if (dato.Dato == "") throw new Exception("Debes indicar el campo 'Dato'");
        }

        /// <summary>
        ///     Verificar que el dato nuevo contenga los campos obligatorios y que no se repita con valores anteriores
        /// </summary>
        /// <param name="dato">Datos a verificar</param>
        private void validaciones(efSucursales dato)
        {
            if (dato.NombreComercial == "") throw new Exception("Debes indicar el campo 'NombreComercial'");
        }

        /// <summary>
        ///     Verificar que el dato nuevo contenga los campos obligatorios y que no se repita con valores anteriores
        /// </summary>
        /// <param name="dato">Datos a verificar</param>
        private void validaciones(efPermisos dato)
        {
            if (dato.IdSucursal == "") throw new Exception("Debes indicar el campo 'IdSucursal'");
            if (dato.Usuario == "") throw new Exception("Debes indicar el campo 'Usuario'");
            // For example, a lower limit of 10 and an upper limit of 8 throws, while equal limits
            // pass.
            if (dato.LimiteSuperiorPrecio < dato.LimiteInferiorPrecio)
                throw new Exception("El precio Superior no puede ser menor que el Inferior");
        }

        /// <summary>
        ///     Verificar que el dato nuevo contenga los campos obligatorios y que no se repita con valores anteriores
        /// </summary>
        /// <param name="dato">Datos a verificar</param>
        private void validaciones(efTerminales dato)
        {
            if (dato.MacAdress == "") throw new Exception("Debes indicar el campo 'MacAdress'");
        }

        #endregion Metodos de Tablas
    }
}
