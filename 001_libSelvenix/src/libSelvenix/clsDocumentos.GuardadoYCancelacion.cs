/*
 * Moves business documents between local storage, a remote API and the database, and keeps their
 * sync stamps, folios and validation stage up to date. The upload methods read pending local rows,
 * stamp them, send them with clsClienteApi and then write them back locally through
 * guardarDocumentos. guardarDocumentos and consultarDocumento both turn the table name into a
 * table-specific type by round-tripping through JSON, so efDocumento is the shared currency
 * between them. Cancellation, validation-stage steps, a serial-port scale reader and create, edit
 * and upload operations for the CFDI part of a document share the connection and session held by
 * the class.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using System.IO.Ports;
using System.Threading;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;

namespace libSelvenix
{
    public partial class clsDocumentos<T> : clsHelpersDatos_Interfaz<T> where T : class
    {
        /// <summary>
        /// Works in two passes over the local table "documento" + NombreTabla: first the rows from
        /// consultar(..., true), reported as new, then those from consultar(..., false), reported
        /// as modified. Each pass stamps the rows, sends them to the API and saves them back
        /// locally through the edit path (registrosNuevos false). Only the first pass assigns
        /// folios. progreso may be null, and nothing is reported for an empty pass. The method
        /// returns true whenever it does not throw.
        /// </summary>
        public bool subir (efDocumento dato, string token, List<string> urlsAPI, enumDocumento enumDocumento, string prefijoDocumento, IProgress<string> progreso = null) {
            var ad = new clsAD<efDocumento>(this.conexionAleatoria.Usuario, this.sesion, true);
            var api = new clsClienteApi<efDocumento>(urlsAPI);

            //Subir
            var lista = ad.consultar("documento" + dato.NombreTabla, true);

            //primero consulta consecutivo si es requisicion, compra, rechazo, cotizacion, ventas, devoluciones, inventarios, entradasalida

            string folioActual = "";
            // Purchase and sales invoices keep their folio. Every other type asks the API for a
            // starting folio, passing the number of rows whose Folio still equals their Id, which
            // marks a row without a real folio yet. With an empty list no API call is made and
            // folioActual stays empty.
            if (enumDocumento != enumDocumento.facturacompra && enumDocumento != enumDocumento.facturaventa) {
                var listaFolios = new List<string>();
                if (lista.Count > 0) {
                    foreach (var d in lista) {
                        if (d.Id == d.Folio)
                            listaFolios.Add(d.Folio);
                    }

                    var folioApi = api.descargarFolioDocumento(token, enumDocumento, prefijoDocumento, listaFolios.Count);
                    // Strips double quotes so that a value returned as a quoted string can be used
                    // as a bare folio.
                    folioApi = folioApi.Replace("\"", "");
                    folioActual = folioApi;
                }
            }

            foreach (var d in lista) {
                if (enumDocumento != enumDocumento.facturacompra && enumDocumento != enumDocumento.facturaventa) {
                    if (d.Id == d.Folio) {
                        // Each call starts from the folio produced for the previous placeholder
                        // row. With two such rows, the first is derived from the API's folio and
                        // the second from the first row's result, so they receive distinct
                        // consecutive values in list order.
                        folioActual = ad.calcularConsecutivo(folioActual, prefijoDocumento, 1);
                        d.Folio = folioActual;
                    }
                }

                // A new row gets one instant for creation, modification and update, so the next
                // modified pass sees FechaModificacion equal to FechaActualizacion.
                d.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaModificacion = d.FechaCreacion;
                d.FechaActualizacion = d.FechaCreacion;
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            // The API send comes before the local save. If enviarDatos throws, the local rows keep
            // their old stamps and folios and are picked up again on the next run.
            api.enviarDatos(token, lista, "documento", true);
            this.guardarDocumentos(lista, dato.NombreTabla, false);
            if (lista.Count > 0 && progreso != null) progreso.Report(string.Format("Subieron {0} {1} nuevos", lista.Count, dato.NombreTabla));

            //Actualizar
            lista = ad.consultar("documento" + dato.NombreTabla, false);
            foreach (var d in lista) {
                if (d.FechaModificacion > d.FechaActualizacion) d.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                if (d.FechaActualizacion > d.FechaModificacion) d.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            api.enviarDatos(token, lista, "documento");
            this.guardarDocumentos(lista, dato.NombreTabla, false);
            if (lista.Count > 0 && progreso != null) progreso.Report(string.Format("Subieron {0} {1} modificados", lista.Count, dato.NombreTabla));

            return true;
        }

        /// <summary>
        /// New rows go to subirDocumentoPrueba one document at a time, each with its own desglose
        /// rows. Modified rows are sent together in one batch, as in subir. This variant assigns no
        /// folios, and its sync stamp uses clsHelpers.DateNow() without the session time zone.
        /// </summary>
        public bool subirIndividual(efDocumento dato, string token, List<string> urlsAPI) {
            var ad = new clsAD<efDocumento>(this.conexionAleatoria.Usuario, this.sesion, true);
            var api = new clsClienteApi<efDocumento>(urlsAPI);

            //Subir
            var lista = ad.consultar("documento" + dato.NombreTabla, true);
            foreach (var d in lista) {
                var listaDesglose = new List<efDesglose>();
                // The Id is passed through textoSql so that a single quote inside it doubles up
                // and does not end the literal.
                var whereD = string.Format("IdDocumento = '{0}'", textoSql(d.Id));
                var clsD = new clsDocumentos<efDesglose>(this.conexionesEncriptadas, this.sesion);
                // Desglose rows come from the table "Desglose" + the document's own NombreTabla,
                // filtered by IdDocumento and ordered by FechaCreacion.
                listaDesglose = clsD.consultar("Desglose" + d.NombreTabla, whereD, "FechaCreacion");

                var listaTemp = new List<efDocumento>();
                listaTemp.Add(d);

                subirDocumentoPrueba(listaTemp, listaDesglose, token, urlsAPI);
            }

            //Actualizar
            lista = ad.consultar("documento" + dato.NombreTabla, false);
            foreach (var d in lista) {
                d.FechaSincronizacion = clsHelpers.DateNow();
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            api.enviarDatos(token, lista, "documento");
            this.guardarDocumentos(lista, dato.NombreTabla, false);

            return true;
        }

        /// <summary>
        /// Marks both halves of the document active (Estatus 1) before saving them. A null half is
        /// skipped, so a model holding only the CFDI part is still saved.
        /// </summary>
        public void guardarDocumento (modDocumento datos) {
            if (datos.documento != null) {
                datos.documento.Estatus = 1;
                this.editar(datos.documento);
            }

            if (datos.documentocfdi != null) {
                datos.documentocfdi.Estatus = 1;
                this.editar(datos.documentocfdi);
            }
        }

        /// <summary>
        /// Dispatches on nombreTabla. The list is serialized once and deserialized into the table's
        /// own entity type, so fields carry over by matching JSON names. In every branch
        /// actualizarRegistros wins over registrosNuevos, and when neither is set ad.editar runs
        /// with false. An empty list still runs the chosen call with no rows.
        /// </summary>
        public void guardarDocumentos (List<efDocumento> datos, string nombreTabla, bool registrosNuevos, bool actualizarRegistros = false) {
            var strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(datos);
            if (nombreTabla == "requisicion") {
                var ad = new clsAD<efDocumentoRequisicion>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoRequisicion>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);

            } else if (nombreTabla == "compra") {
                var ad = new clsAD<efDocumentoCompra>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCompra>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else if (nombreTabla == "facturacompra") {
                var ad = new clsAD<efDocumentoFacturaCompra>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoFacturaCompra>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);

                // Only after new purchase or sales invoices are inserted does asignarIdFactura run
                // on the inserted rows; updates and edits skip it.
                if (registrosNuevos)
                    this.asignarIdFactura(lista);
            } else if (nombreTabla == "rechazo") {
                var ad = new clsAD<efDocumentoRechazo>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoRechazo>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else if (nombreTabla == "cotizacion") {
                var ad = new clsAD<efDocumentoCotizacion>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCotizacion>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else if (nombreTabla == "venta") {
                var ad = new clsAD<efDocumentoVenta>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoVenta>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else if (nombreTabla == "facturaventa") {
                var ad = new clsAD<efDocumentoFacturaVenta>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoFacturaVenta>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);

                if (registrosNuevos)
                    this.asignarIdFactura(lista);
            } else if (nombreTabla == "devolucion") {
                var ad = new clsAD<efDocumentoDevolucion>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoDevolucion>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else if (nombreTabla == "inventario") {
                var ad = new clsAD<efDocumentoInventario>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoInventario>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else if (nombreTabla == "solicitudentrada") {
                var ad = new clsAD<efDocumentoSolicitudEntrada>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoSolicitudEntrada>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else if (nombreTabla == "entrada") {
                var ad = new clsAD<efDocumentoEntrada>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoEntrada>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else if (nombreTabla == "solicitudsalida") {
                var ad = new clsAD<efDocumentoSolicitudSalida>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoSolicitudSalida>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else if (nombreTabla == "salida") {
                var ad = new clsAD<efDocumentoSalida>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoSalida>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else if (nombreTabla == "pago") {
                var ad = new clsAD<efDocumentoPago>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoPago>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else if (nombreTabla == "cobro") {
                var ad = new clsAD<efDocumentoCobro>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCobro>>(strDatos);

                if (actualizarRegistros)
                    ad.actualizar(lista);
                else if (registrosNuevos)
                    ad.agregar(lista);
                else
                    ad.editar(lista, false);
            } else {
                // An unknown table name throws before anything is written. The comparisons are
                // exact and case-sensitive.
                throw new Exception("Nombre de TABLA invalido: documento" + nombreTabla);
            }
        }

        /// <summary>
        /// Each part of a model is saved only when present: document, CFDI, desgloses and details.
        /// Desgloses go through guardarDesglosesWeb, which is given registrosNuevos but not
        /// actualizarRegistros. Details use the NombreTabla of their first entry for the whole
        /// list.
        /// </summary>
        public void guardarDocumentosWeb (List<modDocumento> datos, bool registrosNuevos, bool actualizarRegistros = false) {
            foreach (var d in datos) {
                if (d.documento != null)
                    this.guardarDocumentos(d.documento, registrosNuevos, actualizarRegistros);

                if (d.documentocfdi != null)
                    this.guardarDocumentosCfdi(d.documentocfdi, registrosNuevos, actualizarRegistros);

                if (d.desgloses != null)
                    if (d.desgloses.Count > 0)
                        this.guardarDesglosesWeb(d.desgloses, registrosNuevos);

                if (d.detalles != null)
                    if (d.detalles.Count > 0)
                        this.guardarDetalles(d.detalles, d.detalles[0].NombreTabla, registrosNuevos, actualizarRegistros);
            }
        }

        /// <summary>
        /// Wraps one document in a list so that it can take the table-dispatching overload, using
        /// the document's own NombreTabla.
        /// </summary>
        void guardarDocumentos (efDocumento dato, bool registrosNuevos = false, bool actualizarRegistros = false) {
            var nombreTabla = dato.NombreTabla;
            var datos = new List<efDocumento>();
            datos.Add(dato);

            this.guardarDocumentos(datos, nombreTabla, registrosNuevos, actualizarRegistros);
        }
        /// <summary>
        /// Same walk as guardarDocumentosWeb, except that desgloses go through guardarDesgloses.
        /// That call takes the first desglose's NombreTabla as the table for all of them and also
        /// passes actualizarRegistros.
        /// </summary>
        void guardarDocumentos (List<modDocumento> datos, bool registrosNuevos, bool actualizarRegistros = false) {
            foreach (var d in datos) {
                if (d.documento != null)
                    this.guardarDocumentos(d.documento, registrosNuevos, actualizarRegistros);

                if (d.documentocfdi != null)
                    this.guardarDocumentosCfdi(d.documentocfdi, registrosNuevos, actualizarRegistros);

                if (d.desgloses != null)
                    if (d.desgloses.Count > 0)
                        this.guardarDesgloses(d.desgloses, d.desgloses[0].NombreTabla, registrosNuevos, actualizarRegistros);

                if (d.detalles != null)
                    if (d.detalles.Count > 0)
                        this.guardarDetalles(d.detalles, d.detalles[0].NombreTabla, registrosNuevos, actualizarRegistros);
            }
        }
        /// <summary>
        /// Builds a key-only document from the id and the enum member's name, which doubles as the
        /// table name.
        /// </summary>
        efDocumento consultarDocumento (string id, enumDocumento nombreDocumento) {
            var dato = new efDocumento();
            dato.Id = id;
            dato.NombreTabla = nombreDocumento.ToString();

            return this.consultarDocumento(dato);
        }

        /// <summary>
        /// Only an empty Id is rejected here; a null Id passes the check. The typed result is
        /// serialized and read back as efDocumento with null values ignored, so table-specific
        /// fields the base type lacks are dropped.
        /// </summary>
        efDocumento consultarDocumento (efDocumento dato) {
            if (dato.Id == "") throw new Exception("No indicaste Id para consultar");

            var strDatos = String.Empty;
            var nombreTabla = dato.NombreTabla;
            if (nombreTabla == "requisicion") {
                var ad = new clsAD<efDocumentoRequisicion>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "compra") {
                var ad = new clsAD<efDocumentoCompra>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "facturacompra") {
                var ad = new clsAD<efDocumentoFacturaCompra>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "rechazo") {
                var ad = new clsAD<efDocumentoRechazo>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "cotizacion") {
                var ad = new clsAD<efDocumentoCotizacion>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "venta") {
                var ad = new clsAD<efDocumentoVenta>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "facturaventa") {
                var ad = new clsAD<efDocumentoFacturaVenta>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "devolucion") {
                var ad = new clsAD<efDocumentoDevolucion>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "inventario") {
                var ad = new clsAD<efDocumentoInventario>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "solicitudentrada") {
                var ad = new clsAD<efDocumentoSolicitudEntrada>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "entrada") {
                var ad = new clsAD<efDocumentoEntrada>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "solicitudsalida") {
                var ad = new clsAD<efDocumentoSolicitudSalida>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "salida") {
                var ad = new clsAD<efDocumentoSalida>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "pago") {
                var ad = new clsAD<efDocumentoPago>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else if (nombreTabla == "cobro") {
                var ad = new clsAD<efDocumentoCobro>(this.conexionAleatoria.Usuario, this.sesion, true);
                var lista = ad.consultar(dato.Id);
                strDatos = Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            } else {
                throw new Exception("Nombre de TABLA invalido: documento" + dato.NombreTabla);
            }

            return Newtonsoft.Json.JsonConvert.DeserializeObject<efDocumento>(strDatos, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore });
        }

        /// <summary>
        /// Sales invoices and returns are handled by SQL. First, any row pointing to this document
        /// through idFactura is unlinked. A sales invoice uses table Tabla.documentoventa; a return
        /// leaves nombreVenta empty and uses Tabla.documento. Every other type is soft-deleted
        /// through eliminar, and stock is then adjusted from the model's desgloses.
        /// </summary>
        public void cancelarDocumento (modDocumento documento, enumDocumento nombreDocumento) {
            if (nombreDocumento.ToString() == "facturaventa" || nombreDocumento.ToString() == "devolucion") {
                var nombreVenta = "";
                if (nombreDocumento.ToString() == "facturaventa")
                    nombreVenta = enumDocumento.venta.ToString();

                //es CFDI
                if (nombreDocumento.ToString() == "facturaventa" || nombreDocumento.ToString() == "devolucion") {
                    var s = string.Format("UPDATE Tabla.documento{0} SET idFactura='' WHERE idFactura='{1}'", nombreVenta, textoSql(documento.documento.Id));
                    this.escribir(s);

                    // This path needs documento.documentocfdi to be non-null. The document is
                    // removed only while it has no Uuid (null or empty). With a Uuid, only the
                    // idFactura unlinking above takes effect.
                    if (documento.documentocfdi.Uuid == "" || documento.documentocfdi.Uuid == null) {
                        // The table name is checked against the enumDocumento member names before
                        // it is put into the DELETE statements. The same name is used for the
                        // document, desglose and CFDI tables.
                        var nombreTabla = nombreTablaSql(documento.documento.NombreTabla);

                        s = string.Format("DELETE FROM Tabla.documento{0} WHERE id='{1}'", nombreTabla, textoSql(documento.documento.Id));
                        this.escribir(s);

                        s = string.Format("DELETE FROM Tabla.desglose{0} WHERE idDocumento='{1}'", nombreTabla, textoSql(documento.documento.Id));
                        this.escribir(s);

                        s = string.Format("DELETE FROM Tabla.documentocfdi{0} WHERE id='{1}'", nombreTabla, textoSql(documento.documento.Id));
                        this.escribir(s);
                    }
                }
            } else {
                var resultEliminar = this.eliminar(documento.documento);
                this.actualizarExistenciasCancelacionWeb(documento.desgloses);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// a'b becomes a''b. A null value is returned as null.
        /// </summary>
        static string textoSql (string valor) {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Throws for null or for any string that is not exactly the name of an enumDocumento
        /// member. Enum.IsDefined with a string is case-sensitive.
        /// </summary>
        static string nombreTablaSql (string nombreTabla) {
            if (nombreTabla == null || !Enum.IsDefined(typeof(enumDocumento), nombreTabla))
                throw new Exception("Nombre de TABLA invalido: documento" + nombreTabla);
            return nombreTabla;
        }

        public string facturarDocumentos (List<string> idsDocumentos) {
            var respuesta = "";

            return respuesta;
        }

        /// <summary>
        /// Reloads the stored document, asks consultarValidacion for the stage after the current
        /// NombreValidacion, and saves it active with that stage.
        /// </summary>
        public void avanzarValidacionDocumento (string idDocumento, enumDocumento nombreDocumento) {
            var d = new efDocumento { Id = idDocumento, NombreTabla = nombreDocumento.ToString() };
            d = this.consultar(d);

            var nombreValidacion = this.consultarValidacion(nombreDocumento, enumPosicionValidacion.Siguiente, d.NombreValidacion);
            d.NombreValidacion = nombreValidacion;
            d.Estatus = 1;
            this.editar(d);
        }

        /// <summary>
        /// The validated quantities are updated before the document is reloaded, so the reload sees
        /// their result. The document then jumps straight to the last validation stage instead of
        /// stepping forward.
        /// </summary>
        public void terminarValidacionDocumento (string idDocumento, enumDocumento nombreDocumento) {
            this.actualizarCantidadesValidadas(idDocumento, nombreDocumento);

            var d = new efDocumento { Id = idDocumento, NombreTabla = nombreDocumento.ToString() };
            d = this.consultar(d);

            var nombreValidacion = this.consultarValidacion(nombreDocumento, enumPosicionValidacion.Ultima, "");
            d.NombreValidacion = nombreValidacion;
            d.Estatus = 1;
            this.editar(d);
        }

        /// <summary>
        /// Returns the scale reading as text, or an empty string when the port cannot be opened.
        /// The port name comes from the configuration key "ConfiguracionPuertoBascula" plus the
        /// terminal id, and the line runs at 9600 baud. Any exception during the exchange is
        /// swallowed and leaves whatever text had been read so far.
        /// </summary>
        public string obtenerPeso () {
            var s = string.Empty;
            var puerto1 = new SerialPort();
            // A missing or invalid port name makes Open (or the PortName setter) throw. The catch
            // turns that into an empty result instead of an exception.
            try {
                puerto1.PortName = this.consultarConfiguracion("ConfiguracionPuertoBascula" + this.sesion.IdTerminal, "", false);
                puerto1.BaudRate = 9600;
                puerto1.Open();
            } catch {
                return s;
            }

            if (puerto1.IsOpen) {
                try {
                    // Sends a single request byte and waits 600 ms for the reply to build up in
                    // the input buffer.
                    byte[] writeBuffer = { 0x50 };
                    puerto1.Write(writeBuffer, 0, writeBuffer.Length);

                    Thread.Sleep(600);
                    s = puerto1.ReadExisting();

                    // The reply counts as complete once it holds '=' or 'k' and no '?'. Otherwise
                    // the code waits 400 ms and reads again, up to two times. Each ReadExisting
                    // replaces s with only the newly buffered text; it does not append to it.
                    if (!(s.Contains("=") || s.Contains("k")) || s.Contains("?")) {
                        Thread.Sleep(400);
                        s = puerto1.ReadExisting();
                    }

                    if (!(s.Contains("=") || s.Contains("k")) || s.Contains("?")) {
                        Thread.Sleep(400);
                        s = puerto1.ReadExisting();
                    }

                    puerto1.Close();
                    // Trace: for a reply "=+12.5kg\r", removing "kg" gives "=+12.5\r", and the '+'
                    // branch gives "=12.5". Splitting on '=' gives "" and "12.5". The empty piece
                    // fails to parse, so the method returns "12.5".
                    s = s.Replace("kg", "");

                    // The carriage return is removed only when a '+' is present. In other replies
                    // it stays in the piece, which double.TryParse still accepts after Trim.
                    if (s.Contains("+")) {
                        s = s.Replace("+", "");
                        s = s.Replace("\r", "");
                    }

                    var sArray = s.Split('=');
                    double doble;

                    // Returns the first '='-separated piece that parses as a number under the
                    // current culture, untrimmed. If none parses, s keeps the whole cleaned reply.
                    for (int i = 0; i < sArray.Length; i++) {
                        if (double.TryParse(sArray[i].Trim(), out doble)) {
                            s = sArray[i];
                            break;
                        }
                    }
                } catch { }
            }
            return s;
        }

        #region clsDocumentoCfdi
        public efDocumentoCfdi consultar (efDocumentoCfdi dato) {
            return this.consultarDocumentoCfdi(dato);
        }
        /// <summary>
        /// A new CFDI record takes the next consecutive from "documentocfdi" + NombreTabla when its
        /// Id is empty. The creation user and terminal are filled from the session only when they
        /// are empty strings, not when they are null. It is then saved through the new-record path.
        /// </summary>
        public string agregar (efDocumentoCfdi dato) {
            this.verificaciones(dato);

            if (dato.Id == "") dato.Id = this.helper.consultarConsecutivo("documentocfdi" + dato.NombreTabla);

            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = this.sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = this.sesion.IdTerminal;

            this.guardarDocumentosCfdi(dato, true);
            return dato.Id;
        }
        /// <summary>
        /// Stamps the session user and clsHelpers.DateNow() without the session time zone, then
        /// saves through the edit path.
        /// </summary>
        public bool editar (efDocumentoCfdi dato) {
            this.verificaciones(dato);

            dato.UsuarioModificacion = this.sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            this.guardarDocumentosCfdi(dato, false);
            return true;
        }
        /// <summary>
        /// Deletion is a soft one: Estatus 0 plus a modification stamp, saved as an edit, so the
        /// row stays in the table.
        /// </summary>
        public bool eliminar (efDocumentoCfdi dato) {
            dato.Estatus = 0;
            dato.UsuarioModificacion = this.sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            this.guardarDocumentosCfdi(dato, false);

            return true;
        }
        /// <summary>
        /// Follows the same new-then-modified sequence as subir for documents, against the
        /// "documentocfdi" tables, but assigns no folios.
        /// </summary>
        public bool subir (efDocumentoCfdi dato, string token, List<string> urlsAPI, IProgress<string> progreso = null) {
            var ad = new clsAD<efDocumentoCfdi>(this.conexionAleatoria.Usuario, this.sesion, true);
            var api = new clsClienteApi<efDocumentoCfdi>(urlsAPI);

            //Subir
            var lista = ad.consultar("documentocfdi" + dato.NombreTabla, true);
            foreach (var d in lista) {
                d.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaModificacion = d.FechaCreacion;
                d.FechaActualizacion = d.FechaCreacion;
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            api.enviarDatos(token, lista, "documentocfdi", true);
            this.guardarDocumentosCfdi(lista, dato.NombreTabla, false);
            if (lista.Count > 0 && progreso != null) progreso.Report(string.Format("Subieron {0} {1} nuevos", lista.Count, dato.NombreTabla));

            //Actualizar
            lista = ad.consultar("documentocfdi" + dato.NombreTabla, false);
            foreach (var d in lista) {
                // As in subir, only the later of the two dates moves to now, and equal dates are
                // left alone.
                if (d.FechaModificacion > d.FechaActualizacion) d.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                if (d.FechaActualizacion > d.FechaModificacion) d.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                d.UsuarioSincronizacion = sesion.Usuario;
            }

            api.enviarDatos(token, lista, "documentocfdi");
            this.guardarDocumentosCfdi(lista, dato.NombreTabla, false);
            if (lista.Count > 0 && progreso != null) progreso.Report(string.Format("Subieron {0} {1} modificados", lista.Count, dato.NombreTabla));

            return true;
        }
        #endregion
    }
}
