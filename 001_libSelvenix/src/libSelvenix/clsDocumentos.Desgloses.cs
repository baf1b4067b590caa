/*
 * Saves, reads and deletes the breakdown lines (desgloses) of operational documents, and creates,
 * edits, soft-deletes and uploads detail records (efDetalle). Desglose lines travel as the generic
 * efDesglose type. Each table has its own entity class, so a line is converted by serializing to
 * JSON and deserializing into the table's class, and back again when a result is returned. Every
 * typed operation goes through a new clsAD<...> built with the connection user and the current
 * session. On the web save path, guardarDesgloses persists the lines first, then facturaventa
 * lines are linked to sales and stock is updated. Detail writes stamp audit fields and then hand
 * the record to guardarDetalles; subir sends records to the API before saving them locally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace libSelvenix
{
    /// <summary>
    /// Funciones de Documentos operativos
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public partial class clsDocumentos<T> : clsHelpersDatos_Interfaz<T> where T : class
    {
        #region "Funciones auxiliares"
        /// <summary>
        /// Copies the customer's contact, address and fiscal-identity fields from an invoice
        /// document and its CFDI data onto a sale being stamped. Fields not listed here keep
        /// whatever value datosVenta already had.
        /// </summary>
        private modTimbrarCfdi asignarClienteFacturacion(modTimbrarCfdi datosVenta, efDocumento documentoFactura, efDocumentoCfdi documentoCfdiFactura)
        {
            datosVenta.documento.Telefono = documentoFactura.Telefono;
            datosVenta.documento.Celular = documentoFactura.Celular;
            datosVenta.documento.Correo = documentoFactura.Correo;

            // se asigna la direcciOn del documento del cliente
            datosVenta.documento.Calle = documentoFactura.Calle;
            datosVenta.documento.NumeroExterior = documentoFactura.NumeroExterior;
            datosVenta.documento.NumeroInterior = documentoFactura.NumeroInterior;
            datosVenta.documento.CodigoPostal = documentoFactura.CodigoPostal;
            datosVenta.documento.Referencia = documentoFactura.Referencia;
            datosVenta.documento.Colonia = documentoFactura.Colonia;
            datosVenta.documento.Municipio = documentoFactura.Municipio;
            datosVenta.documento.Localidad = documentoFactura.Localidad;
            datosVenta.documento.EntidadFederativa = documentoFactura.EntidadFederativa;
            datosVenta.documento.Pais = documentoFactura.Pais;

            // se asignan los datos del documentoCfdi del cliente
            datosVenta.documentoCfdi.Rfc = documentoCfdiFactura.Rfc;
            datosVenta.documentoCfdi.RazonSocial = documentoCfdiFactura.RazonSocial;
            datosVenta.documentoCfdi.RegimenFiscal = documentoCfdiFactura.RegimenFiscal;
            datosVenta.documentoCfdi.UsoCfdi = documentoCfdiFactura.UsoCfdi;

            // The returned object is the same datosVenta instance that was modified, not a copy.
            return datosVenta;
        }
        /// <summary>
        /// Saves desglose lines that arrive from the web, links facturaventa lines to their sales,
        /// and then updates stock. The steps run in that order, and a step that throws stops the
        /// ones after it.
        /// </summary>
        public void guardarDesglosesWeb(List<efDesglose> datos, bool registrosNuevos)
        {
            // The whole batch is treated as belonging to the table of its first line, so datos
            // must contain at least one line; an empty list throws before anything is saved.
            string nombreTabla = datos[0].NombreTabla;

            if (registrosNuevos)
                datos = this.guardarDesgloses(datos, nombreTabla, registrosNuevos, false, true);
            else
                datos = this.guardarDesgloses(datos, "movimiento", true, true, false);

            // Only the add-if-missing branch can produce an empty list here; the edit branch
            // returns the non-empty input list.
            if (datos.Count == 0)
                return;

            // Uses the first line's FechaSincronizacion to link facturaventa documents with venta
            // documents.
            if (nombreTabla == enumDocumento.facturaventa.ToString())
                this.relacionarDocumentos(datos[0].FechaSincronizacion, enumDocumento.facturaventa, enumDocumento.venta, false);

            // Stock is updated only after the lines have been persisted, with the possibly
            // filtered list and the original table name.
            this.actualizarExistenciasWeb(datos, registrosNuevos, nombreTabla);
        }
        /// <summary>
        /// Runs the older stock update. Whether or not it fails, the ActualizandoExistenciasWeb
        /// setting is switched off when this instance flagged that it started that update.
        /// </summary>
        public void guardarDesglosesWeb_old(List<efDesglose> datos, bool registrosNuevos)
        {
            try
            {
                this.actualizarExistenciasWeb_old(datos, registrosNuevos);
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message, so the
                // original type and stack trace are not passed on.
                throw new Exception(ex.Message);
            }
            finally
            {
                // The finally block runs after success and after failure alike, so the
                // ActualizandoExistenciasWeb setting is reset even when the stock update throws.
                if (inicieActualizacionExistencias)
                    this.editarConfiguracion("ActualizandoExistenciasWeb", false);
            }
        }
        /// <summary>
        /// Modifica y crea registros de desglose segun la Tabla que se indique en el parametro 'nombreTabla'
        /// </summary>
        /// <param name="datos"></param>
        /// <param name="nombreTabla"></param>
        /// <param name="registrosNuevos">Determina que se agregaran registros nuevos; de lo contrario se editaran los existentes</param>
        /// <param name="actualizarRegistros">De esta manera se actualizan los registros de la tabla ignorando la fecha de modificacion</param>
        /// <param name="agregarSiNoExiste">Esto verifica si los datos a enviar a la API existen en la BD y en caso de que no existan los crea, caso contrario no realiza modificaciones</param>
        /// <returns></returns>
        public List<efDesglose> guardarDesgloses(List<efDesglose> datos, string nombreTabla, bool registrosNuevos, bool actualizarRegistros = false, bool agregarSiNoExiste = false)
        {
            // Empty string marks that no result has to be copied back. Only the agregarSiNoExiste
            // branches fill it.
            string json = String.Empty;
            // The input is serialized once, and the matching case deserializes it into its
            // table-specific list. With Newtonsoft's default settings, properties the target class
            // lacks are ignored.
            string jsonActualizado = JsonConvert.SerializeObject(datos);

            // In every case the flags are checked in this order: agregarSiNoExiste, then
            // actualizarRegistros, then registrosNuevos, and otherwise editar. For example,
            // registrosNuevos=true with actualizarRegistros=true and agregarSiNoExiste=false calls
            // actualizar, not agregar.
            switch (nombreTabla)
            {
                case "requisicion":
                    // Each case creates its own data-access object for the typed entity with the
                    // connection user and the current session.
                    clsAD<efDesgloseRequisicion> _adDesgloseRequisicion = new clsAD<efDesgloseRequisicion>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseRequisicion> datosDesgloseRequisicion = JsonConvert.DeserializeObject<List<efDesgloseRequisicion>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        // The list returned by agregarSiNoExiste is serialized so that it can
                        // replace the caller's list after the switch.
                        datosDesgloseRequisicion = _adDesgloseRequisicion.agregarSiNoExiste(datosDesgloseRequisicion);
                        json = JsonConvert.SerializeObject(datosDesgloseRequisicion);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseRequisicion.actualizar(datosDesgloseRequisicion);
                    else if (registrosNuevos)
                        _adDesgloseRequisicion.agregar(datosDesgloseRequisicion);
                    else
                        _adDesgloseRequisicion.editar(datosDesgloseRequisicion);

                    break;
                case "compra":
                    clsAD<efDesgloseCompra> _adDesgloseCompra = new clsAD<efDesgloseCompra>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseCompra> datosDesgloseCompra = JsonConvert.DeserializeObject<List<efDesgloseCompra>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseCompra = _adDesgloseCompra.agregarSiNoExiste(datosDesgloseCompra);
                        json = JsonConvert.SerializeObject(datosDesgloseCompra);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseCompra.actualizar(datosDesgloseCompra);
                    else if (registrosNuevos)
                        _adDesgloseCompra.agregar(datosDesgloseCompra);
                    else
                        _adDesgloseCompra.editar(datosDesgloseCompra);

                    break;
                case "facturacompra":
                    clsAD<efDesgloseFacturaCompra> _adDesgloseFacturaCompra = new clsAD<efDesgloseFacturaCompra>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseFacturaCompra> datosDesgloseFacturaCompra = JsonConvert.DeserializeObject<List<efDesgloseFacturaCompra>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseFacturaCompra = _adDesgloseFacturaCompra.agregarSiNoExiste(datosDesgloseFacturaCompra);
                        json = JsonConvert.SerializeObject(datosDesgloseFacturaCompra);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseFacturaCompra.actualizar(datosDesgloseFacturaCompra);
                    else if (registrosNuevos)
                        _adDesgloseFacturaCompra.agregar(datosDesgloseFacturaCompra);
                    else
                        _adDesgloseFacturaCompra.editar(datosDesgloseFacturaCompra);

                    break;
                case "rechazo":
                    clsAD<efDesgloseRechazo> _adDesgloseRechazo = new clsAD<efDesgloseRechazo>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseRechazo> datosDesgloseRechazo = JsonConvert.DeserializeObject<List<efDesgloseRechazo>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseRechazo = _adDesgloseRechazo.agregarSiNoExiste(datosDesgloseRechazo);
                        json = JsonConvert.SerializeObject(datosDesgloseRechazo);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseRechazo.actualizar(datosDesgloseRechazo);
                    else if (registrosNuevos)
                        _adDesgloseRechazo.agregar(datosDesgloseRechazo);
                    else
                        _adDesgloseRechazo.editar(datosDesgloseRechazo);

                    break;
                case "cotizacion":
                    clsAD<efDesgloseCotizacion> _adDesgloseCotizacion = new clsAD<efDesgloseCotizacion>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseCotizacion> datosDesgloseCotizacion = JsonConvert.DeserializeObject<List<efDesgloseCotizacion>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseCotizacion = _adDesgloseCotizacion.agregarSiNoExiste(datosDesgloseCotizacion);
                        json = JsonConvert.SerializeObject(datosDesgloseCotizacion);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseCotizacion.actualizar(datosDesgloseCotizacion);
                    else if (registrosNuevos)
                        _adDesgloseCotizacion.agregar(datosDesgloseCotizacion);
                    else
                        _adDesgloseCotizacion.editar(datosDesgloseCotizacion);

                    break;
                case "venta":
                    clsAD<efDesgloseVenta> _adDesgloseVenta = new clsAD<efDesgloseVenta>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseVenta> datosDesgloseVenta = JsonConvert.DeserializeObject<List<efDesgloseVenta>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseVenta = _adDesgloseVenta.agregarSiNoExiste(datosDesgloseVenta);
                        json = JsonConvert.SerializeObject(datosDesgloseVenta);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseVenta.actualizar(datosDesgloseVenta);
                    else if (registrosNuevos)
                        _adDesgloseVenta.agregar(datosDesgloseVenta);
                    else
                        _adDesgloseVenta.editar(datosDesgloseVenta);

                    break;
                case "facturaventa":
                    clsAD<efDesgloseFacturaVenta> _adDesgloseFacturaVenta = new clsAD<efDesgloseFacturaVenta>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseFacturaVenta> datosDesgloseFacturaVenta = JsonConvert.DeserializeObject<List<efDesgloseFacturaVenta>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseFacturaVenta = _adDesgloseFacturaVenta.agregarSiNoExiste(datosDesgloseFacturaVenta);
                        json = JsonConvert.SerializeObject(datosDesgloseFacturaVenta);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseFacturaVenta.actualizar(datosDesgloseFacturaVenta);
                    else if (registrosNuevos)
                        _adDesgloseFacturaVenta.agregar(datosDesgloseFacturaVenta);
                    else
                        _adDesgloseFacturaVenta.editar(datosDesgloseFacturaVenta);

                    break;
                case "devolucion":
                    clsAD<efDesgloseDevolucion> _adDesgloseDevolucion = new clsAD<efDesgloseDevolucion>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseDevolucion> datosDesgloseDevolucion = JsonConvert.DeserializeObject<List<efDesgloseDevolucion>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseDevolucion = _adDesgloseDevolucion.agregarSiNoExiste(datosDesgloseDevolucion);
                        json = JsonConvert.SerializeObject(datosDesgloseDevolucion);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseDevolucion.actualizar(datosDesgloseDevolucion);
                    else if (registrosNuevos)
                        _adDesgloseDevolucion.agregar(datosDesgloseDevolucion);
                    else
                        _adDesgloseDevolucion.editar(datosDesgloseDevolucion);

                    break;
                case "inventario":
                    clsAD<efDesgloseInventario> _adDesgloseInventario = new clsAD<efDesgloseInventario>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseInventario> datosDesgloseInventario = JsonConvert.DeserializeObject<List<efDesgloseInventario>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseInventario = _adDesgloseInventario.agregarSiNoExiste(datosDesgloseInventario);
                        json = JsonConvert.SerializeObject(datosDesgloseInventario);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseInventario.actualizar(datosDesgloseInventario);
                    else if (registrosNuevos)
                        _adDesgloseInventario.agregar(datosDesgloseInventario);
                    else
                        _adDesgloseInventario.editar(datosDesgloseInventario);

                    break;
                case "solicitudentrada":
                    clsAD<efDesgloseSolicitudEntrada> _adDesgloseSolicitudEntrada = new clsAD<efDesgloseSolicitudEntrada>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseSolicitudEntrada> datosDesgloseSolicitudEntrada = JsonConvert.DeserializeObject<List<efDesgloseSolicitudEntrada>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseSolicitudEntrada = _adDesgloseSolicitudEntrada.agregarSiNoExiste(datosDesgloseSolicitudEntrada);
                        json = JsonConvert.SerializeObject(datosDesgloseSolicitudEntrada);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseSolicitudEntrada.actualizar(datosDesgloseSolicitudEntrada);
                    else if (registrosNuevos)
                        _adDesgloseSolicitudEntrada.agregar(datosDesgloseSolicitudEntrada);
                    else
                        _adDesgloseSolicitudEntrada.editar(datosDesgloseSolicitudEntrada);

                    break;
                case "entrada":
                    clsAD<efDesgloseEntrada> _adDesgloseEntrada = new clsAD<efDesgloseEntrada>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseEntrada> datosDesgloseEntrada = JsonConvert.DeserializeObject<List<efDesgloseEntrada>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseEntrada = _adDesgloseEntrada.agregarSiNoExiste(datosDesgloseEntrada);
                        json = JsonConvert.SerializeObject(datosDesgloseEntrada);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseEntrada.actualizar(datosDesgloseEntrada);
                    else if (registrosNuevos)
                        _adDesgloseEntrada.agregar(datosDesgloseEntrada);
                    else
                        _adDesgloseEntrada.editar(datosDesgloseEntrada);

                    break;
                case "solicitudsalida":
                    clsAD<efDesgloseSolicitudSalida> _adDesgloseSolicitudSalida = new clsAD<efDesgloseSolicitudSalida>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseSolicitudSalida> datosDesgloseSolicitudSalida = JsonConvert.DeserializeObject<List<efDesgloseSolicitudSalida>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseSolicitudSalida = _adDesgloseSolicitudSalida.agregarSiNoExiste(datosDesgloseSolicitudSalida);
                        json = JsonConvert.SerializeObject(datosDesgloseSolicitudSalida);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseSolicitudSalida.actualizar(datosDesgloseSolicitudSalida);
                    else if (registrosNuevos)
                        _adDesgloseSolicitudSalida.agregar(datosDesgloseSolicitudSalida);
                    else
                        _adDesgloseSolicitudSalida.editar(datosDesgloseSolicitudSalida);

                    break;
                case "salida":
                    clsAD<efDesgloseSalida> _adDesgloseSalida = new clsAD<efDesgloseSalida>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseSalida> datosDesgloseSalida = JsonConvert.DeserializeObject<List<efDesgloseSalida>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseSalida = _adDesgloseSalida.agregarSiNoExiste(datosDesgloseSalida);
                        json = JsonConvert.SerializeObject(datosDesgloseSalida);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseSalida.actualizar(datosDesgloseSalida);
                    else if (registrosNuevos)
                        _adDesgloseSalida.agregar(datosDesgloseSalida);
                    else
                        _adDesgloseSalida.editar(datosDesgloseSalida);

                    break;
                // The movimiento table is the target of guardarDesglosesWeb when it edits existing
                // lines.
                case "movimiento":
                    clsAD<efDesgloseMovimiento> _adDesgloseMovimiento = new clsAD<efDesgloseMovimiento>(conexionAleatoria.Usuario, sesion, true);
                    List<efDesgloseMovimiento> datosDesgloseMovimiento = JsonConvert.DeserializeObject<List<efDesgloseMovimiento>>(jsonActualizado);

                    if (agregarSiNoExiste)
                    {
                        datosDesgloseMovimiento = _adDesgloseMovimiento.agregarSiNoExiste(datosDesgloseMovimiento);
                        json = JsonConvert.SerializeObject(datosDesgloseMovimiento);
                    }
                    else if (actualizarRegistros)
                        _adDesgloseMovimiento.actualizar(datosDesgloseMovimiento);
                    else if (registrosNuevos)
                        _adDesgloseMovimiento.agregar(datosDesgloseMovimiento);
                    else
                        _adDesgloseMovimiento.editar(datosDesgloseMovimiento);

                    break;
                default:
                    // The table name is appended straight after the word desglose, so an unknown
                    // name "pedido" gives "Nombre de TABLA invalido: desglosepedido".
                    throw new Exception("Nombre de TABLA invalido: desglose" + nombreTabla);
            }

            // The list is converted back to the base type only in add-if-missing mode. An empty
            // result serializes as "[]" and gives an empty list, which guardarDesglosesWeb then
            // treats as nothing to do.
            if (json != "")
                datos = JsonConvert.DeserializeObject<List<efDesglose>>(json);

            return datos;
        }
        /// <summary>
        /// Modifica y crea solo un registro de desglose segun la Tabla que se indique en el parametro 'nombreTabla'
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="nombreTabla"></param>
        /// <param name="registrosNuevos">Determina que se agregaran registros nuevos; de lo contrario se editaran los existentes</param>
        /// <param name="actualizarRegistros">De esta manera se actualizan los registros de la tabla ignorando la fecha de modificacion</param>
        private void guardarDesgloses(efDesglose dato, bool registrosNuevos, bool actualizarRegistros = false)
        {
            // Saves a single line by wrapping it in a one-item list and using the line's own
            // NombreTabla. Add-if-missing mode is never used on this path.
            string nombreTabla = dato.NombreTabla;
            List<efDesglose> datos = new List<efDesglose>();
            
            datos.Add(dato);

            // The returned list is discarded, because without agregarSiNoExiste it is just the
            // list built here.
            guardarDesgloses(datos, nombreTabla, registrosNuevos, actualizarRegistros);
        }
        /// <summary>
        /// Consulta un registro de desglose
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        private efDesglose consultarDesglose(efDesglose dato)
        {
            // Only an empty-string Id is rejected at this point; any other value is passed to the
            // typed consultar.
            if (dato.Id == "")
                throw new Exception("No indicaste Id para consultar");

            string json = String.Empty;

            // There is no movimiento case here, so reading a movimiento line falls through to the
            // exception below.
            switch (dato.NombreTabla)
            {
                case "requisicion":
                    clsAD<efDesgloseRequisicion> _adDesgloseRequisicion = new clsAD<efDesgloseRequisicion>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseRequisicion datosDesgloseRequisicion = _adDesgloseRequisicion.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseRequisicion);
                    break;
                case "compra":
                    clsAD<efDesgloseCompra> _adDesgloseCompra = new clsAD<efDesgloseCompra>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseCompra datosDesgloseCompra = _adDesgloseCompra.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseCompra);
                    break;
                case "facturacompra":
                    clsAD<efDesgloseFacturaCompra> _adDesgloseFacturaCompra = new clsAD<efDesgloseFacturaCompra>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseFacturaCompra datosDesgloseFacturaCompra = _adDesgloseFacturaCompra.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseFacturaCompra);
                    break;
                case "rechazo":
                    clsAD<efDesgloseRechazo> _adDesgloseRechazo = new clsAD<efDesgloseRechazo>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseRechazo datosDesgloseRechazo = _adDesgloseRechazo.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseRechazo);
                    break;
                case "cotizacion":
                    clsAD<efDesgloseCotizacion> _adDesgloseCotizacion = new clsAD<efDesgloseCotizacion>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseCotizacion datosDesgloseCotizacion = _adDesgloseCotizacion.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseCotizacion);
                    break;
                case "venta":
                    clsAD<efDesgloseVenta> _adDesgloseVenta = new clsAD<efDesgloseVenta>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseVenta datosDesgloseVenta = _adDesgloseVenta.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseVenta);
                    break;
                case "facturaventa":
                    clsAD<efDesgloseFacturaVenta> _adDesgloseFacturaVenta = new clsAD<efDesgloseFacturaVenta>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseFacturaVenta datosDesgloseFacturaVenta = _adDesgloseFacturaVenta.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseFacturaVenta);
                    break;
                case "devolucion":
                    clsAD<efDesgloseDevolucion> _adDesgloseDevolucion = new clsAD<efDesgloseDevolucion>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseDevolucion datosDesgloseDevolucion = _adDesgloseDevolucion.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseDevolucion);
                    break;
                case "inventario":
                    clsAD<efDesgloseInventario> _adDesgloseInventario = new clsAD<efDesgloseInventario>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseInventario datosDesgloseInventario = _adDesgloseInventario.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseInventario);
                    break;
                case "solicitudentrada":
                    clsAD<efDesgloseSolicitudEntrada> _adDesgloseSolicitudEntrada = new clsAD<efDesgloseSolicitudEntrada>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseSolicitudEntrada datosDesgloseSolicitudEntrada = _adDesgloseSolicitudEntrada.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseSolicitudEntrada);
                    break;
                case "entrada":
                    clsAD<efDesgloseEntrada> _adDesgloseEntrada = new clsAD<efDesgloseEntrada>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseEntrada datosDesgloseEntrada = _adDesgloseEntrada.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseEntrada);
                    break;
                case "solicitudsalida":
                    clsAD<efDesgloseSolicitudSalida> _adDesgloseSolicitudSalida = new clsAD<efDesgloseSolicitudSalida>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseSolicitudSalida datosDesgloseSolicitudSalida = _adDesgloseSolicitudSalida.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseSolicitudSalida);
                    break;
                case "salida":
                    clsAD<efDesgloseSalida> _adDesgloseSalida = new clsAD<efDesgloseSalida>(conexionAleatoria.Usuario, sesion, true);
                    efDesgloseSalida datosDesgloseSalida = _adDesgloseSalida.consultar(dato.Id);

                    json = JsonConvert.SerializeObject(datosDesgloseSalida);
                    break;
                default:
                    throw new Exception("Nombre de TABLA invalido: desglose" + dato.NombreTabla);
            }

            // The typed record is converted back to the base efDesglose through JSON.
            return JsonConvert.DeserializeObject<efDesglose>(json);
        }
        /// <summary>
        /// Consulta todos los registros de desglose de un documento indicado
        /// </summary>
        /// <param name="idDocumento"></param>
        /// <param name="nombreDocumento">
        /// Nombre de la columna en la Tabla de desglose (sin el prefijo 'desglose')
        /// Ej: se indica 'venta' para consultar en la Tabla 'desgloseventa'
        /// </param>
        /// <returns></returns>
        private List<efDesglose> consultarDesgloses(string idDocumento, enumDocumento nombreDocumento, bool incluirCancelados = false)
        {
            // Builds a query object so that this overload can reuse the validation and SQL of the
            // public consultarDesgloses.
            efDesglose dato = new efDesglose();

            dato.IdDocumento = idDocumento;
            // The enum member's name becomes the table suffix; for example, enumDocumento.venta
            // gives the table Tabla.desgloseventa.
            dato.NombreTabla = nombreDocumento.ToString();

            return this.consultarDesgloses(dato, incluirCancelados);
        }
        /// <summary>
        /// Consulta todos los registros de desglose de un documento indicado
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        public List<efDesglose> consultarDesgloses(efDesglose dato, bool incluirCancelados = false)
        {
            // Empty IdDocumento and empty NombreTabla are rejected before any SQL is built.
            if (dato.IdDocumento == "")
                throw new Exception("No indicaste IdDocumento para consultar");

            if (dato.NombreTabla == "")
                throw new Exception("No indicaste NombreTabla para consultar");

            // The table name is inserted into the SQL text, so only letters and digits are
            // accepted. For example, "venta" passes and "venta;x" throws.
            if (dato.NombreTabla != null && !dato.NombreTabla.All(char.IsLetterOrDigit))
                throw new Exception("Nombre de TABLA invalido: desglose" + dato.NombreTabla);

            // Single quotes are doubled before the value is placed inside the quoted literal; for
            // example, A'1 becomes A''1.
            string idDocumento = dato.IdDocumento?.Replace("'", "''");

            // By default, rows whose Estatus is 0 are excluded; eliminar uses 0 to mark a record
            // as deleted.
            string sqlInner = $"SELECT * FROM Tabla.desglose{dato.NombreTabla} WHERE IdDocumento = '{idDocumento}' AND Estatus NOT LIKE 0";

            // incluirCancelados replaces the query with one that has no Estatus filter, so
            // status-0 rows are returned as well.
            if (incluirCancelados)
                sqlInner = $"SELECT * FROM Tabla.desglose{dato.NombreTabla} WHERE IdDocumento = '{idDocumento}'";

            // The raw result of descargar is converted to the base desglose list by serializing it
            // and deserializing it again.
            var info = descargar(sqlInner);
            string json = JsonConvert.SerializeObject(info);

            return JsonConvert.DeserializeObject<List<efDesglose>>(json);
        }
        /// <summary>
        /// Elimina los registros de desglose indicados segun la tabla seleccionada
        /// </summary>
        /// <param name="datos"></param>
        /// <param name="tabla"></param>
        /// <returns></returns>
        public void borrarDesgloses(List<efDesglose> datos, enumTablaDesglose tabla)
        {
            // Deletes lines through the eliminar method of the typed data-access class. The lines
            // are first converted by JSON round-trip into the class picked by the enum.
            string json = JsonConvert.SerializeObject(datos);

            // This switch is driven by enumTablaDesglose, whose names already include the desglose
            // prefix, and it has a movimiento case.
            switch (tabla)
            {
                case enumTablaDesglose.desglosecompra:
                    // Unlike the save and read methods, these data-access objects are built with
                    // false as the third argument.
                    clsAD<efDesgloseCompra> _adDesgloseCompra = new clsAD<efDesgloseCompra>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseCompra> datosDesgloseCompra = JsonConvert.DeserializeObject<List<efDesgloseCompra>>(json);

                    _adDesgloseCompra.eliminar(datosDesgloseCompra);
                    break;
                case enumTablaDesglose.desglosecotizacion:
                    clsAD<efDesgloseCotizacion> _adDesgloseCotizacion = new clsAD<efDesgloseCotizacion>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseCotizacion> datosDesgloseCotizacion = JsonConvert.DeserializeObject<List<efDesgloseCotizacion>>(json);

                    _adDesgloseCotizacion.eliminar(datosDesgloseCotizacion);
                    break;
                case enumTablaDesglose.desglosedevolucion:
                    clsAD<efDesgloseDevolucion> _adDesgloseDevolucion = new clsAD<efDesgloseDevolucion>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseDevolucion> datosDesgloseDevolucion = JsonConvert.DeserializeObject<List<efDesgloseDevolucion>>(json);

                    _adDesgloseDevolucion.eliminar(datosDesgloseDevolucion);
                    break;
                case enumTablaDesglose.desgloseentrada:
                    clsAD<efDesgloseEntrada> _adDesgloseEntrada = new clsAD<efDesgloseEntrada>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseEntrada> datosDesgloseEntrada = JsonConvert.DeserializeObject<List<efDesgloseEntrada>>(json);

                    _adDesgloseEntrada.eliminar(datosDesgloseEntrada);
                    break;
                case enumTablaDesglose.desglosefacturacompra:
                    clsAD<efDesgloseFacturaCompra> _adDesgloseFacturaCompra = new clsAD<efDesgloseFacturaCompra>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseFacturaCompra> datosDesgloseFacturaCompra = JsonConvert.DeserializeObject<List<efDesgloseFacturaCompra>>(json);

                    _adDesgloseFacturaCompra.eliminar(datosDesgloseFacturaCompra);
                    break;
                case enumTablaDesglose.desglosefacturaventa:
                    clsAD<efDesgloseFacturaVenta> _adDesgloseFacturaVenta = new clsAD<efDesgloseFacturaVenta>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseFacturaVenta> datosDesgloseFacturaVenta = JsonConvert.DeserializeObject<List<efDesgloseFacturaVenta>>(json);

                    _adDesgloseFacturaVenta.eliminar(datosDesgloseFacturaVenta);
                    break;
                case enumTablaDesglose.desgloseinventario:
                    clsAD<efDesgloseInventario> _adDesgloseInventario = new clsAD<efDesgloseInventario>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseInventario> datosDesgloseInventario = JsonConvert.DeserializeObject<List<efDesgloseInventario>>(json);

                    _adDesgloseInventario.eliminar(datosDesgloseInventario);
                    break;
                case enumTablaDesglose.desglosemovimiento:
                    clsAD<efDesgloseMovimiento> _adDesgloseMovimiento = new clsAD<efDesgloseMovimiento>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseMovimiento> datosDesgloseMovimiento = JsonConvert.DeserializeObject<List<efDesgloseMovimiento>>(json);

                    _adDesgloseMovimiento.eliminar(datosDesgloseMovimiento);
                    break;
                case enumTablaDesglose.desgloserechazo:
                    clsAD<efDesgloseRechazo> _adDesgloseRechazo = new clsAD<efDesgloseRechazo>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseRechazo> datosDesgloseRechazo = JsonConvert.DeserializeObject<List<efDesgloseRechazo>>(json);

                    _adDesgloseRechazo.eliminar(datosDesgloseRechazo);
                    break;
                case enumTablaDesglose.desgloserequisicion:
                    clsAD<efDesgloseRequisicion> _adDesgloseRequisicion = new clsAD<efDesgloseRequisicion>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseRequisicion> datosDesgloseRequisicion = JsonConvert.DeserializeObject<List<efDesgloseRequisicion>>(json);

                    _adDesgloseRequisicion.eliminar(datosDesgloseRequisicion);
                    break;
                case enumTablaDesglose.desglosesalida:
                    clsAD<efDesgloseSalida> _adDesgloseSalida = new clsAD<efDesgloseSalida>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseSalida> datosDesgloseSalida = JsonConvert.DeserializeObject<List<efDesgloseSalida>>(json);

                    _adDesgloseSalida.eliminar(datosDesgloseSalida);
                    break;
                case enumTablaDesglose.desglosesolicitudentrada:
                    clsAD<efDesgloseSolicitudEntrada> _adDesgloseSolicitudEntrada = new clsAD<efDesgloseSolicitudEntrada>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseSolicitudEntrada> datosDesgloseSolicitudEntrada = JsonConvert.DeserializeObject<List<efDesgloseSolicitudEntrada>>(json);

                    _adDesgloseSolicitudEntrada.eliminar(datosDesgloseSolicitudEntrada);
                    break;
                case enumTablaDesglose.desglosesolicitudsalida:
                    clsAD<efDesgloseSolicitudSalida> _adDesgloseSolicitudSalida = new clsAD<efDesgloseSolicitudSalida>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseSolicitudSalida> datosDesgloseSolicitudSalida = JsonConvert.DeserializeObject<List<efDesgloseSolicitudSalida>>(json);

                    _adDesgloseSolicitudSalida.eliminar(datosDesgloseSolicitudSalida);
                    break;
                case enumTablaDesglose.desgloseventa:
                    clsAD<efDesgloseVenta> _adDesgloseVenta = new clsAD<efDesgloseVenta>(conexionAleatoria.Usuario, sesion, false);
                    List<efDesgloseVenta> datosDesgloseVenta = JsonConvert.DeserializeObject<List<efDesgloseVenta>>(json);

                    _adDesgloseVenta.eliminar(datosDesgloseVenta);
                    break;
                default:
                    // Any enum value without a case here throws, with the value's name in the
                    // message.
                    throw new Exception("Nombre de TABLA invalido: " + tabla.ToString());
            }
        }
        /// <summary>
        /// Reading a detail record is delegated entirely to consultarDetalle.
        /// </summary>
        public efDetalle consultar(efDetalle dato)
        {
            return this.consultarDetalle(dato);
        }

        /// <summary>
        /// Creates a detail record and returns its Id.
        /// </summary>
        public string agregar(efDetalle dato)
        {
            // Validation runs before the Id and audit fields are filled in, so a record that fails
            // it uses no consecutive number.
            this.verificaciones(dato);

            // An Id is assigned only when the caller left it empty. The counter key is "detalle"
            // plus the table name; for example, NombreTabla "venta" uses "detalleventa".
            if (dato.Id == "")
                dato.Id = this.helper.consultarConsecutivo("detalle" + dato.NombreTabla);

            // auditoria
            if (dato.UsuarioCreacion == "")
                dato.UsuarioCreacion = this.sesion.Usuario;

            // Creation audit fields are filled from the session only when empty, so values set by
            // the caller are kept.
            if (dato.TerminalCreacion == "")
                dato.TerminalCreacion = this.sesion.IdTerminal;

            // The true argument saves the record as a new one.
            guardarDetalles(dato, true);

            return dato.Id;
        }

        public bool editar(efDetalle dato)
        {
            this.verificaciones(dato);

            // auditoria
            dato.UsuarioModificacion = this.sesion.Usuario;
            // Unlike the creation fields in agregar, the modification user and date are always
            // overwritten with the session user and the current time.
            dato.FechaModificacion = clsHelpers.DateNow();

            guardarDetalles(dato);

            return true;
        }

        /// <summary>
        /// Marks the record as deleted by setting Estatus to 0 and saving it, rather than removing
        /// it. This path skips verificaciones.
        /// </summary>
        public bool eliminar(efDetalle dato)
        {
            dato.Estatus = 0; // estatus 0 = eliminado
            // auditoria
            dato.UsuarioModificacion = this.sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();

            guardarDetalles(dato);

            return true;
        }

        /// <summary>
        /// Uploads local detail records of one table in two passes: first the records returned by
        /// consultar(..., true), which the existing comment labels as new, then the ones returned
        /// with false. Each pass is sent to the API before it is saved locally. Only
        /// dato.NombreTabla is read from the argument.
        /// </summary>
        public bool subir(efDetalle dato, string token, List<string> urlsAPI, IProgress<string> progreso = null)
        {
            clsAD<efDetalle> _ad = new clsAD<efDetalle>(conexionAleatoria.Usuario, this.sesion, true);
            clsClienteApi<efDetalle> _api = new clsClienteApi<efDetalle>(urlsAPI);
            // agregar
            List<efDetalle> datos = _ad.consultar("detalle" + dato.NombreTabla, true);

            // The creation, modification and update dates all receive the same timestamp in the
            // session's time zone, so they are equal when sent.
            foreach (efDetalle data in datos)
            {
                data.FechaCreacion = clsHelpers.DateNow(this.sesion.ZonaHoraria);
                data.FechaModificacion = data.FechaCreacion;
                data.FechaActualizacion = data.FechaCreacion;

                // The synchronization date comes from a separate call, so it can differ slightly
                // from FechaCreacion.
                data.FechaSincronizacion = clsHelpers.DateNow(this.sesion.ZonaHoraria);
                data.UsuarioSincronizacion = this.sesion.Usuario;
            }

            // Records are sent to the API first and saved locally afterwards, so the new
            // timestamps are stored locally only if sending did not throw.
            _api.enviarDatos(token, datos, "detalle", true);

            // Saves the stamped records locally through guardarDetalles with false as the third
            // argument.
            guardarDetalles(datos, dato.NombreTabla, false);

            // Progress is reported only when something was uploaded and the caller passed a
            // progress sink.
            if (datos.Count > 0 && progreso != null)
            {
                progreso.Report($"Subieron {datos.Count} {dato.NombreTabla} nuevos");
            }

            // modificar
            datos = _ad.consultar("detalle" + dato.NombreTabla, false);

            // Whichever of the modification and update dates is later is moved to now; equal dates
            // are left as they are. For example, with Modificacion 10:05, Actualizacion 10:00 and
            // now 10:30, Modificacion becomes 10:30, and the second check (10:00 > 10:30) fails.
            foreach (efDetalle data in datos)
            {
                if (data.FechaModificacion > data.FechaActualizacion)
                    data.FechaModificacion = clsHelpers.DateNow(this.sesion.ZonaHoraria);

                if (data.FechaActualizacion > data.FechaModificacion)
                    data.FechaActualizacion = clsHelpers.DateNow(this.sesion.ZonaHoraria);

                data.FechaSincronizacion = clsHelpers.DateNow(this.sesion.ZonaHoraria);
                data.UsuarioSincronizacion = this.sesion.Usuario;
            }

            // The second pass is sent with false where the first used true, after which the same
            // local save and progress report follow.
            _api.enviarDatos(token, datos, "detalle", false);

            guardarDetalles(datos, dato.NombreTabla, false);

            if (datos.Count > 0 && progreso != null)
            {
                progreso.Report($"Subieron {datos.Count} {dato.NombreTabla} modificados");
            }

            // The method returns true whenever it reaches the end; failures surface as exceptions
            // from the calls above.
            return true;
        }
        #endregion
    }
}
