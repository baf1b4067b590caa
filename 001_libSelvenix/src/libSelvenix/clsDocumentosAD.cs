/*
 * Saves and reads CFDI records by matching a table-name string to a concrete record type. It also
 * manages a document's line items (desgloses), builds new lines from catalogue articles and copies
 * customer or supplier data onto documents. A line usually starts in articuloSeleccionado, passes
 * through verificarDesglose or verificarDesgloses, which either merge it into an existing line or
 * insert it, and is written by agregar. Each time agregar, editar or eliminar saves a line, it
 * asks helper.calcularImportes to work on the parent document, re-reads that document and stores
 * the text of its Total in TotalLetra. Every data access builds a new clsAD from
 * conexionAleatoria.Usuario and sesion, and sesion also supplies the user, terminal and time zone
 * stamps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace libSelvenix
{
    public partial class clsDocumentos<T> : clsHelpersDatos_Interfaz<T> where T : class
    {
        /// <summary>
        /// Guarda los datos para una tabla local general, acepta lista de datos
        /// </summary>
        /// <param name="datos">Datos que se almacenarán</param>
        /// <param name="nombreTabla">Corresponde al nombre de la tabla en SQL sin espacios o guines</param>
        /// <param name="registrosNuevos">True si en caso de detectar que el registro ya existe, lo sobreescriba si es false le cambia el Id para guardarlo como un registro nuevo</param>
        [SuppressMessage("Style", "IDE0059:No se puede guardar el valor inicial", Justification = ".")]
        public void guardarDocumentosCfdi(List<efDocumentoCfdi> datos, string nombreTabla, bool registrosNuevos, bool actualizarRegistros = false)
        {
            // The whole list is serialized once so that each branch can deserialize it as its own
            // derived type. This JSON round trip turns the base efDocumentoCfdi list into, for
            // example, a List<efDocumentoCfdiPago>. Values that match no property of the target
            // type are dropped.
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(datos);
            // The comparison is exact and case-sensitive, so "FacturaCompra" does not match here
            // and ends in the exception at the bottom.
            if (nombreTabla == "facturacompra")
            {
                // Each branch builds its own clsAD for its record type, using the same connection
                // text and session as the rest of the class.
                var db = new clsAD<efDocumentoCfdiFacturaCompra>(conexionAleatoria.Usuario, sesion, false);
                var dato = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCfdiFacturaCompra>>(json);
                // The flags are checked in a fixed order: actualizarRegistros wins over
                // registrosNuevos, and editar(dato, false) runs only when both are false. For
                // example, passing true for both calls actualizar, not agregar.
                if (actualizarRegistros) db.actualizar(dato);
                else if (registrosNuevos) db.agregar(dato);
                else db.editar(dato, false);
            }
            else if (nombreTabla == "rechazo")
            {
                var db = new clsAD<efDocumentoCfdiRechazo>(conexionAleatoria.Usuario, sesion, false);
                var dato = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCfdiRechazo>>(json);
                if (actualizarRegistros) db.actualizar(dato);
                else if (registrosNuevos) db.agregar(dato);
                else db.editar(dato, false);
            }
            else if (nombreTabla == "facturaventa")
            {
                var db = new clsAD<efDocumentoCfdiFacturaVenta>(conexionAleatoria.Usuario, sesion, false);
                var dato = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCfdiFacturaVenta>>(json);
                if (actualizarRegistros) db.actualizar(dato);
                else if (registrosNuevos) db.agregar(dato);
                else db.editar(dato, false);
            }
            else if (nombreTabla == "devolucion")
            {
                var db = new clsAD<efDocumentoCfdiDevolucion>(conexionAleatoria.Usuario, sesion, false);
                var dato = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCfdiDevolucion>>(json);
                if (actualizarRegistros) db.actualizar(dato);
                else if (registrosNuevos) db.agregar(dato);
                else db.editar(dato, false);
            }
            else if (nombreTabla == "entrada")
            {
                var db = new clsAD<efDocumentoCfdiEntrada>(conexionAleatoria.Usuario, sesion, false);
                var dato = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCfdiEntrada>>(json);
                if (actualizarRegistros) db.actualizar(dato);
                else if (registrosNuevos) db.agregar(dato);
                else db.editar(dato, false);
            }
            else if (nombreTabla == "salida")
            {
                var db = new clsAD<efDocumentoCfdiSalida>(conexionAleatoria.Usuario, sesion, false);
                var dato = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCfdiSalida>>(json);
                if (actualizarRegistros) db.actualizar(dato);
                else if (registrosNuevos) db.agregar(dato);
                else db.editar(dato, false);
            }
            else if (nombreTabla == "pago")
            {
                var db = new clsAD<efDocumentoCfdiPago>(conexionAleatoria.Usuario, sesion, false);
                var dato = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCfdiPago>>(json);
                if (actualizarRegistros) db.actualizar(dato);
                else if (registrosNuevos) db.agregar(dato);
                else db.editar(dato, false);
            }
            else if (nombreTabla == "cobro")
            {
                var db = new clsAD<efDocumentoCfdiCobro>(conexionAleatoria.Usuario, sesion, false);
                var dato = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCfdiCobro>>(json);
                if (actualizarRegistros) db.actualizar(dato);
                else if (registrosNuevos) db.agregar(dato);
                else db.editar(dato, false);
            }
            else
            {
                // The name is appended straight after the prefix with no separator. An unknown
                // "venta" therefore reports "documentocfdiventa".
                throw new Exception("Nombre de TABLA invalido : documentocfdi" + nombreTabla);
            }
        }

        /// <summary>
        /// Guarda unicamente el ultimo registro registrado en cfditimbrado
        /// </summary>
        /// <param name="dato">Datos que se almacenarán</param>
        public void guardarDocumentosCfdi(efDocumentoCfdi dato, bool registrosNuevos, bool actualizarRegistros = false)
        {
            // The target table comes from the record itself, so its NombreTabla must be one of the
            // eight names the list overload accepts, or the call throws.
            string nombreTabla = dato.NombreTabla;
            List<efDocumentoCfdi> guardar = new List<efDocumentoCfdi>();
            guardar.Add(dato);
            // The single record is wrapped in a one-element list so that the type routing and flag
            // handling exist in one place only.
            guardarDocumentosCfdi(guardar, nombreTabla, registrosNuevos, actualizarRegistros);
        }

        /// <summary>
        /// The enum member's name is used as the table text. Lookups only succeed when that name
        /// spells exactly one of the lowercase names checked below.
        /// </summary>
        private efDocumentoCfdi consultarDocumentoCfdi(string id, enumDocumento nombreDocumento)
        {
            efDocumentoCfdi consultar = new efDocumentoCfdi();
            consultar.Id = id;
            consultar.NombreTabla = nombreDocumento.ToString();
            return consultarDocumentoCfdi(consultar);
        }

        private efDocumentoCfdi consultarDocumentoCfdi(efDocumentoCfdi dato)
        {
            // Only the empty string is rejected here; a null Id goes on to the lookup.
            if (dato.Id == "") throw new Exception("No indicaste Id para consultar");
            string json = "";
            string nombreDocumento = dato.NombreTabla;
            // Six table names are recognised here. Any other name returns null at the final else
            // without querying anything.
            if (nombreDocumento == "facturacompra")
            {
                var db = new clsAD<efDocumentoCfdiFacturaCompra>(conexionAleatoria.Usuario, sesion, false);
                var resultado = db.consultar(dato.Id);
                // The typed result is serialized and then read back below as the base
                // efDocumentoCfdi, so the caller always gets the base type. A null result
                // serializes to "null", which Newtonsoft reads back as null.
                json = Newtonsoft.Json.JsonConvert.SerializeObject(resultado);
            }
            else if (nombreDocumento == "rechazo")
            {
                var db = new clsAD<efDocumentoCfdiRechazo>(conexionAleatoria.Usuario, sesion, false);
                var resultado = db.consultar(dato.Id);
                json = Newtonsoft.Json.JsonConvert.SerializeObject(resultado);
            }
            else if (nombreDocumento == "facturaventa")
            {
                var db = new clsAD<efDocumentoCfdiFacturaVenta>(conexionAleatoria.Usuario, sesion, false);
                var resultado = db.consultar(dato.Id);
                json = Newtonsoft.Json.JsonConvert.SerializeObject(resultado);
            }
            else if (nombreDocumento == "devolucion")
            {
                var db = new clsAD<efDocumentoCfdiDevolucion>(conexionAleatoria.Usuario, sesion, false);
                var resultado = db.consultar(dato.Id);
                json = Newtonsoft.Json.JsonConvert.SerializeObject(resultado);
            }
            else if (nombreDocumento == "pago")
            {
                var db = new clsAD<efDocumentoCfdiPago>(conexionAleatoria.Usuario, sesion, false);
                var resultado = db.consultar(dato.Id);
                json = Newtonsoft.Json.JsonConvert.SerializeObject(resultado);
            }
            else if (nombreDocumento == "cobro")
            {
                var db = new clsAD<efDocumentoCfdiCobro>(conexionAleatoria.Usuario, sesion, false);
                var resultado = db.consultar(dato.Id);
                json = Newtonsoft.Json.JsonConvert.SerializeObject(resultado);
            }
            else return null;
            return Newtonsoft.Json.JsonConvert.DeserializeObject<efDocumentoCfdi>(json);
        }

        #region Desgloses

        /// <summary>
        /// Builds a query object that carries only the Id and the enum's name as table, then
        /// delegates to consultarDesglose.
        /// </summary>
        public efDesglose consultarDesglose(string idDesglose, enumDocumento nombreDocumento)
        {
            efDesglose consulta = new efDesglose
            {
                Id = idDesglose,
                NombreTabla = nombreDocumento.ToString()
            };
            return consultarDesglose(consulta);
        }

        public efDesglose consultar(efDesglose dato) => consultarDesglose(dato); 

        /// <summary>
        /// The search runs in two passes. In the first pass each line is checked against Id,
        /// IdArticulo, CodigoArticulo and CodigoBarras in that order, and the first line with any
        /// exact match wins. Only if nothing matches exactly does the second pass look for the text
        /// inside Descripcion, ignoring case: for example, "cab" finds "Cable". Lines with Estatus
        /// 0 are searched as well. If nothing is found, the method throws instead of returning
        /// null.
        /// </summary>
        public efDesglose consultar(string busqueda, List<efDesglose> desgloses)
        {
            foreach (var desglose in desgloses)
            {
                if (desglose.Id == busqueda) return desglose;
                if (desglose.IdArticulo == busqueda) return desglose;
                if (desglose.CodigoArticulo == busqueda) return desglose;
                if (desglose.CodigoBarras == busqueda) return desglose;
            }
            foreach (var desglose in desgloses) if (desglose.Descripcion.Contains(busqueda, StringComparison.OrdinalIgnoreCase)) return desglose;
            throw new Exception("No se encontro coincidencia con la busqueda actual");
        }

        /// <summary>
        /// Returns the first line for the same article whose Estatus is not 0, or null if there is
        /// none. The other fields of busqueda are not compared.
        /// </summary>
        public efDesglose consultar(efDesglose busqueda, List<efDesglose> desgloses)
        {
            foreach (var desglose in desgloses)
            {
                if (desglose.IdArticulo == busqueda.IdArticulo && desglose.Estatus != 0) return desglose;
            }
            return null;
        }

        /// <summary>
        /// Recupera los ultimos registros guardados dependiente la consulta
        /// </summary>
        public IEnumerable<object> consultarUltimos(efDesglose dato, string idTerminal)
        {
            //consultar ultimos desgloses
            return consultarUltimosRegistrosGuardados("desglose", idTerminal);
        }

        /// <summary>
        /// Inserta multiples desglose de una sola vez
        /// </summary>
        /// <param name="desgloses"></param>
        /// <param name="datos"></param>
        public void insertarDesgloses(List<efDesglose> desgloses, modDocumento datos)
        {
            // Each incoming line is attached to the document, saved through agregar, added to the
            // in-memory list, and the document is re-read. The document is therefore refreshed
            // once per line.
            foreach (var desglose in desgloses)
            {
                // A document with an empty Id has not been stored yet. It is created here, and the
                // line takes the Id that agregar returns.
                if (datos.documento.Id == "") desglose.IdDocumento = agregar(datos.documento);
                if (datos.documento.Id != "") desglose.IdDocumento = datos.documento.Id;
                agregar(desglose);
                // The in-memory list is created on first use, so a document loaded without lines
                // can still receive them.
                if (datos.desgloses == null) datos.desgloses = new List<efDesglose>();
                datos.desgloses.Add(desglose);
                // The document is re-read after the line is saved, so that datos.documento holds
                // the totals that agregar just rewrote.
                datos.documento = consultar(datos.documento);
            }
        }

        /// <summary>
        /// Registra un producto en la BD y lo agrega a la lista en memoria de los desgloses
        /// </summary>
        /// <param name="articulo"></param>
        public void insertarDesglose(efDesglose dato, modDocumento datos)
        {
            // The document is created only when its Id is empty. Otherwise the line keeps the
            // IdDocumento it already carries, which articuloSeleccionado copies from documento.Id.
            if (datos.documento.Id == "") dato.IdDocumento = agregar(datos.documento);
            agregar(dato);
            if (datos.desgloses == null) datos.desgloses = new List<efDesglose>();
            datos.desgloses.Add(dato);
            datos.documento = consultar(datos.documento);
        }

        /// <summary>
        /// Comprueba existencia del articulo dentro del desglose
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="datos"></param>
        /// <returns></returns>
        public List<efDesglose> consultarDesgloses(efDesglose dato, List<efDesglose> datos)
        {
            // Returns every active line for the article, which can be more than one when the same
            // article was captured with different prices or descriptions.
            List<efDesglose> buscar = new List<efDesglose>();
            foreach (var desglose in datos)
            {
                if (desglose.IdArticulo == dato.IdArticulo && desglose.Estatus != 0)
                    buscar.Add(desglose);
            }
            return buscar;
        }

        /// <summary>
        /// Comprueba si el articulo seleccionado ya se encuentra dentro de los desglose, en ese caso modifica el existente en vez de agregarlo
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="datos"></param>
        public void verificarDesgloses(List<efDesglose> desgloses, modDocumento datos)
        {
            // Without an in-memory line list there is nothing to merge with, so the else branch
            // inserts every incoming line.
            if (datos.desgloses != null)
            {
                List<string> idsDesgloses = desgloses.Select(d => d.IdArticulo).ToList();
                // These are the existing active lines whose article appears in the incoming batch.
                // Only these are candidates for merging.
                List<efDesglose> desglosesExistentes = datos.desgloses.Where(d => idsDesgloses.Contains(d.IdArticulo) && d.Estatus != 0).ToList();
                // Incoming lines are paired with their article Id so that each existing line can
                // be matched back to an incoming line by article.
                List<(efDesglose Original, string IdArticulo)> desglosesNuevosTemp = desgloses.Where(d => idsDesgloses.Contains(d.IdArticulo) && d.Estatus != 0).Select(d => (d, d.IdArticulo)).ToList();
                // Each existing line is paired with the incoming line of the same article.
                for (int i = 0; i < desglosesExistentes.Count; i++)
                {
                    efDesglose desgloseRegistrado = desglosesExistentes[i];
                    // First returns the first incoming line for that article. It always finds one,
                    // because desglosesExistentes was filtered on the incoming articles.
                    efDesglose desglosePosiblementeExistente = desglosesNuevosTemp.First(d => d.IdArticulo == desgloseRegistrado.IdArticulo).Original;
                    // Lines are merged only when extended description, price and discount all
                    // match. Any difference means the incoming line is saved as a separate line.
                    if (desglosePosiblementeExistente.DescripcionExtensa != desgloseRegistrado.DescripcionExtensa || desglosePosiblementeExistente.PrecioCapturado != desgloseRegistrado.PrecioCapturado ||
                            desglosePosiblementeExistente.DescuentoCapturado != desgloseRegistrado.DescuentoCapturado)
                    {
                        insertarDesglose(desglosePosiblementeExistente, datos);
                    }
                    else
                    {
                        //No se detectaron diferencias con el existente, se suma la cantidad
                        desgloseRegistrado.CantidadCapturada += desglosePosiblementeExistente.CantidadCapturada;
                        // Inventory lines always end with quantity 0, which matches the rule in
                        // agregar. Example: an existing line with quantity 3 and an incoming line
                        // with quantity 2 and the same price give 5 on a sale, but 0 on an
                        // inventory document.
                        if (desgloseRegistrado.NombreTabla == enumDocumento.inventario.ToString()) desgloseRegistrado.CantidadCapturada = 0;
                        // Saving through editar also recalculates and rewrites the parent
                        // document.
                        editar(desgloseRegistrado);
                    }
                }
                List<string> idsDesglosesInsertar = desglosesExistentes.Select(d => d.IdArticulo).ToList();
                // Only incoming lines whose article had no active existing line are inserted here.
                // Lines for articles that did exist were already merged or inserted in the loop
                // above.
                var desglosesInsertar = desgloses.Where(des => !idsDesglosesInsertar.Distinct().Contains(des.IdArticulo)).ToList();
                insertarDesgloses(desglosesInsertar, datos);
            }
            else
            {
                insertarDesgloses(desgloses, datos);
            }
        }

        /// <summary>
        /// Comprueba si el articulo seleccionado ya se encuentra dentro de los desglose, en ese caso modifica el existente en vez de agregarlo
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="datos"></param>
        /// <returns></returns>
        public void verificarDesglose(efDesglose dato, modDocumento datos)
        {
            if (datos.desgloses != null)
            {
                // Candidates are the active lines for the same article. Each is checked in turn,
                // and the first one that matches in every compared field absorbs the new quantity.
                List<efDesglose> desglos = consultarDesgloses(dato, datos.desgloses);
                if (desglos.Count > 0)
                {
                    foreach (var d in desglos)
                    {
                        // The flag starts as true and any of the three mismatches below clears it.
                        // A line with the same price but a different discount is therefore not
                        // merged.
                        bool encontrado = true;
                        //lo va a buscar todo el articulo, no solo el que se acaba de seleccionar
                        if (dato.DescripcionExtensa != d.DescripcionExtensa) encontrado = false;
                        if (dato.PrecioCapturado != d.PrecioCapturado) encontrado = false;
                        if (dato.DescuentoCapturado != d.DescuentoCapturado) encontrado = false;
                        if (encontrado)
                        {
                            d.CantidadCapturada += dato.CantidadCapturada;
                            if (d.NombreTabla == enumDocumento.inventario.ToString()) d.CantidadCapturada = 0;
                            editar(d);
                            // Returning here skips the insert at the end, so a merged line never
                            // also creates a new one.
                            return;
                        }
                    }
                }
            }
            // Reached when there is no line list, no active line for the article, or no candidate
            // that matches all three fields.
            insertarDesglose(dato, datos);
        }

        /// <summary>
        ///  Agrega un nuevo registro, retorna el Id del mismo<br>Id se inserta con un consecutivo en caso de estar vacio</br><br>NombreTabla=Debe indicarse el nombre de la tabla</br><br>IdSesion, UsuarioModificacion, FechaModificacion quedan en blanco</br><br>En caso de no contar con valores en IdSesion, UsuarioCreacion, Estatus, PadreUsuarioCreacion, FechaCreacion, PadreFechaCreacion se insertan valores predeterminados</br>
        /// </summary>
        /// <param name="dato"></param>
        public string agregar(efDesglose dato)
        {
            // The order of these steps matters. Promotions are applied first so that
            // calcularImportes sees the promoted values, and inventory quantities are zeroed
            // before the amounts are computed. verificaciones then runs on the finished line.
            if (dato.Promocion != "") dato = calcularPromociones(dato);
            if (dato.NombreTabla == enumDocumento.inventario.ToString()) dato.CantidadCapturada = 0;
            dato = calcularImportes(dato);
            verificaciones(dato);
            // An empty Id is filled with the next consecutive for the key "desglose" plus the
            // table name, for example "desglosesalida".
            if (dato.Id == "") dato.Id = helper.consultarConsecutivo("desglose" + dato.NombreTabla);
            // The creating user and terminal default to the session's values only when they are
            // empty, so values supplied by the caller are kept.
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;
            // Passing true marks this save as an insert; edit, update and delete pass false.
            guardarDesgloses(dato, true);
            // The parent document is processed only after the line is stored, then re-read, given
            // its TotalLetra and saved again.
            helper.calcularImportes(dato.NombreTabla, dato.IdDocumento);
            var documento = new efDocumento() { Id = dato.IdDocumento, NombreTabla = dato.NombreTabla };
            documento = consultar(documento);
            documento.TotalLetra = CantidadEnLetra(documento.Total);
            editar(documento);
            // Returns the Id, which may be the consecutive generated above.
            return dato.Id;
        }

        /// <summary>
        /// Ejecuta la instrucción para registrar multiples documentos
        /// </summary>
        public List<string> agregar(List<efDesglose> datos)
        {
            // Lines are added one by one, so the parent document is recalculated and rewritten
            // once per line. The returned Ids follow the input order.
            List<string> ids = new List<string>();
            foreach (var datoI in datos) ids.Add(agregar(datoI));
            return ids;
        }

        /// <summary>
        /// Modifica los datos de un registro en especifico, siempre debe contener un Id
        /// </summary>
        /// <param name="dato"></param>
        public bool editar(efDesglose dato)
        {
            // Promotions and amounts are recomputed on every edit, in the same order as in
            // agregar. Unlike agregar, this method does not zero inventory quantities, so the
            // merge paths do that before they call it.
            if (dato.Promocion != "") dato = calcularPromociones(dato);
            dato = calcularImportes(dato);
            verificaciones(dato);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            // Every edit sets Estatus to -1. The active-line filters in this file only exclude 0,
            // so an edited line still counts as active.
            dato.Estatus = -1;
            guardarDesgloses(dato, false);
            helper.calcularImportes(dato.NombreTabla, dato.IdDocumento);
            var documento = new efDocumento() { Id = dato.IdDocumento, NombreTabla = dato.NombreTabla };
            documento = consultar(documento);
            documento.TotalLetra = CantidadEnLetra(documento.Total);
            editar(documento);
            return true;
        }

        /// <summary>
        /// Modifica los datos de un desglose en la base local y en los datos mapeados, unicamente utilizar desde el proceso de ACTUALIZACION
        /// </summary>
        /// <param name="dato"></param>
        public void actualizar(efDesglose dato)
        {
            // Only the update stamps are set and the line is saved. Nothing is recalculated and
            // the parent document is not touched.
            dato.UsuarioActualizacion = sesion.Usuario;
            dato.FechaActualizacion = clsHelpers.DateNow();
            guardarDesgloses(dato, false);
        }

        /// <summary>
        /// Cambia el estatus de inactivo = 0, unicamente utilizar desde el proceso de ACTUALIZACION
        /// </summary>
        /// <param name="dato"></param>
        public bool eliminar(efDesglose dato, string usuarioModificacion)
        {
            // Deletion is a soft delete: Estatus 0 removes the line from the active-line filters,
            // but the record stays stored.
            dato.Estatus = 0;
            dato.UsuarioModificacion = usuarioModificacion;
            dato.FechaModificacion = clsHelpers.DateNow();
            // The quantity is set to 0 only while calcularImportes runs and is restored before the
            // save, so the stored record keeps its captured quantity.
            decimal cantidad = dato.CantidadCapturada;
            dato.CantidadCapturada = 0;
            calcularImportes(dato);
            dato.CantidadCapturada = cantidad;
            guardarDesgloses(dato, false);
            // As after an add or edit, the parent document is processed, re-read and its
            // TotalLetra rewritten, so the header follows the deletion.
            helper.calcularImportes(dato.NombreTabla, dato.IdDocumento);
            var documento = new efDocumento() { Id = dato.IdDocumento, NombreTabla = dato.NombreTabla };
            documento = consultar(documento);
            documento.TotalLetra = CantidadEnLetra(documento.Total);
            editar(documento);
            return true;
        }
        #endregion

        /// <summary>
        ///  Se descargan los ultimos registros capturados por terminal
        /// </summary>
        /// <param name="dato"></param>
        public void descargarUltimosDesgloses(string token, List<string> urlsAPI)
        {
            // Downloads the lines recorded for the session's terminal and stores each one locally
            // in insert mode.
            clsClienteApi<efDesglose> apiCliente = new clsClienteApi<efDesglose>(urlsAPI);
            List<efDesglose> datosSincronizar = apiCliente.obtenerUltimosDesgloses(token, sesion.IdTerminal);
            foreach (var registro in datosSincronizar) guardarDesgloses(registro, true);
        }

        /// <summary>
        /// Sube un documento y sus desgloses para forzar la inserción
        /// </summary>
        /// <returns></returns>
        public bool subirDocumentoPrueba(List<efDocumento> documento, List<efDesglose> desgloses, string token, List<string> urlsAPI)
        {
            clsAD<efDocumento> db = new clsAD<efDocumento>(conexionAleatoria.Usuario, sesion, false);

            //Primero subir el documento de manera normal
            clsClienteApi<efDocumento> apiCliente = new clsClienteApi<efDocumento>(urlsAPI);
            // Documents receive their sync stamp and user before they are sent, so the same values
            // reach both the API and the local copy.
            foreach (var registro in documento)
            {
                registro.FechaSincronizacion = DateTime.Now;
                registro.UsuarioSincronizacion = sesion.Usuario;
            }
            // The documents are sent first and then stored locally under the first element's
            // NombreTabla. An empty list makes documento[0] throw after the send call.
            apiCliente.enviarDatos(token, documento, "documento", true);
            guardarDocumentos(documento, documento[0].NombreTabla, false);

            //Realizar el proceso de subida normal para el desglose
            clsClienteApi<efDesglose> apiClienteDesglose = new clsClienteApi<efDesglose>(urlsAPI);
            foreach (var registro in desgloses)
            {
                registro.FechaSincronizacion = clsHelpers.DateNow();
                registro.UsuarioSincronizacion = sesion.Usuario;
            }
            // The lines go through the API's test upload and are then saved locally under the
            // first line's table name, with every flag false.
            apiClienteDesglose.enviarDatosPrueba(token, desgloses, "desglose", true);
            guardarDesgloses(desgloses, desgloses[0].NombreTabla, false, false, false);
            return true;
        }

        /// <summary>
        /// Sube la información en un lote, manda primero los registros nuevos, despues los que tienen modificacion
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        public bool subir(efDesglose dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            clsAD<efDesglose> db = new clsAD<efDesglose>(conexionAleatoria.Usuario, sesion, false);
            clsClienteApi<efDesglose> apiCliente = new clsClienteApi<efDesglose>(urlsAPI);

            // The first pass reads the lines that the true flag selects for this table and sends
            // them with true at the call below. The second pass reads with false and sends with
            // false, so each batch keeps its own flag.
            var datosSincronizar = db.consultar("desglose" + dato.NombreTabla, true, false);
            foreach (var registro in datosSincronizar)
            {
                // The creation, modification and update dates of a record in this batch all get
                // the same current time in the session's time zone.
                registro.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                registro.FechaModificacion = registro.FechaCreacion;
                registro.FechaActualizacion = registro.FechaCreacion;
                registro.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                registro.UsuarioSincronizacion = sesion.Usuario;
            }
            apiCliente.enviarDatosDesglose(token, datosSincronizar, "desglose", true);

            // The sent records are written back locally so that the sync stamps set above are
            // kept.
            guardarDesgloses(datosSincronizar, dato.NombreTabla, false, false, false);
            // Progress is reported only when something was sent and a receiver was given, for
            // example "Subieron 3 salida nuevos".
            if (datosSincronizar.Count > 0 && progreso != null) progreso.Report($"Subieron {datosSincronizar.Count} {dato.NombreTabla} nuevos");

            datosSincronizar = db.consultar("desglose" + dato.NombreTabla, false);
            foreach (var registro in datosSincronizar)
            {
                // Whichever of the two dates is later is moved to the current time; when both are
                // equal, neither changes. Example: a modification at 10:05 and an update at 10:00
                // moves only the modification date to now.
                if (registro.FechaModificacion > registro.FechaActualizacion) registro.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                if (registro.FechaActualizacion > registro.FechaModificacion) registro.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria); ;
                registro.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                registro.UsuarioSincronizacion = sesion.Usuario;
            }
            apiCliente.enviarDatosDesglose(token, datosSincronizar, "desglose", false);

            guardarDesgloses(datosSincronizar, dato.NombreTabla, false, false, false);
            if (datosSincronizar.Count > 0 && progreso != null) progreso.Report($"Subieron {datosSincronizar.Count} {dato.NombreTabla} modificados");

            return true;
        }

        #region Articulos
        /// <summary>
        /// Recibe lista de articulos en memoria y los agrega a desgloses como cotizaciones 
        /// </summary>
        /// <param name="articulo"></param>
        /// <returns></returns>
        public virtual List<efDesglose> articuloSeleccionado(List<efArticulos> articulos, efDocumento documento)
        {
            // Builds one unsaved line per article: quantity 1, price and cost from Precio0, and
            // user stamps from the session. Nothing is stored here.
            List<efDesglose> datos = new List<efDesglose>();
            string nombreDocumento = documento.NombreTabla;

            foreach (var articulo in articulos)
            {
                var dato = new efDesglose
                {
                    IdDocumento = documento.Id,
                    NombreTabla = nombreDocumento,
                    IdArticulo = articulo.Id,
                    CodigoArticulo = articulo.Codigo,
                    Descripcion = articulo.Descripcion,
                    DescripcionExtensa = articulo.DescripcionExtensa,
                    CantidadCapturada = 1,
                    PrecioCapturado = articulo.Precio0,
                    DesglosarPrecio = documento.DesglosarPrecio,
                    Costo = articulo.Precio0,
                    ValorIva = articulo.Iva,
                    ValorIeps = articulo.Ieps,
                    UnidadMedida = articulo.UnidadMedida,
                    ClaveProductosServicios = articulo.ClaveProductosServicios,
                    CodigoBarras = articulo.CodigoBarras,
                    UsuarioCreacion = sesion.Usuario,
                    UsuarioModificacion = sesion.Usuario,
                    UsuarioActualizacion = sesion.Usuario,
                    Promocion = articulo.Promocion1,
                    ClaveProductosServiciosCartaPorte = articulo.ClaveProductosServiciosCartaPorte,
                };
                // A preferred price of 1 to 5 picks Precio1 to Precio5; for example, 3 picks
                // Precio3. Any other value, 0 included, keeps Precio0.
                if (documento.PrecioPreferente == 1) dato.PrecioCapturado = articulo.Precio1;
                else if (documento.PrecioPreferente == 2) dato.PrecioCapturado = articulo.Precio2;
                else if (documento.PrecioPreferente == 3) dato.PrecioCapturado = articulo.Precio3;
                else if (documento.PrecioPreferente == 4) dato.PrecioCapturado = articulo.Precio4;
                else if (documento.PrecioPreferente == 5) dato.PrecioCapturado = articulo.Precio5;
                // On inventory documents the price is always Precio0, whatever the preferred price
                // is.
                if (nombreDocumento == enumDocumento.inventario.ToString()) dato.PrecioCapturado = articulo.Precio0;
                // Points are copied only for "salida" documents whose article has Adicional5
                // exactly equal to "Puntos".
                if (dato.NombreTabla == "salida" && articulo.Adicional5 == "Puntos")
                {
                    dato.Puntos = articulo.PuntosRequiere;
                }
                if (articulo.VentaPorReceta) dato.InformacionReceta = "Pendiente";
                // Promotions are checked against the stored promotion. If it is not found, the
                // line keeps its code. If VigenciaFin falls on an earlier date than today, the
                // code is cleared; a promotion ending today still applies.
                if (dato.Promocion != "")
                {
                    var db = new clsAD<efPromociones>(conexionAleatoria.Usuario, sesion, false);
                    var promo = db.consultar(dato.Promocion);
                    // A missing promotion adds the line unchanged and moves on to the next
                    // article, skipping the expiry check.
                    if (promo == null) { datos.Add(dato); continue; }
                    if (promo.VigenciaFin.Date < DateTime.Now.Date) dato.Promocion = "";
                }
                datos.Add(dato);
            }
            return datos;
        }

        /// <summary>
        /// Recibe lista de articulos en memoria y los agrega a desgloses como art ventas 
        /// </summary>
        /// <param name="articulo"></param>
        /// <returns></returns>
        public virtual efDesglose articuloSeleccionado(efArticulos articulo, efDocumento documento)
        {
            // Builds a single unsaved line with the same defaults, price-level choice, points,
            // recipe and promotion rules as the list overload above.
            string nombreDocumento = documento.NombreTabla;
            var dato = new efDesglose
            {
                IdDocumento = documento.Id,
                NombreTabla = nombreDocumento,
                IdArticulo = articulo.Id,
                CodigoArticulo = articulo.Codigo,
                Descripcion = articulo.Descripcion,
                DescripcionExtensa = articulo.DescripcionExtensa,
                CantidadCapturada = 1,
                PrecioCapturado = articulo.Precio0,
                DesglosarPrecio = documento.DesglosarPrecio,
                Costo = articulo.Precio0,
                ValorIva = articulo.Iva,
                ValorIeps = articulo.Ieps,
                UnidadMedida = articulo.UnidadMedida,
                ClaveProductosServicios = articulo.ClaveProductosServicios,
                CodigoBarras = articulo.CodigoBarras,
                UsuarioCreacion = sesion.Usuario,
                UsuarioModificacion = sesion.Usuario,
                UsuarioActualizacion = sesion.Usuario,
                Promocion = articulo.Promocion1,
                ClaveProductosServiciosCartaPorte = articulo.ClaveProductosServiciosCartaPorte,
            };
            if (documento.PrecioPreferente == 1) dato.PrecioCapturado = articulo.Precio1;
            else if (documento.PrecioPreferente == 2) dato.PrecioCapturado = articulo.Precio2;
            else if (documento.PrecioPreferente == 3) dato.PrecioCapturado = articulo.Precio3;
            else if (documento.PrecioPreferente == 4) dato.PrecioCapturado = articulo.Precio4;
            else if (documento.PrecioPreferente == 5) dato.PrecioCapturado = articulo.Precio5;
            if (dato.NombreTabla == "salida" && articulo.Adicional5 == "Puntos")
            {
                dato.Puntos = articulo.PuntosRequiere;
            }
            if (articulo.VentaPorReceta) dato.InformacionReceta = "Pendiente";
            if(dato.Promocion != "")
            {
                var db = new clsAD<efPromociones>(conexionAleatoria.Usuario, sesion, false);
                var promo = db.consultar(dato.Promocion);
                // A missing promotion returns the line with its promotion code left in place.
                if (promo == null) return dato;
                if (promo.VigenciaFin.Date < DateTime.Now.Date) dato.Promocion = "";
            }
            return dato;
        }

        #endregion Articulos

        #region Clientes

        public void empresaPredeterminada(modDocumento datos)
        {
            // The configuration key is built from the enum's name for the document type, with
            // "000000" passed as the second argument. Which empresaSeleccionada overload runs
            // depends on the type that consultarConfiguracion returns.
            var nombreDocumento = clsHelpers.convertir<enumDocumento>(datos.documento.NombreTabla);
            var empresa = consultarConfiguracion($"EmpresaDefault{nombreDocumento}", "000000");
            empresaSeleccionada(datos, empresa);
        }

        public void empresaSeleccionada(modDocumento datos, efClientesProveedores empresa)
        {
            // The base document always receives the data; the CFDI part receives it only when it
            // exists.
            clienteSeleccionado(empresa, datos.documento);
            if (datos.documentocfdi != null) clienteSeleccionado(empresa, datos.documentocfdi);
        }

        public void empresaSeleccionada(modDocumento datos, string idEmpresa)
        {
            var nombreDocumento = clsHelpers.convertir<enumDocumento>(datos.documento.NombreTabla);
            var nombreTabla = enumTablaCatalogo.clientes;
            // The lookup uses the customer table unless esDocumentoCliente says the document type
            // is not a customer document, in which case it uses suppliers.
            if (!clsHelpers.esDocumentoCliente(nombreDocumento)) nombreTabla = enumTablaCatalogo.proveedores;
            efClientesProveedores empresa = null;
            if (nombreTabla == enumTablaCatalogo.clientes)
            {
                var db = new clsAD<efClientes>(conexionAleatoria.Usuario, sesion, false);
                empresa = db.consultar(idEmpresa);
            }
            else
            {
                var db = new clsAD<efProveedores>(conexionAleatoria.Usuario, sesion, false);
                empresa = db.consultar(idEmpresa);
            }
            // An Id that matches nothing in the chosen catalogue throws instead of leaving the
            // document without a company.
            if (empresa == null) throw new Exception("No se encontro la empresa predeterminada con Id: " + idEmpresa);
            empresaSeleccionada(datos, empresa);
        }

        /// <summary>
        /// Recibe el cliente o proveedor y carga al documento, la forma mas directa mientras se elige un cliente
        /// </summary>
        /// <param name="cliente"></param>
        /// <returns></returns>
        public virtual efDocumento clienteSeleccionado(efClientesProveedores cliente, efDocumento documento)
        {
            // Contact and address data are copied onto the given document, which is also returned.
            // PrecioPreferente is copied too, so choosing the customer before adding articles
            // decides which price level articuloSeleccionado uses.
            documento.IdEmpresa = cliente.Id;
            documento.NombreEmpresa = cliente.NombreEmpresa;
            documento.Telefono = cliente.Telefono;
            documento.Celular = cliente.Celular;
            documento.Correo = cliente.Correo;
            documento.Calle = cliente.Calle;
            documento.NumeroExterior = cliente.NumeroExterior;
            documento.NumeroInterior = cliente.NumeroInterior;
            documento.CodigoPostal = cliente.CodigoPostal;
            documento.Referencia = cliente.Referencia;
            documento.Colonia= cliente.Colonia;
            documento.Municipio = cliente.Municipio;
            documento.Localidad = cliente.Localidad;
            documento.EntidadFederativa = cliente.EntidadFederativa;
            documento.Pais = cliente.Pais;
            documento.PrecioPreferente = cliente.PrecioPreferente;
            return documento;
        }

        public virtual efDocumentoCfdi clienteSeleccionado(efClientesProveedores cliente, efDocumentoCfdi documento)
        {
            // Only the five fiscal fields are copied; the rest of the CFDI record is left as it
            // was.
            documento.Rfc = cliente.Rfc;
            documento.RazonSocial = cliente.RazonSocial;
            documento.RegimenFiscal = cliente.RegimenFiscal;
            documento.UsoCfdi = cliente.UsoCfdi;
            documento.MetodoPago = cliente.MetodoPago;
            return documento;
        }

        /// <summary>
        /// Recupera los datos de facturación de un documento timbrado con el rfc indicado
        /// </summary>
        /// <param name="datosVenta"></param>
        /// <param name="rfc"></param>
        /// <returns></returns>
        private modTimbrarCfdi asignarDatosFacturacion(modTimbrarCfdi datosVenta, string rfc)
        {
            //busca en factura ultimo timbrado con el rfc indicado
            var consulta = string.Format("SELECT * FROM Tabla.documentocfdifactura{0} WHERE Rfc='{1}' AND Estatus=1 ORDER BY FechaCreacion DESC", validarNombreTabla(datosVenta.documento.NombreTabla), rfc?.Replace("'", "''"));
            // The row-limit syntax is chosen from the connection text. If it contains "localdb" or
            // "Initial Catalog", the query gets TOP 1; otherwise " LIMIT 1" is appended. The
            // single asterisk in the query is the one replaced.
            if (conexionAleatoria.Usuario.Contains("localdb") || conexionAleatoria.Usuario.Contains("Initial Catalog")) consulta = consulta.Replace("*", "TOP 1 *");
            else consulta += " LIMIT 1";
            var resultado = descargar(consulta);
            // The latest active stamped invoice for this RFC is tried first. The RFC is quoted by
            // doubling apostrophes, so O'X becomes 'O''X', and the table suffix has passed
            // validarNombreTabla.
            if (resultado.Count() == 0)
            {
                //No lo encontro en documento cfdi timbrado, busca en el catalogo de clientes
                consulta = string.Format("SELECT * FROM Tabla.clientes WHERE Rfc='{0}' AND Estatus=1 ORDER BY FechaCreacion DESC", rfc?.Replace("'", "''"));
                if (conexionAleatoria.Usuario.Contains("localdb") || conexionAleatoria.Usuario.Contains("Initial Catalog")) consulta = consulta.Replace("*", "TOP 1 *");
                else consulta += " LIMIT 1";
                resultado = descargar(consulta);
                if (resultado.Count() > 0)
                {
                    // The rows are converted to typed customers through a JSON round trip, and the
                    // first row is the newest because of the ORDER BY.
                    var json = Newtonsoft.Json.JsonConvert.SerializeObject(resultado);
                    List<efClientes> clientes = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efClientes>>(json);
                    efClientes cliente = new efClientes();
                    cliente = clientes[0];
                    // Only RFC, legal name, CFDI use and tax regime are taken from the customer.
                    datosVenta.documentoCfdi.Rfc = cliente.Rfc;
                    datosVenta.documentoCfdi.RazonSocial = cliente.RazonSocial;
                    datosVenta.documentoCfdi.UsoCfdi = cliente.UsoCfdi;
                    datosVenta.documentoCfdi.RegimenFiscal = cliente.RegimenFiscal;
                    return datosVenta;
                }
                // Not among the customers either: the sale's data stays as it is.
                return datosVenta;
            }
            // The newest stamped invoice is read the same way, through JSON with the first row.
            var jsonCfdi = Newtonsoft.Json.JsonConvert.SerializeObject(resultado);
            List<efDocumentoCfdi> documentosCfdi = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumentoCfdi>>(jsonCfdi);
            efDocumentoCfdi cliente2 = new efDocumentoCfdi();
            cliente2 = documentosCfdi[0];

            //si lo encuentra, buscar el documento en factura de origen, para obtener otros datos en caso de ser diferentes
            consulta = string.Format("SELECT * FROM Tabla.documentofactura{0} WHERE IdVentaCompra='{1}' AND Estatus=1 ORDER BY FechaCreacion DESC", validarNombreTabla(datosVenta.documento.NombreTabla), datosVenta.documento.Id?.Replace("'", "''"));
            if (conexionAleatoria.Usuario.Contains("localdb") || conexionAleatoria.Usuario.Contains("Initial Catalog")) consulta = consulta.Replace("*", "TOP 1 *");
            else consulta += " LIMIT 1";
            var documentoResultado = new efDocumento();
            resultado = descargar(consulta);
            // When no invoice document exists, an empty efDocumento is passed on together with the
            // stamped CFDI data.
            if (resultado.Count() == 0) return asignarClienteFacturacion(datosVenta, documentoResultado, cliente2);
            else
            {
                var jsonFactura = Newtonsoft.Json.JsonConvert.SerializeObject(resultado);
                List<efDocumento> documentosFactura = Newtonsoft.Json.JsonConvert.DeserializeObject<List<efDocumento>>(jsonFactura);
                documentoResultado = documentosFactura[0];
                return asignarClienteFacturacion(datosVenta, documentoResultado, cliente2);
            }
        }

        /// <summary>
        /// Comprueba que el nombre de la tabla solo contenga letras, digitos o guion bajo
        /// </summary>
        private static string validarNombreTabla(string nombreTabla)
        {
            // Null and the empty string pass unchanged, because All is true for an empty string.
            // "salida_2" passes, while "salida;x" throws.
            if (nombreTabla != null && !nombreTabla.All(c => char.IsLetterOrDigit(c) || c == '_'))
                throw new Exception("Nombre de TABLA invalido : " + nombreTabla);
            return nombreTabla;
        }
        #endregion Clientes
    }
}
