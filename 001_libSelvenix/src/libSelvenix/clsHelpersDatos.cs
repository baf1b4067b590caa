/*
 * Generic data helper for entity type T that sits between callers and a clsAD<T> instance. On top
 * of it, it adds stored settings, consecutive folios, SQL-based imports with line-item
 * recalculation, Excel export and two-way synchronization with a remote API. Settings use a
 * look-up-or-create path and are written back with modification stamps, going to a general or a
 * branch store depending on whether sesion.IdSucursal is empty. Imports run caller-supplied insert
 * or edit statements row by row, then recompute quantities, unit prices, taxes and document totals
 * in SQL. Synchronization uploads each named table through a typed uploader, then downloads rows
 * changed since the local last-sync dates. The sesion object is shared by reference and rewritten
 * by the two-argument constructor and the sync methods, so its IdSucursal at call time decides
 * which store later calls use.
 */
using Google.Apis.Gmail.v1;
using libSelvenix;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace libSelvenix
{
    /// <summary>
    /// Every public operation ends in calls on bd, or on short-lived clsAD, clsHelpersDatos,
    /// clsCatalogos, clsDocumentos or clsClienteApi instances for other entity types built from the
    /// same conexion and sesion. T only fixes the type served by bd and by the generic API client.
    /// </summary>
    internal class clsHelpersDatos<T> : clsHelpersDatos_Interfaz<T>
        where T : class
    {
        /// <summary>
        /// Per-call error log for subir. It is reset at the start, gets one line for each table
        /// whose upload failed without a timeout, and is thrown as a single exception when it is
        /// non-empty after the loop.
        /// </summary>
        private string errorSubir;
        /// <summary>
        /// Per-call error log for the list overload of descargar. It works like errorSubir: it is
        /// reset before the loop, gets one line per failed table, and is thrown as one exception at
        /// the end.
        /// </summary>
        private string errorDescargar;
        /// <summary>
        /// Data access for T. The two-argument constructor builds it with clsAD's two-argument form
        /// and the three-argument constructor passes false. Methods that need another entity type
        /// or the other form create their own clsAD instead.
        /// </summary>
        private readonly clsAD<T> bd;
        /// <summary>
        /// Connection string kept so that other clsAD and clsHelpersDatos instances can be opened
        /// on the same connection.
        /// </summary>
        private readonly string conexion;
        /// <summary>
        /// Shared session object. Its IdSucursal, IdTerminal, Usuario and ZonaHoraria feed queries,
        /// stamps and store selection, and several methods write IdSucursal on it, so the caller
        /// sees those changes too.
        /// </summary>
        private readonly modSesion sesion;

        /// <summary>
        /// Clears sesion.IdSucursal on the caller's session object before building bd. Until
        /// something sets it again, every setting read and write on this session goes to the
        /// general store rather than the branch store.
        /// </summary>
        public clsHelpersDatos(string conexion, modSesion sesion)
        {
            sesion.IdSucursal = "";
            bd = new clsAD<T>(conexion, sesion);
            this.conexion = conexion;
            this.sesion = sesion;
        }

        /// <summary>
        /// Leaves sesion.IdSucursal untouched and builds bd with the false flag. This form is used
        /// for catalog, branch and document tables in guardar and descargar, while account tables
        /// use the two-argument form.
        /// </summary>
        public clsHelpersDatos(string conexion, modSesion sesion, string idSucursal)
        {
            this.sesion = sesion;
            bd = new clsAD<T>(conexion, sesion, false);
            this.conexion = conexion;

        }

        /// <summary>
        /// Returns the stored record for a setting, creating it with the default value when absent.
        /// A blank nombreConfiguracion or valorDefault is taken from the passed record's Id and
        /// Valor; if that record is null and both are blank, an empty Id is looked up. With
        /// esPorUsuario, llenarConfiguracion appends the session user to the Id.
        /// </summary>
        public libSelvenix.efConfiguraciones consultarConfiguracion(efConfiguraciones configuracion, string nombreConfiguracion = "", string valorDefault = "", bool esPorUsuario = false, string usuario = "")
        {
            if (nombreConfiguracion == "")
                if (configuracion != null)
                    nombreConfiguracion = configuracion.Id;

            if (valorDefault == "")
                if (configuracion != null)
                    valorDefault = configuracion.Valor;

            // The argument is replaced by a fresh record, so none of its fields other than Id and
            // Valor reach the lookup or a newly added row.
            configuracion = llenarConfiguracion(nombreConfiguracion, valorDefault, esPorUsuario);

            // An empty IdSucursal picks the general store and any other value picks the branch
            // store. editarConfiguracion applies the same test, so a record read here is written
            // back to the same place as long as IdSucursal does not change in between.
            if (sesion.IdSucursal == "")
                return consultarConfiguracion(configuracion);

            return consultarConfiguracion(configuracion, sesion.IdSucursal);

        }

        /// <summary>
        /// String form of the lookup with the same create-if-missing behaviour, returning only
        /// Valor. Here an explicit usuario replaces the session user as the per-user suffix when
        /// esPorUsuario is true.
        /// </summary>
        public string consultarConfiguracion(string nombreConfiguracion, string valorDefault, bool esPorUsuario = false, string usuario = "")
        {
            var configuracion = llenarConfiguracion(nombreConfiguracion, valorDefault, esPorUsuario, usuario);
            if (sesion.IdSucursal == "")
                return consultarConfiguracion(configuracion).Valor;
            else
                return consultarConfiguracion(configuracion, sesion.IdSucursal).Valor;

        }

        /// <summary>
        /// Saves the given record through the private editarConfiguracion, which stamps the
        /// modification date and user; the target store follows sesion.IdSucursal.
        /// </summary>
        public bool editarConfiguracion(libSelvenix.efConfiguraciones configuracion, bool esPorUsuario)
        {
            return editarConfiguracion(configuracion);
        }

        /// <summary>
        /// Sets a setting, with valorDefault acting as the new value. The record is fetched, or
        /// created with that same value, then saved with Valor overwritten, so the stored Id keeps
        /// any per-user suffix built by llenarConfiguracion.
        /// </summary>
        public bool editarConfiguracion(string nombreConfiguracion, string valorDefault, bool esPorUsuario = false)
        {
            efConfiguraciones datos = llenarConfiguracion(nombreConfiguracion, valorDefault, esPorUsuario);
            if (sesion.IdSucursal == "")
                datos = consultarConfiguracion(datos);
            else
                datos = consultarConfiguracion(datos, sesion.IdSucursal);
            datos.Valor = valorDefault;
            return editarConfiguracion(datos);
        }

        /// <summary>
        /// Returns the last Id recorded for the table and the session terminal, or "000000" when
        /// bd.idUltimo gives an empty string.
        /// </summary>
        public string consultarUltimoId(string nombreTabla)
        {
            string id = bd.idUltimo(nombreTabla, sesion.IdTerminal);
            if (id == "")
                id = "000000";
            return id;
        }

        /// <summary>
        /// Loads the full record behind the last Id for the table and terminal through the virtual
        /// consultar, so an override of consultar also changes this result. Returns null when
        /// bd.idUltimo gives an empty string.
        /// </summary>
        public virtual T consultarUltimo(string nombreTabla)
        {
            string id = bd.idUltimo(nombreTabla, sesion.IdTerminal);
            if (id == "")
                return null;
            else
            {
                T datos = consultar(id);
                return datos;
            }
        }

        /// <summary>
        /// Next consecutive folio for the table and session terminal, as produced by
        /// bd.idConsecutivo.
        /// </summary>
        public string consultarConsecutivo(string nombreTabla)
        {
            string id = bd.idConsecutivo(nombreTabla, sesion.IdTerminal);
            return id;
        }

        /// <summary>
        /// Terminal-free overload of bd.idConsecutivo, based only on the current folio text.
        /// </summary>
        public string consultarConsecutivoGeneral(string folioActual)
        {
            string folio = bd.idConsecutivo(folioActual);
            return folio;
        }

        /// <summary>
        /// Variant that also passes a count to bd.idConsecutivo.
        /// </summary>
        public string consultarConsecutivoDocumento(string folioActual, int cantidad)
        {
            string folio = bd.idConsecutivo(folioActual, cantidad);
            return folio;
        }

        /// <summary>
        /// Reads the latest creation, modification and update dates among rows already
        /// synchronized, meaning rows whose FechaSincronizacion is not earlier than any of the
        /// three dates. The result is the starting point for a download. condicion is inserted into
        /// the WHERE clause as given and by default excludes Estatus -1.
        /// </summary>
        public modFechasSincronizacion fechasUltimaSincronizacion(string nombreTabla, string condicion = "Estatus NOT LIKE -1")
        {
            string jsonDatos;
            // Schema prefix for the FROM clause; names containing terminales, permisos or
            // sucursales are queried without it. This check is by substring, unlike
            // instruccionSqlResultante, which matches exact names and also drops the prefix for
            // licencias.
            string areUserLicencias = "Tabla.";
            if (nombreTabla.Contains("terminales") || nombreTabla.Contains("permisos") || nombreTabla.Contains("sucursales"))
                areUserLicencias = string.Empty;

            // The table name is also selected as a literal NombreTabla column, so the result maps
            // straight onto modFechasSincronizacion.
            var instruccionSql = $@"SELECT '{nombreTabla}' NombreTabla,MAX(FechaCreacion) FechaCreacion,MAX(FechaModificacion) FechaModificacion,MAX(FechaActualizacion) FechaActualizacion
                                                FROM {areUserLicencias}{nombreTabla}
                                                WHERE {condicion} 
                                                AND FechaSincronizacion >= FechaCreacion 
                                                AND FechaSincronizacion >= FechaModificacion 
                                                AND FechaSincronizacion >= FechaActualizacion";
            try
            {
                // Names containing empresas, usuarios or licencias are read through a two-argument
                // clsAD; every other table goes through a clsAD built with true. The entity type
                // parameter only selects the store, since rows are read dynamically.
                if (nombreTabla.Contains("empresas") || nombreTabla.Contains("usuarios") || nombreTabla.Contains("licencias"))
                {
                    var bdX = new clsAD<efUsuarios>(conexion, sesion);
                    var datos = bdX.lecturaDinamica(instruccionSql);
                    jsonDatos = JsonConvert.SerializeObject(datos);
                }
                else
                {
                    var bdX = new clsAD<efPermisos>(conexion, sesion, true);
                    var datos = bdX.lecturaDinamica(instruccionSql);
                    jsonDatos = JsonConvert.SerializeObject(datos);
                }
                // Round-tripping the dynamic rows through JSON maps columns onto properties by
                // name, including NombreTabla and the three MAX dates.
                List<modFechasSincronizacion> ultimasFechas = JsonConvert.DeserializeObject<List<modFechasSincronizacion>>(jsonDatos);


                // Any failure, including an empty list when indexing the first item, falls into
                // the catch. That returns a record with only NombreTabla set, so the three dates
                // keep their defaults.
                return ultimasFechas[0];
            }
            catch
            {
                return new modFechasSincronizacion
                {
                    NombreTabla = nombreTabla
                };
            }
        }

        /// <summary>
        /// Same shape of query as fechasUltimaSincronizacion, but always without a schema prefix
        /// and always through a two-argument clsAD&lt;efUsuarios&gt;. The distributor id is stamped
        /// onto the result for the modDistribuidor overload of descargar, and on failure a record
        /// carrying only the table name and distributor id is returned.
        /// </summary>
        public modDistribuidor fechasUltimasLicencias(string nombreTabla, string idDistribuidor, string condicion = "Estatus NOT LIKE -1")
        {
            string jsonDatos;

            var instruccionSql = $@"SELECT '{nombreTabla}' NombreTabla,MAX(FechaCreacion) FechaCreacion,MAX(FechaModificacion) FechaModificacion,MAX(FechaActualizacion) FechaActualizacion
                                                FROM {nombreTabla}
                                                WHERE {condicion}
                                                AND 1900-01-01 >= FechaCreacion 
                                                AND 1900-01-01 >= FechaModificacion 
                                                AND 1900-01-01 >= FechaActualizacion";
            try
            {
                var bdX = new clsAD<efUsuarios>(conexion, sesion);
                var datos = bdX.lecturaDinamica(instruccionSql);
                jsonDatos = JsonConvert.SerializeObject(datos);
                List<modDistribuidor> ultimasFechas = JsonConvert.DeserializeObject<List<modDistribuidor>>(jsonDatos);


                modDistribuidor fechas = ultimasFechas[0];
                fechas.idDistribuidor = idDistribuidor;
                return fechas;
            }
            catch (Exception)
            {
                return new modDistribuidor
                {
                    nombreTabla = nombreTabla,
                    idDistribuidor = idDistribuidor
                };
            }
        }

        /// <summary>
        /// Primary-key lookup delegated to bd. The overloads below select by table name and
        /// new-record flag, by condition text, by a single field, or through a remote query.
        /// </summary>
        public virtual T consultar(string id)
        {
            return bd.consultar(id);
        }

        /// <summary>
        /// The third argument to bd.consultar is fixed to false here.
        /// </summary>
        public virtual List<T> consultar(string nombreTabla, bool registrosNuevos)
        {
            return bd.consultar(nombreTabla, registrosNuevos, false);
        }

        /// <summary>
        /// condiciones and ordenamiento go unchanged to bd.lectura for the named table.
        /// </summary>
        public virtual List<T> consultar(string nombreTabla, string condiciones, string ordenamiento = "")
        {
            return bd.lectura(nombreTabla, condiciones, ordenamiento);
        }

        /// <summary>
        /// Builds the SELECT text and returns the value of nombreCampo as read by bd.lectura;
        /// instruccionSqlResultante sets the prefix and ORDER BY rules.
        /// </summary>
        public virtual string consultar(string nombreCampo, string nombreTabla, string condiciones, string ordenamiento = "")
        {
            string instruccionSql = instruccionSqlResultante(nombreCampo, nombreTabla, condiciones, ordenamiento);
            return bd.lectura(instruccionSql, nombreCampo);
        }

        /// <summary>
        /// Sends the same SELECT text to the API instead of the local store and returns the list
        /// downloaded with the token; nothing is written locally.
        /// </summary>
        public virtual List<T> consultar(string nombreCampo, string nombreTabla, string condiciones, string ordenamiento, string token, List<string> urlsAPI)
        {
            string instruccionSql = instruccionSqlResultante(nombreCampo, nombreTabla, condiciones, ordenamiento);
            var clienteAPI = new clsClienteApi<T>(urlsAPI);
            List<T> datos = clienteAPI.descargarLista(token, instruccionSql);
            return datos;
        }

        /// <summary>
        /// Returns the reader from bd as is and leaves closing it to the caller, as
        /// calcularImportes does with its own reader.
        /// </summary>
        public virtual DbDataReader leer(string instruccionSql)
        {
            return bd.lectura(instruccionSql);
        }

        public virtual System.Data.DataTable leer(string instruccionSql, bool esDataTable)
        {
            return bd.lectura(instruccionSql, esDataTable);
        }

        /// <summary>
        /// Returns whatever integer bd.escritura reports for the statement.
        /// </summary>
        public virtual int escribir(string instruccionSql)
        {
            return bd.escritura(instruccionSql);
        }

        /// <summary>
        /// Always returns true; a failure inside bd.agregar propagates as an exception rather than
        /// a false result.
        /// </summary>
        public virtual bool agregar(List<T> datos)
        {
            bd.agregar(datos);
            return true;
        }

        /// <summary>
        /// Same contract as agregar but through bd.agregarSiNoExiste; guardar uses it for new
        /// configuraciones, reportes and reportescampos rows.
        /// </summary>
        public virtual bool agregarSiNoExiste(List<T> datos)
        {
            bd.agregarSiNoExiste(datos);
            return true;
        }

        /// <summary>
        /// Writes a JSON array received for one named table into the local store. The name is first
        /// matched against catalog tables, then separately against branch tables. The matching
        /// branch deserializes datos into that entity type and, through a helper built with the
        /// three-argument constructor, adds the rows when registrosNuevos is true and edits them
        /// otherwise. A name that matches no branch writes nothing and still returns true.
        /// </summary>
        public virtual bool guardar(string nombreTabla, string datos, string idSucursal, bool registrosNuevos)
        {
            var bdX = new clsAD<T>(conexion, sesion, true);
            // Each branch repeats this pattern with its own entity type. Adding a table means
            // adding a branch here and, for synchronization, matching branches in subir and
            // descargar.
            if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.articulos)
            {
                var datosX = new clsHelpersDatos<efArticulos>(conexion, sesion, idSucursal);
                List<efArticulos> lista = JsonConvert.DeserializeObject<List<efArticulos>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.articulosinventario)
            {
                var datosX = new clsHelpersDatos<efArticulosInventario>(conexion, sesion, idSucursal);
                List<efArticulosInventario> lista = JsonConvert.DeserializeObject<List<efArticulosInventario>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.bancos)
            {
                var datosX = new clsHelpersDatos<efBancos>(conexion, sesion, idSucursal);
                List<efBancos> lista = JsonConvert.DeserializeObject<List<efBancos>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.bancoscortes)
            {
                var datosX = new clsHelpersDatos<efBancosCortes>(conexion, sesion, idSucursal);
                List<efBancosCortes> lista = JsonConvert.DeserializeObject<List<efBancosCortes>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.clientes)
            {
                var datosX = new clsHelpersDatos<efClientes>(conexion, sesion, idSucursal);
                List<efClientes> lista = JsonConvert.DeserializeObject<List<efClientes>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.clientesfinanzas)
            {
                var datosX = new clsHelpersDatos<efClientesFinanzas>(conexion, sesion, idSucursal);
                List<efClientesFinanzas> lista = JsonConvert.DeserializeObject<List<efClientesFinanzas>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.configuraciones)
            {
                // New configuration rows go through agregarSiNoExiste instead of agregar; reportes
                // and reportescampos below do the same.
                var datosX = new clsHelpersDatos<efConfiguraciones>(conexion, sesion, idSucursal);
                List<efConfiguraciones> lista = JsonConvert.DeserializeObject<List<efConfiguraciones>>(datos);
                if (registrosNuevos)
                    datosX.agregarSiNoExiste(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.medicos)
            {
                var datosX = new clsHelpersDatos<efMedicos>(conexion, sesion, idSucursal);
                List<efMedicos> lista = JsonConvert.DeserializeObject<List<efMedicos>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.promociones)
            {
                var datosX = new clsHelpersDatos<efPromociones>(conexion, sesion, idSucursal);
                List<efPromociones> lista = JsonConvert.DeserializeObject<List<efPromociones>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.proveedores)
            {
                var datosX = new clsHelpersDatos<efProveedores>(conexion, sesion, idSucursal);
                List<efProveedores> lista = JsonConvert.DeserializeObject<List<efProveedores>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.proveedoresfinanzas)
            {
                var datosX = new clsHelpersDatos<efProveedoresFinanzas>(conexion, sesion, idSucursal);
                List<efProveedoresFinanzas> lista = JsonConvert.DeserializeObject<List<efProveedoresFinanzas>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.reportes)
            {
                var datosX = new clsHelpersDatos<efReportes>(conexion, sesion, idSucursal);
                List<efReportes> lista = JsonConvert.DeserializeObject<List<efReportes>>(datos);
                if (registrosNuevos)
                    datosX.agregarSiNoExiste(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.reportescampos)
            {
                var datosX = new clsHelpersDatos<efReportesCampos>(conexion, sesion, idSucursal);
                List<efReportesCampos> lista = JsonConvert.DeserializeObject<List<efReportesCampos>>(datos);
                if (registrosNuevos)
                    datosX.agregarSiNoExiste(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.validaciones)
            {
                var datosX = new clsHelpersDatos<efValidaciones>(conexion, sesion, idSucursal);
                List<efValidaciones> lista = JsonConvert.DeserializeObject<List<efValidaciones>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.articulosarchivos)
            {
                var datosX = new clsHelpersDatos<efArticulosArchivos>(conexion, sesion, idSucursal);
                List<efArticulosArchivos> lista = JsonConvert.DeserializeObject<List<efArticulosArchivos>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.clientesarchivos)
            {
                var datosX = new clsHelpersDatos<efClientesArchivos>(conexion, sesion, idSucursal);
                List<efClientesArchivos> lista = JsonConvert.DeserializeObject<List<efClientesArchivos>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.proveedoresarchivos)
            {
                var datosX = new clsHelpersDatos<efProveedoresArchivos>(conexion, sesion, idSucursal);
                List<efProveedoresArchivos> lista = JsonConvert.DeserializeObject<List<efProveedoresArchivos>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            // This second chain starts with a plain if, so it is evaluated even after a catalog
            // branch ran. permisos, sucursales and terminales are looked up in enumTablaSucursal.
            if (nombreTabla.convertir<enumTablaSucursal>() == enumTablaSucursal.permisos)
            {
                var datosX = new clsHelpersDatos<efPermisos>(conexion, sesion, idSucursal);
                List<efPermisos> lista = JsonConvert.DeserializeObject<List<efPermisos>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaSucursal>() == enumTablaSucursal.sucursales)
            {
                var datosX = new clsHelpersDatos<efSucursales>(conexion, sesion, idSucursal);
                List<efSucursales> lista = JsonConvert.DeserializeObject<List<efSucursales>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            else if (nombreTabla.convertir<enumTablaSucursal>() == enumTablaSucursal.terminales)
            {
                var datosX = new clsHelpersDatos<efTerminales>(conexion, sesion, idSucursal);
                List<efTerminales> lista = JsonConvert.DeserializeObject<List<efTerminales>>(datos);
                if (registrosNuevos)
                    datosX.agregar(lista);
                else
                    datosX.editar(lista);
            }
            // True is returned whichever branch ran; deserialization and store errors surface as
            // exceptions instead.
            return true;
        }

        /// <summary>
        /// Delegates to bd.editar and returns true; errors propagate.
        /// </summary>
        public virtual bool editar(List<T> datos)
        {
            bd.editar(datos);
            return true;
        }

        /// <summary>
        /// Upsert by fallback: any exception from bd.agregar, not only a duplicate key, sends the
        /// whole list to bd.actualizar. A failure in actualizar propagates.
        /// </summary>
        public virtual bool actualizar(List<T> datos)
        {
            try
            {
                bd.agregar(datos);
            }
            catch
            {
                bd.actualizar(datos);
            }
            return true;
        }

        /// <summary>
        /// Runs an import described by datos. For each command pair it executes the insert
        /// statement, the edit statement or both, as chosen by datos.modoImportacion, then
        /// post-processes the target table. For line-item tables (names containing desglose) it
        /// prunes or deactivates lines, refreshes quotation prices, rounds quantities to boxes for
        /// outbound tables and recomputes line and header totals. For articulos it can add taxes
        /// to, or strip them from, five price columns. Mode values are compared both to fixed
        /// Spanish labels and to enumModoImportacion names.
        /// </summary>
        public virtual bool editar(modTextoInstruccionesSql datos, string nombreTabla, string idDocumento, string fechaModificacion = "", string fechaFin = "", string modoImpuestos = "", string precio = "", bool calcularImportesPrecios = true)
        {
            string instruccionSql = string.Empty;
            foreach (var itemComando in datos.comando)
            {
                if (instruccionSql != "")
                {
                    if (itemComando.instruccionInsercion.Contains(instruccionSql) ||
                        itemComando.instruccionEdicion.Contains(instruccionSql))
                    {
                        instruccionSql = instruccionSql.Trim();
                    }
                }

                // Add-only modes run just the insert statement. A failure there is not caught, so
                // it ends the whole import with an exception.
                if (datos.modoImportacion == "Solo agregar nuevos registros" ||
                    datos.modoImportacion == enumModoImportacion.Agregar.ToString() ||
                    datos.modoImportacion == enumModoImportacion.AgregarEliminar.ToString())
                {
                    bd.escrituraLocal(itemComando.instruccionInsercion);
                }
                else if (datos.modoImportacion == "Agregar, actualizar y suspender" ||
                    datos.modoImportacion == enumModoImportacion.AgregarActualizarSuspender.ToString() ||
                    datos.modoImportacion == "Agregar y actualizar" || datos.modoImportacion == enumModoImportacion.AgregarActualizar.ToString())
                {
                    // Update-then-insert: the edit runs first, and the insert runs only when
                    // escrituraLocal returns 0 for it. Every exception in this pair is swallowed,
                    // so a failing row is skipped without notice and the loop continues.
                    try
                    {
                        int q = bd.escrituraLocal(itemComando.instruccionEdicion);
                        if (q == 0)
                            bd.escrituraLocal(itemComando.instruccionInsercion);
                    }
                    catch
                    { }
                }
                else if (datos.modoImportacion == "Eliminar y agregar")
                {
                    // "Eliminar y agregar" runs the edit statement first when one is supplied,
                    // then always runs the insert.
                    if (itemComando.instruccionEdicion != "")
                        bd.escrituraLocal(itemComando.instruccionEdicion);
                    bd.escrituraLocal(itemComando.instruccionInsercion);
                }
                else
                {
                    // Any other mode value, including unrecognised ones, runs only the edit
                    // statement.
                    bd.escrituraLocal(itemComando.instruccionEdicion);
                }
            }

            // Post-processing for line-item tables in "Actualizar y eliminar" mode, limited to
            // idDocumento. First, lines whose CantidadCapturada is 0 or empty are deleted; then
            // lines whose article is not active get Estatus 0.
            if (nombreTabla.Contains("desglose") && datos.modoImportacion == "Actualizar y eliminar")
            {
                //Se eliminan los registros recibidos de cero (0) en la columna CantidadCapturada.
                var sqlDelete = $@"DELETE FROM Tabla.{nombreTabla} WHERE IdDocumento = '{idDocumento}' AND (CantidadCapturada = 0 OR CantidadCapturada = '')";
                escribir(sqlDelete);
                //Columna estatus en cero en artículos que ya fueron borradas.
                sqlDelete = $@"UPDATE Tabla.{nombreTabla} SET Estatus = IIF(IFNULL(desglose.NuevoEstatus,0) = 0, 0, Estatus) FROM ( SELECT des.Id IdDesglose, art.Estatus NuevoEstatus FROM Tabla.{nombreTabla} des LEFT JOIN Tabla.articulos art ON des.IdArticulo = art.Id AND art.Estatus = 1 WHERE IdDocumento = '{idDocumento}' ) desglose WHERE Tabla.{nombreTabla}.Id = desglose.IdDesglose";
                // The LEFT JOIN only matches articles with Estatus 1. An inactive or absent
                // article yields NULL, IFNULL turns it into 0, and the line's Estatus becomes 0;
                // lines with an active article keep their Estatus.
                escribir(sqlDelete);
            }
            else if (nombreTabla.Contains("desglose") && datos.modoImportacion == enumModoImportacion.AgregarEliminar.ToString())
            {
                // In AgregarEliminar mode, lines of this document whose article has
                // InventarioGeneral = 0 in articulosinventario are deleted after the inserts.
                var sqlEliminarPlantilla = $@"DELETE FROM Tabla.{nombreTabla} WHERE IdDocumento = '{idDocumento}'
                                                AND IdArticulo IN 
                                                (SELECT Id FROM Tabla.articulosinventario WHERE InventarioGeneral = 0)";
                bd.escrituraLocal(sqlEliminarPlantilla);
            }

            // Actualizar precios con lo capturado solo cuando el mov es cotización.
            if (idDocumento != "" && nombreTabla == "desgloseCotizacion" &&
                (datos.modoImportacion != "Solo actualizar existentes" ||
                datos.modoImportacion == enumModoImportacion.Actualizar.ToString()))
            {
                // Runs for desgloseCotizacion when there is a document id and the mode is anything
                // except exactly "Solo actualizar existentes". precio is inserted as a column
                // expression in the subquery over Articulos, for example "Precio2", and its value
                // overwrites PrecioCapturado on every line of the document. Failures are ignored.
                var sqlPrecios = $@"UPDATE Tabla.{nombreTabla} SET PrecioCapturado = art.Precio FROM (SELECT {precio} Precio, Id FROM Tabla.Articulos) art WHERE art.Id = IdArticulo AND IdDocumento = '{idDocumento}'";
                try
                {
                    bd.escrituraLocal(sqlPrecios);
                }
                catch (Exception) { }
            }


            if (datos.modoImportacion == "Agregar, actualizar y suspender" ||
                datos.modoImportacion == enumModoImportacion.AgregarActualizarSuspender.ToString())
            {
                // Suspend step: every row of the whole table, not just idDocumento, whose
                // FechaModificacion is earlier than the fechaModificacion argument and whose
                // Estatus is not 0 gets Estatus 0. Those rows are stamped with the local clock
                // time as yyyy-MM-dd HH:mm:ss.
                string fechaX = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string sqlPrecios = $@"UPDATE Tabla.{nombreTabla} SET Estatus = 0,FechaModificacion = '{fechaX}' WHERE FechaModificacion < '{fechaModificacion}' AND Estatus NOT LIKE 0";
                bd.escrituraLocal(sqlPrecios);
            }


            //Verificar si para las salidas, se utilizara el redondeo de las piezas.
            var reg = consultarConfiguracion(new efConfiguraciones(), "ObtenerPiezasCajaLocales", "False");
            // The setting is read, and created as "False" if absent, on every import regardless of
            // table. Box rounding of CuentaPredial always applies to desglosesolicitudsalida, and
            // to desglosesalida only when Valor is exactly "True". With PiezasPorCaja 4 and
            // Cantidad 3 (under one box), the remainder 3 reaches 75%, so CuentaPredial becomes 4.
            // With Cantidad 11, two whole boxes give 8, remainder 3 first matches the 50–75%
            // branch and adds 4/2 + 3 = 5, giving 13.
            if (nombreTabla == enumTablaDesglose.desglosesolicitudsalida.ToString() || (nombreTabla == enumTablaDesglose.desglosesalida.ToString() && reg.Valor == "True"))
            {
                //Se calcula la CuentaPredial en base a la Cantidad capturada y las piezas restantes al redondear entre las piezas por caja.
                //Ej.-  Piezas de la caja 5 ,Cantidad 9..... 9 / 5...
                //Redondea a caja cerrada 0.25 , 0.75, 01.0 .....
                // si es menor que 1.0   / saco el residuo  9%5 = 4 
                //  (9 % 5) <= (5 * .25)
                //  (9 % 5) >= (5 * .25) && (9 % 5) < (5 * .75) = 1.25
                //  (9 % 5) >= (5 * .75) = 3.75  

                //  Si la cantidad es mayor a 1.0
                //  Se le suma a la cantidad redondeada en caja cerradas a lo que es menor a  1.0

                bd.escrituraLocal($@"UPDATE Tabla.{nombreTabla} SET CuentaPredial = CASE
    WHEN Cantidad / desglose.PiezasPorCaja < 1.0
        THEN CASE
                WHEN Cantidad % desglose.PiezasPorCaja <= (desglose.PiezasPorCaja * 0.25)
                    THEN Cantidad % desglose.PiezasPorCaja
                WHEN Cantidad % desglose.PiezasPorCaja >= (desglose.PiezasPorCaja * 0.25) AND Cantidad % desglose.PiezasPorCaja < (desglose.PiezasPorCaja * 0.75)
                    THEN(desglose.PiezasPorCaja / 2) + (Cantidad % desglose.PiezasPorCaja)
                WHEN Cantidad % desglose.PiezasPorCaja >= (desglose.PiezasPorCaja * 0.75)
                    THEN desglose.PiezasPorCaja
            ELSE 0
            END
    ELSE CAST(Cantidad / desglose.PiezasPorCaja AS INT) * desglose.PiezasPorCaja +
    CASE
        WHEN Cantidad % desglose.PiezasPorCaja = 0.0
            THEN 0
        WHEN Cantidad % desglose.PiezasPorCaja <= (desglose.PiezasPorCaja * 0.25)
            THEN(desglose.PiezasPorCaja / 2) + Cantidad % desglose.PiezasPorCaja
        WHEN Cantidad % desglose.PiezasPorCaja <= (desglose.PiezasPorCaja * 0.50)
            THEN(desglose.PiezasPorCaja / 2) + Cantidad % desglose.PiezasPorCaja
        WHEN Cantidad % desglose.PiezasPorCaja >= (desglose.PiezasPorCaja * 0.50) AND Cantidad % desglose.PiezasPorCaja <= (desglose.PiezasPorCaja * 0.75)
            THEN(desglose.PiezasPorCaja / 2) + Cantidad % desglose.PiezasPorCaja
        WHEN Cantidad % desglose.PiezasPorCaja >= (desglose.PiezasPorCaja * 0.75)
            THEN desglose.PiezasPorCaja
    ELSE 0
    END
END

FROM(
    SELECT d.id,a.PiezasPorCaja FROM Tabla.{nombreTabla} d INNER JOIN Tabla.articulos a ON d.idArticulo = a.id AND d.IdDocumento = '{idDocumento}') desglose WHERE Tabla.{nombreTabla}.Id = desglose.id ");
            }


            // Line-item tables then recalculate totals. The desglose prefix is stripped to get the
            // document suffix, for example "desgloseventa" becomes "venta", and the helpers
            // prepend desglose or documento again.
            if (nombreTabla.Contains("desglose"))
            {
                nombreTabla = nombreTabla.Replace("desglose", "");

                //Se calcula los importes en base a cantidades y precios capturados para la nueva plantilla.
                enumTipoDesglose tipoDesglose = modoImpuestos.convertir<enumTipoDesglose>() ?? enumTipoDesglose.NoDesglosar;
                // modoImpuestos is parsed as enumTipoDesglose and falls back to NoDesglosar when
                // convertir yields null. Line amounts are recomputed only when
                // calcularImportesPrecios is true, but the header totals in calcularImportes are
                // always refreshed from the lines.
                if (calcularImportesPrecios)
                    calcularImportesDesglose(nombreTabla, idDocumento, tipoDesglose);
                calcularImportes(nombreTabla.Replace("desglose", ""), idDocumento);
            }

            //Se utiliza cuando se habla del catalogo de articulos
            if (nombreTabla == "articulos")
            {
                // "Aumentar" adds IEPS and then IVA onto Precio1 to Precio5 for articles whose
                // FechaModificacion lies between fechaModificacion and fechaFin. With a price of
                // 100, Ieps 8 and Iva 16, the price becomes 108 and then 125.28.
                if (modoImpuestos == "Aumentar")
                {
                    string sqlUpdate = string.Format(@"UPDATE Tabla.Articulos SET Precio1 = (Precio1 + (Precio1 * Ieps/100)), Precio2 = (Precio2 + (Precio2 * Ieps/100)), Precio3 =  (Precio3 + (Precio3 * Ieps/100)), Precio4 = (Precio4 + (Precio4 * Ieps/100)),Precio5 =  (Precio5 + (Precio5 * Ieps/100)) WHERE FechaModificacion BETWEEN '{0}' AND '{1}' ", fechaModificacion, fechaFin);
                    bd.escrituraLocal(sqlUpdate);

                    sqlUpdate = string.Format(@"UPDATE Tabla.Articulos SET Precio1 = (Precio1 + (Precio1 * Iva/100)), Precio2 = (Precio2 + (Precio2 * Iva/100)), Precio3 =  (Precio3 + (Precio3 * Iva/100)), Precio4 = (Precio4 + (Precio4 * Iva/100)),Precio5 =  (Precio5 + (Precio5 * Iva/100)) WHERE FechaModificacion BETWEEN '{0}' AND '{1}' ", fechaModificacion, fechaFin);
                    bd.escrituraLocal(sqlUpdate);
                }

                // "Desglosar" removes the taxes with p − p·t/(t+100), which equals p·100/(100+t):
                // IVA first, then IEPS, over the same date range. With the same rates, 125.28
                // becomes 108 and then 100.
                if (modoImpuestos == "Desglosar")
                {
                    string sqlUpdate = string.Format(@"UPDATE Tabla.Articulos SET Precio1 = (Precio1 - (Precio1 * Iva/(Iva + 100))), Precio2 = (Precio2 - (Precio2 * Iva/(Iva + 100))), Precio3 = (Precio3 - (Precio3 * Iva/(Iva + 100))),Precio4 = (Precio4 - (Precio4 * Iva/(Iva + 100))),Precio5 = (Precio5 - (Precio5 * Iva/(Iva + 100))) WHERE FechaModificacion BETWEEN '{0}' AND '{1}' ", fechaModificacion, fechaFin);
                    bd.escrituraLocal(sqlUpdate);

                    sqlUpdate = string.Format(@"UPDATE Tabla.Articulos SET Precio1 = (Precio1 - (Precio1 * Ieps/(Ieps + 100))), Precio2 = (Precio2 - (Precio2 * Ieps/(Ieps + 100))), Precio3 = (Precio3 - (Precio3 * Ieps/(Ieps + 100))),Precio4 = (Precio4 - (Precio4 * Ieps/(Ieps + 100))),Precio5 = (Precio5 - (Precio5 * Ieps/(Ieps + 100))) WHERE FechaModificacion BETWEEN '{0}' AND '{1}' ", fechaModificacion, fechaFin);
                    bd.escrituraLocal(sqlUpdate);
                }
            }

            // Reaching the end returns true; uncaught statement failures leave earlier as
            // exceptions instead.
            return true;
        }

        /// <summary>
        /// Downloads T rows for one table starting from its local last-sync dates and returns how
        /// many rows the API sent.
        /// </summary>
        public virtual int descargar(string nombreTabla, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            modFechasSincronizacion ultimaSincronizacion = fechasUltimaSincronizacion(nombreTabla);
            int numeroTotalRegistros = descargar(ultimaSincronizacion, token, urlsAPI, progreso);
            return numeroTotalRegistros;
        }

        /// <summary>
        /// Fetches updated rows for the given dates through clsClienteApi&lt;T&gt; and inserts
        /// them; on any insert exception the whole batch is written with actualizar instead.
        /// Progress is reported only when rows arrived, and the count is returned even when it is
        /// zero.
        /// </summary>
        public virtual int descargar(modFechasSincronizacion ultimaSincronizacion, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var clienteAPI = new clsClienteApi<T>(urlsAPI);
            List<T> datos = clienteAPI.obtenerActualizados(token, ultimaSincronizacion);
            if (datos.Count > 0)
            {
                try
                {
                    bd.agregar(datos);
                }
                catch
                {
                    bd.actualizar(datos);
                }
                if (progreso != null)
                    progreso.Report($"Descargaron {datos.Count} {ultimaSincronizacion.NombreTabla}");
            }
            return datos.Count;
        }

        /// <summary>
        /// Distributor variant: the API call is descargarLicenciasDistribuidor with the distributor
        /// record, followed by the same insert-or-update fallback and the same returned count.
        /// </summary>
        public virtual int descargar(modDistribuidor ultimaSincronizacion, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var clienteAPI = new clsClienteApi<T>(urlsAPI);
            List<T> datos = clienteAPI.descargarLicenciasDistribuidor(token, ultimaSincronizacion);
            if (datos.Count > 0)
            {
                try
                {
                    bd.agregar(datos);
                }
                catch
                {
                    bd.actualizar(datos);
                }
                if (progreso != null)
                    progreso.Report($"Descargaron {datos.Count} {ultimaSincronizacion.nombreTabla}");
            }
            return datos.Count;
        }

        /// <summary>
        /// Update-only download used for document tables: rows returned by obtenerModificados are
        /// written with bd.actualizar and never passed to agregar.
        /// </summary>
        public virtual int descargarModificados(modFechasSincronizacion ultimaSincronizacion, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            var clienteAPI = new clsClienteApi<T>(urlsAPI);
            List<T> datos = clienteAPI.obtenerModificados(token, ultimaSincronizacion);
            if (datos.Count > 0)
            {
                bd.actualizar(datos);
                if (progreso != null)
                    progreso.Report($"Descargaron {datos.Count} {ultimaSincronizacion.NombreTabla}");
            }
            return datos.Count;
        }

        /// <summary>
        /// Uploads the listed tables and then downloads them. A failure in one phase does not skip
        /// the other, unless its message contains "timeout expired" without "duplicate"; that case
        /// is rethrown at once carrying only the message. Other failures are kept as full exception
        /// text and thrown together after both phases.
        /// </summary>
        public void sincronizar(List<string> nombresTablas, string token, List<string> urlsAPI, string idSucursal, List<modConexiones> listaConexiones, IProgress<string> progreso = null)
        {
            if (nombresTablas.Count == 0)
                return;
            string errorTimeOut = string.Empty;
            try
            {
                subir(nombresTablas, token, urlsAPI, idSucursal, listaConexiones, progreso);
            }
            catch (Exception ex)
            {
                errorTimeOut += ex.ToString() + "\r\n";
                if (ex.Message.Contains("timeout expired", StringComparison.OrdinalIgnoreCase) && !ex.Message.Contains("duplicate", StringComparison.OrdinalIgnoreCase))
                    throw new Exception(ex.Message);
            }
            try
            {
                descargar(nombresTablas, token, urlsAPI, idSucursal, progreso);
            }
            catch (Exception ex)
            {
                errorTimeOut += ex.ToString() + "\r\n";
                if (ex.Message.Contains("timeout expired", StringComparison.OrdinalIgnoreCase) && !ex.Message.Contains("duplicate", StringComparison.OrdinalIgnoreCase))
                    throw new Exception(ex.Message);
            }
            if (errorTimeOut != "")
                throw new Exception(errorTimeOut);
        }

        /// <summary>
        /// Upload-only counterpart of sincronizar. A timeout message is rethrown as in sincronizar;
        /// any other upload failure is recorded in a local string that is not thrown, so the method
        /// then returns normally.
        /// </summary>
        public void sincronizarSubir(List<string> nombresTablas, string token, List<string> urlsAPI, string idSucursal, List<modConexiones> listaConexiones, IProgress<string> progreso = null)
        {
            if (nombresTablas.Count == 0)
                return;
            string errorTimeOut = string.Empty;
            try
            {
                subir(nombresTablas, token, urlsAPI, idSucursal, listaConexiones, progreso);
            }
            catch (Exception ex)
            {
                errorTimeOut += ex.ToString() + "\r\n";
                if (ex.Message.Contains("timeout expired", StringComparison.OrdinalIgnoreCase) && !ex.Message.Contains("duplicate", StringComparison.OrdinalIgnoreCase))
                    throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Uploads each listed table through a typed uploader. Each name is checked against four
        /// independent chains: catalogs, branch tables, line-item and detail tables, and documents.
        /// sesion.IdSucursal is set first and stays set after the method returns.
        /// </summary>
        public void subir(List<string> nombresTablas, string token, List<string> urlsAPI, string idSucursal, List<modConexiones> listaConexiones, IProgress<string> progreso = null)
        {
            if (nombresTablas.Count == 0)
                return;
            // The uploaders receive this session with the branch already set, and later setting
            // reads on the same session go to the branch store.
            sesion.IdSucursal = idSucursal;

            errorSubir = string.Empty;
            foreach (var tablaSubir in nombresTablas)
            {
                // Each table has its own try, so one failed table does not stop the others unless
                // the failure is a timeout.
                try
                {
                    //Catalogos
                    if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.articulos)
                    {
                        // Catalog tables use clsCatalogos<entity>.subir with a blank entity
                        // instance, the token, the API URLs and the progress reporter.
                        var catalogo = new clsCatalogos<efArticulos>(listaConexiones, sesion);
                        catalogo.subir(new efArticulos(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.articulosinventario)
                    {
                        var catalogo = new clsCatalogos<efArticulosInventario>(listaConexiones, sesion);
                        catalogo.subir(new efArticulosInventario(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.articulosarchivos)
                    {
                        var catalogo = new clsCatalogos<efArticulosArchivos>(listaConexiones, sesion);
                        catalogo.subir(new efArticulosArchivos(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.articuloscompuestos)
                    {
                        var catalogo = new clsCatalogos<efArticulosCompuestos>(listaConexiones, sesion);
                        catalogo.subir(new efArticulosCompuestos(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.gruposmodificadoresproductos)
                    {
                        var catalogo = new clsCatalogos<efGruposModificadoresProductos>(listaConexiones, sesion);
                        catalogo.subir(new efGruposModificadoresProductos(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.bancos)
                    {
                        // bancos and bancoscortes are uploaded without the progress reporter.
                        var catalogo = new clsCatalogos<efBancos>(listaConexiones, sesion);
                        catalogo.subir(new efBancos(), token, urlsAPI);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.bancoscortes)
                    {
                        var catalogo = new clsCatalogos<efBancosCortes>(listaConexiones, sesion);
                        catalogo.subir(new efBancosCortes(), token, urlsAPI);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.clientes)
                    {
                        var catalogo = new clsCatalogos<efClientes>(listaConexiones, sesion);
                        catalogo.subir(new efClientes(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.clientesfinanzas)
                    {
                        var catalogo = new clsCatalogos<efClientesFinanzas>(listaConexiones, sesion);
                        catalogo.subir(new efClientesFinanzas(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.configuraciones)
                    {
                        var catalogo = new clsCatalogos<efConfiguraciones>(listaConexiones, sesion);
                        catalogo.subir(new efConfiguraciones(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.cortecaja)
                    {
                        // cortecaja is matched through the catalog enum but uploaded through
                        // clsDocumentos.
                        var catalogo = new clsDocumentos<efCorteCaja>(listaConexiones, sesion);
                        catalogo.subir(new efCorteCaja(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.medicos)
                    {
                        var catalogo = new clsCatalogos<efMedicos>(listaConexiones, sesion);
                        catalogo.subir(new efMedicos(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.promociones)
                    {
                        var catalogo = new clsCatalogos<efPromociones>(listaConexiones, sesion);
                        catalogo.subir(new efPromociones(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.proveedores)
                    {
                        var catalogo = new clsCatalogos<efProveedores>(listaConexiones, sesion);
                        catalogo.subir(new efProveedores(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.proveedoresfinanzas)
                    {
                        var catalogo = new clsCatalogos<efProveedoresFinanzas>(listaConexiones, sesion);
                        catalogo.subir(new efProveedoresFinanzas(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.reportes)
                    {
                        var catalogo = new clsCatalogos<efReportes>(listaConexiones, sesion);
                        catalogo.subir(new efReportes(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.reportescampos)
                    {
                        var catalogo = new clsCatalogos<efReportesCampos>(listaConexiones, sesion);
                        catalogo.subir(new efReportesCampos(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaCatalogo>() == enumTablaCatalogo.validaciones)
                    {
                        var catalogo = new clsCatalogos<efValidaciones>(listaConexiones, sesion);
                        catalogo.subir(new efValidaciones(), token, urlsAPI, progreso);
                    }

                    // Branch tables go through clsCuentasUsuarioEmpresas built with false; they
                    // receive their table name as text and a null progress reporter.
                    if (tablaSubir.convertir<enumTablaSucursal>() == enumTablaSucursal.permisos)
                    {
                        var catalogo = new clsCuentasUsuarioEmpresas<efPermisos>(listaConexiones, sesion, false);
                        catalogo.subir(new efPermisos(), token, urlsAPI,"permisos", null);
                    }
                    else if (tablaSubir.convertir<enumTablaSucursal>() == enumTablaSucursal.sucursales)
                    {
                        var catalogo = new clsCuentasUsuarioEmpresas<efSucursales>(listaConexiones, sesion, false);
                        catalogo.subir(new efSucursales(), token, urlsAPI, "sucursales", null);
                    }
                    else if (tablaSubir.convertir<enumTablaSucursal>() == enumTablaSucursal.terminales)
                    {
                        var catalogo = new clsCuentasUsuarioEmpresas<efTerminales>(listaConexiones, sesion, false);
                        catalogo.subir(new efTerminales(), token, urlsAPI, "terminales", null);
                    }

                    //Desgloses de los documentos
                    if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desglosecompra)
                    {
                        // Line-item tables upload through clsDocumentos; the detalle tables below
                        // belong to the same chain and the same enum.
                        var desglose = new clsDocumentos<efDesgloseCompra>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseCompra(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desglosecotizacion)
                    {
                        var desglose = new clsDocumentos<efDesgloseCotizacion>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseCotizacion(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desglosedevolucion)
                    {
                        var desglose = new clsDocumentos<efDesgloseDevolucion>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseDevolucion(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desgloseentrada)
                    {
                        var desglose = new clsDocumentos<efDesgloseEntrada>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseEntrada(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desglosefacturacompra)
                    {
                        var desglose = new clsDocumentos<efDesgloseFacturaCompra>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseFacturaCompra(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desglosefacturaventa)
                    {
                        var desglose = new clsDocumentos<efDesgloseFacturaVenta>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseFacturaVenta(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desgloseinventario)
                    {
                        var desglose = new clsDocumentos<efDesgloseInventario>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseInventario(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desgloserechazo)
                    {
                        var desglose = new clsDocumentos<efDesgloseRechazo>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseRechazo(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desgloserequisicion)
                    {
                        var desglose = new clsDocumentos<efDesgloseRequisicion>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseRequisicion(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desglosesalida)
                    {
                        var desglose = new clsDocumentos<efDesgloseSalida>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseSalida(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desglosesolicitudentrada)
                    {
                        var desglose = new clsDocumentos<efDesgloseSolicitudEntrada>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseSolicitudEntrada(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desglosesolicitudsalida)
                    {
                        var desglose = new clsDocumentos<efDesgloseSolicitudSalida>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseSolicitudSalida(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.desgloseventa)
                    {
                        var desglose = new clsDocumentos<efDesgloseVenta>(listaConexiones, sesion);
                        desglose.subir(new efDesgloseVenta(), token, urlsAPI, progreso);
                    }

                    //Detalles
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detallecompra)
                    {
                        var desglose = new clsDocumentos<efDetalleCompra>(listaConexiones, sesion);
                        desglose.subir(new efDetalleCompra(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detallecotizacion)
                    {
                        var desglose = new clsDocumentos<efDetalleCotizacion>(listaConexiones, sesion);
                        desglose.subir(new efDetalleCotizacion(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detalledevolucion)
                    {
                        var desglose = new clsDocumentos<efDetalleDevolucion>(listaConexiones, sesion);
                        desglose.subir(new efDetalleDevolucion(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detalleentrada)
                    {
                        var desglose = new clsDocumentos<efDetalleEntrada>(listaConexiones, sesion);
                        desglose.subir(new efDetalleEntrada(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detallefacturacompra)
                    {
                        var desglose = new clsDocumentos<efDetalleFacturaCompra>(listaConexiones, sesion);
                        desglose.subir(new efDetalleFacturaCompra(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detallefacturaventa)
                    {
                        var desglose = new clsDocumentos<efDetalleFacturaVenta>(listaConexiones, sesion);
                        desglose.subir(new efDetalleFacturaVenta(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detalleinventario)
                    {
                        var desglose = new clsDocumentos<efDetalleInventario>(listaConexiones, sesion);
                        desglose.subir(new efDetalleInventario(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detallerechazo)
                    {
                        var desglose = new clsDocumentos<efDetalleRechazo>(listaConexiones, sesion);
                        desglose.subir(new efDetalleRechazo(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detallerequisicion)
                    {
                        var desglose = new clsDocumentos<efDetalleRequisicion>(listaConexiones, sesion);
                        desglose.subir(new efDetalleRequisicion(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detallesalida)
                    {
                        var desglose = new clsDocumentos<efDetalleSalida>(listaConexiones, sesion);
                        desglose.subir(new efDetalleSalida(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detallesolicitudentrada)
                    {
                        var desglose = new clsDocumentos<efDetalleSolicitudEntrada>(listaConexiones, sesion);
                        desglose.subir(new efDetalleSolicitudEntrada(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detallesolicitudsalida)
                    {
                        var desglose = new clsDocumentos<efDetalleSolicitudSalida>(listaConexiones, sesion);
                        desglose.subir(new efDetalleSolicitudSalida(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDesglose>() == enumTablaDesglose.detalleventa)
                    {
                        var desglose = new clsDocumentos<efDetalleVenta>(listaConexiones, sesion);
                        desglose.subir(new efDetalleVenta(), token, urlsAPI, progreso);
                    }

                    //Documentos
                    if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdicobro)
                    {
                        // Cfdi document tables use the four-argument subir. The plain document
                        // tables below also pass an enumDocumento value and a folio prefix, which
                        // is blank for some types.
                        var documento = new clsDocumentos<efDocumentoCfdiCobro>(listaConexiones, sesion);
                        documento.subir(new efDocumentoCfdiCobro(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdidevolucion)
                    {
                        var documento = new clsDocumentos<efDocumentoCfdiDevolucion>(listaConexiones, sesion);
                        documento.subir(new efDocumentoCfdiDevolucion(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdientrada)
                    {
                        var documento = new clsDocumentos<efDocumentoCfdiEntrada>(listaConexiones, sesion);
                        documento.subir(new efDocumentoCfdiEntrada(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdifacturacompra)
                    {
                        var documento = new clsDocumentos<efDocumentoCfdiFacturaCompra>(listaConexiones, sesion);
                        documento.subir(new efDocumentoCfdiFacturaCompra(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdifacturaventa)
                    {
                        var documento = new clsDocumentos<efDocumentoCfdiFacturaVenta>(listaConexiones, sesion);
                        documento.subir(new efDocumentoCfdiFacturaVenta(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdipago)
                    {
                        var documento = new clsDocumentos<efDocumentoCfdiPago>(listaConexiones, sesion);
                        documento.subir(new efDocumentoCfdiPago(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdirechazo)
                    {
                        var documento = new clsDocumentos<efDocumentoCfdiRechazo>(listaConexiones, sesion);
                        documento.subir(new efDocumentoCfdiRechazo(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdisalida)
                    {
                        var documento = new clsDocumentos<efDocumentoCfdiSalida>(listaConexiones, sesion);
                        documento.subir(new efDocumentoCfdiSalida(), token, urlsAPI, progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocobro)
                    {
                        var documento = new clsDocumentos<efDocumentoCobro>(listaConexiones, sesion);
                        documento.subir(new efDocumentoCobro(), token, urlsAPI, enumDocumento.cobro, "", progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocompra)
                    {
                        var documento = new clsDocumentos<efDocumentoCompra>(listaConexiones, sesion);
                        documento.subir(new efDocumentoCompra(), token, urlsAPI, enumDocumento.compra, "", progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocotizacion)
                    {
                        var documento = new clsDocumentos<efDocumentoCotizacion>(listaConexiones, sesion);
                        documento.subir(new efDocumentoCotizacion(), token, urlsAPI, enumDocumento.cotizacion, "", progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentodevolucion)
                    {
                        var documento = new clsDocumentos<efDocumentoDevolucion>(listaConexiones, sesion);
                        documento.subir(new efDocumentoDevolucion(), token, urlsAPI, enumDocumento.devolucion, enumPrefijoDocumento.DC.ToString(), progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentoentrada)
                    {
                        var documento = new clsDocumentos<efDocumentoEntrada>(listaConexiones, sesion);
                        documento.subir(new efDocumentoEntrada(), token, urlsAPI, enumDocumento.entrada, enumPrefijoDocumento.TE.ToString(), progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentofacturacompra)
                    {
                        var documento = new clsDocumentos<efDocumentoFacturaCompra>(listaConexiones, sesion);
                        documento.subir(new efDocumentoFacturaCompra(), token, urlsAPI, enumDocumento.facturacompra,
                            enumPrefijoDocumento.CF.ToString(), progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentofacturaventa)
                    {
                        var documento = new clsDocumentos<efDocumentoFacturaVenta>(listaConexiones, sesion);
                        documento.subir(new efDocumentoFacturaVenta(), token, urlsAPI, enumDocumento.facturaventa, "", progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentoinventario)
                    {
                        var documento = new clsDocumentos<efDocumentoInventario>(listaConexiones, sesion);
                        documento.subir(new efDocumentoInventario(), token, urlsAPI, enumDocumento.inventario, "", progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentopago)
                    {
                        var documento = new clsDocumentos<efDocumentoPago>(listaConexiones, sesion);
                        documento.subir(new efDocumentoPago(), token, urlsAPI, enumDocumento.pago, "", progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentorechazo)
                    {
                        var documento = new clsDocumentos<efDocumentoRechazo>(listaConexiones, sesion);
                        documento.subir(new efDocumentoRechazo(), token, urlsAPI, enumDocumento.rechazo, enumPrefijoDocumento.DP.ToString(), progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentorequisicion)
                    {
                        var documento = new clsDocumentos<efDocumentoRequisicion>(listaConexiones, sesion);
                        documento.subir(new efDocumentoRequisicion(), token, urlsAPI, enumDocumento.requisicion, "", progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentosalida)
                    {
                        var documento = new clsDocumentos<efDocumentoSalida>(listaConexiones, sesion);
                        documento.subir(new efDocumentoSalida(), token, urlsAPI, enumDocumento.salida, enumPrefijoDocumento.TS.ToString(), progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentosolicitudentrada)
                    {
                        var documento = new clsDocumentos<efDocumentoSolicitudEntrada>(listaConexiones, sesion);
                        documento.subir(new efDocumentoSolicitudEntrada(), token, urlsAPI, enumDocumento.solicitudentrada, enumPrefijoDocumento.TE.ToString(), progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentosolicitudsalida)
                    {
                        var documento = new clsDocumentos<efDocumentoSolicitudSalida>(listaConexiones, sesion);
                        documento.subir(new efDocumentoSolicitudSalida(), token, urlsAPI, enumDocumento.solicitudsalida, enumPrefijoDocumento.TS.ToString(), progreso);
                    }
                    else if (tablaSubir.convertir<enumTablaDocumento>() == enumTablaDocumento.documentoventa)
                    {
                        var documento = new clsDocumentos<efDocumentoVenta>(listaConexiones, sesion);
                        // Venta documents are uploaded with a null progress reporter.
                        documento.subir(new efDocumentoVenta(), token, urlsAPI, enumDocumento.venta, enumPrefijoDocumento.VT.ToString(), null);
                    }
                }
                catch (Exception ex)
                {
                    // A timeout whose message lacks "duplicate" aborts the whole upload
                    // immediately, naming the table; tables after it are not attempted.
                    if (ex.Message.Contains("timeout expired", StringComparison.OrdinalIgnoreCase) && !ex.Message.Contains("duplicate", StringComparison.OrdinalIgnoreCase))
                        throw new Exception($"Error al subir {tablaSubir} - {ex.Message}");

                    // Other failures are logged and reported, and the loop moves on to the next
                    // table.
                    errorSubir += $"Error al subir {tablaSubir} - {ex.Message}\r\n";
                    if (progreso != null)
                        progreso.Report($"Error al subir {tablaSubir} - {ex.Message}");

                }
            }
            // All non-timeout failures surface together here, one line per table.
            if (errorSubir != "")
                throw new Exception(errorSubir);

        }

        /// <summary>
        /// Downloads changes for the listed tables from the API. It collects local last-sync dates
        /// per table, asks the API which entries to process, and writes each one locally with a
        /// method chosen by table kind. articulos, articulosinventario and articulosarchivos use an
        /// inline split into inserts and edits. Other catalogs and the branch and account tables
        /// use insert-or-update through a typed helper, and document tables are update-only.
        /// </summary>
        public void descargar(List<string> nombresTablas, string token, List<string> urlsAPI, string idSucursal, IProgress<string> progreso = null)
        {
            if (nombresTablas.Count == 0)
                return;
            // The dates are read after consultarUltimaListaDescargar has set sesion.IdSucursal to
            // idSucursal.
            List<modFechasSincronizacion> ultimaLista = consultarUltimaListaDescargar(nombresTablas, idSucursal);
            var clienteAPI = new clsClienteApi<T>(urlsAPI);
            // The list is replaced by the API's answer, so the loop iterates over whatever entries
            // the API returns for these tables and dates.
            ultimaLista = clienteAPI.obtenerTablasActualizadas(token, ultimaLista);
            // The progress message is sent only when at least one table is listed and a reporter
            // was given.
            if (ultimaLista.Count > 0 && progreso != null)
                progreso.Report($"Se descargaran datos de {ultimaLista.Count} tablas");
            sesion.IdSucursal = idSucursal;
            errorDescargar = string.Empty;
            // Each entry is tried on its own; the catch below decides whether a failure stops the
            // loop.
            foreach (var tablaDescargar in ultimaLista)
            {
                try
                {
                    // Reset on every iteration because the account-table branches below build
                    // helpers with the two-argument constructor, which clears IdSucursal on this
                    // same session object. Without the reset, the following tables would run with
                    // an empty branch.
                    sesion.IdSucursal = idSucursal;
                    // The session user is attached to each sync record before the record is sent
                    // to the API.
                    tablaDescargar.Usuario = sesion.Usuario;
                    //Catalogos
                    if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.articulos)
                    {
                        var clienteAPIX = new clsClienteApi<efArticulos>(urlsAPI);
                        if (progreso != null)
                            progreso.Report($"Inicia descarga desde {tablaDescargar.FechaCreacion} {tablaDescargar.NombreTabla}");
                        // Fetches updated rows for this table from the dates held in
                        // tablaDescargar.
                        List<efArticulos> datos = clienteAPIX.obtenerActualizados(token, tablaDescargar);
                        if (progreso != null)
                            progreso.Report($"Termina descarga de {datos.Count} {tablaDescargar.NombreTabla}");
                        if (datos.Count > 0)
                        {
                            var bdX = new clsAD<efArticulos>(conexion, sesion, false);
                            if (progreso != null)
                                progreso.Report($"Filtrando {datos.Count} {tablaDescargar.NombreTabla}");
                            // Rows created after the local latest FechaCreacion count as new. For
                            // example, with a local maximum of 10:00, a row created at 10:05 is
                            // inserted, while one created at 09:00 and modified later is edited.
                            List<efArticulos> registrosNuevos = datos.Cast<efArticulos>().Where(registros => registros.FechaCreacion > tablaDescargar.FechaCreacion).ToList();
                            if (progreso != null)
                                progreso.Report($"Insertando {registrosNuevos.Count} {tablaDescargar.NombreTabla}");
                            try
                            {
                                // Inserts the new rows; if the insert throws, the same subset is
                                // written with actualizar instead.
                                bdX.agregar(registrosNuevos);
                                if (progreso != null)
                                    progreso.Report($"Se insertaron nuevos {registrosNuevos.Count} {tablaDescargar.NombreTabla}");
                            }
                            catch
                            {
                                bdX.actualizar(registrosNuevos);
                                if (progreso != null)
                                    progreso.Report($"Se actualizaron nuevos {registrosNuevos.Count} {tablaDescargar.NombreTabla}");
                            }

                            if (progreso != null)
                                progreso.Report($"Filtrando {datos.Count} {tablaDescargar.NombreTabla}");
                            // This filter is the complement of the one above, so every downloaded
                            // row lands in exactly one of the two subsets.
                            List<efArticulos> registrosModificados = datos.Cast<efArticulos>().Where(registros => registros.FechaCreacion <= tablaDescargar.FechaCreacion).ToList();
                            if (progreso != null)
                                progreso.Report($"Modificando {registrosModificados.Count} {tablaDescargar.NombreTabla}");
                            try
                            {
                                // Existing rows are edited; if editar throws, actualizar is tried
                                // for the same subset.
                                bdX.editar(registrosModificados);
                                if (progreso != null)
                                    progreso.Report($"Se modificaron {registrosModificados.Count} {tablaDescargar.NombreTabla}");
                            }
                            catch
                            {
                                bdX.actualizar(registrosModificados);
                                if (progreso != null)
                                    progreso.Report($"Se actualizaron modificados {registrosModificados.Count} {tablaDescargar.NombreTabla}");
                            }
                            if (progreso != null)
                                progreso.Report($"Descargaron {datos.Count} {tablaDescargar.NombreTabla}");
                        }
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.articulosinventario)
                    {
                        // Same split into new and existing rows as articulos, without the
                        // intermediate progress messages.
                        var clienteAPIX = new clsClienteApi<efArticulosInventario>(urlsAPI);
                        List<efArticulosInventario> datos = clienteAPIX.obtenerActualizados(token, tablaDescargar);
                        if (datos.Count > 0)
                        {

                            var bdX = new clsAD<efArticulosInventario>(conexion, sesion, false);
                            List<efArticulosInventario> registrosNuevos = datos.Cast<efArticulosInventario>().Where(registros => registros.FechaCreacion > tablaDescargar.FechaCreacion).ToList();
                            try
                            {
                                bdX.agregar(registrosNuevos);
                            }
                            catch
                            {
                                bdX.actualizar(registrosNuevos);
                            }

                            List<efArticulosInventario> registrosModificados = datos.Cast<efArticulosInventario>().Where(registros => registros.FechaCreacion <= tablaDescargar.FechaCreacion).ToList();
                            try
                            {
                                bdX.editar(registrosModificados);
                            }
                            catch
                            {
                                bdX.actualizar(registrosModificados);
                            }

                            if (progreso != null)
                                progreso.Report($"Descargaron {datos.Count} {tablaDescargar.NombreTabla}");
                        }
                    }
                    // A new if chain starts here, so articulosarchivos and the remaining catalogs
                    // are tested even after an articulos branch above ran. Its handling mirrors
                    // the articulos branch.
                    if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.articulosarchivos)
                    {
                        var clienteAPIX = new clsClienteApi<efArticulosArchivos>(urlsAPI);
                        if (progreso != null)
                            progreso.Report($"Inicia descarga desde {tablaDescargar.FechaCreacion} {tablaDescargar.NombreTabla}");
                        List<efArticulosArchivos> datos = clienteAPIX.obtenerActualizados(token, tablaDescargar);
                        if (progreso != null)
                            progreso.Report($"Termina descarga de {datos.Count} {tablaDescargar.NombreTabla}");
                        if (datos.Count > 0)
                        {
                            var bdX = new clsAD<efArticulosArchivos>(conexion, sesion, false);
                            if (progreso != null)
                                progreso.Report($"Filtrando {datos.Count} {tablaDescargar.NombreTabla}");
                            List<efArticulosArchivos> registrosNuevos = datos.Cast<efArticulosArchivos>().Where(registros => registros.FechaCreacion > tablaDescargar.FechaCreacion).ToList();
                            if (progreso != null)
                                progreso.Report($"Insertando {registrosNuevos.Count} {tablaDescargar.NombreTabla}");
                            try
                            {
                                bdX.agregar(registrosNuevos);
                                if (progreso != null)
                                    progreso.Report($"Se insertaron nuevos {registrosNuevos.Count} {tablaDescargar.NombreTabla}");
                            }
                            catch
                            {
                                bdX.actualizar(registrosNuevos);
                                if (progreso != null)
                                    progreso.Report($"Se actualizaron nuevos {registrosNuevos.Count} {tablaDescargar.NombreTabla}");
                            }

                            if (progreso != null)
                                progreso.Report($"Filtrando {datos.Count} {tablaDescargar.NombreTabla}");
                            List<efArticulosArchivos> registrosModificados = datos.Cast<efArticulosArchivos>().Where(registros => registros.FechaCreacion <= tablaDescargar.FechaCreacion).ToList();
                            if (progreso != null)
                                progreso.Report($"Modificando {registrosModificados.Count} {tablaDescargar.NombreTabla}");
                            try
                            {
                                bdX.editar(registrosModificados);
                                if (progreso != null)
                                    progreso.Report($"Se modificaron {registrosModificados.Count} {tablaDescargar.NombreTabla}");
                            }
                            catch
                            {
                                bdX.actualizar(registrosModificados);
                                if (progreso != null)
                                    progreso.Report($"Se actualizaron modificados {registrosModificados.Count} {tablaDescargar.NombreTabla}");
                            }
                            if (progreso != null)
                                progreso.Report($"Descargaron {datos.Count} {tablaDescargar.NombreTabla}");
                        }
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.articuloscompuestos)
                    {
                        // The remaining catalogs delegate to a helper of their own type built with
                        // the three-argument constructor. That helper's descargar inserts the
                        // batch and falls back to actualizar on any exception.
                        var datosX = new clsHelpersDatos<efArticulosCompuestos>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.gruposmodificadoresproductos)
                    {
                        var datosX = new clsHelpersDatos<efGruposModificadoresProductos>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.bancos)
                    {
                        var datosX = new clsHelpersDatos<efBancos>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.bancoscortes)
                    {
                        var datosX = new clsHelpersDatos<efBancosCortes>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.clientes)
                    {
                        var datosX = new clsHelpersDatos<efClientes>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.clientesfinanzas)
                    {
                        var datosX = new clsHelpersDatos<efClientesFinanzas>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.clientesarchivos)
                    {
                        var datosX = new clsHelpersDatos<efClientesArchivos>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.configuraciones)
                    {
                        var datosX = new clsHelpersDatos<efConfiguraciones>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.cortecaja)
                    {
                        var datosX = new clsHelpersDatos<efCorteCaja>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.medicos)
                    {
                        var datosX = new clsHelpersDatos<efMedicos>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.promociones)
                    {
                        var datosX = new clsHelpersDatos<efPromociones>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.proveedores)
                    {
                        var datosX = new clsHelpersDatos<efProveedores>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.proveedoresfinanzas)
                    {
                        var datosX = new clsHelpersDatos<efProveedoresFinanzas>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.proveedoresarchivos)
                    {
                        var datosX = new clsHelpersDatos<efProveedoresArchivos>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.reportes)
                    {
                        var datosX = new clsHelpersDatos<efReportes>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.reportescampos)
                    {
                        var datosX = new clsHelpersDatos<efReportesCampos>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCatalogo>() == enumTablaCatalogo.validaciones)
                    {
                        var datosX = new clsHelpersDatos<efValidaciones>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }


                    // Branch tables use the same delegation through helpers built with the
                    // three-argument constructor.
                    if (tablaDescargar.NombreTabla.convertir<enumTablaSucursal>() == enumTablaSucursal.permisos)
                    {
                        var datosX = new clsHelpersDatos<efPermisos>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaSucursal>() == enumTablaSucursal.sucursales)
                    {
                        var datosX = new clsHelpersDatos<efSucursales>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaSucursal>() == enumTablaSucursal.terminales)
                    {
                        var datosX = new clsHelpersDatos<efTerminales>(conexion, sesion, idSucursal);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }

                    if (tablaDescargar.NombreTabla.convertir<enumTablaCuenta>() == enumTablaCuenta.empresas)
                    {
                        // Account tables reset FechaModificacion to DateTime.MinValue before the
                        // request, so the modification date sent is the earliest possible value
                        // while the other two dates still come from the local query.
                        tablaDescargar.FechaModificacion = DateTime.MinValue;
                        // The two-argument constructor clears sesion.IdSucursal on the shared
                        // session, which is why the loop sets it again at the start of each table.
                        var datosX = new clsHelpersDatos<efEmpresas>(conexion, sesion);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCuenta>() == enumTablaCuenta.usuarios)
                    {
                        tablaDescargar.FechaModificacion = DateTime.MinValue;
                        var datosX = new clsHelpersDatos<efUsuarios>(conexion, sesion);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCuenta>() == enumTablaCuenta.licencias)
                    {
                        tablaDescargar.FechaModificacion = DateTime.MinValue;
                        var datosX = new clsHelpersDatos<efLicencias>(conexion, sesion);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaCuenta>() == enumTablaCuenta.distribuidores)
                    {
                        tablaDescargar.FechaModificacion = DateTime.MinValue;
                        var datosX = new clsHelpersDatos<efDistribuidores>(conexion, sesion);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }

                    //Documentos
                    if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdicobro)
                    {
                        // Document tables go through descargarModificados, which writes only with
                        // actualizar.
                        var datosX = new clsHelpersDatos<efDocumentoCfdiCobro>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdidevolucion)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoCfdiDevolucion>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdientrada)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoCfdiEntrada>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdifacturacompra)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoCfdiFacturaCompra>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdifacturaventa)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoCfdiFacturaVenta>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdipago)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoCfdiPago>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdirechazo)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoCfdiRechazo>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocfdisalida)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoCfdiSalida>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocobro)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoCobro>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocompra)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoCompra>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentocotizacion)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoCotizacion>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentodevolucion)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoDevolucion>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentoentrada)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoEntrada>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentofacturacompra)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoFacturaCompra>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentofacturaventa)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoFacturaVenta>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentoinventario)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoInventario>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentopago)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoPago>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentorechazo)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoRechazo>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentorequisicion)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoRequisicion>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentosalida)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoSalida>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentosolicitudentrada)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoSolicitudEntrada>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentosolicitudsalida)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoSolicitudSalida>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.NombreTabla.convertir<enumTablaDocumento>() == enumTablaDocumento.documentoventa)
                    {
                        var datosX = new clsHelpersDatos<efDocumentoVenta>(conexion, sesion, idSucursal);
                        datosX.descargarModificados(tablaDescargar, token, urlsAPI, progreso);
                    }
                }
                catch (Exception ex)
                {
                    // A timeout whose message lacks "duplicate" stops the whole download at once,
                    // naming the table.
                    if (ex.Message.Contains("timeout expired", StringComparison.OrdinalIgnoreCase) && !ex.Message.Contains("duplicate", StringComparison.OrdinalIgnoreCase))
                        throw new Exception($"Error al descargar {tablaDescargar.NombreTabla} - {ex.Message}");

                    // Other errors are collected and reported, then the next table is processed;
                    // all of them are thrown together after the loop.
                    errorDescargar += $"Error al descargar {tablaDescargar.NombreTabla} - {ex.Message}\r\n";
                    if (progreso != null)
                        progreso.Report($"Error al descargar {tablaDescargar.NombreTabla} - {ex.Message}");
                }
            }
            if (errorDescargar != "")
                throw new Exception(errorDescargar);
        }

        /// <summary>
        /// Downloads licencias and empresas rows for one distributor. Returns false without doing
        /// anything when idDistribuidor is empty or no tables are given. Dates come from
        /// fechasUltimasLicencias, and each recognised table is written with the modDistribuidor
        /// overload of descargar, which inserts and falls back to an update.
        /// </summary>
        public bool descargarLicenciasDistribuidor(List<string> nombresTablas, string idDistribuidor, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            if (idDistribuidor == string.Empty)
                return false;

            if (nombresTablas.Count == 0)
                return false;
            // Local copy of the field with the same value; the helpers below are built on it.
            string conexion = this.conexion;
            List<modDistribuidor> registrosDescargar = new List<modDistribuidor>();
            foreach (var tabla in nombresTablas)
                registrosDescargar.Add(fechasUltimasLicencias(tabla, idDistribuidor));

            foreach (var tablaDescargar in registrosDescargar)
            {
                try
                {
                    if (tablaDescargar.nombreTabla.convertir<enumTablaCuenta>() == enumTablaCuenta.licencias)
                    {
                        // Helpers here use the two-argument constructor, which clears
                        // sesion.IdSucursal on the shared session.
                        var datosX = new clsHelpersDatos<efLicencias>(conexion, sesion);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                    else if (tablaDescargar.nombreTabla.convertir<enumTablaCuenta>() == enumTablaCuenta.empresas)
                    {
                        var datosX = new clsHelpersDatos<efEmpresas>(conexion, sesion);
                        datosX.descargar(tablaDescargar, token, urlsAPI, progreso);
                    }
                }
                catch (Exception ex)
                {
                    // Timeouts and invalid-distributor messages are always rethrown with the table
                    // name. Any other error is rethrown when a progress reporter was given;
                    // without one, the method returns false at the first failing table and skips
                    // the rest.
                    if (ex.Message.Contains("timeout expired", StringComparison.OrdinalIgnoreCase) && !ex.Message.Contains("duplicate", StringComparison.OrdinalIgnoreCase))
                        throw new Exception($"Error al descargar {tablaDescargar.nombreTabla} - {ex.Message}");

                    if (ex.Message.Contains("Este Id de distribuidor no es válido", StringComparison.OrdinalIgnoreCase))
                        throw new Exception($"Error Id de distribuidor no válido - {tablaDescargar.nombreTabla} - {ex.Message}");

                    if (progreso != null)
                        throw new Exception($"Error al descargar - {tablaDescargar.nombreTabla} - {ex.Message}");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds attachments from datos with clsGmailExcel for nombreUsuario and directorio,
        /// assigns them to correo (replacing its current list), and returns the result of
        /// enviarCorreo.
        /// </summary>
        public virtual bool enviarExcelPorCorreo(List<modDatosArchivoAdjunto> datos, modCorreoElectronico correo, string nombreUsuario, string directorio = @"C:\Selvenix\Selvenix\", IProgress<string> progreso = null)
        {
            bool resultado = false;
            var bdX = new clsGmailExcel(nombreUsuario, directorio);
            List<modArchivoAdjunto> lista = bdX.archivoStream(datos);
            correo.ArchivosAdjuntos = lista;
            resultado = bdX.enviarCorreo(correo, progreso);
            return resultado;
        }

        /// <summary>
        /// Writes the DataTable to a file through clsGmailExcel with the requested extension and
        /// returns the string that clsGmailExcel produces.
        /// </summary>
        public virtual string exportarExcel(string nombreArchivo, System.Data.DataTable datos, bool agregarAutofiltros, string nombreUsuario, string directorio = @"C:\Selvenix\Selvenix\", string formato = ".xlsx")
        {
            var bdX = new clsGmailExcel(nombreUsuario, directorio);
            return bdX.exportarArchivoExcel(nombreArchivo, datos, agregarAutofiltros, formato);
        }

        /// <summary>
        /// Reader overload; no format argument is passed to clsGmailExcel here.
        /// </summary>
        public virtual string exportarExcel(string nombreArchivo, DbDataReader datos, bool agregarAutofiltros, string nombreUsuario, string directorio = @"C:\Selvenix\Selvenix\")
        {
            var bdX = new clsGmailExcel(nombreUsuario, directorio);
            return bdX.exportarArchivoExcel(nombreArchivo, datos, agregarAutofiltros);
        }



        #region "Helpers"

        /// <summary>
        /// Recomputes amounts for every active line (Estatus not 0) of one document in
        /// desglose{nombreDocumento}. Each UPDATE reads columns written by the ones before it, so
        /// their order matters. Example with Desglosar: Caja, CantidadCapturada 2, PiezasPorCaja
        /// 12, PrecioCapturado 69.6, starting PrecioUnitario 0, a 10% discount, ValorIeps 0 and
        /// ValorIva 16. This gives Cantidad 24, PrecioUnitario 5.8 then 5, DescuentoUnitario 0.5,
        /// Importe 120, Descuento 12, SubTotal 108, Iva 17.28, and Total 125.28 when IvaRetenido
        /// and Isr are 0.
        /// </summary>
        public void calcularImportesDesglose(string nombreDocumento, string idDocumento, enumTipoDesglose tipoDesglose = enumTipoDesglose.NoDesglosar)
        {
            // Money decimals come from the NumeroDecimalesMoneda setting, created as "2" if
            // absent, and feed every money ROUND below; unit values always use 4 decimals.
            string numeroDecimales = consultarConfiguracion("NumeroDecimalesMoneda", "2");

            //Se suman las piezas Capturadas en base a unidad capturada.
            string instruccionSql = $@"UPDATE Tabla.desglose{nombreDocumento}
                                                 SET Cantidad = IIF(UnidadCapturada='Caja', CantidadCapturada * PiezasPorCaja, CantidadCapturada)
                                                 WHERE IdDocumento = '{idDocumento}' AND Estatus NOT LIKE 0";
            // Box captures are converted to pieces, so 2 boxes of 12 give Cantidad 24; other units
            // keep CantidadCapturada.
            bd.escritura(instruccionSql);

            //Se redondea el precio capturado en base a unidad capturada.
            instruccionSql = $@"UPDATE Tabla.desglose{nombreDocumento}
                                                 SET PrecioUnitario = ROUND(IIF(UnidadCapturada = 'Caja',(PrecioCapturado / PiezasPorCaja),PrecioCapturado), 4)
                                                 WHERE IdDocumento = '{idDocumento}' AND Estatus NOT LIKE 0 AND PrecioUnitario = 0";
            // Only lines whose PrecioUnitario is still 0 get a price from PrecioCapturado, divided
            // by PiezasPorCaja for boxes, so unit prices set earlier are kept.
            int resultado = bd.escritura(instruccionSql);

            // si precio incluye impuestos, al precio unitario se le quitan los impuestos
            if (tipoDesglose == enumTipoDesglose.Desglosar)
            {
                // When prices include taxes, IEPS and then IVA are divided out of the unit price;
                // for example, 5.8 with ValorIva 16 becomes 5. Lines with a zero rate are left
                // unchanged.
                instruccionSql = $@"UPDATE Tabla.desglose{nombreDocumento}
                                                 SET PrecioUnitario = ROUND(PrecioUnitario / (1 + (ValorIeps / 100.0)), 4)
                                                 WHERE IdDocumento = '{idDocumento}' AND Estatus NOT LIKE 0 AND ValorIeps > 0";
                bd.escritura(instruccionSql);
                instruccionSql = $@"UPDATE Tabla.desglose{nombreDocumento}
                                                 SET PrecioUnitario = ROUND(PrecioUnitario / (1 + (ValorIva / 100.0)), 4)
                                                 WHERE IdDocumento = '{idDocumento}' AND Estatus NOT LIKE 0 AND ValorIva > 0";
                bd.escritura(instruccionSql);
            }

            //Se redondea la cantidad descontada en base al tipo de descuento.
            instruccionSql = $@"UPDATE Tabla.desglose{nombreDocumento}
                                                 SET DescuentoUnitario = ROUND(IIF(TipoDescuento='ImportePieza', DescuentoCapturado, IIF(TipoDescuento='ImporteTotal', DescuentoCapturado / Cantidad, PrecioUnitario * (DescuentoCapturado / 100.0))), 4)
                                                 WHERE IdDocumento = '{idDocumento}' AND Estatus NOT LIKE 0";
            // Per-piece discount: ImportePieza uses the captured amount, ImporteTotal spreads it
            // over Cantidad, and any other type treats DescuentoCapturado as a percentage of
            // PrecioUnitario.
            bd.escritura(instruccionSql);

            //Se redondea el importe y el descuento en base al tipo de descuento.
            instruccionSql = $@"UPDATE Tabla.desglose{nombreDocumento}
                                                 SET Importe = ROUND(Cantidad * PrecioUnitario, {numeroDecimales})
                                                ,Descuento = ROUND(IIF(TipoDescuento='ImportePieza', DescuentoUnitario * Cantidad, IIF(TipoDescuento='ImporteTotal', DescuentoCapturado, (Cantidad * PrecioUnitario) * (DescuentoCapturado / 100.0))), {numeroDecimales})
                                                 WHERE IdDocumento = '{idDocumento}' AND Estatus NOT LIKE 0";
            // Importe uses the possibly tax-stripped PrecioUnitario. Descuento repeats the type
            // rule at line level and uses the captured total directly for ImporteTotal.
            bd.escritura(instruccionSql);

            //Se calcula el subtotal.
            instruccionSql = $@"UPDATE Tabla.desglose{nombreDocumento}
                                                 SET SubTotal = ROUND(Importe - Descuento, {numeroDecimales})
                                                 WHERE IdDocumento = '{idDocumento}' AND Estatus NOT LIKE 0";
            // SubTotal is Importe minus Descuento, rounded to the money decimals.
            bd.escritura(instruccionSql);

            //Se calcula el Ieps y el Iva.
            if (tipoDesglose != enumTipoDesglose.NoDesglosar)
            {
                // Taxes are computed only when tipoDesglose is not NoDesglosar; otherwise Ieps,
                // Iva and their bases keep the values the lines already hold. IEPS is taken on
                // Importe − Descuento and IVA on that base plus IEPS, so IEPS must be written
                // first. With a base of 100, IEPS 8% and IVA 16%, this gives Ieps 8 and Iva 17.28.
                instruccionSql = $@"UPDATE Tabla.desglose{nombreDocumento}
                                                 SET Ieps = ROUND(IIF(ValorIeps > 0, (Importe - Descuento) * (ValorIeps / 100.0), 0), {numeroDecimales}),
                                                 BaseIeps = ROUND(IIF(ValorIeps > 0, (Importe-Descuento), 0), {numeroDecimales})
                                                 WHERE IdDocumento = '{idDocumento}' AND Estatus NOT LIKE 0";
                bd.escritura(instruccionSql);
                instruccionSql = $@"UPDATE Tabla.desglose{nombreDocumento}
                                                 SET Iva = ROUND(IIF(ValorIva > 0, (Importe + Ieps - Descuento) * (ValorIva / 100.0), 0), {numeroDecimales}),
                                                 BaseIva = ROUND(Importe + Ieps - Descuento, {numeroDecimales})
                                                 WHERE IdDocumento = '{idDocumento}' AND Estatus NOT LIKE 0";
                bd.escritura(instruccionSql);
            }

            //Se calcula el total.
            instruccionSql = $@"UPDATE Tabla.desglose{nombreDocumento}
                                                 SET Total = ROUND(SubTotal + Iva + Ieps + IvaRetenido + Isr, {numeroDecimales})
                                                 WHERE IdDocumento = '{idDocumento}' AND Estatus NOT LIKE 0";
            // Total adds the stored IvaRetenido and Isr exactly as they are, with no sign change,
            // on top of SubTotal and both taxes.
            bd.escritura(instruccionSql);
        }

        /// <summary>
        /// Copies the summed amounts of one document's active lines onto its header row in
        /// documento{nombreDocumento} and sets Saldo to the new Total minus the header's Abono.
        /// With no active lines, the header amounts and Saldo are set to 0 instead, because the
        /// aggregate row would carry no IdDocumento to match the header.
        /// </summary>
        public void calcularImportes(string nombreDocumento, string idDocumento)
        {
            string instruccionLectura = $"SELECT COUNT(id) FROM Tabla.desglose{nombreDocumento} WHERE idDocumento = '{idDocumento}' AND Estatus NOT LIKE 0";
            // The count reader is closed before the UPDATE is issued.
            DbDataReader lectura = bd.lectura(instruccionLectura);
            int registros = 0;
            while (lectura.Read())
            {
                registros = Convert.ToInt32(lectura[0]);
            }
            lectura.Close();

            string instruccionSql = "";
            if (clsHelpers.convertirEntero(registros) > 0)
                instruccionSql = $@"UPDATE Tabla.documento{nombreDocumento}  SET Importe = des.Importe, Descuento = des.Descuento, SubTotal = des.SubTotal, BaseIva= des.BaseIva, Iva = des.Iva, BaseIeps = des.BaseIeps, Ieps = des.Ieps, IvaRetenido = des.IvaRetenido, IepsRetenido = des.IepsRetenido, BaseIsr = des.BaseIsr, Isr = des.Isr, Total = des.Total, Saldo = (des.Total-Abono) FROM( SELECT IdDocumento,SUM(Importe) Importe, SUM(Descuento) Descuento, SUM(SubTotal) SubTotal,SUM(BaseIva) BaseIva, SUM(Iva) Iva,SUM(BaseIeps) BaseIeps, SUM(Ieps) Ieps, SUM(IvaRetenido) IvaRetenido, SUM(IepsRetenido) IepsRetenido,SUM(BaseIsr) BaseIsr, SUM(Isr) Isr, SUM(Total) Total FROM Tabla.desglose{nombreDocumento}  WHERE idDocumento = '{idDocumento}' AND Estatus NOT LIKE 0 ) des WHERE Tabla.documento{nombreDocumento}.Id = des.IdDocumento AND Tabla.documento{nombreDocumento}.Id = '{idDocumento}'";
            else
                instruccionSql = $@"UPDATE Tabla.documento{nombreDocumento}  SET Importe = 0, Descuento = 0, SubTotal = 0, BaseIva = 0, Iva = 0, BaseIeps = 0, Ieps = 0, IvaRetenido = 0, IepsRetenido = 0, BaseIsr = 0, Isr = 0, Total = 0, Saldo = 0  WHERE Id = '{idDocumento}'";

            bd.escritura(instruccionSql);
        }

        /// <summary>
        /// Returns a stored API token for a user, downloading and saving a new one when needed. A
        /// blank usuario falls back to the UltimoUsuario setting, and when that is also empty an
        /// empty string is returned. The setting read is UltimoToken followed by the user name.
        /// </summary>
        public string obtenerUltimoToken(List<string> urlsAPI, string usuario, string contrasena)
        {
            string ultimoUsuario = usuario;
            if (ultimoUsuario == "")
                ultimoUsuario = obtenerUltimoUsuario();
            if (ultimoUsuario == "")
                return "";

            var registroToken = obtenerUltimoToken(ultimoUsuario);

            // && binds tighter than ||, so an empty token is always refreshed, even with a blank
            // password. A token last modified more than 72 hours ago is refreshed only when a
            // password is given; for example, a token saved 80 hours ago with contrasena "" is
            // returned unchanged.
            if (registroToken.Valor == "" || registroToken.FechaModificacion.AddHours(72) < System.DateTime.Now && contrasena != "")
            {
                registroToken.Valor = descargarToken(ultimoUsuario, contrasena, urlsAPI);
                // Saving restamps FechaModificacion, which restarts the 72-hour window.
                editarConfiguracion(registroToken);
            }

            return registroToken.Valor;
        }

        /// <summary>
        /// Web variant: it uses the given user name directly with no fallback and reads the token
        /// setting through the branch-store overload with the current sesion.IdSucursal. The
        /// refresh rule is the same as in obtenerUltimoToken.
        /// </summary>
        public string obtenerUltimoTokenWeb(List<string> urlsAPI, string usuario, string contrasena)
        {
            var registroBuscar = new efConfiguraciones
            {
                Id = "UltimoToken" + usuario,
                Usuario = usuario,
            };
            var registroToken = consultarConfiguracion(registroBuscar, sesion.IdSucursal);
            if (registroToken.Valor == "" || registroToken.FechaModificacion.AddHours(72) < System.DateTime.Now && contrasena != "")
            {
                registroToken.Valor = descargarToken(usuario, contrasena, urlsAPI);
                editarConfiguracion(registroToken);
            }

            return registroToken.Valor;
        }

        /// <summary>
        /// Requests a token from the API for the credentials, passing an empty third argument to
        /// obtenerToken.
        /// </summary>
        public string descargarToken(string usuario, string contrasena, List<string> urlsAPI)
        {
            var clienteAPI = new clsClienteApi<efUsuarios>(urlsAPI);
            string token = clienteAPI.obtenerToken(usuario, contrasena, "");
            return token;
        }

        /// <summary>
        /// Reads the UltimoUsuario setting, creating it empty if absent, and normalizes it to lower
        /// case without surrounding spaces.
        /// </summary>
        string obtenerUltimoUsuario()
        {
            string usuario = consultarConfiguracion("UltimoUsuario", "");
            usuario = usuario.ToLower().Trim();
            return usuario;
        }

        /// <summary>
        /// Reads the UltimoToken plus user record from the general store whatever sesion.IdSucursal
        /// holds, creating it if absent.
        /// </summary>
        efConfiguraciones obtenerUltimoToken(string usuario)
        {
            var registroBuscar = new efConfiguraciones
            {
                Id = "UltimoToken" + usuario,
                Usuario = usuario,
            };
            return consultarConfiguracion(registroBuscar);
        }

        /// <summary>
        /// Builds an unsaved settings record: Dato holds the plain name, Valor the default, and the
        /// creation terminal and user come from the session. With esPorUsuario, the explicit
        /// usuario (or else the session user) is appended to Id only, so "Tema" for "user1" gives
        /// Id "Temauser1" and Dato "Tema".
        /// </summary>
        private efConfiguraciones llenarConfiguracion(string nombreConfiguracion, string valorDefault, bool esPorUsuario = false, string usuario = "")
        {
            var datos = new efConfiguraciones();
            datos.Id = nombreConfiguracion;
            datos.Dato = nombreConfiguracion;
            datos.Valor = valorDefault;
            datos.TerminalCreacion = sesion.IdTerminal;
            datos.UsuarioCreacion = sesion.Usuario;
            if (esPorUsuario)
            {
                if (usuario != "")
                {
                    datos.Id += usuario;
                }
                else
                    datos.Id += sesion.Usuario;
            }
            return datos;
        }

        /// <summary>
        /// Consulta si existe la configuracion, si no la agrega.
        /// </summary>
        private efConfiguraciones consultarConfiguracion(efConfiguraciones datos)
        {
            // General store: a two-argument clsAD regardless of IdSucursal. When the record is
            // absent, the returned object is whatever agregar gives back for the inserted data.
            var bdX = new clsAD<efConfiguraciones>(conexion, sesion);
            var configuracion = bdX.consultar(datos.Id);
            if (configuracion != null)
                return configuracion;
            else
                return bdX.agregar(datos);
        }

        /// <summary>
        /// Consulta si existe la configuracion, si no la agrega.
        /// </summary>
        private efConfiguraciones consultarConfiguracion(efConfiguraciones datos, string idSucursal)
        {
            // Branch store: a clsAD built with false. The creation stamps are set again from the
            // session before inserting, which matters for records not built by
            // llenarConfiguracion, such as the web token record.
            var bdX = new clsAD<efConfiguraciones>(conexion, sesion, false);
            var configuracion = bdX.consultar(datos.Id);
            if (configuracion != null)
                return configuracion;
            else
            {
                datos.TerminalCreacion = sesion.IdTerminal;
                datos.UsuarioCreacion = sesion.Usuario;
                return bdX.agregar(datos);
            }
        }

        /// <summary>
        /// Guarda la configuracion con la fecha y el usuario de modificacion.
        /// </summary>
        private bool editarConfiguracion(efConfiguraciones datos)
        {
            // The modification date comes from clsHelpers.DateNow in the session's time zone; this
            // is the date the token methods compare against their 72-hour limit.
            datos.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
            datos.UsuarioModificacion = sesion.Usuario;
            // Same store choice as the read path: an empty IdSucursal writes through the
            // two-argument clsAD, otherwise through the false-flag one. Always returns true, and
            // errors propagate.
            if (sesion.IdSucursal == "")
            {
                var bdX = new clsAD<efConfiguraciones>(conexion, sesion);
                bdX.editar(datos);
            }
            else
            {
                var bdX = new clsAD<efConfiguraciones>(conexion, sesion, false);
                bdX.editar(datos);
            }

            return true;
        }

        /// <summary>
        /// Writes idSucursal into the shared session, then queries each table's last-sync dates in
        /// the order of nombresTablas.
        /// </summary>
        private List<modFechasSincronizacion> consultarUltimaListaDescargar(List<string> nombresTablas, string idSucursal)
        {
            sesion.IdSucursal = idSucursal;
            List<modFechasSincronizacion> ultimaLista = new List<modFechasSincronizacion>();
            foreach (string tabla in nombresTablas)
                ultimaLista.Add(fechasUltimaSincronizacion(tabla));
            return ultimaLista;
        }

        /// <summary>
        /// Builds SELECT nombreCampo FROM [Tabla.]nombreTabla WHERE condiciones [ORDER BY
        /// ordenamiento], leaving the prefix off for the exact names permisos, sucursales,
        /// terminales and licencias. For example, ("Id", "clientes", "Estatus = 1", "Nombre") gives
        /// "SELECT Id FROM Tabla.clientes WHERE Estatus = 1 ORDER BY Nombre"; with no ordering, a
        /// trailing space remains.
        /// </summary>
        private string instruccionSqlResultante(string nombreCampo, string nombreTabla, string condiciones,
            string ordenamiento = "")
        {
            if (ordenamiento != "")
                ordenamiento = "ORDER BY " + ordenamiento;
            string extensionTabla = "Tabla.";
            if ((nombreTabla == enumTablaSucursal.permisos.ToString()) ||
                (nombreTabla == enumTablaSucursal.sucursales.ToString()) || (nombreTabla == enumTablaSucursal.terminales.ToString()) || nombreTabla == enumTablaCuenta.licencias.ToString())
                extensionTabla = "";
            var instruccionSql = $"SELECT {nombreCampo} FROM {extensionTabla}{nombreTabla} WHERE {condiciones} {ordenamiento}";
            return instruccionSql;
        }
        #endregion
    }

}
