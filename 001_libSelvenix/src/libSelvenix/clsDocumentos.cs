using SpreadsheetLight;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace libSelvenix
{
    /// <summary>
    /// Clase para manejar documentos de Selvenix.
    /// </summary>
    /// <typeparam name="T">Tipo de los datos utilizados para enviar y recibir informacion con la API.</typeparam>
    public partial class clsDocumentos<T> : clsHelpersDatos_Interfaz<T> where T : class
    {
        #region Constructor

        private readonly modConexiones conexionAleatoria;
        private readonly List<modConexiones> listaConexiones;
        private readonly List<modConexiones> conexionesEncriptadas;
        private readonly clsHelpersDatos<T> helper;
        private readonly modSesion sesion;
        private Boolean inicieActualizacionExistencias = false;

        /// <summary>
        /// Constructor que requiere obligatoriamente la conexion a la Nube o DAC.
        /// </summary>
        /// <param name="_listaConexiones"></param>
        /// <param name="_sesion"></param>
        public clsDocumentos(List<modConexiones> _listaConexiones, modSesion _sesion)
        {
            conexionesEncriptadas = _listaConexiones;
            listaConexiones = clsHelpers.desencriptarConexiones(_listaConexiones);
            conexionAleatoria = clsHelpers.conexionAleatoria(listaConexiones);
            sesion = _sesion;
            conexionAleatoria = asignarConexionDeEmpresa(conexionAleatoria);
            sesion.Usuario = sesion.Usuario.ToLower().Trim();
            helper = new clsHelpersDatos<T>(conexionAleatoria.Usuario, sesion, sesion.IdSucursal);
        }

        #endregion Constructor


        /// <summary>
        /// Metodo que consulta una configuracion a partir de un modelo.
        /// </summary>
        /// <param name="nombreConfiguracion"></param>
        /// <param name="valorDefault"></param>
        /// <returns></returns>
        public efConfiguraciones consultarConfiguracion(efConfiguraciones efConfiguracion, string nombreConfiguracion = "", string valorDefault = "", bool esPorUsuario = false)
        {
            return helper.consultarConfiguracion(efConfiguracion, nombreConfiguracion, valorDefault, esPorUsuario);
        }

        /// <summary>
        /// Metodo utilizado para consultar opciones de configuracion del usuario desde fuera del ERP.
        /// </summary>
        /// <param name="nombreConfiguracion">Nombre de la configuracion que se consultara.</param>
        /// <param name="valorDefault">Valor por default que se regresara en caso de que ocurra algun error con la consulta.</param>
        /// <param name="esPorUsuario">Opcion que define si se consultara la configuracion en general (false) o por usuario especifico (true).</param>
        /// <returns></returns>
        public string consultarConfiguracion(string nombreConfiguracion, string valorDefault, Boolean esPorUsuario = false)
        {
            return helper.consultarConfiguracion(nombreConfiguracion, valorDefault, esPorUsuario);
        }

        /// <summary>
        /// Metodo utilizado para consultar opciones de configuracion del usuario desde fuera del ERP.
        /// </summary>
        /// <param name="nombreConfiguracion">Nombre de la configuracion que se consultara.</param>
        /// <param name="valorDefault">Valor por default que se regresara en caso de que ocurra algun error con la consulta.</param>
        /// <param name="esPorUsuario">Opcion que define si se consultara la configuracion en general (false) o por usuario especifico (true).</param>
        /// <returns></returns>
        public Decimal consultarConfiguracion(string nombreConfiguracion, Decimal valorDefault, Boolean esPorUsuario = false)
        {
            string valorConsultado = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            return Convert.ToDecimal(valorConsultado);
        }

        /// <summary>
        /// Metodo utilizado para consultar opciones de configuracion del usuario desde fuera del ERP.
        /// </summary>
        /// <param name="nombreConfiguracion">Nombre de la configuracion que se consultara.</param>
        /// <param name="valorDefault">Valor por default que se regresara en caso de que ocurra algun error con la consulta.</param>
        /// <param name="esPorUsuario">Opcion que define si se consultara la configuracion en general (false) o por usuario especifico (true).</param>
        /// <returns></returns>
        public Boolean consultarConfiguracion(string nombreConfiguracion, Boolean valorDefault, Boolean esPorUsuario = false)
        {
            string valorConsultado = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            return Convert.ToBoolean(valorConsultado);
        }

        /// <summary>
        /// Metodo utilizado para consultar opciones de configuracion del usuario desde fuera del ERP.
        /// </summary>
        /// <typeparam name="TEnum">Debe ser una enumeracion.</typeparam>
        /// <param name="nombreConfiguracion">Nombre de la configuracion que se consultara.</param>
        /// <param name="valorDefault">Valor por default que se regresara en caso de que ocurra algun error con la consulta. El valor nulo no es aceptado</param>
        /// <param name="esPorUsuario">Opcion que define si se consultara la configuracion en general (false) o por usuario especifico (true).</param>
        /// <returns>Valor que se consultó o default.</returns>
        public TEnum consultarConfiguracion<TEnum>(string nombreConfiguracion, object valorDefault, bool esPorUsuario = false)
            where TEnum : struct, IComparable, IConvertible, IFormattable
        {
            string valorConsultado = helper.consultarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
            try
            {
                return (TEnum)Enum.Parse(typeof(TEnum), valorConsultado);
            }
            catch
            {
                return default(TEnum);
            }
        }

        /// <summary>
        /// Metodo obsoleto.
        /// </summary>
        /// <param name="configuracion"></param>
        [Obsolete("Este método es obsoleto. Utiliza el otro método 'editarConfiguracion'.")]
        public void editarConfiguracion(efConfiguraciones configuracion)
        {
            helper.editarConfiguracion(configuracion, true);
        }

        /// <summary>
        /// Metodo utilizado para editar la configuracion de las precferencias del sistema desde fuera del ERP.
        /// </summary>
        /// <param name="nombreConfiguracion">Nombre de la configuracion a modificar.</param>
        /// <param name="valorDefault">Valor aguardar.</param>
        /// <param name="esPorUsuario">Opcion que define si se guardara la configuracion en general (false) o por usuario especifico (true).</param>
        public void editarConfiguracion(string nombreConfiguracion, object valorDefault, Boolean esPorUsuario = false)
        {
            helper.editarConfiguracion(nombreConfiguracion, valorDefault.ToString(), esPorUsuario);
        }

        /// <summary>
        /// Metodo utilizado para consultar un ID correspondiente al ultimo existente en una tabla del ERP desde fuera del ERP.
        /// </summary>
        /// <param name="nombreTabla">Nombre de la tabla que se consultara.</param>
        /// <returns>Devuelte un valor de string con el ID de la tabla especificada.</returns>
        public string consultarUltimoId(string nombreTabla)
        {
            return helper.consultarUltimoId(nombreTabla);
        }

        public virtual T consultarUltimo(string nombreTabla)
        {
            return helper.consultarUltimo(nombreTabla);
        }

        /// <summary>
        /// Metodo que regresa un modelo con las columnas que se deben de utilizar al momento de conectarse con la nube.
        /// </summary>
        /// <param name="nombreTabla">Nombre de la tabla que se consultara.</param>
        /// <returns>Devuelve un modelo con la fecha y el maximo de las fechas (creacion, modificacion y actualizacion) existente en la tabla requerida.</returns>
        public modFechasSincronizacion fechasUltimaSincronizacion(string nombreTabla)
        {
            return helper.fechasUltimaSincronizacion(nombreTabla, "Estatus NOT LIKE -1");
        }

        /// <summary>
        /// Metodo que consulta los datos de una tabla determinada en el ERP desde fuera del ERP.
        /// </summary>
        /// <param name="id">Id del registro que se consultara.</param>
        /// <returns>Lista de objetos con los datos de la tabla consultada.</returns>
        public virtual T consultar(string id)
        {
            return helper.consultar(id);
        }
        /// <summary>
        /// Metodo que consulta los datos de una tabla determinada en el ERP desde fuera del ERP.
        /// </summary>
        /// <param name="nombreTabla">Nombre de la tabla que se consultara.</param>
        /// <param name="registrosNuevos">Opcion que define si se consultaran todos los registros de la tabla, o solamente los registros que no han sido descargados con anterioridad.</param>
        /// <returns>Lista de objetos con los datos de la tabla consultada.</returns>
        public virtual List<T> consultar(string nombreTabla, bool registrosNuevos)
        {
            return helper.consultar(nombreTabla, registrosNuevos);
        }
        /// <summary>
        /// Metodo que consulta los datos de una tabla determinada en el ERP desde fuera del ERP.
        /// </summary>
        /// <param name="nombreTabla">Nombre de la tabla que se consultara.</param>
        /// <param name="condiciones">Condiciones a cumplir por los registros requeridos.</param>
        /// <param name="ordenamiento">Ordenamiento de los datos requeridos.</param>
        /// <returns>Lista de objetos con los datos de la tabla consultada.</returns>
        public virtual List<T> consultar(string nombreTabla, string condiciones, string ordenamiento = "")
        {
            return helper.consultar(nombreTabla, condiciones, ordenamiento);
        }
        /// <summary>
        /// Metodo que consulta los datos de una tabla determinada en la API desde fuera del ERP.
        /// </summary>
        /// <param name="nombreTabla">Nombre de la tabla que se consultara.</param>
        /// <param name="condiciones">Condiciones a cumplir por los registros requeridos.</param>
        /// <param name="ordenamiento">Ordenamiento de los datos requeridos.</param>
        /// <param name="urlsAPI"></param>
        /// <returns></returns>
        public virtual List<T> consultar(string nombreTabla, string condiciones, string ordenamiento, List<string> urlsAPI)
        {
            clsHelpersDatos<T> helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            string token = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            return this.helper.consultar("*", nombreTabla, condiciones, ordenamiento, token, urlsAPI);
        }


        /// <summary>
        /// Metodo que consulta un dato determinado en una tabla del ERP desde fuera del ERP.
        /// </summary>
        /// <param name="nombreCampo">Nombre que se asigno al consultar el dato.</param>
        /// <param name="nombreTabla">Nombre de la tabla que se consultara.</param>
        /// <param name="condiciones">Condiciones a cumplir por el registro requerido.</param>
        /// <param name="ordenamiento">Ordenamiento de los datos requeridos.</param>
        /// <returns>Devuelve un valor de string con el dato consultado.</returns>
        public virtual string consultar(string nombreCampo, string nombreTabla, string condiciones, string ordenamiento = "")
        {
            return this.helper.consultar(nombreCampo, nombreTabla, condiciones, ordenamiento);
        }
        /// <summary>
        /// Metodo utilizado para ejecutar una instruccion sql de escritura.
        /// </summary> 
        /// <param name="instruccionSql">Instruccion sql a ejecutar.</param>
        /// <returns>Resultado de la escritura.</returns>
        public virtual int escribir(string instruccionSql)
        {
            return helper.escribir(instruccionSql);
        }

        /// <summary>
        /// Metodo utilizado para agregar nuevos datos a una tabla del ERP desde fuera del ERP.
        /// </summary>
        /// <param name="datos">Lista de objetos de diferentes tablas con datos a agregar en la tabla seleccionada.</param>
        public virtual bool agregar(List<T> datos)
        {
            return helper.agregar(datos);
        }

        /// <summary>
        /// Metodo utilizado para editar los datos de una tabla especifica del ERP desde fuera del ERP.
        /// </summary>
        /// <param name="datos">Lista de objetos de diferentes tablas con datos a editar en la tabla seleccionada.</param>
        public virtual bool editar(List<T> datos)
        {
            return helper.editar(datos);
        }
        /// <summary>
        /// Metodo utilizado para editar el texto de informacion especifica de un documento.
        /// </summary>
        /// <param name="datos">Nueva informacion a guardar en un documento.</param>
        /// <param name="nombreTabla">Nombre de la tabla donde se encuentra el documento a editar.</param>
        /// <param name="idDocumento">ID del documento a editar.</param>
        /// <returns></returns>
        public virtual bool editar(modTextoInstruccionesSql datos, string nombreTabla, string idDocumento, string fechaModificacion = "", string fechaFin = "", string modoImpuestos = "", string precio = "", bool calcularImportesPrecios = true)
        {
            return helper.editar(datos, nombreTabla, idDocumento, fechaModificacion, fechaFin, modoImpuestos, precio, calcularImportesPrecios);
        }
        /// <summary>
        /// Metodo utilizado para descargar datos de una tabla hacia una base de datos local desde fuera de la nube (API/AWS).
        /// </summary>
        /// <param name="nombreTabla">Nombre de la tabla.</param>
        /// <param name="token">Token de la API.</param>
        /// <param name="urlsAPI">Direccion de API a donde se conectara.</param>
        /// <param name="progreso">Objeto utilizado para capturar el progreso que se va obteniendo con la descarga.</param>
        /// <returns>Resultado de la descarga.</returns>
        public virtual int descargar(string nombreTabla, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            return helper.descargar(nombreTabla, token, urlsAPI, progreso);
        }

        /// <summary>
        /// Metodo utilizado para descargar todos los datos de una terminal que pueda operar en modo offline.
        /// </summary>
        /// <param name="urlsAPI"></param>
        /// <param name="progreso"></param>
        /// <returns></returns>
        public virtual bool descargaInicial(List<string> urlsAPI, IProgress<string> progreso = null)
        {
            string nombreTablaArticulos = consultar("Id", "articulos", "Id NOT LIKE '0'", "");
            string nombreTablaClientes = consultar("Id", "clientes", "Id NOT LIKE '0'", "");
            string nombreTablaProveedores = consultar("Id", "proveedores", "Id NOT LIKE '0'", "");

            if (nombreTablaArticulos != "" || nombreTablaClientes != "" || nombreTablaProveedores != "")
                return false;

            clsHelpersDatos<T> helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            string token = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            if (progreso != null)
                progreso.Report("Descargando ultimos Ids de Documentos");
            descargarUltimosDocumentos(token, urlsAPI);
            if (progreso != null)
                progreso.Report("Descargando ultimos Ids de Desgloses");
            descargarUltimosDesgloses(token, urlsAPI);

            clsCatalogos<efArticulos> catalogos = new clsCatalogos<efArticulos>(conexionesEncriptadas, sesion);
            catalogos.descargar(urlsAPI, progreso);
            return true;
        }

        /// <summary>
        /// Metodo utilizado para descargar documentos especificos hacia una base de datos local desde fuera de la nube (API/AWS).
        /// </summary>
        /// <param name="idsDocumento">Listado de IDs de documentos a descargar.</param>
        /// <param name="nombreDocumento">Nombre del documento a descargar.</param>
        /// <param name="urlsAPI">Direccion de API a donde se conectara.</param>
        /// <param name="descargarDesgloses">Opcion que define si se descargarán con los desgloses del documento.</param>
        /// <param name="forzarDescargaCompleta">Opcion que se envia a la API para descargar todos los desgloses del documento, aunque solamente se le indique como efSolicitudDocumento un 'FechaModificacionDesglose'.</param>
        /// <returns>Objeto de tipo booleano para saber si hubo algun error con la descarga de los documentos.</returns>
        public virtual bool descargar(List<string> idsDocumento, enumDocumento nombreDocumento, List<string> urlsAPI, Boolean descargarDesgloses, bool forzarDescargaCompleta = false)
        {
            if (nombreDocumento == enumDocumento.NINGUNO || nombreDocumento == enumDocumento.pago)
                descargarDesgloses = false;

            var fechas = fechasSincronizacionDocumento(idsDocumento, nombreDocumento, descargarDesgloses, forzarDescargaCompleta);
            clsHelpersDatos<T> helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            string token = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            clsClienteApi<efDocumento> ClienteApi = new clsClienteApi<efDocumento>(urlsAPI);
            var datosAPI = ClienteApi.consultarDocumentos(token, fechas, nombreDocumento, descargarDesgloses);
            guardarDocumentos(datosAPI, false, true);
            return true;
        }

        /// <summary>
        /// Metodo utilizado para realizar filtros dinamicos de informacion en la tabla de documentos y su desglose.
        /// </summary> 
        /// <param name="instruccionSql">Instruccion sql de la consulta.</param>
        /// <returns>Lista de diccionarios con todos los datos filtrados de la consulta.</returns>
        public virtual IEnumerable<dynamic> descargar(string instruccionSql)
        {
            clsAD<efPermisos> datos = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, false);
            return datos.lecturaDinamica(instruccionSql);
        }

        /// <summary>
        /// Metodo utilizado para realizar filtros dinamicos de informacion en la tabla de documentos y su desglose.
        /// </summary> 
        /// <param name="instruccionSql">Instruccion sql de la consulta.</param>
        /// <returns>Lector con los datos de la consulta.</returns>
        public virtual DbDataReader descargarReader(string instruccionSql)
        {
            clsAD<efPermisos> datos = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, false);
            return datos.lectura(instruccionSql);
        }

        /// <summary>
        /// Metodo utilizado para obtener las tablas de la sucursal actual que tienen documentos modificados.
        /// </summary>
        /// <param name="listaFechas">Fechas de modificación de las tablas registradas en la sucursal actual.</param>
        /// <returns>Lista de fechas de las tablas que tienen documentos modificados.</returns>
        public List<modFechasSincronizacion> descargarTablasDocumentosModificados(List<modFechasSincronizacion> listaFechas)
        {
            clsAD<efPermisos> datos = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, false);
            List<modFechasSincronizacion> tablasDocumentosModificados = new List<modFechasSincronizacion>();

            foreach (var fechas in listaFechas)
            {
                string prefijoSucursal = "S" + sesion.IdSucursal;
                string nombreTablaFechas = Regex.Replace(fechas.NombreTabla ?? "", "[^A-Za-z0-9_]", "");
                string idSucursal = $"SELECT TOP 1 Id FROM {prefijoSucursal}{nombreTablaFechas} WHERE (FechaCreacion > '{clsHelpers.Fecha(fechas.FechaCreacion)}' OR FechaModificacion > '{clsHelpers.Fecha(fechas.FechaModificacion)}' OR FechaActualizacion > '{clsHelpers.Fecha(fechas.FechaActualizacion)}') AND (FechaModificacion > FechaCreacion OR FechaActualizacion > FechaCreacion) ORDER BY FechaSincronizacion";

                string idsDocumentosModificados = datos.lectura(idSucursal, "id");

                if (idsDocumentosModificados != "")
                    tablasDocumentosModificados.Add(fechas);
            }

            return tablasDocumentosModificados;
        }

        /// <summary>
        /// Metodo utilizado para consultar los registros modificados de una tabla.
        /// </summary>
        /// <param name="fechas">Fechas de modificación de las tablas registradas en la sucursal actual.</param>
        /// <returns>Registros modificados de la tabla.</returns>
        public IEnumerable<dynamic> descargarModificados(modFechasSincronizacion fechas)
        {
            clsAD<efPermisos> datos = new clsAD<efPermisos>(conexionAleatoria.Usuario, sesion, false);
            return datos.lecturaModificados(fechas);
        }

        /// <summary>
        /// Metodo utilizado para comenzar la sincronizacion de las tablas del ERP desde fuera del ERP.
        /// </summary>
        /// <param name="urlsAPI">Direccion de API a donde se conectara y enviaran los datos.</param>
        /// <param name="progreso">Objeto utilizado para capturar el progreso que se va obteniendo con la sincronizacion.</param>
        public void sincronizar(List<string> urlsAPI, IProgress<string> progreso = null)
        {
            List<string> nombresTablas = new List<string>();

            //Lista de Documentos.
            List<string> listaPrefijos = clsHelpers.listaEnum<enumTablaDocumento>();
            nombresTablas.AddRange(listaPrefijos);

            //Lista de Desgloses.
            List<string> listaNombresTablas = clsHelpers.listaEnum<enumTablaDesglose>();
            nombresTablas.AddRange(listaNombresTablas);

            sincronizar(nombresTablas, urlsAPI, progreso);
        }

        /// <summary>
        /// Metodo utilizado para comenzar la sincronizacion de las tablas del ERP desde fuera del ERP.
        /// </summary>
        /// <param name="nombresTablas">Tablas a sincronizar.</param>
        /// <param name="urlsAPI">Direccion de API a donde se conectara y enviaran los datos.</param>
        /// <param name="progreso">Objeto utilizado para capturar el progreso que se va obteniendo con la sincronizacion.</param>
        public void sincronizar(List<string> nombresTablas, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            String idSucursal = sesion.IdSucursal;
            clsHelpersDatos<T> helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            string token = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            this.helper.sincronizar(nombresTablas, token, urlsAPI, idSucursal, conexionesEncriptadas, progreso);
        }

        /// <summary>
        /// Metodo utilizado para comenzar la sincronizacion de trscpasos a la Nube desde fuera del ERP.
        /// </summary>
        /// <param name="urlsAPI">Direccion de API a donde se conectara y enviaran los datos.</param>
        /// <param name="progreso">Objeto utilizado para capturar el progreso que se va obteniendo con la sincronizacion.</param>
        public void sincronizarSubir(List<string> urlsAPI, IProgress<string> progreso = null)
        {
            List<string> nombresTablas = new List<string>();

            //Lista de Documentos.
            List<string> listaPrefijos = clsHelpers.listaEnum<enumTablaDocumento>();
            nombresTablas.AddRange(listaPrefijos);

            //Lista de Desgloses.
            List<string> listaNombresTablas = clsHelpers.listaEnum<enumTablaDesglose>();
            nombresTablas.AddRange(listaNombresTablas);

            sincronizarSubir(nombresTablas, urlsAPI, progreso);
        }

        /// <summary>
        /// Metodo utilizado para comenzar la sincronizacion de trscpasos a la Nube desde fuera del ERP.
        /// </summary>
        /// <param name="nombresTablas"></param>
        /// <param name="urlsAPI">Direccion de API a donde se conectara y enviaran los datos.</param>
        /// <param name="progreso">Objeto utilizado para capturar el progreso que se va obteniendo con la sincronizacion.</param>
        public void sincronizarSubir(List<string> nombresTablas, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            String idSucursal = sesion.IdSucursal;
            clsHelpersDatos<T> helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            string token = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            this.helper.sincronizarSubir(nombresTablas, token, urlsAPI, idSucursal, conexionesEncriptadas, progreso);
        }


        /// <summary>
        /// Metodo utilizado para enviar un correo electronico desde fuera del ERP.
        /// </summary>
        /// <param name="correo">Modelo con todos los datos para enviar correo electronico.</param>
        /// <param name="nombreListado">Nombre del listado que se imprimira y se adjuntara al correo electronico.</param>
        /// <param name="id">Id del documento a imprimir.</param>
        /// <param name="directorio">Directorio para guardar el archivo excel que se llenará.</param>
        /// <param name="progreso">Objeto utilizado para capturar el progreso que se va obteniendo con la creacion del reporte.</param>
        /// <returns>Devuelve un valor booleano que contiene la informacion del resultado del envio del correo electronico.</returns>
        public virtual bool enviarExcelPorCorreo(
            modCorreoElectronico correo,
            string nombreListado,
            string id,
            string directorio = "C:\\Selvenix\\Selvenix\\",
            IProgress<string> progreso = null
        )
        {
            clsReportes<efReportes> reporte = new clsReportes<efReportes>(conexionesEncriptadas, sesion);
            List<modDatosArchivoAdjunto> datos = reporte.ejecutarReporte(nombreListado, id, ".xlsx", progreso);

            if (datos[0].Datos.HasRows)
                return helper.enviarExcelPorCorreo(datos, correo, sesion.Usuario, directorio, progreso);

            return false;
        }

        public virtual void enviarCfdiPorCorreo(modCorreoElectronico correo, string idDocumento, enumDocumento nombreDocumento, string rutaPdfAdjuntar, string directorio = "C:\\Selvenix\\Selvenix\\")
        {
            //Consultar XML del documento.
            efDocumentoCfdi efCfdi = new efDocumentoCfdi();
            efCfdi.Id = idDocumento;
            efCfdi.NombreTabla = nombreDocumento.ToString();
            efCfdi = consultar(efCfdi);
            System.IO.Stream stream = clsHelpers.convertirTextoStream(efCfdi.XmlCfdiTimbrado);

            //Consultar PDF de Impresion del documento.
            System.IO.MemoryStream streamPDFImpresion = clsHelpers.leerArchivo(rutaPdfAdjuntar);

            //Colocar correo y adjuntos.
            List<modArchivoAdjunto> adjuntos = new List<modArchivoAdjunto>();
            modArchivoAdjunto archivoAdjuntoXML = new modArchivoAdjunto();
            archivoAdjuntoXML.Nombre = idDocumento + ".xml";
            archivoAdjuntoXML.Archivo = (System.IO.MemoryStream)stream;
            adjuntos.Add(archivoAdjuntoXML);
            modArchivoAdjunto archivoAdjuntoPDFImpresion = new modArchivoAdjunto();
            archivoAdjuntoPDFImpresion.Nombre = idDocumento + ".pdf";
            archivoAdjuntoPDFImpresion.Archivo = streamPDFImpresion;
            adjuntos.Add(archivoAdjuntoPDFImpresion);
            correo.ArchivosAdjuntos = adjuntos;
            clsGmailExcel gmailExcel = new clsGmailExcel(sesion.Usuario, directorio);
            gmailExcel.enviarCorreo(correo);
        }

        /// <summary>
        /// Metodo utilizado para exportar un DataTable a un documento excel.
        /// </summary>
        /// <param name="nombreArchivo">Nombre que tendra el libro de excel.</param>
        /// <param name="datos">Datos organizados en un DataTable que se extraeran del ERP.</param>
        /// <param name="directorio">Directorio para guardar el archivo excel que se llenará.</param>
        /// <param name="formato">Formato del documento donde se guardara el archivo excel.</param>
        /// <returns>String que nos devuelve la ruta + nombre del documento excel que se guardo.</returns>
        public virtual string exportarExcel(string nombreArchivo, System.Data.DataTable datos, string directorio = "C:\\Selvenix\\Selvenix\\", string formato = ".xlsx")
        {
            return helper.exportarExcel(nombreArchivo, datos, true, sesion.Usuario, directorio, formato);
        }

        /// <summary>
        /// Metodo utilizado para obtener un token para la conexion con la API. 
        /// </summary>
        /// <param name="urlsAPI"></param>
        /// <returns></returns>
        public string obtenerUltimoToken(List<string> urlsAPI)
        {
            return helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
        }

        /// <summary>
        /// Metodo utilizado para leer una variable del PLC.
        /// </summary>
        /// <param name="PLC">Modelo con la configuracion de conexion con el PLC.</param>
        /// <param name="etiqueta">Nombre de la variable con la que se conectará.</param>
        /// <returns>Modelo con la informacion de la variable que se consultó.</returns>
        public modEtiquetaPlc leerEtiquetaPLC(modConexionPlc PLC, modEtiquetaPlc etiqueta)
        {
            return clsPlcLogix.leerEtiqueta(PLC, etiqueta);
        }

        public List<modTimbrarCfdi> consultarDocumentosFacturables(List<modDocumentosFacturables> documentosFacturables)
        {
            List<modTimbrarCfdi> documentos = new List<modTimbrarCfdi>();

            foreach (var documentoActual in documentosFacturables)
            {
                modTimbrarCfdi documentoFacturable = new modTimbrarCfdi();
                string nombreTablaSegura = Regex.Replace(documentoActual.NombreTabla ?? "", "[^A-Za-z0-9_]", "");
                string idDocumentoSeguro = (documentoActual.IdDocumento ?? "").Replace("'", "''");
                string nombreValidacionSegura = (documentoActual.NombreValidacion ?? "").Replace("'", "''");
                string instruccionSql = string.Format(
                    "SELECT * FROM Tabla.documento{0} WHERE Id='{1}' AND NombreValidacion='{2}' AND Total={3} AND Estatus=1"
                    , nombreTablaSegura, idDocumentoSeguro, nombreValidacionSegura, documentoActual.TotalDocumento);
                var resultado = descargar(instruccionSql);

                if (resultado.Count() == 0)
                    continue;

                string documentoJson = Newtonsoft.Json.JsonConvert.SerializeObject(resultado); 
                var documentoLocal = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumento>>(documentoJson);
                documentoFacturable.documento = documentoLocal[0];

                if (documentoFacturable.documento.IdFactura != "")
                {
                    if (documentoActual.PermitirRefacturar == false)
                        continue;

                    efDocumentoCfdi efCfdi = new efDocumentoCfdi();
                    efCfdi.Id = documentoFacturable.documento.IdFactura;
                    efCfdi.NombreTabla = "factura" + documentoActual.NombreTabla;
                    efCfdi = consultarDocumentoCfdi(efCfdi);

                    if (efCfdi == null)
                        continue;

                    if (efCfdi.Estatus == 1 && efCfdi.Rfc != "XAXX010101000")
                        continue;
                }

                documentoFacturable.documentoCfdi.Id = documentoActual.IdDocumento;
                documentoFacturable.documentoCfdi.NombreTabla = documentoActual.NombreTabla;
                documentoFacturable = asignarDatosFacturacion(documentoFacturable, documentoActual.Rfc);

                efDesglose efDesglose = new efDesglose();
                efDesglose.IdDocumento = documentoActual.IdDocumento;
                efDesglose.NombreTabla = documentoActual.NombreTabla;
                documentoFacturable.desglose = consultarDesgloses(efDesglose);

                documentos.Add(documentoFacturable);
            }

            return documentos;
        }

        public List<string> guardarDocumentosFacturables(List<modTimbrarCfdi> documentosFacturables, bool enviar, bool imprimir)
        {
            List<string> facturasIdVentas = new List<string>();
            List<string> facturasNotaVenta = new List<string>();
            List<string> facturasCorreos = new List<string>();
            string nombreTabla = enumDocumento.venta.ToString();
            string nombreTablaFactura = "factura" + nombreTabla;

            foreach (var facturable in documentosFacturables)
            {
                facturasNotaVenta.Add(facturable.documento.Id);
                string desglosarPrecio = facturable.documento.DesglosarPrecio;
                if (desglosarPrecio == "NoDesglosar") desglosarPrecio = "Desglosar";
                //Agregar Documento a facturar.
                facturable.documento.IdVentaCompra = facturable.documento.Id;
                if (facturable.documento.CondicionPago == "") facturable.documento.CondicionPago = "Contado";
                facturable.documento = inicializarDatos(facturable.documento, nombreTablaFactura, desglosarPrecio);
                string idfactura = agregar(facturable.documento);
                //Agregar Documento CFDI de factura.
                facturable.documentoCfdi.TipoComprobante = "I";
                facturable.documentoCfdi.MetodoPago = "PUE";
                facturable.documentoCfdi = inicializarDatos(facturable.documentoCfdi, idfactura, nombreTablaFactura);
                agregar(facturable.documentoCfdi);
                //Agregar Desgloses a facturar.
                facturable.desglose = inicializarDatos(facturable.desglose, idfactura, nombreTablaFactura, desglosarPrecio);
                agregar(facturable.desglose);

                facturasIdVentas.Add(idfactura);
                facturasCorreos.Add(facturable.documento.Correo);
            }

            int contadorFactura = 0;
            foreach (var nota in facturasNotaVenta)
            {
                var notaVenta = consultarDocumento(nota, enumDocumento.venta);

                if (notaVenta == null)
                {
                    contadorFactura++;
                    continue;
                }

                notaVenta.IdFactura = facturasIdVentas[contadorFactura];
                editar(notaVenta);
                contadorFactura++;
            }

             List <string> archivos = new List<string>();
            if (enviar || imprimir)
                archivos = impresionDocumentos(facturasIdVentas, "Impresion" + nombreTablaFactura);

            if (enviar)
                enviarDocumentos(archivos, facturasIdVentas, facturasCorreos, "Factura Electronica", "Impresion" + nombreTablaFactura);

            if (imprimir)
                return archivos;

            return facturasIdVentas;
        }

        /// <summary>
        /// Consultar documentos para comparar las fechas de modificacion con las locales.
        /// </summary>
        /// <param name="fechas"></param>
        /// <returns></returns>
        public List<modDocumento> consultar(enumDocumento nombreDocumento, List<modFechasSincronizacion> fechas, Boolean descargarDesgloses)
        {
            List<modDocumento> datos = new List<modDocumento>();

            foreach (var fecha in fechas)
            {
                modDocumento datosDocumento = new modDocumento();

                if (descargarDesgloses)
                    datosDocumento = consultar(fecha.Id, nombreDocumento, true);
                else
                {
                    datosDocumento.documento = consultarDocumento(fecha.Id, nombreDocumento);
                    datosDocumento.documentocfdi = consultarDocumentoCfdi(fecha.Id, nombreDocumento);
                }

                //Documento.
                if (datosDocumento.documento != null)
                    if (datosDocumento.documento.FechaModificacion <= fecha.FechaModificacion && datosDocumento.documento.FechaActualizacion <= fecha.FechaActualizacion)
                        datosDocumento.documento = null;
                //Documento CFDI
                if (datosDocumento.documentocfdi != null)
                    if (datosDocumento.documentocfdi.FechaModificacion <= fecha.FechaModificacion && datosDocumento.documentocfdi.FechaActualizacion <= fecha.FechaActualizacion)
                        datosDocumento.documentocfdi = null;
                //Desgloses.
                if (datosDocumento.desgloses != null)
                {
                    foreach (var desglose in datosDocumento.desgloses.ToList())
                        if (desglose.FechaModificacion <= fecha.FechaModificacion && desglose.FechaActualizacion <= fecha.FechaActualizacion)
                            datosDocumento.desgloses.Remove(desglose);
                }
                //Atributos.
                if (datosDocumento.detalles != null)
                {
                    foreach (var detalle in datosDocumento.detalles.ToList())
                        if (detalle.FechaModificacion <= fecha.FechaModificacion && detalle.FechaActualizacion <= fecha.FechaActualizacion)
                            datosDocumento.detalles.Remove(detalle);
                }

                datos.Add(datosDocumento);
            }

            return datos;
        }

        /// <summary>
        /// Consultar un documento completo.
        /// </summary>
        /// <param name="id">Folio del documento a consultar.</param>
        /// <returns></returns>
        public modDocumento consultar(string id, enumDocumento nombreDocumento, bool incluirDesglosesCancelados = false)
        {
            modDocumento datosDocumento = new modDocumento();
            datosDocumento.documento = consultarDocumento(id, nombreDocumento);
            datosDocumento.documentocfdi = consultarDocumentoCfdi(id, nombreDocumento);

            if (nombreDocumento == enumDocumento.NINGUNO || nombreDocumento == enumDocumento.pago || nombreDocumento == enumDocumento.cobro)
                return datosDocumento;

            datosDocumento.desgloses = consultarDesgloses(id, nombreDocumento, incluirDesglosesCancelados);
            datosDocumento.detalles = consultarDetalles(id, nombreDocumento);

            return datosDocumento;
        }

        public string agregar(efDocumentosArchivos dato)
        {
            string nombreTabla = enumTablaDocumento.documentosarchivos.ToString();

            verificaciones(dato);

            clsAD<efDocumentosArchivos> datos = new clsAD<efDocumentosArchivos>(conexionAleatoria.Usuario, sesion, true);

            if (dato.Id == "")
                dato.Id = datos.idConsecutivo(nombreTabla, sesion.IdTerminal);

            dato.Id = datos.idConsecutivo(nombreTabla, sesion.IdTerminal);

            if (dato.UsuarioCreacion == "")
                dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "")
                dato.TerminalCreacion = sesion.IdTerminal;

            datos.agregar(dato);

            return dato.Id;
        }

        public bool editar(efDocumentosArchivos dato)
        {
            verificaciones(dato);

            clsAD<efDocumentosArchivos> datos = new clsAD<efDocumentosArchivos>(conexionAleatoria.Usuario, sesion, true);

            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            datos.editar(dato);

            return true;
        }

        public bool eliminar(efDocumentosArchivos dato)
        {
            clsAD<efDocumentosArchivos> datos = new clsAD<efDocumentosArchivos>(conexionAleatoria.Usuario, sesion, true);

            dato.Estatus = 0;
            dato.FechaModificacion = clsHelpers.DateNow();
            dato.UsuarioModificacion = sesion.Usuario;

            datos.editar(dato);

            return true;
        }

        /// <summary>
        /// Actualizar licencias de uso después de comprar el desglose correspondiente.
        /// </summary>
        /// <param name="desgloses"></param>
        public void actualizarLicenciasDesglose(List<efDesglose> desgloses)
        {
            var cuenta = new clsCuentasUsuarioEmpresas<efSucursales>(conexionesEncriptadas, sesion);

            foreach (var desglose in desgloses)
            {
                var licencia = new efLicencias();
                licencia = cuenta.consultarLicencia(desglose.CodigoBarras);

                //Actualizar licencia.
                licencia.TerminalesContratadas = Convert.ToInt32(desglose.CuentaPredial);
                licencia.PrecioTerminal = Convert.ToDecimal(desglose.IdMedico);
                licencia.MesesContratados = Convert.ToInt32(desglose.InformacionReceta);
                licencia.FechaExpiracion = licencia.FechaExpiracion.AddMonths(Convert.ToInt32(desglose.InformacionReceta));
                cuenta.editarLicencia(licencia);
            }
        }

        /// <summary>
        /// Inicializar documento para que se pueda agregar en el servidor posteriormente.
        /// </summary>
        /// <param name="nombreDocumento"></param>
        /// <returns></returns>
        public modDocumento inicializarDocumento(enumDocumento nombreDocumento)
        {
            modDocumento datos = new modDocumento();

            if (clsHelpers.esDocumentoCfdi(nombreDocumento))
            {
                datos.documentocfdi = new efDocumentoCfdi();
                datos.documentocfdi.NombreTabla = nombreDocumento.ToString();
            }

            datos.documento.NombreTabla = nombreDocumento.ToString();

            if (nombreDocumento == enumDocumento.venta || nombreDocumento == enumDocumento.compra)
                datos.documento.NombreValidacion = consultarValidacion(nombreDocumento, enumPosicionValidacion.Ultima);
            else
                datos.documento.NombreValidacion = consultarValidacion(nombreDocumento, enumPosicionValidacion.Primera);

            empresaPredeterminada(datos);

            return datos;
        }

        public efDocumento consultar(efDocumento dato)
        {
            return consultarDocumento(dato);
        }

        public IEnumerable<dynamic> consultarUltimos(efDocumento dato, string idTerminal)
        {
            return consultarUltimosRegistrosGuardados(enumTablaDocumento.documento.ToString(), idTerminal);
        }

        public string agregar(efDocumento dato)
        {
            verificaciones(dato);

            if (dato.Id == "")
                dato.Id = helper.consultarConsecutivo(enumTablaDocumento.documento + dato.NombreTabla);

            if (dato.Folio == "")
                dato.Folio = dato.Id;
            if (dato.UsuarioCreacion == "")
                dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "")
                dato.TerminalCreacion = sesion.IdTerminal;

            guardarDocumentos(dato, true);

            return dato.Id;
        }

        public bool editar(efDocumento dato)
        {
            verificaciones(dato);

            if (dato.NombreTabla != enumTablaDocumento.pago.ToString() && dato.NombreTabla != enumTablaDocumento.cobro.ToString())
            {
                validacionExistenciasDisponibles(dato.NombreTabla, dato.Id, dato.NombreValidacion);
                validacionDesglosesObligatoria(dato.Id, dato.NombreTabla, dato.NombreValidacion);
            }

            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            guardarDocumentos(dato);

            if (dato.NombreTabla == enumTablaDocumento.pago.ToString() || dato.NombreTabla == enumTablaDocumento.cobro.ToString())
                actualizarSaldosPago(dato);
            else if (dato.Estatus == 1)
                actualizarExistenciasLocal(dato.NombreTabla, dato.Id, dato.NombreValidacion);

            return true;
        }

        public bool eliminar(efDocumento dato)
        {
            dato.Estatus = 0;

            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            guardarDocumentos(dato);
            return true;
        }

        /// <summary>
        /// Descarga los IDs de Documentos mas recientes de cada sucursal.
        /// </summary>
        /// <param name="token"></param>
        /// <param name="urlsAPI"></param>
        public void descargarUltimosDocumentos(string token, List<string> urlsAPI)
        {
            clsClienteApi<efDocumento> ClienteApi = new clsClienteApi<efDocumento>(urlsAPI);
            var datosAPI = ClienteApi.obtenerUltimosDocumentos(token, sesion.IdTerminal);
            foreach (var d in datosAPI)
                guardarDocumentos(d, true);
        }

        public bool subirDocumentoIndividual(efDocumento dato, List<efDesglose> desgloses, string token, List<string> urlsAPI)
        {
            clsAD<efDocumento> datos = new clsAD<efDocumento>(conexionAleatoria.Usuario, sesion, true);

            dato.FechaSincronizacion = clsHelpers.DateNow();
            dato.UsuarioSincronizacion = sesion.Usuario;

            List<efDocumento> objeto = new List<efDocumento>();
            objeto.Add(dato);

            clsClienteApi<efDocumento> ClienteApi = new clsClienteApi<efDocumento>(urlsAPI);
            ClienteApi.enviarDatos(token, objeto, enumTablaDocumento.documento.ToString(), true);
            guardarDocumentos(objeto, dato.NombreTabla, false, false);

            return true;
        }

        public void subirDocumentoIndividual(string idDocumento, enumDocumento nombreDocumentoOrigen, enumDocumento nombreDocumentoDestino, List<string> urlsAPI, string token = "")
        {
            var datosDocumento = consultar(idDocumento, nombreDocumentoOrigen);
            subirDocumentoIndividual(datosDocumento, nombreDocumentoDestino, urlsAPI, token);
        }

        public void subirDocumentoIndividual(modDocumento datos, enumDocumento nombreDocumentoDestino, List<string> urlsAPI, string token = "")
        {
            string empresa = consultarConfiguracion("EmpresaDefault" + datos.documento.NombreTabla, "000000", true);
            string almacen = consultarValidacion(nombreDocumentoDestino, enumPosicionValidacion.Primera);
            duplicarDocumento(datos, nombreDocumentoDestino, empresa, almacen);

            datos.documento.FechaCreacion = clsHelpers.DateNow((double)sesion.ZonaHoraria); ;
            datos.documento.FechaModificacion = datos.documento.FechaCreacion;
            datos.documento.FechaActualizacion = datos.documento.FechaCreacion;
            datos.documento.FechaSincronizacion = clsHelpers.DateNow((double)sesion.ZonaHoraria);
            datos.documento.UsuarioSincronizacion = sesion.Usuario;

            foreach (var desglose in datos.desgloses)
            {
                desglose.NombreTabla = nombreDocumentoDestino.ToString();
                desglose.Actualizados = 0;
                desglose.InventarioInicial = 0;
                desglose.CantidadMovimiento = 0;
                desglose.InventarioFinal = 0;
                desglose.Validados = 0;

                desglose.FechaCreacion = clsHelpers.DateNow((double)sesion.ZonaHoraria);
                desglose.FechaModificacion = desglose.FechaCreacion;
                desglose.FechaActualizacion = desglose.FechaCreacion;
                desglose.FechaSincronizacion = clsHelpers.DateNow((double)sesion.ZonaHoraria);
                desglose.UsuarioSincronizacion = sesion.Usuario;
            }

            if (token == "")
            {
                clsHelpersDatos<T> helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
                token = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            }

            clsClienteApi<efDocumento> ClienteApi = new clsClienteApi<efDocumento>(urlsAPI);
            ClienteApi.enviarDocumentoIndividual(token, new List<modDocumento>() { datos }, true);
        }
    }
}
