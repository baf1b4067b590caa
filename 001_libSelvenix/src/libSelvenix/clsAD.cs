/*
 * Generic data access over Entity Framework Core that sends each database operation either to an
 * accounts context, when the branch code is empty, or to a branch context built from that code.
 * The constructors fix the branch code from the session once, and each add, update, delete and
 * query method then opens a new context, works on Set<T>, saves and disposes it. The raw SQL
 * methods first replace the "Tabla." placeholder with the branch code, run the command on the
 * chosen connection, and either return scalars, readers or row counts, or stream rows as
 * ExpandoObject dictionaries. Some of those streamed rows are round-tripped through JSON into T.
 * Static and instance helpers at the end turn the last stored id into the next zero-padded
 * sequential id.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Microsoft.EntityFrameworkCore;
using System.Web;
using Newtonsoft.Json;
using System.Collections;
using System.Reflection;
using SpreadsheetLight;
using System.Data.Common;
using System.Dynamic;
using System.Runtime.CompilerServices;


//Aqui va fijo
namespace libSelvenix
{
    /// <summary>
    /// T must be a reference type because DbContext.Set&lt;T&gt; requires one. All behaviour hangs
    /// on codigoSucursal, which is fixed at construction and never changed afterwards.
    /// </summary>
    public class clsAD<T> : clsAD_Interfaz<T> where T : class
    {
        /// <summary>
        /// An empty value selects the accounts database everywhere in the class; any other value is
        /// passed to the branch context and substituted for "Tabla." in SQL text. For example,
        /// IdSucursal "000002" gives "S000002", so "Tabla.ventas" becomes "S000002ventas".
        /// </summary>
        private readonly String codigoSucursal;
        private readonly String cadenaConexion;
        private readonly modSesion sesion;
        /// <summary>
        /// Cached contexts used only by escrituraLocal; each is created and opened on first use and
        /// then kept by this instance.
        /// </summary>
        private clsADConexionCuentas adConexionCuentas;
        private clsADConexionSucursal adConexionSucursal;
        /// <summary>
        /// Leaves the branch code empty, so an instance built this way sends every operation that
        /// uses this.codigoSucursal to the accounts database.
        /// </summary>
        public clsAD(String cadenaConexion, modSesion sesion)
        {
            this.cadenaConexion = cadenaConexion;
            this.sesion = sesion;
            this.codigoSucursal = string.Empty;
        }
        public clsAD(String cadenaConexion, modSesion sesion, Boolean actualizar)
        {
            // The default is written into the caller's session object, so later code that reads
            // sesion.IdSucursal also sees the default rather than the empty string.
            if (sesion.IdSucursal == "")
            {
                sesion.IdSucursal = "000001";//Igual pero esta vez en el constructor se declara 000001 directamente sin consultarlo
            }
            this.codigoSucursal = "S" + sesion.IdSucursal;//En este caso el porqué no incorpore la codigoSucursal del constructor base es debido a que muchos programas están usando el comportamiento en el que el codigoSucursal es lanzado y consultado al mismo ttiempo, ya cuando se

            // For this project name the raw id is used without the "S" prefix, which also changes
            // the table prefix that "Tabla." expands to.
            if (sesion.NombreProyecto == "producciong17")
            {
                this.codigoSucursal = sesion.IdSucursal;
            }

            this.cadenaConexion = cadenaConexion;
            this.sesion = sesion;

            // The update step gets the branch code already computed above. It runs only when
            // requested, and never for the project excluded here.
            if (actualizar && sesion.NombreProyecto != "producciong17")
            {
                clsADActualizaciones adActualizaciones = new clsADActualizaciones(cadenaConexion, sesion, this.codigoSucursal);
                adActualizaciones.ejecutarActualizacion();
            }

        }
        /// <summary>
        /// Same branch code rules as the previous constructor, but with no update step. Instead,
        /// when both flags are true it builds and disposes a clsADConexionSucursalNueva. Unlike the
        /// previous constructor, the project name does not exclude this step.
        /// </summary>
        public clsAD(String cadenaConexion, modSesion sesion, Boolean actualizar, Boolean crearSucursal)
        {
            if (sesion.IdSucursal == "")
            {
                sesion.IdSucursal = "000001";//Igual pero esta vez en el constructor se declara 000001 directamente sin consultarlo
            }
            this.codigoSucursal = "S" + sesion.IdSucursal;//En este caso el porqué no incorpore la codigoSucursal del constructor base es debido a que muchos programas están usando el comportamiento en el que el codigoSucursal es lanzado y consultado al mismo ttiempo, ya cuando se

            if (sesion.NombreProyecto == "producciong17")
            {
                this.codigoSucursal = sesion.IdSucursal;
            }

            this.cadenaConexion = cadenaConexion;
            this.sesion = sesion;

            if (crearSucursal && actualizar)
            {
                // The using block is empty, so the work done here is whatever that object's
                // constructor and Dispose perform.
                using (var sucursalNueva = new clsADConexionSucursalNueva(cadenaConexion, this.codigoSucursal, sesion.NombreProyecto))
                {

                }
            }



        }

        /// <summary>
        /// Add marks the entity as Added and SaveChanges inserts it. The same instance is returned,
        /// and EF writes any store-generated values back into it after the save.
        /// </summary>
        public virtual T agregar(T datos)
        {
            //Si el codigo sucursal está vacío es porque lo que se agregará está en la BD de Cuentas
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    conn.Set<T>().Add(datos);
                    conn.SaveChanges();
                }
            }
            else//La BD ya es de una Sucursal (Operaciones)
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    conn.Set<T>().Add(datos);
                    conn.SaveChanges();
                }
            }

            return datos;
        }
        /// <summary>
        /// All rows are sent in a single SaveChanges, so one failing row makes the whole call
        /// throw.
        /// </summary>
        public virtual List<T> agregar(List<T> datos)
        {
            //Si el codigo sucursal está vacío es porque lo que se agregará está en la BD de Cuentas
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    conn.Set<T>().AddRange(datos);
                    conn.SaveChanges();
                }
            }
            else//La BD ya es de una Sucursal (Operaciones)
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    conn.Set<T>().AddRange(datos);
                    conn.SaveChanges();
                }
            }

            return datos;
        }
        /// <summary>
        /// Any exception from the insert, such as a key that already exists, is caught and ignored,
        /// and the input is returned in both cases. The caller cannot tell from the result whether
        /// the row was inserted.
        /// </summary>
        public virtual T agregarSiNoExiste(T dato)
        {
            if (this.codigoSucursal == "")
            {
                try
                {
                    using (clsADConexionCuentas conn = conexionCuentas())
                    {
                        conn.Set<T>().Add(dato);
                        conn.SaveChanges();
                    }
                }
                catch { }
            }
            else
            {
                try
                {
                    using (clsADConexionSucursal conn = conexionSucursal())
                    {
                        conn.Set<T>().Add(dato);
                        conn.SaveChanges();
                    }
                }
                catch { }

            }
            return dato;
        }
        /// <summary>
        /// First tries a bulk insert and, if it succeeds, returns the whole input list. If it
        /// fails, a new context checks each item by Id and inserts only the missing ones, returning
        /// just those. For example, with items A, B and C where B already exists, the bulk insert
        /// throws and the result is [A, C].
        /// </summary>
        public virtual List<T> agregarSiNoExiste(List<T> datos)
        {
            try
            {
                return agregar(datos);
            }
            catch
            {
                List<T> datosAdd = new List<T>();
                //Si el codigo sucursal está vacío es porque lo que se agregará está en la BD de Cuentas
                if (this.codigoSucursal == "")
                {
                    using (clsADConexionCuentas conn = conexionCuentas())
                    {
                        foreach (T dato in datos)
                        {
                            // The key is read by reflection from a property named exactly "Id" and
                            // passed to Find as a string. This path therefore expects a single
                            // string key named Id; without such a property the lookup uses an
                            // empty string.
                            string id = string.Empty;
                            foreach (System.Reflection.PropertyInfo property in dato.GetType().GetProperties())
                            {
                                if (property.Name == "Id")
                                {
                                    id = property.GetValue(dato).ToString();
                                    break;
                                }
                            }
                            // Find checks this context's tracked entities before querying, so an
                            // item added earlier in this loop is also seen as existing.
                            var result = conn.Set<T>().Find(id);

                            if (result == null)
                            {
                                datosAdd.Add(dato);
                                conn.Set<T>().Add(dato);
                            }
                            else
                            {
                                continue;
                            }

                        }
                        // One SaveChanges commits every item collected in this loop.
                        conn.SaveChanges();
                    }
                }
                else//La BD ya es de una Sucursal (Operaciones)
                {
                    using (clsADConexionSucursal conn = conexionSucursal())
                    {
                        foreach (T dato in datos)
                        {
                            string id = string.Empty;
                            foreach (System.Reflection.PropertyInfo property in dato.GetType().GetProperties())
                            {
                                if (property.Name == "Id")
                                {
                                    id = property.GetValue(dato).ToString();
                                    break;
                                }
                            }
                            // Same per-item existence check as the accounts branch above, run
                            // against the branch database.
                            var result = conn.Set<T>().Find(id);
                            if (result != null)
                            {
                                continue;
                            }
                            else
                            {
                                datosAdd.Add(dato);
                                conn.Set<T>().Add(dato);
                            }
                        }
                        conn.SaveChanges();
                    }
                }
                return datosAdd;
            }

        }
        /// <summary>
        /// Acts as an upsert keyed by the Id property: inserts the entity when Find returns
        /// nothing, and otherwise overwrites the stored row with the caller's instance.
        /// </summary>
        public virtual T actualizar(T dato)
        {
            string id = string.Empty;
            foreach (System.Reflection.PropertyInfo property in dato.GetType().GetProperties())
            {
                if (property.Name == "Id")
                {
                    id = property.GetValue(dato).ToString();
                    break;
                }
            }
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    var result = conn.Set<T>().Find(id);
                    if (result == null)
                    {
                        conn.Set<T>().Add(dato);
                    }
                    else
                    {
                        // Find leaves the loaded copy tracked. Without detaching it, Update of a
                        // second instance with the same key would fail because EF tracks only one
                        // instance per key.
                        conn.Entry(result).State = EntityState.Detached;
                        // Update marks every property as modified, so all columns are written from
                        // the caller's object, not only the changed ones.
                        conn.Set<T>().Update(dato);
                    }
                    conn.SaveChanges();
                }
            }
            else
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    var result = conn.Set<T>().Find(id);
                    if (result == null)
                    {
                        conn.Set<T>().Add(dato);
                    }
                    else
                    {
                        conn.Entry(result).State = EntityState.Detached;
                        conn.Set<T>().Update(dato);
                    }
                    conn.SaveChanges();
                }

            }
            return dato;
        }
        /// <summary>
        /// Upserts each item in one shared context and commits them all with a single SaveChanges
        /// at the end.
        /// </summary>
        public virtual List<T> actualizar(List<T> datos)
        {

            //Si el codigo sucursal está vacío es porque lo actualizado está en la BD de Cuentas
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    foreach (T dato in datos)
                    {
                        string id = string.Empty;
                        foreach (System.Reflection.PropertyInfo property in dato.GetType().GetProperties())
                        {
                            if (property.Name == "Id")
                            {
                                id = property.GetValue(dato).ToString();
                                break;
                            }
                        }
                        // Each lookup runs separately, so a list of n items costs up to n queries
                        // before the save.
                        var result = conn.Set<T>().Find(id);
                        if (result == null)
                        {
                            conn.Set<T>().Add(dato);
                        }
                        else
                        {
                            conn.Entry(result).State = EntityState.Detached;
                            conn.Set<T>().Update(dato);
                        }
                    }
                    conn.SaveChanges();
                }
            }
            else//La BD ya es de una Sucursal (Operaciones)
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    foreach (T dato in datos)
                    {
                        string id = string.Empty;
                        foreach (System.Reflection.PropertyInfo property in dato.GetType().GetProperties())
                        {
                            if (property.Name == "Id")
                            {
                                id = property.GetValue(dato).ToString();
                                break;
                            }
                        }
                        var result = conn.Set<T>().Find(id);
                        if (result == null)
                        {
                            conn.Set<T>().Add(dato);
                        }
                        else
                        {
                            conn.Entry(result).State = EntityState.Detached;
                            conn.Set<T>().Update(dato);
                        }

                    }
                    conn.SaveChanges();
                }
            }
            return datos;
        }
        /// <summary>
        /// Writes the caller's instance with no existence check. Update marks all properties as
        /// modified, and EF raises a concurrency exception when no row with that key exists.
        /// </summary>
        public virtual T editar(T datos, bool borraCacheConsultado = false)
        {
            //Si el codigo sucursal está vacío es porque lo que se agregará está en la BD de Cuentas
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    // Clears every entity this context tracks before Update is called.
                    if (borraCacheConsultado)
                        conn.ChangeTracker.Clear();
                    conn.Set<T>().Update(datos);
                    conn.SaveChanges();
                }
            }
            else//La BD ya es de una Sucursal (Operaciones)
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    if (borraCacheConsultado)
                        conn.ChangeTracker.Clear();
                    conn.Set<T>().Update(datos);
                    conn.SaveChanges();
                }
            }

            return datos;
        }
        /// <summary>
        /// Same as the single-item editar, but UpdateRange marks all items and one SaveChanges
        /// writes them together.
        /// </summary>
        public virtual List<T> editar(List<T> datos, bool borraCacheConsultado = false)
        {
            //Si el codigo sucursal está vacío es porque lo que se agregará está en la BD de Cuentas
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    if (borraCacheConsultado)
                        conn.ChangeTracker.Clear();
                    conn.Set<T>().UpdateRange(datos);
                    conn.SaveChanges();
                }
            }
            else//La BD ya es de una Sucursal (Operaciones)
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    if (borraCacheConsultado)
                        conn.ChangeTracker.Clear();
                    conn.Set<T>().UpdateRange(datos);
                    conn.SaveChanges();
                }
            }

            return datos;
        }
        /// <summary>
        /// Remove attaches the detached instance and marks it Deleted, so only its key has to be
        /// set for the DELETE.
        /// </summary>
        public virtual T eliminar(T datos)
        {
            //Si el codigo sucursal está vacío es porque lo que se agregará está en la BD de Cuentas
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    conn.Set<T>().Remove(datos);
                    conn.SaveChanges();
                }
            }
            else//La BD ya es de una Sucursal (Operaciones)
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    conn.Set<T>().Remove(datos);
                    conn.SaveChanges();
                }
            }
            return datos;
        }

        /// <summary>
        /// Every item in the list is deleted in one SaveChanges.
        /// </summary>
        public virtual List<T> eliminar(List<T> datos)
        {
            //Si el codigo sucursal está vacío es porque lo que se agregará está en la BD de Cuentas
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    conn.Set<T>().RemoveRange(datos);
                    conn.SaveChanges();
                }
            }
            else//La BD ya es de una Sucursal (Operaciones)
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    conn.Set<T>().RemoveRange(datos);
                    conn.SaveChanges();
                }
            }
            return datos;
        }

        /// <summary>
        /// Loads the entity through consultar in its own short-lived context, then deletes it in a
        /// second context. Returns true whenever no exception occurs.
        /// </summary>
        public virtual bool eliminar(String id)
        {
            // When no row has this id, dato is null, and EF's Remove rejects a null entity with an
            // exception rather than returning false.
            T dato = consultar(id);

            //Si el codigo sucursal está vacío es porque lo que se agregará está en la BD de Cuentas
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    conn.Set<T>().Remove(dato);
                    conn.SaveChanges();
                }
            }
            else//La BD ya es de una Sucursal (Operaciones)
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    conn.Set<T>().Remove(dato);
                    conn.SaveChanges();
                }
            }

            return true;
        }

        /// <summary>
        /// Find returns null when no row has this key. The entity is detached once the context is
        /// disposed, so later changes to it are not saved unless it is passed back to editar or
        /// actualizar.
        /// </summary>
        public virtual T consultar(String id)
        {
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    return conn.Set<T>().Find(id);
                }
            }
            else
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    return conn.Set<T>().Find(id);
                }
            }
        }
        public virtual List<T> consultar()
        {
            //Si el codigo sucursal está vacío es porque lo que se consultará está en la BD de Cuentas
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    // ToList materializes the rows before the context is disposed; a deferred
                    // query returned from here could not run afterwards.
                    return conn.Set<T>().ToList();
                }
            }
            else//La BD ya es de una Sucursal (Operaciones)
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    return conn.Set<T>().ToList();
                }
            }
        }
        /// <summary>
        /// Builds the new-or-changed rows query, reads it as dynamic rows, and maps them onto T
        /// through JSON. Serializing enumerates the lazy reader, which opens and closes the
        /// connection. Column names must match T's property names, which Json.NET matches
        /// case-insensitively by default.
        /// </summary>
        public virtual List<T> consultar(String nombreTabla, bool registrosNuevos, bool soloModificados = false)
        {
            String instruccionSQL = clsAD<T>.instruccionSQLRegistrosNuevos(nombreTabla, registrosNuevos, soloModificados);
            var tablaLectura = lecturaDinamica(instruccionSQL);
            var json = JsonConvert.SerializeObject(tablaLectura);
            // Ignoring nulls leaves a property at its initializer value when its column is NULL,
            // instead of overwriting it with null.
            var result = JsonConvert.DeserializeObject<List<T>>(json, new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore

            });
            return result;
        }
        /// <summary>
        /// Returns the first column of the first row as text. aliasCampo is not read, so the column
        /// returned is whatever the statement selects first.
        /// </summary>
        public String lectura(String instruccionSQL, String aliasCampo)
        {
            instruccionSQL = instruccionSQL.Replace("Tabla.", this.codigoSucursal);
            if (this.codigoSucursal == "")
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    // The command comes from the raw connection behind the context, so the
                    // connection has to be opened explicitly. Disposing the context closes it.
                    conn.Database.OpenConnection();
                    using (DbCommand cmd = conn.Database.GetDbConnection().CreateCommand())
                    {
                        cmd.CommandText = instruccionSQL;

                        var result = cmd.ExecuteScalar();

                        // ExecuteScalar returns null when there are no rows, and DBNull.ToString()
                        // is empty, so both no rows and a SQL NULL give "".
                        return result == null ? "" : result.ToString();
                    }
                }
            }
            else
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    conn.Database.OpenConnection();
                    using (DbCommand cmd = conn.Database.GetDbConnection().CreateCommand())
                    {
                        cmd.CommandText = instruccionSQL;
                        var result = cmd.ExecuteScalar();

                        return result == null ? "" : result.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a SELECT * from the parts given. The three listed tables are read without a
        /// prefix, and all others get "Tabla.", which lecturaDinamica later expands. For example,
        /// ("ventas", "Estatus = 1") becomes "SELECT * FROM Tabla.ventas WHERE Estatus = 1 ", then
        /// "SELECT * FROM S000001ventas ..." for branch "000001".
        /// </summary>
        public virtual List<T> lectura(String nombreTabla, String condiciones, String ordenamiento = "")
        {
            if (condiciones != "")
                condiciones = "WHERE " + condiciones;
            if (ordenamiento != "")
                ordenamiento = "ORDER BY " + ordenamiento;

            String codigoSucursal = "Tabla.";
            if (nombreTabla == "permisos" || nombreTabla == "sucursales" || nombreTabla == "terminales")
                codigoSucursal = "";

            String instruccionSQL = String.Format("SELECT * FROM {0}{1} {2} {3}", codigoSucursal, nombreTabla, condiciones, ordenamiento);
            var tablaLectura = lecturaDinamica(instruccionSQL);
            var json = JsonConvert.SerializeObject(tablaLectura);
            var result = JsonConvert.DeserializeObject<List<T>>(json, new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore

            });
            return result;
        }

        public virtual IEnumerable<Object> lectura(modFechasSincronizacion fechas)
        {
            String codigoSucursal = this.codigoSucursal;
            if (fechas.NombreTabla == "permisos" || fechas.NombreTabla == "sucursales" || fechas.NombreTabla == "terminales")
                codigoSucursal = "";

            // The same parameter dictionary is passed to whichever statement is chosen; only the
            // four special cases below refer to @usuario.
            var parametros = new Dictionary<string, object> { { "@usuario", fechas.Usuario } };

            String instruccionSQL = String.Format("SELECT * FROM {0}{1} WHERE FechaCreacion > '{2}' OR FechaModificacion > '{3}' OR FechaActualizacion > '{4}' ORDER BY FechaSincronizacion", codigoSucursal, fechas.NombreTabla, clsHelpers.Fecha(fechas.FechaCreacion), clsHelpers.Fecha(fechas.FechaModificacion), clsHelpers.Fecha(fechas.FechaActualizacion));
            // Table names are compared with the enum member names as text, so they must match
            // exactly, including case.
            if (fechas.NombreTabla == enumTablaCuenta.empresas.ToString()) //Si la tabla que se consulta es la empresas colocar un inner para que no traiga datos no usuales
            {
                instruccionSQL = String.Format("SELECT e.* FROM {0}{1} e INNER JOIN {0}usuarios u ON e.id = u.idEmpresa AND u.Usuario=@usuario WHERE (e.FechaCreacion > '{2}' OR e.FechaModificacion > '{3}' OR e.FechaActualizacion > '{4}') AND u.Usuario=@usuario ORDER BY e.FechaSincronizacion", codigoSucursal, fechas.NombreTabla, clsHelpers.Fecha(fechas.FechaCreacion), clsHelpers.Fecha(fechas.FechaModificacion), clsHelpers.Fecha(fechas.FechaActualizacion));
            }
            else if (fechas.NombreTabla == enumTablaCuenta.usuarios.ToString())//Si la tabla que se consulta es la usuarios colocar un inner para que no traiga datos no usuales
            {
                // The subquery takes the requesting user's IdEmpresa, so the result holds every
                // changed user of that company and not only the requester.
                instruccionSQL = String.Format("SELECT * FROM {0}{1} WHERE (FechaCreacion > '{2}' OR FechaModificacion > '{3}' OR FechaActualizacion > '{4}') AND IdEmpresa=(SELECT IdEmpresa FROM {0}{1} WHERE Usuario=@usuario) ORDER BY FechaSincronizacion", codigoSucursal, fechas.NombreTabla, clsHelpers.Fecha(fechas.FechaCreacion), clsHelpers.Fecha(fechas.FechaModificacion), clsHelpers.Fecha(fechas.FechaActualizacion));
            }
            else if (fechas.NombreTabla == enumTablaCuenta.licencias.ToString())
            {
                instruccionSQL = String.Format("SELECT l.* FROM {0}{1} l INNER JOIN {0}empresas e ON e.id = l.idEmpresa INNER JOIN {0}usuarios u ON e.id = u.idEmpresa WHERE (l.FechaCreacion > '{2}' OR l.FechaModificacion > '{3}' OR l.FechaActualizacion > '{4}') AND u.Usuario=@usuario ORDER BY l.FechaSincronizacion", codigoSucursal, fechas.NombreTabla, clsHelpers.Fecha(fechas.FechaCreacion), clsHelpers.Fecha(fechas.FechaModificacion), clsHelpers.Fecha(fechas.FechaActualizacion));
            }
            else if (fechas.NombreTabla == enumTablaCuenta.distribuidores.ToString())
            {
                // Unlike the other cases, this query has no date filter, so every call returns all
                // distributors linked to the user's company.
                instruccionSQL = String.Format("SELECT d.* FROM {0}{1} d INNER JOIN {0}empresas e ON e.idDistribuidor = d.id INNER JOIN {0}usuarios u ON e.id = u.idEmpresa WHERE u.Usuario=@usuario ORDER BY d.FechaSincronizacion", codigoSucursal, fechas.NombreTabla);
            }
            return ejecutarLecturaDinamica(instruccionSQL, this.codigoSucursal, parametros);
        }
        /// <summary>
        /// Same date window as the sync read above, but it also requires a modification or update
        /// later than creation, so rows that were created and never edited are left out. No
        /// parameters are passed.
        /// </summary>
        public virtual IEnumerable<Object> lecturaModificados(modFechasSincronizacion fechas)
        {
            String codigoSucursal = this.codigoSucursal;
            if (fechas.NombreTabla == "permisos" || fechas.NombreTabla == "sucursales" || fechas.NombreTabla == "terminales")
                codigoSucursal = "";

            String instruccionSQL = String.Format("SELECT * FROM {0}{1} WHERE (FechaCreacion > '{2}' OR FechaModificacion > '{3}' OR FechaActualizacion > '{4}') AND (FechaModificacion > FechaCreacion OR FechaActualizacion > FechaCreacion) ORDER BY FechaSincronizacion", codigoSucursal, fechas.NombreTabla, clsHelpers.Fecha(fechas.FechaCreacion), clsHelpers.Fecha(fechas.FechaModificacion), clsHelpers.Fecha(fechas.FechaActualizacion));

            return ejecutarLecturaDinamica(instruccionSQL, this.codigoSucursal);
        }
        /// <summary>
        /// Uses condiciones.InstruccionSql when it is set and otherwise builds a SELECT * from the
        /// table, conditions and order. EsBaseDatosGeneral forces the accounts database and removes
        /// the table prefix.
        /// </summary>
        public virtual IEnumerable<Object> lectura(modCondicionesSincronizacion condiciones)
        {
            // The WHERE and ORDER BY prefixes are stored back into the caller's object, so a
            // second call with the same object adds them again.
            if (condiciones.Condiciones != "")
                condiciones.Condiciones = "WHERE " + condiciones.Condiciones;
            if (condiciones.Ordenamiento != "")
                condiciones.Ordenamiento = "ORDER BY " + condiciones.Ordenamiento;

            String codigoSucursal = "Tabla.";
            if (condiciones.NombreTabla == "permisos" || condiciones.NombreTabla == "sucursales"
                || condiciones.NombreTabla == "terminales" || condiciones.EsBaseDatosGeneral)
                codigoSucursal = "";

            // A caller-supplied statement replaces the one built from NombreTabla, Condiciones and
            // Ordenamiento. It still goes through the "Tabla." substitution below.
            String instruccionSQL = condiciones.InstruccionSql;

            if (instruccionSQL == "")
                instruccionSQL = String.Format("SELECT * FROM {0}{1} {2} {3}", codigoSucursal, condiciones.NombreTabla, condiciones.Condiciones, condiciones.Ordenamiento);

            // The same value drives both the prefix substitution and the choice of connection.
            // With EsBaseDatosGeneral, "Tabla.ventas" becomes "ventas" and is run against the
            // accounts database.
            String sucursal = this.codigoSucursal;
            if (condiciones.EsBaseDatosGeneral)
                sucursal = "";

            instruccionSQL = instruccionSQL.Replace("Tabla.", sucursal);
            return ejecutarLecturaDinamica(instruccionSQL, sucursal);
        }
        /// <summary>
        /// Returns an open reader whose connection closes when the reader is closed. The caller
        /// owns the reader and must dispose it.
        /// </summary>
        public virtual DbDataReader lectura(String instruccionSQL)
        {
            instruccionSQL = instruccionSQL.Replace("Tabla.", this.codigoSucursal);
            return ejecutarLectura(instruccionSQL);
        }
        public virtual DataTable lectura(String instruccionSQL, bool esDataTable)
        {
            // When the flag is false, an empty table is returned without querying the database.
            if (!esDataTable) return new DataTable();

            var reader = lectura(instruccionSQL);

            return clsHelpers.convertirDataReaderDataTable(reader);
        }
        /// <summary>
        /// The query is deferred: nothing runs until the result is enumerated, and each new
        /// enumeration runs the statement again.
        /// </summary>
        public virtual IEnumerable<Object> lecturaDinamica(String instruccionSQL)
        {
            instruccionSQL = instruccionSQL.Replace("Tabla.", this.codigoSucursal);
            return ejecutarLecturaDinamica(instruccionSQL, this.codigoSucursal);
        }
        /// <summary>
        /// Checks that the distributor id exists, then returns changed companies or licences tied
        /// to that distributor. The statement text is only set when nombreTabla is "empresas" or
        /// "licencias".
        /// </summary>
        public virtual IEnumerable<Object> lectura(modDistribuidor distribuidor)
        {
            /********************************
            * Hace una consulta de las operaciones en base a un distribuidor
            * Devuelve los registros
            *********************************/

            var parametros = new Dictionary<string, object> { { "@idDistribuidor", distribuidor.idDistribuidor } };

            // Any() stops after the first row and disposes the iterator, which releases the reader
            // and the context before the main query opens its own.
            if (!ejecutarLecturaDinamica("SELECT Id FROM distribuidores WHERE id=@idDistribuidor", this.codigoSucursal, parametros).Any())
            {
                throw new Exception("Este Id de distribuidor no es válido");
            }

            String instruccionSQL = string.Empty;
            if (distribuidor.nombreTabla == "empresas")
            {
                instruccionSQL = String.Format("SELECT e.* FROM empresas e WHERE (e.FechaCreacion > '{0}' OR e.FechaModificacion > '{1}' OR e.FechaActualizacion > '{2}') AND e.IdDistribuidor = @idDistribuidor ORDER BY e.FechaSincronizacion", clsHelpers.Fecha(distribuidor.FechaCreacion), clsHelpers.Fecha(distribuidor.FechaModificacion), clsHelpers.Fecha(distribuidor.FechaActualizacion));
            }
            if (distribuidor.nombreTabla == "licencias")
            {
                instruccionSQL = String.Format("SELECT l.* FROM licencias l INNER JOIN empresas e ON l.IdEmpresa = e.Id WHERE (l.FechaCreacion > '{0}' OR l.FechaModificacion > '{1}' OR l.FechaActualizacion > '{2}') AND e.IdDistribuidor = @idDistribuidor ORDER BY l.FechaSincronizacion", clsHelpers.Fecha(distribuidor.FechaCreacion), clsHelpers.Fecha(distribuidor.FechaModificacion), clsHelpers.Fecha(distribuidor.FechaActualizacion));
            }

            return ejecutarLecturaDinamica(instruccionSQL, this.codigoSucursal, parametros);
        }
        /// <summary>
        /// Runs a statement that returns no rows and reports the affected-row count given by the
        /// provider. A new context and connection are used per call.
        /// </summary>
        public virtual int escritura(String instruccionSQL)
        {
            int filasAfectadas = 0;
            instruccionSQL = instruccionSQL.Replace("Tabla.", this.codigoSucursal);
            if (this.codigoSucursal == "") //Está en la BD de Cuentas
            {
                using (clsADConexionCuentas conn = conexionCuentas())
                {
                    conn.Database.OpenConnection();
                    using (DbCommand cmd = conn.Database.GetDbConnection().CreateCommand())
                    {
                        cmd.CommandText = instruccionSQL;
                        filasAfectadas = cmd.ExecuteNonQuery();
                    }
                    conn.Database.CloseConnection();
                }
            }
            else //Está en la BD de la Sucursal (Operaciones)
            {
                using (clsADConexionSucursal conn = conexionSucursal())
                {
                    conn.Database.OpenConnection();
                    using (DbCommand cmd = conn.Database.GetDbConnection().CreateCommand())
                    {
                        cmd.CommandText = instruccionSQL;
                        filasAfectadas = cmd.ExecuteNonQuery();
                    }
                    conn.Database.CloseConnection();
                }
            }
            return filasAfectadas;
        }
        /// <summary>
        /// Unlike escritura, this reuses one open context per instance. The first call creates and
        /// opens it, later calls run on the same connection, and the connection stays open after
        /// each call returns.
        /// </summary>
        public virtual int escrituraLocal(String instruccionSQL)
        {
            int filasAfectadas = 0;
            instruccionSQL = instruccionSQL.Replace("Tabla.", this.codigoSucursal);

            if (this.codigoSucursal == "") //Está en la BD de Cuentas
            {
                if (adConexionCuentas == null)
                {
                    this.adConexionCuentas = this.conexionCuentas();
                    adConexionCuentas.Database.OpenConnection();
                }

                {
                    using (DbCommand cmd = adConexionCuentas.Database.GetDbConnection().CreateCommand())
                    {
                        cmd.CommandText = instruccionSQL;
                        filasAfectadas = cmd.ExecuteNonQuery();
                    }
                }
            }
            else //Está en la BD de la Sucursal (Operaciones)
            {
                if (adConexionSucursal == null)
                {
                    this.adConexionSucursal = this.conexionSucursal();
                    adConexionSucursal.Database.OpenConnection();
                }

                {
                    using (DbCommand cmd = adConexionSucursal.Database.GetDbConnection().CreateCommand())
                    {
                        cmd.CommandText = instruccionSQL;
                        filasAfectadas = cmd.ExecuteNonQuery();
                    }
                }
            }
            return filasAfectadas;
        }
        /// <summary>
        /// Finds the last id stored for the terminal and returns the next one. For example,
        /// terminal "T1" with last id "T1000041" gives "T1000042".
        /// </summary>
        public String idConsecutivo(String nombreTabla, String idTerminal)
        {

            String ultimoFolio = idUltimo(nombreTabla, idTerminal);
            return calcularConsecutivo(ultimoFolio, idTerminal);
        }
        /// <summary>
        /// With no terminal prefix the result is just the six digits, for example "000041" gives
        /// "000042".
        /// </summary>
        public String idConsecutivo(String ultimoFolio)
        {
            return calcularConsecutivo(ultimoFolio, "");
        }
        /// <summary>
        /// Uses the twelve-digit variant and advances by cantidad instead of by one, again with no
        /// prefix.
        /// </summary>
        public string idConsecutivo(String ultimoFolio, int cantidad)
        {
            return this.calcularConsecutivo(ultimoFolio, "", cantidad);
        }
        /// <summary>
        /// TerminalCreacion LIKE with no wildcards works as an equality check, and Id must contain
        /// the terminal text. Descending order puts the greatest id first, which lectura returns.
        /// This is correct as a number only because ids are zero-padded to a fixed width. With no
        /// rows the result is "", which calcularConsecutivo turns into "000001".
        /// </summary>
        public String idUltimo(String nombreTabla, String idTerminal)
        {
            String codigoSucursal = this.codigoSucursal;
            if (nombreTabla == "permisos" || nombreTabla == "sucursales" || nombreTabla == "terminales")
                codigoSucursal = "";
            String instruccionSQL = String.Format("SELECT Id FROM {0}{1} WHERE TerminalCreacion LIKE '{2}' AND Id LIKE '%{2}%' ORDER BY Id DESC", codigoSucursal, nombreTabla, idTerminal);

            String idConsecutivoCxP = lectura(instruccionSQL, "Id");

            return idConsecutivoCxP;
        }
        #region "Métodos y funciones privadas"

        //Métodos y Funciones auxiliares
        private clsADConexionCuentas conexionCuentas()
        {
            // Each call builds a new context. The caller owns it and must dispose it, which every
            // using block here does.
            return new clsADConexionCuentas(this.cadenaConexion, this.sesion.NombreProyecto);
        }
        private clsADConexionSucursal conexionSucursal()
        {
            // The branch code passed here decides which branch database or table set the context
            // addresses.
            return new clsADConexionSucursal(this.cadenaConexion, this.codigoSucursal, this.sesion.NombreProyecto);
        }
        /// <summary>
        /// A null dictionary adds no parameters. Null values are sent as DBNull.Value because
        /// ADO.NET uses DBNull to send a SQL NULL.
        /// </summary>
        private static void agregarParametros(DbCommand command, IDictionary<string, object> parametros)
        {
            if (parametros == null)
                return;

            foreach (var parametro in parametros)
            {
                DbParameter dbParametro = command.CreateParameter();
                dbParametro.ParameterName = parametro.Key;
                dbParametro.Value = parametro.Value ?? DBNull.Value;
                command.Parameters.Add(dbParametro);
            }
        }
        /// <summary>
        /// An iterator method: the context is created and the connection opened only on the first
        /// MoveNext, and both stay open until enumeration ends or the enumerator is disposed. The
        /// using blocks close them in either case. Each row becomes an ExpandoObject keyed by
        /// column name, with values taken from record.valorCampo.
        /// </summary>
        private IEnumerable<Object> ejecutarLecturaDinamica(String instruccionSQL, String codigoSucursal, IDictionary<string, object> parametros = null)
        {
            if (codigoSucursal == "") //Si debe conectarse a la BD de Cuentas
            {
                using (clsADConexionCuentas conexion = conexionCuentas())
                {
                    conexion.Database.OpenConnection();
                    using (var command = conexion.Database.GetDbConnection().CreateCommand())
                    {
                        command.CommandText = instruccionSQL;
                        agregarParametros(command, parametros);
                        using (var reader = command.ExecuteReader())
                        {
                            // Column names are read once per result set and reused for every row.
                            var names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
                            // DbDataReader enumerates as one IDataRecord per row, advancing the
                            // same reader.
                            foreach (IDataRecord record in reader as IEnumerable)
                            {
                                IDictionary<string, object> expando = new ExpandoObject();

                                foreach (var name in names)
                                    expando[name] = record.valorCampo(record.GetOrdinal(name));

                                yield return expando;
                            }
                        }
                    }
                    conexion.Database.CloseConnection();
                }
            }
            else
            {
                using (clsADConexionSucursal conexion = conexionSucursal())
                {
                    conexion.Database.OpenConnection();
                    using (var command = conexion.Database.GetDbConnection().CreateCommand())
                    {
                        command.CommandText = instruccionSQL;
                        agregarParametros(command, parametros);
                        using (var reader = command.ExecuteReader())
                        {
                            var names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
                            foreach (IDataRecord record in reader as IEnumerable)
                            {
                                IDictionary<string, object> expando = new ExpandoObject();

                                foreach (var name in names)
                                    expando[name] = record.valorCampo(record.GetOrdinal(name));

                                yield return expando;
                            }
                        }
                    }
                    conexion.Database.CloseConnection();
                }
            }

        }
        /// <summary>
        /// The reader is opened with CloseConnection, so closing it also closes the connection. The
        /// context itself is left to the caller's reader lifetime.
        /// </summary>
        private DbDataReader ejecutarLectura(String instruccionSQL)
        {
            if (this.codigoSucursal == "") //Si debe conectarse a la BD de Cuentas
            {
                var conexion = conexionCuentas();
                conexion.Database.OpenConnection();
                DbCommand command = conexion.Database.GetDbConnection().CreateCommand();
                command.CommandText = instruccionSQL;
                DbDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                return reader;
            }
            else
            {
                var conexion = conexionSucursal();
                conexion.Database.OpenConnection();
                DbCommand command = conexion.Database.GetDbConnection().CreateCommand();
                command.CommandText = instruccionSQL;
                DbDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                return reader;
            }
        }
        /// <summary>
        /// Copies a result into a DataTable, with one column per field using the reader's names and
        /// types. A result with no columns gives an empty table.
        /// </summary>
        private DataTable ejecutarLecturaDataTable(String instruccionSQL)
        {
            if (this.codigoSucursal == "") //Si debe conectarse a la BD de Cuentas
            {
                var conexion = conexionCuentas();
                conexion.Database.OpenConnection();
                DbCommand command = conexion.Database.GetDbConnection().CreateCommand();
                command.CommandText = instruccionSQL;
                DataTable dt = new DataTable();
                using (var dataReader = command.ExecuteReader())
                {
                    if (dataReader.FieldCount > 0)
                    {
                        for (int i = 0; i < dataReader.FieldCount; i++)
                        {
                            DataColumn newColum = new DataColumn
                                (dataReader.GetName(i), dataReader.GetFieldType(i));
                            dt.Columns.Add(newColum);
                        }

                        // One value buffer is reused for all rows; LoadDataRow copies the values
                        // into a new row. Passing true marks each row Unchanged.
                        object[] columnValues = new object[dataReader.FieldCount];
                        while (dataReader.Read())
                        {
                            dataReader.GetValues(columnValues);
                            dt.LoadDataRow(columnValues, true);
                        }
                    }
                }

                return dt;
            }
            else
            {
                var conexion = conexionSucursal();
                conexion.Database.OpenConnection();
                DbCommand command = conexion.Database.GetDbConnection().CreateCommand();
                command.CommandText = instruccionSQL;
                DataTable dt = new DataTable();
                using (var dataReader = command.ExecuteReader())
                {
                    if (dataReader.FieldCount > 0)
                    {
                        for (int i = 0; i < dataReader.FieldCount; i++)
                        {
                            DataColumn newColum = new DataColumn
                                (dataReader.GetName(i), dataReader.GetFieldType(i));
                            dt.Columns.Add(newColum);
                        }

                        object[] columnValues = new object[dataReader.FieldCount];
                        while (dataReader.Read())
                        {
                            dataReader.GetValues(columnValues);
                            dt.LoadDataRow(columnValues, true);
                        }
                    }
                }

                return dt;
            }

        }
        /// <summary>
        /// Takes the last six characters of the previous id, adds one, and pads back to six digits.
        /// For example, "T1000041" gives "000041", then 42, then "00000042", then "000042", so the
        /// result is "T1000042". "999999" wraps to "000000". Non-digit text in those six characters
        /// makes Convert.ToInt32 throw.
        /// </summary>
        private static String calcularConsecutivo(String ultimoId, String idTerminal)
        {
            /*
             La idea es generar este ID +T+000001 (T que es la terminal + 000001 -999999 número consecutivo)
            */

            String nuevoIdConsecutivo = "000001";

            // With no previous id the sequence starts at "000001".
            if (ultimoId != "")
            {
                nuevoIdConsecutivo = "000000";
                ultimoId = clsHelpers.Right(ultimoId, 6);
                int consecutivo = System.Convert.ToInt32(ultimoId);
                consecutivo = consecutivo + 1;
                nuevoIdConsecutivo = nuevoIdConsecutivo + consecutivo.ToString();
                nuevoIdConsecutivo = clsHelpers.Right(nuevoIdConsecutivo, 6);
            }

            return idTerminal + nuevoIdConsecutivo;
        }

        /// <summary>
        /// Twelve-digit form advancing by cantidadAumento. For example, "000000000041" with step 5
        /// gives "000000000046". An empty previous id starts from zero, so step 1 gives
        /// "000000000001". Values above Int32.MaxValue in the last twelve characters make
        /// Convert.ToInt32 throw.
        /// </summary>
        public String calcularConsecutivo(String ultimoId, String idTerminal, int cantidadAumento)
        {
            /*
             La idea es generar este ID +T+000001 (T que es la terminal + 000001 -999999 número consecutivo)
            */
            String consecutivo = "000000000000";
            if (ultimoId == "")
                ultimoId = "000000000000";
            ultimoId = clsHelpers.Right(ultimoId, 12);

            int nuevoConsecutivo = System.Convert.ToInt32(ultimoId);
            nuevoConsecutivo = nuevoConsecutivo + cantidadAumento;

            consecutivo = consecutivo + nuevoConsecutivo.ToString();
            consecutivo = clsHelpers.Right(consecutivo, 12);
            consecutivo = idTerminal + consecutivo;
            return consecutivo;
        }
        /// <summary>
        /// Decrements a six-digit counter. The whole input is converted, not just its right-hand
        /// part, so it must be purely numeric. For example, "000042" gives 41, then "00000041",
        /// then "000041". An empty input returns "000000".
        /// </summary>
        public String calcularConsecutivoInverso(String ultimoId)
        {
            /*
             El Número se decrementa
            */
            String nuevoIdConsecutivo = "000000";

            if (ultimoId != "")
            {
                int consecutivo = System.Convert.ToInt32(ultimoId);
                consecutivo = consecutivo - 1;
                nuevoIdConsecutivo = nuevoIdConsecutivo + consecutivo.ToString();
                nuevoIdConsecutivo = clsHelpers.Right(nuevoIdConsecutivo, 6);
            }

            return nuevoIdConsecutivo;
        }

        /// <summary>
        /// With registrosNuevos, selects rows created after their last synchronization. Otherwise
        /// it selects rows created before that synchronization and modified or updated after
        /// creation and after synchronization. soloModificados narrows this to FechaModificacion
        /// alone. Every variant skips rows with Estatus -1 and returns at most 10000 rows per call.
        /// </summary>
        private static String instruccionSQLRegistrosNuevos(String nombreTabla, bool registrosNuevos, bool soloModificados = false)
        {
            string instruccionSQL = String.Format("SELECT * FROM Tabla.{0} WHERE FechaCreacion > FechaSincronizacion AND Estatus NOT LIKE -1 ORDER BY FechaCreacion LIMIT 10000", nombreTabla);
            if (!registrosNuevos)
            {
                instruccionSQL = String.Format("SELECT * FROM Tabla.{0} WHERE (FechaCreacion < FechaModificacion OR FechaCreacion < FechaActualizacion) AND (FechaModificacion > FechaSincronizacion OR FechaActualizacion > FechaSincronizacion) AND (FechaCreacion < FechaSincronizacion) AND Estatus NOT LIKE -1 ORDER BY FechaActualizacion LIMIT 10000", nombreTabla);
                if (soloModificados)//Solo para soporteCampo de cuentas
                    instruccionSQL = String.Format("SELECT * FROM Tabla.{0} WHERE (FechaCreacion < FechaModificacion) AND (FechaModificacion > FechaSincronizacion) AND (FechaCreacion < FechaSincronizacion) AND Estatus NOT LIKE -1 ORDER BY FechaActualizacion LIMIT 10000", nombreTabla);
            }

            // These three tables are read without a branch prefix, so the placeholder is removed
            // here instead of being expanded later.
            if (nombreTabla == "permisos" || nombreTabla == "sucursales" || nombreTabla == "terminales")
                instruccionSQL = instruccionSQL.Replace("Tabla.", "");

            return instruccionSQL;
        }

        #endregion
    }
}
