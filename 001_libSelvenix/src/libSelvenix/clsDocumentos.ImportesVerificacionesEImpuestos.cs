/*
 * Computes and records the money side of documents: folios, validation steps, line amounts, taxes,
 * promotions and payments. It also holds helpers that read CFDI data tables, pre-save field checks
 * and record initialisation. For a sale line, calcularPromociones can set the discount fields,
 * desglosarPrecioUnitario removes taxes from the captured price, and calcularImportes derives
 * quantity, discount, amounts and totals, calling calcularImpuestos in between. crearPago builds a
 * payment record from a document, stores it, then lowers the document's balance. Most methods read
 * settings through consultarConfiguracion and open helper instances on the shared
 * conexionesEncriptadas, conexionAleatoria and sesion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Web.Services.Description;
using System.Xml.Serialization;
using static libSelvenix.clsAlertas;
namespace libSelvenix
{
    public partial class clsDocumentos<T> : clsHelpersDatos_Interfaz<T> where T : class
    {
        /// <summary>
        /// Returns the folio for a document type and series and advances the stored sequence by
        /// cantidad. The sequence lives in the setting named "Folio" plus the document type and
        /// series, as a 12-digit string.
        /// </summary>
        public string descargarFolioDocumento(enumDocumento enumDocumento, string serie, int cantidad)
        {
            // Obtener campo seriado con 12 digitos
            var secuencial = consultarConfiguracion("Folio" + enumDocumento.ToString() + serie, "000000000000", false);
            // An empty setting is treated like the default, so a new series starts from twelve
            // zeros.
            if (secuencial == "") secuencial = "000000000000";
            // Actualiza el secuencial
            var secuencialActualizado = helper.consultarConsecutivoDocumento(secuencial, cantidad);
            // Stores the advanced value, but the return below uses secuencial as it was read
            // before this update. For example, if the stored value is 000000000041 and the series
            // is A, the call returns A000000000041, and the next call starts from the advanced
            // value.
            editarConfiguracion("Folio" + enumDocumento.ToString() + serie, secuencialActualizado, false);
            // Actualizar y devolver el folio serie mas secuencial con 12 digitos
            return serie + secuencial;
        }
        public void asignarIdsDocumentoOrigen(List<string> idsDocumentos, enumTablaDocumento nombreTablaDocumento, string nombreCampo, string valorCampo)
        {
        }

        /// <summary>
        /// Finds a validation step id for a document type in the order returned by the catalog
        /// query. Primera and Ultima pick the ends of the list. Siguiente and Anterior move one
        /// step from validacionActual.
        /// </summary>
        public string consultarValidacion(enumDocumento nombreDocumento, enumPosicionValidacion posicion, string validacionActual = "")
        {
            var procesos = new clsCatalogos<efValidaciones>(conexionesEncriptadas, sesion);
            var datos = procesos.consultar(new efValidaciones(), nombreDocumento);
            // With no steps configured, the current validation is returned unchanged, whatever the
            // requested position.
            if (datos.Count == 0)
                return validacionActual;
            else if (posicion == enumPosicionValidacion.Primera)
                return datos[0].Id;
            else if (posicion == enumPosicionValidacion.Ultima)
                return datos[datos.Count - 1].Id;
            else
            {
                // Trace for steps A, B, C with current B: Siguiente returns C on the pass after B
                // matches, and Anterior returns A on the pass where B matches.
                var activar = false;
                var anterior = string.Empty;
                foreach (var item in datos)
                {
                    // This check comes before the match test, so Siguiente returns the item after
                    // the current one, not the current one itself.
                    if (activar)
                        if (posicion == enumPosicionValidacion.Siguiente)
                            return item.Id;
                    if (item.Id == validacionActual)
                        activar = true;
                    // anterior still holds the previous id here because it is only updated below.
                    // If the current step is the first one, this returns an empty string.
                    if (activar)
                        if (posicion == enumPosicionValidacion.Anterior)
                            return anterior;
                    anterior = item.Id;
                }
                // Reached when validacionActual is not in the list, or when it is the last step
                // and Siguiente was requested.
                return "";
            }
        }

        /// <summary>
        /// Fills the derived fields of a line. Worked case: captured price 116 with Desglosar and
        /// 16 % IVA gives a unit price of 100. Three pieces with a per-piece discount of 5 give
        /// Descuento 15, Importe 300, SubTotal 285, Iva 45.6 and Total 330.6, plus IvaRetenido and
        /// Isr as they stand.
        /// </summary>
        public efDesglose calcularImportes(efDesglose dato)
        {
            // Currency amounts are rounded to this many decimals, 2 by default. numeroDecimales is
            // read but not used below.
            var numeroDecimalesMoneda = (int)consultarConfiguracion("NumeroDecimalesMoneda", 2m, false);
            var numeroDecimales = (int)consultarConfiguracion("NumeroDecimalesCantidad", 0m, false);

            dato.Cantidad = dato.CantidadCapturada;
            // When the line was captured in boxes, the piece count is the boxes times
            // PiezasPorCaja, so 2 boxes of 12 give 24.
            if (dato.UnidadCapturada == "Caja")
                dato.Cantidad = dato.CantidadCapturada * dato.PiezasPorCaja;
            dato.PrecioUnitario = desglosarPrecioUnitario(dato);
            dato.DescuentoUnitario = dato.DescuentoCapturado;
            // Puntos is multiplied by the piece count of the line.
            dato.Puntos = dato.Puntos * dato.Cantidad;
            if (dato.TipoDescuento == enumTipoDescuento.Porcentaje.ToString())
            {
                // Turns a percentage into an amount per piece, based on the unit price without
                // taxes. For example, 200 at 10 % gives 20. Descuento is cleared so the next step
                // works it out again from the quantity.
                dato.DescuentoUnitario = Math.Round(dato.PrecioUnitario - (dato.PrecioUnitario - (dato.PrecioUnitario * (dato.DescuentoCapturado / 100))), 4);
                dato.Descuento = 0;
            }
            // With ImporteTotal, DescuentoUnitario already holds the whole line's discount, so it
            // is only rounded and not multiplied by the quantity.
            if (dato.TipoDescuento == enumTipoDescuento.ImporteTotal.ToString() && dato.Descuento == 0) //actualmente las promociones especiales 1/2 precio 2 x 1 estan ingresando en descuento capturado
                dato.Descuento = Math.Round(dato.DescuentoUnitario, numeroDecimalesMoneda);
            else
            {
                // Any Descuento that is not zero on entry is kept as it is. For a Porcentaje type
                // it was cleared above, so it is always rebuilt from the quantity.
                if (dato.Descuento == 0)
                    dato.Descuento = Math.Round((dato.Cantidad * dato.DescuentoUnitario), numeroDecimalesMoneda);
            }
            // Importe uses the unit price with taxes removed, so SubTotal is the taxable base
            // before IEPS and IVA.
            dato.Importe = Math.Round((dato.Cantidad * dato.PrecioUnitario), numeroDecimalesMoneda);
            dato.SubTotal = dato.Importe - dato.Descuento;
            dato = calcularImpuestos(dato, numeroDecimalesMoneda);
            // The total adds the retained IVA and ISR as stored. Their sign is whatever the record
            // already holds.
            dato.Total = dato.SubTotal + dato.Iva + dato.Ieps + dato.IvaRetenido + dato.Isr;
            return dato;
        }
        /// <summary>
        /// Records one payment against a document and returns the change and the new payment id.
        /// When nothing can be applied, it returns the whole abono as change with an empty id and
        /// stores nothing.
        /// </summary>
        public (decimal, string) crearPago(modDocumento documentoPago, string codigoFormaPago, decimal abono, bool _esCaptura, decimal totalRecibido, string idCorteCaja)
        {
            var idPago = string.Empty;
            var idEmpresa = string.Empty;
            var procesosDocumento = new clsDocumentos<efDocumentoPago>(conexionesEncriptadas, sesion);
            var procesosProveedores = new clsCatalogos<efProveedores>(conexionesEncriptadas, sesion);
            var procesosClientes = new clsCatalogos<efClientes>(conexionesEncriptadas, sesion);

            var pago = new efDocumento() { NombreTabla = "pago" };
            pago.Observaciones = documentoPago.documento.Observaciones;
            var cambio = 0m;
            // The document's remaining balance starts from Total while capturing and from Saldo
            // otherwise.
            var saldoDocumentoActual = documentoPago.documento.Total;
            if (!_esCaptura)
                saldoDocumentoActual = documentoPago.documento.Saldo;
            // Links the payment to the source document through the id field that matches its type.
            if (documentoPago.documento.NombreTabla == enumDocumento.compra.ToString() || documentoPago.documento.NombreTabla == enumDocumento.venta.ToString())
                pago.IdVentaCompra = documentoPago.documento.Id;
            else if (documentoPago.documento.NombreTabla == enumDocumento.requisicion.ToString() || documentoPago.documento.NombreTabla == enumDocumento.cotizacion.ToString())
                pago.IdCotizacionRequisicion = documentoPago.documento.Id;
            else if (documentoPago.documento.NombreTabla == enumDocumento.facturaventa.ToString())
                pago.IdFactura = documentoPago.documento.Id;
            else if (documentoPago.documento.NombreTabla == enumDocumento.devolucion.ToString() || documentoPago.documento.NombreTabla == enumDocumento.rechazo.ToString())
                pago.IdDevolucionRechazo = documentoPago.documento.Id;
            // In capture mode, the empresa id used for the client or supplier lookup is the fixed
            // value shown, not the document's own.
            if (_esCaptura)
                idEmpresa = "000000";
            else
                idEmpresa = documentoPago.documento.IdEmpresa;
            
            // Sale-side documents produce a "cobro" record. All other types keep the "pago" table
            // name set above.
            if (documentoPago.documento.NombreTabla == enumDocumento.venta.ToString() || documentoPago.documento.NombreTabla == enumDocumento.cotizacion.ToString() ||
                documentoPago.documento.NombreTabla == enumDocumento.facturaventa.ToString())
                pago.NombreTabla = enumDocumento.cobro.ToString();
            // Copies supplier data onto the payment for purchase-side documents, through
            // clienteSeleccionado.
            if (documentoPago.documento.NombreTabla == enumDocumento.requisicion.ToString() || documentoPago.documento.NombreTabla == enumDocumento.compra.ToString() ||
                documentoPago.documento.NombreTabla == enumDocumento.rechazo.ToString())
            {
                var Proveedores = procesosProveedores.consultar(idEmpresa);
                pago = procesosDocumento.clienteSeleccionado(Proveedores, pago);
            }
            // Copies client data onto the payment for sale-side documents. facturaventa gets
            // neither lookup.
            if (documentoPago.documento.NombreTabla == enumDocumento.cotizacion.ToString() || documentoPago.documento.NombreTabla == enumDocumento.venta.ToString()
                || documentoPago.documento.NombreTabla == enumDocumento.devolucion.ToString())
            {
                var datosCliente = procesosClientes.consultar(idEmpresa);
                pago = procesosDocumento.clienteSeleccionado(datosCliente, pago);
            }
            pago.FormaPago = codigoFormaPago;
            pago.TotalRecibido = totalRecibido;
            if (_esCaptura)
            {
                // While capturing, the balance is set equal to the abono, so the whole amount is
                // applied and the change stays zero.
                saldoDocumentoActual = abono;
            }
            // A payment that fits within the balance is applied in full, with no change.
            if (abono <= saldoDocumentoActual)
            {
                pago.Saldo = abono;
                saldoDocumentoActual = saldoDocumentoActual - abono;
            }
            else
            {
                // A document that is already paid keeps nothing: the whole abono is given back as
                // change, and no payment record is created.
                if (saldoDocumentoActual == 0)
                {
                    cambio = cambio + abono;
                    return (cambio, "");
                }
                // When paying too much, only the balance is applied. For example, a balance of 80
                // and an abono of 100 store 80 and return 20 as change.
                pago.Saldo = saldoDocumentoActual;
                cambio = abono - saldoDocumentoActual;
                pago.Cambio = cambio;
                saldoDocumentoActual = 0;
            }
            // Chooses the payment's validation step by source type: sales use the cobro step,
            // quotes use their own step, and every other type uses the sent-payment step.
            if (documentoPago.documento.NombreTabla == enumDocumento.venta.ToString())
                pago.NombreValidacion = idValidacionCobro();
            else if (documentoPago.documento.NombreTabla == enumDocumento.cotizacion.ToString())
                pago.NombreValidacion = idValidacionCotizacion();
            else
                pago.NombreValidacion = idValidacionEnviadoPago();
            pago.Total = pago.Saldo;
            pago.IdCorteCaja = idCorteCaja;
            // The record is stored first to obtain its id. That id then becomes the Folio, and a
            // second save writes the Folio and Estatus 1.
            idPago = procesosDocumento.agregar(pago);
            pago.Folio = idPago;
            pago.Estatus = 1;
            procesosDocumento.editar(pago);
            if (!_esCaptura)
            {
                var procesosDocumentoGeneral = new clsDocumentos<efDocumento>(conexionesEncriptadas, sesion);
                // The document's balance goes down by the amount paid, floored at zero, and Abono
                // goes up by what the payment covers, change left out.
                documentoPago.documento.Saldo = documentoPago.documento.Saldo - abono;
                // Example: a Saldo of 80 with an abono of 100 gives -20, which is stored as 0,
                // while Abono grows by the 80 applied.
                if (documentoPago.documento.Saldo < 0)
                    documentoPago.documento.Saldo = 0;
                documentoPago.documento.Abono = documentoPago.documento.Abono + pago.Saldo;
                procesosDocumentoGeneral.editar(documentoPago.documento);
            }
            // Returns the change given and the payment id, so callers can show the change and
            // refer to the new record.
            return (cambio, idPago);
        }
        /// <summary>
        /// Serialises a Pagos model to an XML string, writing elements under the pago20 prefix.
        /// </summary>
        public string xmlDeUnModelo(Pagos datos)
        {
            // Maps the pago20 prefix to the payments namespace, so elements use that prefix
            // instead of a generated one.
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces(new[] { new System.Xml.XmlQualifiedName("pago20", "http://www.sat.gob.mx/Pagos20") });
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Pagos));
            String xmlString = "";
            // Uses a writer built with UTF-8 instead of a plain StringWriter, whose encoding is
            // UTF-16.
            using (StringWriterWithEncoding stringWriter = new StringWriterWithEncoding(System.Text.Encoding.UTF8))
            {
                using (var writer = System.Xml.XmlWriter.Create(stringWriter))
                {
                    xmlSerializer.Serialize(writer, datos, namespaces);
                    xmlString = stringWriter.ToString();
                }
            }
            return xmlString;
        }
        /// <summary>
        /// A document counts as active if any of its lines has Estatus 1 or -1. A document with no
        /// lines returns false.
        /// </summary>
        public bool esDocumentoActivo(modDocumento documento)
        {
            foreach (var desglose in documento.desgloses)
            {
                if (desglose.Estatus == 1 || desglose.Estatus == -1)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the per-document breakdown report and returns its reader. The reader is null for an
        /// empty id or when any step throws.
        /// </summary>
        async public Task<DbDataReader> obtenerDesglose(string idDocumento, string nombreDocumento, List<modConexiones> listaConexiones)
        {
            DbDataReader datos = null;
            if (idDocumento == "")
                return datos;
            try
            {
                // Capitalises the first letter to form the report name, so "venta" looks up
                // "ConsultarDesgloseVenta".
                nombreDocumento = (char.ToUpper(nombreDocumento[0]) + nombreDocumento.Substring(1));
                var bdReporte = new clsReportes<efReportes>(listaConexiones, sesion);
                var condiciones = bdReporte.configurarCondiciones(idDocumento, "ConsultarDesglose" + nombreDocumento);
                var reporte = bdReporte.consultar("ConsultarDesglose" + nombreDocumento);
                datos = bdReporte.ejecutarReporte(reporte, condiciones);
                return datos;
            }
            catch (Exception ex)
            {
            }
            return datos;
        }
        /// <summary>
        /// Creates and stores a new document of the given type, imports its lines from pasted text,
        /// and returns the new document's Id.
        /// </summary>
        public string crearDocumentoDesdeTexto(string textoCopiado, enumDocumento tipoDocumento)
        {
            // The price-breakdown mode comes from the DesglosarPrecio setting, which defaults to
            // Desglosar, so imported prices are treated as including taxes unless configured
            // otherwise.
            var desglosarPrecioCorreo = consultarConfiguracion("DesglosarPrecio", enumTipoDesglose.Desglosar.ToString(), false);
            var documentoModelo = inicializarDocumento(tipoDocumento);
            agregar(documentoModelo.documento);
            // The line table name joins the enum name with the document's table name, for example
            // "desglose" plus "venta".
            importarDesglose(textoCopiado, enumTablaDesglose.desglose + documentoModelo.documento.NombreTabla, documentoModelo.documento.Id,
                enumModoImportacion.Agregar.ToString(), desglosarPrecioCorreo, true);
            return documentoModelo.documento.Id;
        }
        /// <summary>
        /// Adds an Iva column to the item rows. Each row gets the sum of the transferred-tax
        /// amounts whose Base equals the row's Importe. For example, an item with Importe 100 and
        /// one transferred row with Base 100 and Importe 16 gets "16".
        /// </summary>
        private DataTable agregarImpuestos(DataTable articulos, DataTable trasladado)
        {
            try
            {
                // Added without a type, so the column holds strings and the sum is stored as text.
                articulos.Columns.Add("Iva");

                for (int i = 0; i < articulos.Rows.Count; i++)
                {
                    decimal baseValue = Convert.ToDecimal(articulos.Rows[i]["Importe"].ToString());
                    decimal? matchingTotal = 0;
                    for (int j = 0; j < trasladado.Rows.Count; j++)
                    {
                        decimal trasladadoValue = Convert.ToDecimal(trasladado.Rows[j]["Base"].ToString());
                        // Matching uses exact decimal equality between the tax Base and the item
                        // Importe. A row with no match gets "0".
                        if (trasladadoValue == baseValue)
                        {
                            decimal iva = Convert.ToDecimal(trasladado.Rows[j]["Importe"].ToString());
                            matchingTotal = matchingTotal + iva;
                        }
                    }

                    articulos.Rows[i]["Iva"] = matchingTotal.ToString();
                }
                return articulos;
            }
            catch
            {
                // A conversion or column error returns the table as far as it got, possibly with
                // the Iva column only partly filled.
                return articulos;
            }
        }
        /// <summary>
        /// Reads Folio from the first comprobante row. It returns an empty string when the column
        /// or row is missing.
        /// </summary>
        private string obtenerFolioFactura(DataTable comprobante)
        {
            var folio = string.Empty;
            try
            {
                folio = comprobante.Rows[0]["Folio"].ToString();
                return folio;
            }
            catch
            {
                return folio;
            }

        }
        /// <summary>
        /// Makes sure the supplier-code column exists, so asignarCodigosProveedor can read it even
        /// on tables without it.
        /// </summary>
        private DataTable verificarCodigosProveedor(DataTable articulos)
        {
            for (int i = 0; i < articulos.Columns.Count; i++)
            {
                if (articulos.Columns[i].ColumnName == enumCampo.CodigosProveedor.ToString())
                    return articulos;
            }
            articulos.Columns.Add(enumCampo.CodigosProveedor.ToString());
            return articulos;
        }
        /// <summary>
        /// For each row, looks up an article whose CodigosProveedor list contains the row's code
        /// followed by a comma, and sets IdArticulo when exactly one article id matches.
        /// </summary>
        private DataTable asignarCodigosProveedor(DataTable articulos)
        {
            for (int i = 0; i < articulos.Rows.Count; i++)
            {
                string codigoDesglose = articulos.Rows[i][enumCampo.CodigosProveedor.ToString()].ToString();
                // Single quotes in the code are doubled, because the value is placed inside a
                // quoted SQL literal.
                var where = string.Format(@"CodigosProveedor LIKE  '%{0},%'", codigoDesglose.Replace("'", "''"));
                string codigoMenor = consultar("Id", "Articulos", where, "Id ASC");
                string codigoMayor = consultar("Id", "Articulos", where, "Id DESC");
                // Equal lowest and highest Ids mean a single distinct article matched. No match,
                // or several matches, leave IdArticulo untouched.
                if (codigoMenor != "" && codigoMenor == codigoMayor)
                {
                    articulos.Rows[i][enumCampo.IdArticulo.ToString()] = codigoMenor;
                }
            }
            return articulos;
        }
        /// <summary>
        /// Builds and stores a purchase-invoice CFDI record from the first rows of the Emisor,
        /// Comprobante, Receptor and TimbreFiscalDigital tables, then returns its Id.
        /// </summary>
        private string agregarDocumentoFacturaProveedor(DataSet Datos)
        {
            var datosEmisor = Datos.Tables["Emisor"];
            var datosComprobante = Datos.Tables["Comprobante"];
            var datosReceptor = Datos.Tables["Receptor"];
            var datosTimbreFiscal = Datos.Tables["TimbreFiscalDigital"];
            var facturacfdi = new efDocumentoCfdiFacturaCompra
            {
                Rfc = datosEmisor.Rows[0]["Rfc"].ToString(),
                RazonSocial = datosEmisor.Rows[0]["Nombre"].ToString(),
                RegimenFiscal = datosEmisor.Rows[0]["RegimenFiscal"].ToString(),
                FormaPago = datosComprobante.Rows[0]["FormaPago"].ToString(),
                MetodoPago = datosComprobante.Rows[0]["MetodoPago"].ToString(),
                UsoCfdi = datosReceptor.Rows[0]["UsoCFDI"].ToString(),
                Uuid = datosTimbreFiscal.Rows[0]["UUID"].ToString()
            };
            agregar(facturacfdi);
            return facturacfdi.Id;
        }
        /// <summary>
        /// Stores CFDI data for a rejection, but only when the CFDI Total equals the rejection's
        /// Total exactly. Otherwise it returns the text "error" in place of an id.
        /// </summary>
        private string agregarDocumentoCfdiRechazo(DataSet Datos, string idRechazo)
        {
            var datosEmisor = Datos.Tables["Emisor"];
            var datosComprobante = Datos.Tables["Comprobante"];
            var datosReceptor = Datos.Tables["Receptor"];
            var datosTimbreFiscal = Datos.Tables["TimbreFiscalDigital"];
            var totalCfdi = Convert.ToDecimal(datosComprobante.Rows[0]["Total"].ToString());
            var procesos = new clsDocumentos<efDocumentoRechazo>(conexionesEncriptadas, sesion);
            var datosRechazo = procesos.consultar(idRechazo);
            if (datosRechazo.Total != totalCfdi)
                return "error";
            var rechazoCfdi = new efDocumentoCfdiRechazo
            {
                Rfc = datosEmisor.Rows[0]["Rfc"].ToString(),
                RazonSocial = datosEmisor.Rows[0]["Nombre"].ToString(),
                RegimenFiscal = datosEmisor.Rows[0]["RegimenFiscal"].ToString(),
                FormaPago = datosComprobante.Rows[0]["FormaPago"].ToString(),
                MetodoPago = datosComprobante.Rows[0]["MetodoPago"].ToString(),
                UsoCfdi = datosReceptor.Rows[0]["UsoCFDI"].ToString(),
                Uuid = datosTimbreFiscal.Rows[0]["UUID"].ToString()
            };
            agregar(rechazoCfdi);
            return rechazoCfdi.Id;
        }
        /// <summary>
        /// Finds a supplier's Id by Rfc, with quotes escaped, then loads the full record through
        /// the catalog.
        /// </summary>
        private efProveedores obtenerProveedorConRfc(string rfc)
        {
            var proveedor = new efProveedores();
            var where = string.Format("Rfc = '{0}'", rfc?.Replace("'", "''"));
            var id = consultar("Id", "proveedores", where, "");
            var procesos = new clsCatalogos<efProveedores>(conexionesEncriptadas, sesion);
            proveedor = procesos.consultar(id);
           
            return proveedor;
        }
        /// <summary>
        /// Returns the connection unchanged when no empresa is set or the Usuario text has no
        /// "Initial Catalog". Otherwise it replaces Usuario with the empresa's stored connection
        /// string, decrypted.
        /// </summary>
        private modConexiones asignarConexionDeEmpresa(modConexiones conexion)
        {
            if (conexionAleatoria.IdEmpresa == "" || !conexion.Usuario.Contains("Initial Catalog"))
                return conexion;
            else
            {
                // The empresa row is read through the admin connection, not the connection being
                // changed.
                var procesoEmpresas = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
                var datos = procesoEmpresas.consultar(conexion.IdEmpresa);
                if (datos == null)
                    throw new Exception("No se encontro el registro en la tabla empresas: " + conexion.IdEmpresa);
                conexion.Usuario = clsHelpers.desEncriptarAES(datos.ConexionBD);
                return conexion;
            }
        }
        /// <summary>
        /// Rejects a document without IdEmpresa, except inventories, or without NombreValidacion.
        /// Empty Observaciones are rejected only when the per-table ObservacionesObligatorias
        /// setting is true.
        /// </summary>
        private void verificaciones(efDocumento dato)
        {
            if (dato.IdEmpresa == "" && dato.NombreTabla != enumDocumento.inventario.ToString()) throw new Exception("Debes indicar el campo 'IdEmpresa'");
            if (dato.NombreValidacion == "") throw new Exception("Debes indicar el campo 'NombreValidacion'");
            if (dato.Observaciones == "")
            {
                var ObsObligatorios = (bool)consultarConfiguracion("ObservacionesObligatorias" + dato.NombreTabla, false, false);
                if (ObsObligatorios) throw new Exception("Debes indicar el campo 'Observaciones'");
            }
        }
        private void verificaciones(efDocumentosArchivos dato)
        {
        }
        /// <summary>
        /// A cash cut needs the user who opened it.
        /// </summary>
        private void verificaciones(efCorteCaja dato)
        {
            if (dato.UsuarioApertura == "") throw new Exception("Debes indicar el campo 'UsuarioApertura'");
        }
        /// <summary>
        /// CFDI records need both Rfc and RazonSocial.
        /// </summary>
        private void verificaciones(efDocumentoCfdi dato)
        {
            if (dato.Rfc == "") throw new Exception("Debes indicar el campo 'Rfc'");
            if (dato.RazonSocial == "") throw new Exception("Debes indicar el campo 'RazonSocial'");
        }
        /// <summary>
        /// A line needs its document and article before validacionExistenciasDesglose runs.
        /// </summary>
        private void verificaciones(efDesglose dato)
        {
            if (dato.IdDocumento == "") throw new Exception("Debes indicar el campo 'IdDocumento'");
            if (dato.IdArticulo == "") throw new Exception("Debes indicar el campo 'IdArticulo'");
            validacionExistenciasDesglose(dato);
        }
        private void verificaciones(efDetalle dato)
        {
            if (dato.IdDesglose == "") throw new Exception("Debes indicar el campo 'IdDesglose'");
            if (dato.IdArticulo == "") throw new Exception("Debes indicar el campo 'IdArticulo'");
        }
        /// <summary>
        /// Returns false when the user has the download permission for this document type, and true
        /// otherwise. FacturasDescargar covers both purchase and sale invoices, and
        /// EntradasDescargar and SalidasDescargar each cover the request and the movement.
        /// </summary>
        private bool validacionUltimosDocumentos(efPermisos permiso, string nombreDocumento)
        {
            if (permiso.RequisicionesDescargar && nombreDocumento == enumDocumento.requisicion.ToString())
                return false;
            else if (permiso.ComprasDescargar && nombreDocumento == enumDocumento.compra.ToString())
                return false;
            else if (permiso.FacturasDescargar && nombreDocumento == enumDocumento.facturacompra.ToString())
                return false;
            else if (permiso.RechazosDescargar && nombreDocumento == enumDocumento.rechazo.ToString())
                return false;
            else if (permiso.CotizacionesDescargar && nombreDocumento == enumDocumento.cotizacion.ToString())
                return false;
            else if (permiso.VentasDescargar && nombreDocumento == enumDocumento.venta.ToString())
                return false;
            else if (permiso.FacturasDescargar && nombreDocumento == enumDocumento.facturaventa.ToString())
                return false;
            else if (permiso.DevolucionesDescargar && nombreDocumento == enumDocumento.devolucion.ToString())
                return false;
            else if (permiso.InventariosDescargar && nombreDocumento == enumDocumento.inventario.ToString())
                return false;
            else if (permiso.EntradasDescargar && nombreDocumento == enumDocumento.solicitudentrada.ToString())
                return false;
            else if (permiso.EntradasDescargar && nombreDocumento == enumDocumento.entrada.ToString())
                return false;
            else if (permiso.SalidasDescargar && nombreDocumento == enumDocumento.solicitudsalida.ToString())
                return false;
            else if (permiso.SalidasDescargar && nombreDocumento == enumDocumento.salida.ToString())
                return false;
            else if (permiso.PagosDescargar && nombreDocumento == enumDocumento.pago.ToString())
                return false;
            else if (permiso.CobrosDescargar && nombreDocumento == enumDocumento.cobro.ToString())
                return false;
            else return true;
        }
        /// <summary>
        /// Applies a sale line's promotion by changing its discount fields. The line is returned
        /// unchanged when the table is not venta, the promotion is missing, or any condition fails.
        /// calcularImportes later keeps a nonzero Descuento unless TipoDescuento is Porcentaje.
        /// </summary>
        private efDesglose calcularPromociones(efDesglose dato)
        {
            if (dato.NombreTabla != enumDocumento.venta.ToString())
                return dato;
            // Promotions and articles are read through the per-user connection
            // conexionAleatoria.Usuario.
            var procesos = new clsAD<efPromociones>(conexionAleatoria.Usuario, sesion,true);
            var promocion = procesos.consultar(dato.Promocion);
            if (promocion == null)
                return dato;
            var procesosArticulos = new clsAD<efArticulos>(conexionAleatoria.Usuario, sesion, true);
            // The article is only used by the PrecioEspecial branch to pick a price tier.
            var articulo = procesosArticulos.consultar(dato.IdArticulo);

            // The minimum is compared with the piece count for pieza promotions and with the
            // captured price for importe promotions. The validity window is compared by date only,
            // both ends included.
            if (dato.CantidadCapturada < promocion.VentaRequerida && promocion.TipoVenta == enumTipoVenta.pieza.ToString())
                return dato;
            else if (dato.PrecioCapturado < promocion.VentaRequerida && promocion.TipoVenta == enumTipoVenta.importe.ToString())
                return dato;
            else if (DateTime.Now.Date < promocion.VigenciaInicio.Date || DateTime.Now.Date > promocion.VigenciaFin.Date)
                return dato;
            // DiaMes 0 means any day of the month. Otherwise the promotion applies only on that
            // day.
            if (promocion.DiaMes != 0)
                if (!(promocion.DiaMes == DateTime.Now.Day)) return dato;

            // DiaSemana 7 means any weekday. Otherwise it must equal DayOfWeek as a number, where
            // Sunday is 0.
            if (Convert.ToInt32(promocion.DiaSemana) != 7)
                if (!(Convert.ToInt32(DateTime.Now.DayOfWeek) == Convert.ToInt32(promocion.DiaSemana))) return dato;

            // Only when the route field equals the fixed code shown does the method load the
            // document and its client, and the client's CodigoRuta must then match that code.
            if (promocion.RutaClientesAplicables == "MiveVio")
            {
                var procesosDocumentos = new clsDocumentos<efDocumento>(conexionesEncriptadas, sesion);
                var procesosClientes = new clsAD<efClientes>(conexionAleatoria.Usuario, sesion, true);
                var documento = new efDocumento();
                documento.Id = dato.IdDocumento;
                documento.NombreTabla = dato.NombreTabla;
                documento = procesosDocumentos.consultar(documento);
                if (documento == null)
                    return dato;
                var cliente = procesosClientes.consultar(documento.IdEmpresa);
                if (cliente == null)
                    return dato;
                if (cliente.CodigoRuta != promocion.RutaClientesAplicables)
                    return dato;
            }

            // Percentage and plain discount promotions only copy the discount and its type.
            // Descuento is cleared so calcularImportes derives the amount.
            if (promocion.TipoPromocion == enumtipoPromocion.porcentaje.ToString() ||
                                promocion.TipoPromocion == enumtipoPromocion.descuento.ToString())
            {
                dato.DescuentoCapturado = promocion.DescuentoOtorgado;
                dato.TipoDescuento = promocion.TipoDescuento;
                dato.Descuento = 0;
            }
            else if (promocion.TipoPromocion == "DescuentoEspecial")
            {
                dato.DescuentoCapturado = promocion.DescuentoOtorgado;
                dato.TipoDescuento = promocion.TipoDescuento;
                // veces counts complete qualifying groups, or stays 1 when the promotion has no
                // minimum.
                int veces = 1;
                if (promocion.VentaRequerida > 0)
                    veces = Convert.ToInt32(Math.Truncate(dato.CantidadCapturada / promocion.VentaRequerida));
                if (promocion.TipoDescuento == enumTipoDescuento.Porcentaje.ToString())
                {
                    // Example: a minimum of 3, 7 pieces, a net price of 100 and 10 % give veces 2
                    // and a Descuento of 3 × 2 × 10 = 60.
                    dato.Descuento = promocion.VentaRequerida * Convert.ToDecimal(veces) *
                                    (desglosarPrecioUnitario(dato) * (dato.DescuentoCapturado / 100));
                }
                else if (promocion.TipoDescuento == enumTipoDescuento.ImporteTotal.ToString())
                {
                    dato.Descuento = Convert.ToDecimal(veces) * dato.DescuentoCapturado;
                }
                else if (promocion.TipoDescuento == enumTipoDescuento.ImportePieza.ToString())
                {
                    dato.Descuento = promocion.VentaRequerida * Convert.ToDecimal(veces) * promocion.DescuentoOtorgado;
                }
            }
            else if (promocion.TipoPromocion == enumtipoPromocion.dosporuno.ToString() ||
                    promocion.TipoPromocion == enumtipoPromocion.trespordos.ToString())
            {
                // Each full group gives one piece at the unit price without taxes, in currency
                // decimals. For example, 5 pieces on a 2x1 gives 2 free pieces.
                int veces = Convert.ToInt32(Math.Truncate(dato.CantidadCapturada / promocion.VentaRequerida));
                dato.DescuentoCapturado = veces * Math.Round(desglosarPrecioUnitario(dato), (int)consultarConfiguracion("NumeroDecimalesMoneda", 2m, false));
                dato.Descuento = dato.DescuentoCapturado;
                dato.TipoDescuento = promocion.TipoDescuento;
            }
            else if (promocion.TipoPromocion == "2+1" && dato.Descuento == 0)
            {
                // For "2+1", only runs while the line has no discount yet. Example: 5 pieces with
                // a group of 2 give veces 2.
                int veces = Convert.ToInt32(Math.Truncate(dato.CantidadCapturada / promocion.VentaRequerida));

                // Looks for an earlier discounted line of the same document and promotion whose
                // Estatus is not 0. Such a line receives the free pieces instead of a new one
                // being added.
                var queryCantidad = string.Format(@"SELECT Id FROM Tabla.DesgloseVenta WHERE IdDocumento = '{0}' AND Promocion = '{1}' AND Descuento > 0.0 AND Estatus NOT LIKE 0",
                                                    dato.IdDocumento?.Replace("'", "''"), dato.Promocion?.Replace("'", "''"));
                var id = procesos.lectura(queryCantidad, "Id");
                decimal centavo = Convert.ToDecimal(0.01);
                efDesglose duplicado = new efDesglose();
                if (id != "")
                {
                    duplicado.Id = id;
                    duplicado.NombreTabla = "venta";
                    duplicado = consultar(duplicado);
                    duplicado.CantidadCapturada = Convert.ToDecimal(veces);
                    // The free line keeps one cent to pay: price 50 with veces 2 gives Descuento
                    // 99.99.
                    duplicado.Descuento = (duplicado.PrecioUnitario * Convert.ToDecimal(veces)) - centavo;
                    editar(duplicado);
                }
                else
                {
                    decimal cantidadOriginal = dato.CantidadCapturada;
                    DateTime fechaOriginal = dato.FechaCreacion.AddSeconds(10);
                    string idOriginal = dato.Id;

                    // duplicado is the same object as dato, so the quantity, creation date and Id
                    // are saved before agregar and restored after it. The stored copy then differs
                    // only in those fields and Descuento.
                    duplicado = dato;
                    duplicado.Id = "";
                    duplicado.CantidadCapturada = Convert.ToDecimal(veces);
                    duplicado.Descuento = (duplicado.PrecioUnitario * Convert.ToDecimal(veces)) - centavo;
                    agregar(duplicado);

                    dato.CantidadCapturada = cantidadOriginal;
                    dato.FechaCreacion = fechaOriginal;
                    dato.Id = idOriginal;
                    dato.Descuento = 0;
                }

            }
            else if (promocion.TipoPromocion == "PrecioEspecial")
            {
                // DescuentoOtorgado selects the price tier: up to 1 uses Precio1, up to 4 uses the
                // matching tier, and anything above 4 uses Precio5.
                decimal cantidad = promocion.DescuentoOtorgado;
                decimal precio = 0;
                if (cantidad <= 1)
                    precio = articulo.Precio1;
                else if (cantidad <= 2)
                    precio = articulo.Precio2;
                else if (cantidad <= 3)
                    precio = articulo.Precio3;
                else if (cantidad <= 4)
                    precio = articulo.Precio4;
                else
                    precio = articulo.Precio5;

                // The special price is used only when it is below the captured price. The
                // difference, without taxes, becomes the discount per piece.
                if (precio >= dato.PrecioCapturado)
                    return dato;
                // The gap is scaled to a price without taxes. For example, a captured 116 at 16 %
                // IVA with a tier price of 90 gives 26 × 100 / 116 = 22.4138 per piece.
                dato.DescuentoCapturado = Math.Round((dato.PrecioCapturado - precio) * desglosarPrecioUnitario(dato) / dato.PrecioCapturado, 4);
                dato.TipoDescuento = promocion.TipoDescuento;
                dato.Descuento = 0;
            }
            return dato;
        }
        /// <summary>
        /// Sets and returns the unit price without taxes. With Desglosar it removes IEPS first,
        /// then IVA, rounding to 4 decimals at each step. For example, 116 with 16 % IVA gives 100.
        /// </summary>
        private decimal desglosarPrecioUnitario(efDesglose dato)
        {
            dato.PrecioUnitario = dato.PrecioCapturado;
            if (dato.DesglosarPrecio == enumTipoDesglose.Desglosar.ToString())
            {
                if (dato.ValorIeps > 0) dato.PrecioUnitario = Math.Round(dato.PrecioUnitario / (1 + (dato.ValorIeps / 100)), 4);
                if (dato.ValorIva > 0) dato.PrecioUnitario = Math.Round(dato.PrecioUnitario / (1 + (dato.ValorIva / 100)), 4);
            }
            return dato.PrecioUnitario;
        }
        /// <summary>
        /// Fills IEPS and IVA from Importe and Descuento. It relies on SubTotal already being set,
        /// for the bases. With NoDesglosar the tax fields are left as they came in.
        /// </summary>
        private efDesglose calcularImpuestos(efDesglose dato, int numeroDecimalesMoneda)
        {
            if(dato.DesglosarPrecio == enumTipoDesglose.NoDesglosar.ToString()) return dato;
            if (dato.ValorIeps > 0)
            {
                // Example: Importe 300, Descuento 15 and 8 % IEPS give Ieps 22.8. IVA at 16 % is
                // then taken on 307.8, giving 49.25, and BaseIva is 307.8.
                dato.Ieps = Math.Round(((dato.Importe - dato.Descuento) * (dato.ValorIeps / 100)), numeroDecimalesMoneda);
                dato.BaseIeps = Math.Round(dato.SubTotal, numeroDecimalesMoneda);
            }
            if (dato.ValorIva >= 0)
            {
                dato.Iva = Math.Round(((dato.Importe + dato.Ieps - dato.Descuento) * (dato.ValorIva / 100)), numeroDecimalesMoneda);
                dato.BaseIva = Math.Round((dato.SubTotal + dato.Ieps), numeroDecimalesMoneda);
            }
            return dato;
        }
        /// <summary>
        /// Resets a document header for a new record: an empty Id and Folio, all dates set to the
        /// session's time zone, no prints, and the sync date set to the minimum.
        /// </summary>
        private efDocumento inicializarDatos(efDocumento dato, string nombreTabla, string desglosarPrecio)
        {
                var fecha = clsHelpers.Date(sesion.ZonaHoraria);
                dato.Id = "";
                dato.NombreTabla = nombreTabla;
                dato.Folio = "";
                dato.FechaDocumento = fecha;
                dato.FechaPrometido = fecha;
                dato.FechaEntregado = fecha;
                dato.FechaVencimiento = fecha;
                dato.DesglosarPrecio = desglosarPrecio;
                dato.NumeroImpresiones = 0;
                dato.Latitud = string.Empty;
                dato.Longitud = string.Empty;
                dato.TerminalCreacion = sesion.IdTerminal;
                dato.FechaCreacion = fecha;
                dato.UsuarioCreacion = sesion.Usuario;
                dato.FechaModificacion = fecha;
                dato.UsuarioModificacion = string.Empty;
                dato.FechaActualizacion = fecha;
                dato.UsuarioActualizacion = string.Empty;
                dato.FechaSincronizacion = clsHelpers.DateMin();
                dato.UsuarioSincronizacion = string.Empty;
                return dato;
        }
        /// <summary>
        /// Prepares the CFDI record to share the header's Id, with fresh audit fields.
        /// </summary>
        private efDocumentoCfdi inicializarDatos(efDocumentoCfdi dato, string idDocumento, string nombreTabla)
        {
            var fecha = clsHelpers.Date(sesion.ZonaHoraria);
            dato.Id = idDocumento;
            dato.NombreTabla = nombreTabla;
            dato.TerminalCreacion = sesion.IdTerminal;
            dato.FechaCreacion = fecha;
            dato.UsuarioCreacion = sesion.Usuario;
            dato.FechaModificacion = fecha;
            dato.UsuarioModificacion = string.Empty;
            dato.FechaActualizacion = fecha;
            dato.UsuarioActualizacion = string.Empty;
            dato.FechaSincronizacion = clsHelpers.DateMin();
            dato.UsuarioSincronizacion = string.Empty;
            return dato;
        }
        /// <summary>
        /// Points a line at its document and clears its Id and Validados count, so it is stored as
        /// a new line.
        /// </summary>
        private efDesglose inicializarDatos(efDesglose dato, string idDocumento, string nombreTabla, string desglosarPrecio)
        {
            var fecha = clsHelpers.Date(sesion.ZonaHoraria);
            dato.Id = "";
            dato.NombreTabla = nombreTabla;
            dato.IdDocumento = idDocumento;
            dato.DesglosarPrecio = desglosarPrecio;
            dato.Validados = 0;
            dato.TerminalCreacion = sesion.IdTerminal;
            dato.FechaCreacion = fecha;
            dato.UsuarioCreacion = sesion.Usuario;
            dato.FechaModificacion = fecha;
            dato.UsuarioModificacion = string.Empty;
            dato.FechaActualizacion = fecha;
            dato.UsuarioActualizacion = string.Empty;
            dato.FechaSincronizacion = clsHelpers.DateMin();
            dato.UsuarioSincronizacion = string.Empty;
            return dato;
        }
        /// <summary>
        /// The returned list holds the same line objects, changed in place, so the input list is
        /// updated too.
        /// </summary>
        private List<efDesglose> inicializarDatos(List<efDesglose> datos, string idDocumento, string nombreTabla, string desglosarPrecio)
        {
            var desgloses = new List<efDesglose>();
            foreach (var desglose in datos)
                desgloses.Add(inicializarDatos(desglose, idDocumento, nombreTabla, desglosarPrecio));
            return desgloses;
        }
        /// <summary>
        /// The header must be stored first, because its new Id is what the lines and the CFDI
        /// record are attached to.
        /// </summary>
        private void inicializarDatos(modDocumento datos, enumDocumento nombreDocumento)
        {
            inicializarDatos(datos.documento, nombreDocumento.ToString(), datos.documento.DesglosarPrecio);
            agregar(datos.documento);
            // The list this call returns is not kept. The lines in datos.desgloses are already
            // changed, because each one is updated in place.
            inicializarDatos(datos.desgloses, datos.documento.Id, nombreDocumento.ToString(),datos.documento.DesglosarPrecio);
            if (clsHelpers.esDocumentoCfdi(nombreDocumento))
                inicializarDatos(datos.documentocfdi, datos.documento.Id, nombreDocumento.ToString());
        }
    }
}
