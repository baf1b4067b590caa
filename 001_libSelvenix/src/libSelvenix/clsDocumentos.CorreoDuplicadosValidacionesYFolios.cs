/*
 * Imports supplier invoice XML attachments from mail, copies documents between document tables (by
 * local SQL, through the remote API, or through in-memory models), trims documents to their
 * validated stock, and reads totals, validation state and folio counters. Mail import is a
 * two-step path: importarXmlDesdeCorreo picks the mails sent by the document's supplier, and
 * leerArchivoXmlAdjunto turns each attachment into a purchase invoice document with its lines.
 * Many operations come in pairs: the overload taking urlsAPI gets the latest token and hands the
 * work to clsClienteApi, while the other runs SQL against the local connection. Documents are
 * linked through relation columns (IdCotizacionRequisicion, IdVentaCompra, IdFactura,
 * IdDevolucionRechazo), which duplication and relacionarDocumentos fill in. Each document type has
 * a header table Tabla.documento{name} and a line table Tabla.desglose{name}, and most SQL here is
 * built by putting the document name into those table names.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace libSelvenix
{
    public partial class clsDocumentos<T> : clsHelpersDatos_Interfaz<T> where T : class
    {
        /// <summary>
        /// Turns a caller's document name into the enumDocumento member name used as a table
        /// suffix, so the text placed into SQL table names is always a defined enum name rather
        /// than the raw input. For example, a name that converts to enumDocumento.venta returns
        /// "venta", which later gives Tabla.documentoventa.
        /// </summary>
        private static string nombreDocumentoSql(string nombreDocumento)
        {
            var documento = clsHelpers.convertir<enumDocumento>(nombreDocumento);
            // A conversion can yield a numeric value that no enum member has; IsDefined rejects
            // that as well as a failed conversion.
            if (!documento.HasValue || !Enum.IsDefined(typeof(enumDocumento), documento.Value))
                throw new Exception("En nombre de documento es invalido: " + nombreDocumento);
            return documento.Value.ToString();
        }

        /// <summary>
        /// Downloads the mails for filtroAsunto and keeps only those whose CorreoEmisor equals the
        /// supplier address. The address comes from the document or, failing that, from the
        /// proveedores catalog. The result feeds leerArchivoXmlAdjunto.
        /// </summary>
        public List<modCorreoLeido> importarXmlDesdeCorreo(efDocumentoRechazo documento, string tipoDocumento = "rechazo", string filtroAsunto = "FacturaProveedor", string directorio = @"C:\Selvenix\Selvenix\")
        {
            var correos = new clsGmailExcel(sesion.Usuario, directorio);
            var listaCorreos = correos.descargarCorreos(filtroAsunto);
            var correo = documento.Correo;

            // Only an empty string triggers the catalog lookup by IdEmpresa; a null Correo is kept
            // as is and then matches only mails whose sender is also null.
            if (correo == "")
            {
                string condicion;
                condicion = $"id = '{textoSql(documento.IdEmpresa)}'";
                correo = consultar("correo", "proveedores", condicion, "");
            }

            var listaCorreosDocumento = new List<modCorreoLeido>();
            // The string == comparison is exact and ordinal, so a sender that differs only in case
            // or surrounding spaces is left out.
            for (int i = 0; i < listaCorreos.Count; i++)
                if (listaCorreos[i].CorreoEmisor == correo)
                {
                    listaCorreosDocumento.Add(listaCorreos[i]);
                }

            return listaCorreosDocumento;
        }

        /// <summary>
        /// Parses each mail's attachment bytes into a DataSet, where each XML element name becomes
        /// a table (Concepto, Emisor, Comprobante, Traslado). For a rejection it stores that
        /// document and returns at once. For a purchase it builds an invoice header linked to the
        /// purchase, imports the concept rows as its lines, and finally marks every mail in the
        /// list as read.
        /// </summary>
        public string leerArchivoXmlAdjunto(List<modCorreoLeido> correos, efDocumentoCompra compra, string dir = @"C:\Selvenix\Selvenix\", string tipoDocumento = "compra", bool folios = false, string idFacturas = "", string idRechazo = "")
        {
            foreach (var correo in correos)
            {
                // This changes the caller's mail objects, and Replace removes every ".xml" in the
                // name, not only a trailing one.
                correo.NombreArchivo = correo.NombreArchivo.Replace(".xml", "");
                var ms = new MemoryStream(correo.ArchivoByte);
                var archivoXml = new DataSet();
                // This StreamReader constructor uses Encoding.Default unless the bytes begin with
                // a byte order mark, in which case the mark decides the encoding.
                var tr = new StreamReader(ms, Encoding.Default);
                archivoXml.ReadXml(tr);

                // The rejection branch handles only the first mail in the list and returns from
                // the loop. It marks that single mail as read unless agregarDocumentoCfdiRechazo
                // answered "error".
                if (tipoDocumento == "rechazo")
                {
                    var correosControlador = new clsGmailExcel(sesion.Usuario, dir);
                    string resultado;
                    resultado = agregarDocumentoCfdiRechazo(archivoXml, idRechazo);
                    if (resultado != "error") correosControlador.marcarMensajesLeidos(new List<modCorreoLeido> { correo });
                    return resultado;
                }

                var tablaConceptos = archivoXml.Tables["Concepto"];
                var tablaEmisor = archivoXml.Tables["Emisor"];
                var comprobante = archivoXml.Tables["Comprobante"];
                // The trailing comma makes the folio match an entry of the comma-separated
                // idFacturas list. For example, "A1" becomes "A1,", which is found in "A1,B7," but
                // not in "A12,".
                var folioFactura = obtenerFolioFactura(comprobante) + ",";
                // When filtering by folio, unlisted invoices are skipped, yet the final loop after
                // the foreach still marks them as read along with the rest.
                if (folios && !idFacturas.Contains(folioFactura)) continue;

                // Renames the concept columns by substring, so "NoIdentificacion" becomes
                // CodigosProveedor and "ValorUnitario" becomes PrecioCapturado. Names that already
                // match are unaffected on later checks because none of the new names contains a
                // different search word.
                for (int col = 0; col < tablaConceptos.Columns.Count; col++)
                {
                    if (tablaConceptos.Columns[col].ColumnName.Contains("Identificacion"))
                        tablaConceptos.Columns[col].ColumnName = "CodigosProveedor";
                    if (tablaConceptos.Columns[col].ColumnName.Contains("Cantidad"))
                        tablaConceptos.Columns[col].ColumnName = "CantidadCapturada";
                    if (tablaConceptos.Columns[col].ColumnName.Contains("ClaveUnidad"))
                        tablaConceptos.Columns[col].ColumnName = "UnidadCapturada";
                    if (tablaConceptos.Columns[col].ColumnName.Contains("Unitario"))
                        tablaConceptos.Columns[col].ColumnName = "PrecioCapturado";
                }

                // The IdArticulo column is added empty before the two supplier-code steps receive
                // the table.
                tablaConceptos.Columns.Add("IdArticulo");
                tablaConceptos = verificarCodigosProveedor(tablaConceptos);
                tablaConceptos = asignarCodigosProveedor(tablaConceptos);

                // The Traslado table exists only if the XML had Traslado elements; without it the
                // concepts go on without the tax step.
                var tablaTraslados = archivoXml.Tables["Traslado"];
                if (tablaTraslados != null) tablaConceptos = agregarImpuestos(tablaConceptos, tablaTraslados);

                // Takes the RFC from the first Emisor row and assumes that table and row exist;
                // the supplier found by it fills the contact fields of the new header.
                var rfcEmisor = tablaEmisor.Rows[0]["Rfc"].ToString();
                var proveedor = obtenerProveedorConRfc(rfcEmisor);
                var texto = clsHelpers.convertirTablaTexto(tablaConceptos, 9, false);
                // The new purchase invoice starts in validation "C04-Recibido" and points back to
                // the purchase through IdVentaCompra.
                var documentoFacturaCompra = new efDocumentoFacturaCompra
                {
                    IdEmpresa = proveedor.Id,
                    NombreEmpresa = proveedor.NombreEmpresa,
                    Calle = proveedor.Calle,
                    Celular = proveedor.Celular,
                    Correo = proveedor.Correo,
                    Telefono = proveedor.Telefono,
                    NumeroExterior = proveedor.NumeroExterior,
                    NumeroInterior = proveedor.NumeroInterior,
                    NombreValidacion = "C04-Recibido",
                    IdVentaCompra = compra.Id
                };

                // The header is saved first, then the CFDI is stored by
                // agregarDocumentoFacturaProveedor, and the returned id and the folio without the
                // comma are written back with a second save. The header's Id is used below as the
                // owner of the imported lines.
                agregar(documentoFacturaCompra);
                var idFactura = agregarDocumentoFacturaProveedor(archivoXml);
                var folioCorrecto = obtenerFolioFactura(comprobante);
                documentoFacturaCompra.IdFactura = idFactura;
                documentoFacturaCompra.Folio = folioCorrecto;
                editar(documentoFacturaCompra);

                // Without folio filtering, the folio is appended to the purchase's comma-separated
                // IdFactura list. For example, "" becomes "A1,", and a second invoice B7 makes it
                // "A1,B7,".
                if (!folios)
                {
                    compra.IdFactura += folioFactura;
                    editar(compra);
                }

                // The last used id of desgloseFacturaCompra is read just before the text rows are
                // turned into SQL instructions in Agregar mode and run against
                // desglosefacturacompra for this header.
                try
                {
                    string ultimoId;
                    ultimoId = consultarUltimoId("desgloseFacturaCompra");
                    var texto2 = new modConvertirTexto
                    {
                        modoImportacion = enumModoImportacion.Agregar.ToString(),
                        nombreTabla = "desglosefacturacompra",
                        textoCopiado = texto,
                        idDocumento = documentoFacturaCompra.Id,
                        nombreUsuario = sesion.Usuario,
                        idTerminal = sesion.IdTerminal,
                        ultimoId = ultimoId,
                        zonaHoraria = sesion.ZonaHoraria
                    };

                    var respuesta = clsHelpers.convertirTextoAinstruccionesSql(texto2);
                    editar(respuesta, texto2.nombreTabla, texto2.idDocumento);
                }
                catch (Exception exception)
                {
                    // Callers receive a plain Exception that carries only the original message,
                    // not its type or inner exception.
                    throw new Exception(exception.Message);
                }
            }

            // Marks every mail passed in as read, including those skipped by the folio filter.
            var correosControlador1 = new clsGmailExcel(sesion.Usuario, dir);
            correosControlador1.marcarMensajesLeidos(correos);
            return "Correcto";
        }

        /// <summary>
        /// Copies a document and its lines into another document table with plain SQL, after stock
        /// has been applied on the origin. The copy keeps only what was validated, gets a new
        /// consecutive id, and has its amounts and local stock recalculated. Returns the new id.
        /// </summary>
        public string duplicarDocumento(string idOrigen, string documentoOrigen, string idValidacionDestino, string documentoDestino, bool duplicarSoloStockDisponible, bool obligarStockCompleto)
        {
            documentoOrigen = nombreDocumentoSql(documentoOrigen);
            documentoDestino = nombreDocumentoSql(documentoDestino);
            var ad = new clsAD<efValidaciones>(conexionAleatoria.Usuario, sesion, true);
            // Stock is applied before anything is copied, so a failure here leaves no partial copy
            // from this method.
            aplicarExistenciasDocumento(idOrigen, documentoOrigen, obligarStockCompleto);
            string idDestino;
            idDestino = ad.idConsecutivo("documento" + documentoDestino, sesion.IdTerminal);
            string instruccionSql;
            // SELECT * into the destination requires both header tables to have the same columns
            // in the same order; the same holds for the line tables below.
            instruccionSql = $"INSERT INTO Tabla.documento{documentoDestino} SELECT * FROM Tabla.documento{documentoOrigen} WHERE Id = '{textoSql(idOrigen)}'";
            ad.escritura(instruccionSql);
            // The copied row still carries idOrigen, so it is found by that id and then given
            // idDestino. The origin is recorded in IdCotizacionRequisicion, every date is set to
            // today except FechaSincronizacion, which is set to FechaMin, and UsuarioCreacion
            // keeps its copied value.
            instruccionSql = $"UPDATE Tabla.documento{documentoDestino} SET Id = '{textoSql(idDestino)}', IdCotizacionRequisicion = '{textoSql(idOrigen)}', NombreValidacion = '{textoSql(idValidacionDestino)}', FechaDocumento = '{clsHelpers.FechaHoy()}', FechaPrometido = '{clsHelpers.FechaHoy()}', FechaEntregado = '{clsHelpers.FechaHoy()}', FechaVencimiento = '{clsHelpers.FechaHoy()}', FechaCreacion = '{clsHelpers.FechaHoy()}', FechaModificacion = '{clsHelpers.FechaHoy()}', FechaActualizacion = '{clsHelpers.FechaHoy()}', FechaSincronizacion = '{clsHelpers.FechaMin()}', UsuarioCreacion = UsuarioCreacion, UsuarioModificacion = '{textoSql(sesion.Usuario)}', UsuarioActualizacion = '{textoSql(sesion.Usuario)}', UsuarioSincronizacion = '{textoSql(sesion.Usuario)}' WHERE Id = '{textoSql(idOrigen)}'";
            ad.escritura(instruccionSql);
            // The copied lines keep IdDocumento = idOrigen until the final UPDATE, which is why
            // the following statements still filter by idOrigen.
            instruccionSql = $"INSERT INTO Tabla.desglose{documentoDestino} SELECT * FROM Tabla.desglose{documentoOrigen} WHERE IdDocumento = '{textoSql(idOrigen)}'";
            ad.escritura(instruccionSql);
            if (duplicarSoloStockDisponible)
            {
                // Optionally drops copied lines with nothing validated.
                instruccionSql = $"DELETE FROM Tabla.desglose{documentoDestino} WHERE IdDocumento = '{textoSql(idOrigen)}' AND Validados = 0";
                ad.escritura(instruccionSql);
            }

            // Box lines that were only partly validated are converted to pieces. For example,
            // Cantidad 5, Validados 3, price 120 and PiezasPorCaja 12 give CantidadCapturada 3,
            // unit Pieza and price 10. This must run before the next statement, which resets
            // Validados.
            instruccionSql = $"UPDATE Tabla.desglose{documentoDestino} SET CantidadCapturada = Validados, UnidadCapturada = 'Pieza', PrecioCapturado = PrecioCapturado/PiezasPorCaja WHERE IdDocumento = '{textoSql(idOrigen)}' AND UnidadCapturada = 'Caja' AND Cantidad > Validados";
            ad.escritura(instruccionSql);
            // Moves the lines to idDestino and sets Cantidad to what was validated and Validados
            // to 0, so the copy starts unvalidated.
            instruccionSql = $"UPDATE Tabla.desglose{documentoDestino} SET IdDocumento = '{textoSql(idDestino)}', Cantidad = Validados, Validados = 0, FechaCreacion = '{clsHelpers.FechaHoy()}', FechaModificacion = '{clsHelpers.FechaHoy()}', FechaActualizacion = '{clsHelpers.FechaHoy()}', FechaSincronizacion = '{clsHelpers.FechaMin()}', UsuarioCreacion = UsuarioCreacion, UsuarioModificacion = '{textoSql(sesion.Usuario)}', UsuarioActualizacion = '{textoSql(sesion.Usuario)}', UsuarioSincronizacion = '{textoSql(sesion.Usuario)}' WHERE IdDocumento = '{textoSql(idOrigen)}'";
            ad.escritura(instruccionSql);
            // Line amounts are recalculated before the header totals, then local stock is updated
            // for the destination validation.
            helper.calcularImportesDesglose(documentoDestino, idDestino);
            helper.calcularImportes(documentoDestino, idDestino);
            actualizarExistenciasLocal(documentoDestino, idDestino, idValidacionDestino);
            return idDestino;
        }

        /// <summary>
        /// Downloads origin headers that match the raw WHERE text through the API, inserts them
        /// locally as entrada or salida documents with their lines, and then changes the origin's
        /// validation. Any other destination name imports nothing but still calls
        /// modificarValidacionDocumento. An empty download returns 0 before that call.
        /// </summary>
        public int duplicarDocumento(string condicionesOrigen, string idValidacionNuevaOrigen, string documentoOrigen, string idValidacionDestino, string documentoDestino, string token, List<string> urlsAPI)
        {
            var apiCliente = new clsClienteApi<T>(urlsAPI);
            string instruccion;
            instruccion = $"SELECT * FROM Tabla.documento{documentoOrigen} WHERE {condicionesOrigen}";
            var respuesta = apiCliente.descargarSerializado(token, instruccion);
            var numeroDocumentosImportados = 0;

            if (documentoDestino == "entrada")
            {
                var documentos = JsonConvert.DeserializeObject<List<efDocumentoEntrada>>(respuesta);
                if (documentos.Count == 0) return documentos.Count;
                var adDocumentos = new clsAD<efDocumentoEntrada>(conexionAleatoria.Usuario, sesion, true);
                // The list starts as "," and each id adds ",'x'", giving ",,'a','b'".
                // Replace(",,", "") then strips the leading pair to leave "'a','b'" for the IN
                // clause.
                var condicionDesgloses = ",";
                foreach (var documento in documentos)
                {
                    condicionDesgloses += ",'" + documento.Id + "'";
                    // Ids are kept so that the downloaded lines still match their headers by
                    // IdDocumento; only validation, dates, creator and terminal are overwritten.
                    documento.NombreValidacion = idValidacionDestino;
                    documento.FechaDocumento = clsHelpers.DateNow();
                    documento.FechaCreacion = clsHelpers.DateNow();
                    documento.UsuarioCreacion = sesion.Usuario;
                    documento.TerminalCreacion = sesion.IdTerminal;
                }

                adDocumentos.agregar(documentos);
                condicionDesgloses = condicionDesgloses.Replace(",,", "");
                instruccion = $"SELECT * FROM Tabla.desglose{documentoOrigen} WHERE IdDocumento IN ({condicionDesgloses})";
                var resultadoDesglose = apiCliente.descargarSerializado(token, instruccion);
                var desgloses = JsonConvert.DeserializeObject<List<efDesgloseEntrada>>(resultadoDesglose);
                var adDesgloses = new clsAD<efDesgloseEntrada>(conexionAleatoria.Usuario, sesion, true);
                adDesgloses.agregar(desgloses);
                numeroDocumentosImportados = documentos.Count;
            }
            else if (documentoDestino == "salida")
            {
                var documentos = JsonConvert.DeserializeObject<List<efDocumentoSalida>>(respuesta);
                if (documentos.Count == 0) return documentos.Count;
                var adDocumentos = new clsAD<efDocumentoSalida>(conexionAleatoria.Usuario, sesion, true);
                var condicionDesgloses = ",";
                foreach (var documento in documentos)
                {
                    condicionDesgloses += ",'" + documento.Id + "'";
                    documento.NombreValidacion = idValidacionDestino;
                    documento.FechaDocumento = clsHelpers.DateNow();
                    documento.FechaCreacion = clsHelpers.DateNow();
                    documento.UsuarioCreacion = sesion.Usuario;
                    documento.TerminalCreacion = sesion.IdTerminal;
                }

                adDocumentos.agregar(documentos);
                condicionDesgloses = condicionDesgloses.Replace(",,", "");
                instruccion = $"SELECT * FROM Tabla.desglose{documentoOrigen} WHERE IdDocumento IN ({condicionDesgloses})";
                var resultadoDesglose = apiCliente.descargarSerializado(token, instruccion);
                var desgloses = JsonConvert.DeserializeObject<List<efDesgloseSalida>>(resultadoDesglose);
                var adDesgloses = new clsAD<efDesgloseSalida>(conexionAleatoria.Usuario, sesion, true);
                adDesgloses.agregar(desgloses);
                numeroDocumentosImportados = documentos.Count;
            }

            // Runs after both branches with the raw header JSON, so the origin documents change
            // validation once the import has finished.
            modificarValidacionDocumento(idValidacionNuevaOrigen, documentoOrigen, respuesta, token, urlsAPI);
            return numeroDocumentosImportados;
        }

        /// <summary>
        /// Retargets an in-memory document to another table and validation, then applies the
        /// destination company through empresaSeleccionada. The document Id is not touched here.
        /// </summary>
        public void duplicarDocumento(modDocumento datos, enumDocumento nombreDocumentoDestino, string idEmpresaDestino, string idValidacionDestino)
        {
            datos.documento.NombreTabla = nombreDocumentoDestino.ToString();
            datos.documento.NombreValidacion = idValidacionDestino;
            empresaSeleccionada(datos, idEmpresaDestino);
        }

        /// <summary>
        /// Loads the document with its lines, passing false to consultar, and delegates to the
        /// model overload.
        /// </summary>
        public string duplicarDocumento(string id, enumDocumento nombreDocumento, enumDocumento nombreDocumentoDestino)
        {
            var original = consultar(id, nombreDocumento, false);
            return duplicarDocumento(original, nombreDocumentoDestino);
        }

        /// <summary>
        /// Builds a new document for the destination table from the origin's client data, with the
        /// destination's first validation and a link to the origin chosen by its type. It then
        /// inserts the origin's lines under it. Other origin header fields are not copied in this
        /// method.
        /// </summary>
        public string duplicarDocumento(modDocumento dato, enumDocumento nombreDocumentoDestino)
        {
            var idDocumentoOrigen = dato.documento.Id;
            var nombreDocumentoOrigen = dato.documento.NombreTabla;
            var datos = new modDocumento();
            var catalogos = new clsCatalogos<efClientes>(conexionesEncriptadas, sesion);
            var cliente = catalogos.consultar(dato.documento.IdEmpresa);
            datos.documento = clienteSeleccionado(cliente, datos.documento);
            datos.documento.Id = "";
            datos.documento.NombreTabla = nombreDocumentoDestino.ToString();
            datos.documento.NombreValidacion = consultarValidacion(nombreDocumentoDestino, enumPosicionValidacion.Primera, "");
            // cotizacion and solicitudentrada link through IdCotizacionRequisicion, venta through
            // IdVentaCompra, and facturaventa through IdFactura. Any other origin type leaves no
            // link.
            if (nombreDocumentoOrigen == enumDocumento.cotizacion.ToString())
                datos.documento.IdCotizacionRequisicion = idDocumentoOrigen;
            else if (nombreDocumentoOrigen == enumDocumento.solicitudentrada.ToString())
                datos.documento.IdCotizacionRequisicion = idDocumentoOrigen;
            else if (nombreDocumentoOrigen == enumDocumento.venta.ToString())
                datos.documento.IdVentaCompra = idDocumentoOrigen;
            else if (nombreDocumentoOrigen == enumDocumento.facturaventa.ToString()) datos.documento.IdFactura = idDocumentoOrigen;
            // Clears each line's Id and retargets its table on the caller's own desglose objects.
            foreach (var desglose in dato.desgloses)
            {
                desglose.Id = "";
                desglose.NombreTabla = datos.documento.NombreTabla;
            }

            insertarDesgloses(dato.desgloses, datos);
            // Returns whatever Id datos.documento holds after insertarDesgloses; it was blanked
            // just before.
            return datos.documento.Id;
        }

        /// <summary>
        /// Trims an existing document in place to its available stock. If applying stock fails, the
        /// document's header and lines are deleted and the error is rethrown with only its message.
        /// Otherwise unvalidated lines can be dropped, partial box lines are converted to pieces,
        /// Validados is reset, and amounts and local stock are recalculated.
        /// </summary>
        public void revisarExistenciasDocumento(string idDocumento, string nombreDocumento, string idValidacion, bool duplicarSoloStockDisponible, bool obligarStockCompleto)
        {
            nombreDocumento = nombreDocumentoSql(nombreDocumento);
            var ad = new clsAD<efValidaciones>(conexionAleatoria.Usuario, sesion, true);
            string instruccionSql;
            try
            {
                aplicarExistenciasDocumento(idDocumento, nombreDocumento, obligarStockCompleto);
            }
            catch (Exception ex)
            {
                instruccionSql = $"DELETE FROM Tabla.documento{nombreDocumento} WHERE Id = '{textoSql(idDocumento)}'";
                ad.escritura(instruccionSql);
                instruccionSql = $"DELETE FROM Tabla.desglose{nombreDocumento} WHERE IdDocumento = '{textoSql(idDocumento)}'";
                ad.escritura(instruccionSql);
                throw new Exception(ex.Message);
            }

            if (duplicarSoloStockDisponible)
            {
                instruccionSql = $"DELETE FROM Tabla.desglose{nombreDocumento} WHERE IdDocumento = '{textoSql(idDocumento)}' AND Validados = 0";
                ad.escritura(instruccionSql);
            }

            // Same box-to-piece conversion as in duplicarDocumento; it reads Validados, so it has
            // to run before the reset below. Unlike duplication, Cantidad is left unchanged here.
            instruccionSql = $"UPDATE Tabla.desglose{nombreDocumento} SET CantidadCapturada = Validados, UnidadCapturada = 'Pieza', PrecioCapturado = PrecioCapturado/PiezasPorCaja WHERE IdDocumento = '{textoSql(idDocumento)}' AND UnidadCapturada = 'Caja' AND Cantidad > Validados";
            ad.escritura(instruccionSql);
            instruccionSql = $"UPDATE Tabla.desglose{nombreDocumento} SET Validados = 0 WHERE IdDocumento = '{textoSql(idDocumento)}'";
            ad.escritura(instruccionSql);
            helper.calcularImportesDesglose(nombreDocumento, idDocumento);
            helper.calcularImportes(nombreDocumento, idDocumento);
            actualizarExistenciasLocal(nombreDocumento, idDocumento, idValidacion);
        }

        /// <summary>
        /// Gets the line's price from the article's price column chosen by the header's
        /// PrecioPreferente. For example, a value "2" reads the column Precio2 from articulos.
        /// </summary>
        public efDesglose obtenerPrecioCapturado(efDesglose desglose)
        {
            string condicion;
            condicion = $"Id = '{textoSql(desglose.IdDocumento)}'";
            var precioPreferente = consultar("PrecioPreferente", "Documento" + desglose.NombreTabla, condicion, "");
            var columnaPrecio = "Precio" + precioPreferente;
            condicion = $"Id = '{textoSql(desglose.IdArticulo)}'";
            var precio = consultar(columnaPrecio, "articulos", condicion, "");
            // Convert.ToDecimal gives 0 for a null string and throws FormatException for an empty
            // or non-numeric one, using the current culture.
            desglose.PrecioCapturado = Convert.ToDecimal(precio);
            return desglose;
        }

        /// <summary>
        /// Reads the header's Importe column as text.
        /// </summary>
        public string obtenerSubTotalDocumento(string idDocumento, string nombreDocumento)
        {
            string resultado;
            resultado = string.Empty;
            string condicion;
            condicion = $"Id = '{textoSql(idDocumento)}'";
            var documento = $"documento{nombreDocumento}";
            resultado = consultar("Importe", documento, condicion, "");
            return resultado;
        }

        /// <summary>
        /// Reads the header's Total column as text.
        /// </summary>
        public string obtenerTotalDocumento(string idDocumento, string nombreDocumento)
        {
            string resultado;
            resultado = string.Empty;
            string condicion;
            condicion = $"Id = '{textoSql(idDocumento)}'";
            var documento = $"documento{nombreDocumento}";
            resultado = consultar("Total", documento, condicion, "");
            return resultado;
        }

        /// <summary>
        /// Adds up Total over the document's lines, leaving out those whose Estatus is 0.
        /// </summary>
        public string obtenerTotalArticulos(string idDocumento, string nombreDocumento)
        {
            string resultado;
            string condicion;
            condicion = $"IdDocumento = '{textoSql(idDocumento)}' AND Estatus NOT LIKE 0";
            var desglose = $"desglose{nombreDocumento}";
            resultado = consultar("SUM(Total)", desglose, condicion, "");
            return resultado;
        }

        /// <summary>
        /// Adds a quantity to an existing line that is loaded by its Id and table. Text that does
        /// not parse falls back to 1, while a null string converts to 0. Lines of an inventario
        /// table always end with CantidadCapturada 0.
        /// </summary>
        public void acumularDesglose(string idArticulo, string idDocumento, string idDesglose, string nombreTabla, string cantidad)
        {
            var cantidadD = decimal.One;
            try
            {
                cantidadD = Convert.ToDecimal(cantidad);
            }
            catch (Exception)
            {
            }

            var desglose = new efDesglose { Id = idDesglose, NombreTabla = nombreTabla };
            desglose = consultar(desglose);
            desglose.CantidadCapturada += cantidadD;
            if (desglose.NombreTabla == enumDocumento.inventario.ToString()) desglose.CantidadCapturada = decimal.Zero;
            editar(desglose);
        }

        /// <summary>
        /// Appends an invoice id to the document's comma-separated IdFactura list and saves it. The
        /// duplicate check ignores case and includes the trailing comma. For example, with "A1,"
        /// adding "a1" throws and adding "B2" gives "A1,B2,".
        /// </summary>
        public efDocumento agregarIdFactura(efDocumento documento, string idFactura)
        {
            if (idFactura == "") throw new Exception("El IdFactura no puede estar vacio");
            if (documento.IdFactura.Contains(idFactura + ",", StringComparison.OrdinalIgnoreCase))
                throw new Exception("Este IdFactura ya esta agregado a este documento de " + documento.NombreTabla);
            documento.IdFactura += idFactura + ",";
            editar(documento);
            return documento;
        }

        /// <summary>
        /// True only when every line has Cantidad equal to Validados, so a document without lines
        /// counts as complete.
        /// </summary>
        public bool esValidacionCompleta(string idDocumento, string nombreDocumento)
        {
            var enumDocumento = clsHelpers.convertir<enumDocumento>(nombreDocumento);
            if (!enumDocumento.HasValue) throw new Exception("En nombre de documento es invalido: " + nombreDocumento);
            var desgloses = consultarDesgloses(idDocumento, enumDocumento.Value, false);
            foreach (var desglose in desgloses)
                if (desglose.Cantidad != desglose.Validados)
                    return false;
            return true;
        }

        /// <summary>
        /// True as soon as any line has a nonzero Validados; a document without lines is not
        /// started.
        /// </summary>
        public bool esValidacionIniciada(string idDocumento, string nombreDocumento)
        {
            var enumDocumento = clsHelpers.convertir<enumDocumento>(nombreDocumento);
            if (!enumDocumento.HasValue) throw new Exception("En nombre de documento es invalido: " + nombreDocumento);
            var desgloses = consultarDesgloses(idDocumento, enumDocumento.Value, false);
            foreach (var desglose in desgloses)
                if (desglose.Validados != decimal.Zero)
                    return true;
            return false;
        }

        /// <summary>
        /// Returns the validations of this document type from the documents' current one onward,
        /// dropping every entry listed before it. For example, with ids A, B, C, D and current C it
        /// returns C and D. If the current validation is not found, the list ends up empty.
        /// </summary>
        public List<efValidaciones> consultarValidacionesAplicables(List<string> idsDocumentos, enumDocumento nombreDocumento)
        {
            var idValidacion = consultarValidacionDocumentos(idsDocumentos, nombreDocumento);
            var catalogo = new clsCatalogos<efValidaciones>(conexionesEncriptadas, sesion);
            string condicion;
            condicion = $"NombreDocumento = '{nombreDocumento}'";
            var validaciones = catalogo.consultar(enumTablaCatalogo.validaciones.ToString(), condicion, "Id");
            var encontrado = false;
            // Iterating over a ToList copy lets entries be removed from validaciones during the
            // loop.
            foreach (var validacion in validaciones.ToList())
            {
                if (idValidacion.Equals(validacion.Id)) encontrado = true;
                if (!encontrado) validaciones.Remove(validacion);
            }

            return validaciones;
        }

        /// <summary>
        /// Gets a token with the session credentials and asks the API to change the validation of
        /// the documents. The local helper here uses the Admin connection and hides the inherited
        /// helper within this method.
        /// </summary>
        public void cambiarValidacion(List<string> idsDocumentos, enumDocumento nombreDocumento, string idValidacionDestino, List<string> urlsAPI)
        {
            var helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            var respuesta = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            var apiCliente = new clsClienteApi<efDocumento>(urlsAPI);
            apiCliente.cambiarValidacionDocumentos(respuesta, idsDocumentos, nombreDocumento, idValidacionDestino);
        }

        /// <summary>
        /// Changes the validation of all given documents in one UPDATE and stamps the modification
        /// date and user. Nothing is written when the current validation already equals the
        /// destination.
        /// </summary>
        public void cambiarValidacion(List<string> idsDocumentos, enumDocumento nombreDocumento, string idValidacionDestino)
        {
            var idValidacion = consultarValidacionDocumentos(idsDocumentos, nombreDocumento);
            if (idValidacion == idValidacionDestino) return;
            // Each id is escaped, joined with "','" and wrapped in quotes below, so ids a and b
            // become IN('a','b').
            var idsDocumentos2 = string.Join("','", idsDocumentos.Select(textoSql));
            string instruccion;
            instruccion = $"UPDATE Tabla.documento{nombreDocumento} SET NombreValidacion='{textoSql(idValidacionDestino)}', FechaModificacion='{clsHelpers.FechaHoy(sesion.ZonaHoraria)}', UsuarioModificacion='{textoSql(sesion.Usuario)}' WHERE id IN('{idsDocumentos2}')";
            var ad = new clsAD<efArticulos>(conexionAleatoria.Usuario, sesion, false);
            ad.escritura(instruccion);
        }

        /// <summary>
        /// Returns the distinct vehicle ids from rows of the given table whose Estatus is not 0.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> listaVehiculos(enumTablaDocumento tablaDocumento)
        {
            string condicion;
            condicion = $"SELECT DISTINCT IdVehiculo " + $" FROM Tabla.{tablaDocumento} WHERE Estatus NOT LIKE 0";
            var registros = helper.leer(condicion, true);
            return clsHelpers.valoresTabla(registros);
        }

        /// <summary>
        /// Returns the distinct driver ids from rows of the given table whose Estatus is not 0.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> listaChoferes(enumTablaDocumento tablaDocumento)
        {
            string condicion;
            condicion = $"SELECT DISTINCT IdChofer " + $" FROM Tabla.{tablaDocumento} WHERE Estatus NOT LIKE 0";
            var registros = helper.leer(condicion, true);
            return clsHelpers.valoresTabla(registros);
        }

        /// <summary>
        /// Downloads the lines to invoice through the API and turns them into text with the same
        /// arguments as the local version, so both give the same text layout.
        /// </summary>
        public string descargarDesglosesFacturar(List<string> idsDocumentos, enumTablaDesglose nombreTablaDesglose, bool omitirFacturados, List<string> urlsAPI)
        {
            var helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            var respuesta = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            var apiCliente = new clsClienteApi<efDesglose>(urlsAPI);
            var registros = apiCliente.descargarDesglosesFacturar(respuesta, idsDocumentos, nombreTablaDesglose, omitirFacturados);
            var texto = clsHelpers.convertirTablaTexto(registros, 9, true);
            return texto;
        }

        /// <summary>
        /// Takes the SQL template stored under the report "ConsultarDesgloseVentaFactura" and fills
        /// {0} with the line table name and {1} with the escaped id list joined by "','".
        /// </summary>
        public IEnumerable<object> descargarDesglosesFacturar(List<string> idsDocumentos, enumTablaDesglose nombreTablaDesglose, bool omitirFacturados)
        {
            var ad = new clsAD<efReportes>(conexionAleatoria.Usuario, sesion, true);
            var registroReporte = ad.consultar("ConsultarDesgloseVentaFactura");
            var idsDocumentos2 = string.Join("','", idsDocumentos.Select(textoSql));
            var instruccionSql = string.Format(registroReporte.InstruccionSql, nombreTablaDesglose, idsDocumentos2);
            var registros = ad.lecturaDinamica(instruccionSql);
            return registros;
        }

        /// <summary>
        /// Local counterpart of the API text version: the query rows go to a DataTable named
        /// "Tabla" and then to text.
        /// </summary>
        public string descargarDesglosesFacturarLocal(List<string> idsDocumentos, enumTablaDesglose nombreTablaDesglose, bool omitirFacturados)
        {
            var registros = descargarDesglosesFacturar(idsDocumentos, nombreTablaDesglose, omitirFacturados);
            var tabla = clsHelpers.convertirIEnumerableTabla(registros, "Tabla");
            var texto = clsHelpers.convertirTablaTexto(tabla, 9, true);
            return texto;
        }

        /// <summary>
        /// Writes the origin document's id into the relation column of destination documents. The
        /// column is chosen by the origin type: venta or compra use IdVentaCompra, facturaventa or
        /// facturacompra use IdFactura, devolucion or rechazo use IdDevolucionRechazo, and anything
        /// else uses IdCotizacionRequisicion. Returns the number of rows changed.
        /// </summary>
        public int relacionarDocumentos(string idDocumentoOrigen, enumDocumento nombreDocumentoOrigen,
            string idDocumentoDestino = "", enumDocumento nombreDocumentoDestino = enumDocumento.venta, bool esActualizacionLocal = true)
        {
            var ad = new clsAD<efDocumento>(conexionAleatoria.Usuario, sesion, false);

            var relacionador = "IdCotizacionRequisicion";
            if (nombreDocumentoOrigen == enumDocumento.venta ||
                nombreDocumentoOrigen == enumDocumento.compra)
                relacionador = "IdVentaCompra";
            else if (nombreDocumentoOrigen == enumDocumento.facturaventa ||
                     nombreDocumentoOrigen == enumDocumento.facturacompra)
                relacionador = "IdFactura";
            else if (nombreDocumentoOrigen == enumDocumento.devolucion ||
                     nombreDocumentoOrigen == enumDocumento.rechazo) relacionador = "IdDevolucionRechazo";

            var fechaActualizacion = $"'{clsHelpers.FechaHoy(sesion.ZonaHoraria)}'";
            var fechaSincronizacion = $"'{clsHelpers.FechaHoy(sesion.ZonaHoraria)}'";
            // A local update assigns FechaSincronizacion to itself, keeping it unchanged;
            // otherwise it is stamped with the current time.
            if (esActualizacionLocal) fechaSincronizacion = "FechaSincronizacion";
            string instruccionSql;
            // With a destination id, that one document is updated. The match uses LIKE, so % or _
            // in the id act as wildcards.
            instruccionSql = @$"UPDATE Tabla.documento{nombreDocumentoDestino}
                                                SET {relacionador} = '{textoSql(idDocumentoOrigen)}', FechaActualizacion = {fechaActualizacion}, FechaSincronizacion = {fechaSincronizacion}
                                                , UsuarioActualizacion = '{textoSql(sesion.Usuario)}', UsuarioSincronizacion = '{textoSql(sesion.Usuario)}'
                                                WHERE Id LIKE '{textoSql(idDocumentoDestino)}'";

            // Without a destination id, every destination document named in IdDocumentoOrigen of
            // the origin's active lines gets the link.
            if (idDocumentoDestino == "")
                instruccionSql = @$"UPDATE Tabla.documento{nombreDocumentoDestino}
                                                SET {relacionador} = '{textoSql(idDocumentoOrigen)}', FechaActualizacion = {fechaActualizacion}, FechaSincronizacion = {fechaSincronizacion}
                                                , UsuarioActualizacion = '{textoSql(sesion.Usuario)}', UsuarioSincronizacion = '{textoSql(sesion.Usuario)}'
                                                FROM
                                                    (SELECT DISTINCT IdDocumentoOrigen
                                                    FROM Tabla.desglose{nombreDocumentoOrigen}
                                                    WHERE Estatus NOT LIKE 0
                                                    AND IdDocumento LIKE '{textoSql(idDocumentoOrigen)}') desglose
                                                WHERE Tabla.documento{nombreDocumentoDestino}.Id = desglose.IdDocumentoOrigen";

            var registrosAfectados = ad.escritura(instruccionSql);
            return registrosAfectados;
        }

        /// <summary>
        /// Links in bulk: for every active origin line synchronized after the given date, the
        /// destination document named in IdDocumentoOrigen gets that line's IdDocumento in the
        /// relation column. The column is chosen by the same rules as the single-document overload.
        /// </summary>
        public int relacionarDocumentos(DateTime fechaUltimaSincronizacion, enumDocumento nombreDocumentoOrigen, enumDocumento nombreDocumentoDestino,
            bool esActualizacionLocal = true)
        {
            var ad = new clsAD<efDocumento>(conexionAleatoria.Usuario, sesion, false);

            var relacionador = "IdCotizacionRequisicion";
            if (nombreDocumentoOrigen == enumDocumento.venta ||
                nombreDocumentoOrigen == enumDocumento.compra)
                relacionador = "IdVentaCompra";
            else if (nombreDocumentoOrigen == enumDocumento.facturaventa ||
                     nombreDocumentoOrigen == enumDocumento.facturacompra)
                relacionador = "IdFactura";
            else if (nombreDocumentoOrigen == enumDocumento.devolucion ||
                     nombreDocumentoOrigen == enumDocumento.rechazo) relacionador = "IdDevolucionRechazo";


            var fechaActualizacion = $"'{clsHelpers.FechaHoy(sesion.ZonaHoraria)}'";
            var fechaSincronizacion = $"'{clsHelpers.FechaHoy(sesion.ZonaHoraria)}'";
            if (esActualizacionLocal) fechaSincronizacion = "FechaSincronizacion";
            string instruccionSql;
            instruccionSql = @$"UPDATE Tabla.documento{nombreDocumentoDestino}
                                                SET {relacionador} = desglose.IdDocumento, FechaActualizacion = {fechaActualizacion}, FechaSincronizacion = {fechaSincronizacion}
                                                , UsuarioActualizacion = '{textoSql(sesion.Usuario)}', UsuarioSincronizacion = '{textoSql(sesion.Usuario)}'
                                                FROM
                                                    (SELECT DISTINCT IdDocumento, IdDocumentoOrigen
                                                    FROM Tabla.desglose{nombreDocumentoOrigen}
                                                    WHERE Estatus NOT LIKE 0
                                                    AND FechaSincronizacion > '{clsHelpers.Fecha(fechaUltimaSincronizacion)}') desglose
                                                WHERE Tabla.documento{nombreDocumentoDestino}.Id = desglose.IdDocumentoOrigen";

            var registrosAfectados = ad.escritura(instruccionSql);
            return registrosAfectados;
        }


        /// <summary>
        /// Asks the API, with a fresh token, for the next invoice folio of this document type and
        /// series.
        /// </summary>
        public string descargarFolioFactura(enumDocumento enumDocumento, string serie, List<string> urlsAPI)
        {
            var helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            var respuesta = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            var apiCliente = new clsClienteApi<efDesglose>(urlsAPI);
            var folioCompleto = apiCliente.descargarFolioFactura(respuesta, enumDocumento, serie);
            return folioCompleto;
        }

        /// <summary>
        /// Reads the counter stored under "Folio" + document + series (for example
        /// "FoliofacturaventaA", with "000000" if missing), gets the next consecutive value from
        /// it, saves that back and returns it with the series in front.
        /// </summary>
        public string descargarFolioFactura(enumDocumento enumDocumento, string serie)
        {
            var folioActual = consultarConfiguracion("Folio" + enumDocumento + serie, "000000", false);
            folioActual = helper.consultarConsecutivoGeneral(folioActual);
            editarConfiguracion("Folio" + enumDocumento + serie, folioActual);
            return serie + folioActual;
        }

        /// <summary>
        /// Asks the API, with a fresh token, to give back an unused invoice folio.
        /// </summary>
        public string regresarFolioFactura(enumDocumento enumDocumento, string serie, string folio, List<string> urlsAPI)
        {
            var helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            var respuesta = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            var apiCliente = new clsClienteApi<efDocumento>(urlsAPI);
            var folioCompleto = apiCliente.regresarFolioFactura(respuesta, enumDocumento, serie, folio);
            return folioCompleto;
        }

        /// <summary>
        /// Gives a folio back only if it is the latest one issued: the series is stripped, and if
        /// the rest equals the stored counter, the counter is stepped back and "" is returned. For
        /// example, series A, folio A000042 and stored 000042 roll back, while stored 000043
        /// returns "A000042" unchanged.
        /// </summary>
        public string regresarFolioFactura(enumDocumento enumDocumento, string serie, string folio)
        {
            var folioActual = consultarConfiguracion("Folio" + enumDocumento + serie, "000000", false);
            // Replace removes every occurrence of the series text in the folio, not just the
            // leading one.
            var folioComparar = string.IsNullOrEmpty(serie) ? folio : folio.Replace(serie, "");
            if (folioComparar == folioActual)
            {
                var ad = new clsAD<efDocumento>(conexionAleatoria.Usuario, sesion, false);
                folioActual = ad.calcularConsecutivoInverso(folioComparar);
                editarConfiguracion("Folio" + enumDocumento + serie, folioActual);
                return "";
            }

            return folio;
        }

        /// <summary>
        /// Asks the API, with a fresh token, for cantidad document folios of this type and series;
        /// there is no local overload for this.
        /// </summary>
        public string descargarFolioDocumento(enumDocumento enumDocumento, string serie, int cantidad, List<string> urlsAPI)
        {
            var helper = new clsHelpersDatos<T>(conexionAleatoria.Admin, sesion);
            var respuesta = helper.obtenerUltimoToken(urlsAPI, sesion.Usuario, sesion.Contrasena);
            var apiCliente = new clsClienteApi<efDesglose>(urlsAPI);
            var folioCompleto = apiCliente.descargarFolioDocumento(respuesta, enumDocumento, serie, cantidad);
            return folioCompleto;
        }
    }
}
