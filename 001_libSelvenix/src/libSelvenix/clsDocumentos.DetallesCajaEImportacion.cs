/*
 * Saves and reads document detail rows by picking a typed data-access object from a table-name
 * string. It also opens, edits, closes, soft-deletes and uploads cash register cuts (efCorteCaja),
 * and adds up the cash, expense, withdrawal and income totals on a cut. Further methods group
 * pending documents by folio, look up articles by code or by a barcode with an embedded weight,
 * and import documents from mail or pasted text. Every database call builds a fresh clsAD or
 * clsCatalogos from the class's connection (conexionAleatoria, conexionesEncriptadas) and the
 * shared sesion, so the session user, terminal and time zone stamp every write.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace libSelvenix
{
    public partial class clsDocumentos<T> : clsHelpersDatos_Interfaz<T> where T:class
    {
        /// <summary>
        /// Routes a batch of generic detail rows to the typed detail table named by nombreTabla.
        /// The name match is exact and case-sensitive, so "Compra" reaches the final throw. In
        /// every branch except "rechazo", actualizarRegistros takes priority over registrosNuevos,
        /// and when both are false, editar is used.
        /// </summary>
        public void guardarDetalles(List<efDetalle> datos, string nombreTabla, bool registrosNuevos, bool actualizarRegistros = false)
        {
            // Serializing to JSON and deserializing into the typed list copies properties by name.
            // Typed-only properties that efDetalle does not carry keep their defaults after the
            // copy.
            string json = JsonConvert.SerializeObject(datos);
            if (nombreTabla == "requisicion")
            {
                clsAD<efDetalleRequisicion> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleRequisicion> datosDet = JsonConvert.DeserializeObject<List<efDetalleRequisicion>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }
            else if (nombreTabla == "compra")
            {
                clsAD<efDetalleCompra> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleCompra> datosDet = JsonConvert.DeserializeObject<List<efDetalleCompra>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }
            else if (nombreTabla == "facturacompra")
            {
                clsAD<efDetalleFacturaCompra> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleFacturaCompra> datosDet = JsonConvert.DeserializeObject<List<efDetalleFacturaCompra>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }
            else if (nombreTabla == "rechazo")
            {
                clsAD<efDetalleRechazo> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleRechazo> datosDet = JsonConvert.DeserializeObject<List<efDetalleRechazo>>(json);
                // This branch never reads actualizarRegistros. With registrosNuevos false it calls
                // editar, and with registrosNuevos true it calls agregar, whatever
                // actualizarRegistros is.
                if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }
            else if (nombreTabla == "cotizacion")
            {
                clsAD<efDetalleCotizacion> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleCotizacion> datosDet = JsonConvert.DeserializeObject<List<efDetalleCotizacion>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }

            else if (nombreTabla == "venta")
            {
                clsAD<efDetalleVenta> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleVenta> datosDet = JsonConvert.DeserializeObject<List<efDetalleVenta>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }
            else if (nombreTabla == "facturaventa")
            {
                clsAD<efDetalleFacturaVenta> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleFacturaVenta> datosDet = JsonConvert.DeserializeObject<List<efDetalleFacturaVenta>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }
            else if (nombreTabla == "devolucion")
            {
                clsAD<efDetalleDevolucion> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleDevolucion> datosDet = JsonConvert.DeserializeObject<List<efDetalleDevolucion>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }

            else if (nombreTabla == "inventario")
            {
                clsAD<efDetalleInventario> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleInventario> datosDet = JsonConvert.DeserializeObject<List<efDetalleInventario>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }
            else if (nombreTabla == "solicitudentrada")
            {
                clsAD<efDetalleSolicitudEntrada> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleSolicitudEntrada> datosDet = JsonConvert.DeserializeObject<List<efDetalleSolicitudEntrada>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }
            else if (nombreTabla == "entrada")
            {
                clsAD<efDetalleEntrada> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleEntrada> datosDet = JsonConvert.DeserializeObject<List<efDetalleEntrada>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }
            else if (nombreTabla == "solicitudsalida")
            {
                clsAD<efDetalleSolicitudSalida> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleSolicitudSalida> datosDet = JsonConvert.DeserializeObject<List<efDetalleSolicitudSalida>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }
            else if (nombreTabla == "salida")
            {
                clsAD<efDetalleSalida> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                List<efDetalleSalida> datosDet = JsonConvert.DeserializeObject<List<efDetalleSalida>>(json);
                if (actualizarRegistros) datosAD.actualizar(datosDet);
                else if (registrosNuevos) datosAD.agregar(datosDet); else datosAD.editar(datosDet);
            }
            else throw new Exception("Nombre de TABLA invalido: detalle" + nombreTabla);

        }
        /// <summary>
        /// Wraps one detail in a one-element list and takes the table from the row's own
        /// NombreTabla. With both flags left at false, the public overload calls editar.
        /// </summary>
        private void guardarDetalles(efDetalle dato, bool registrosNuevos = false, bool actualizarRegistros = false)
        {
            string nombreTabla = dato.NombreTabla;
            List<efDetalle> datos = new()
            {
                dato
            };
            guardarDetalles(datos, nombreTabla, registrosNuevos, actualizarRegistros);

        }
        /// <summary>
        /// Reads one detail by Id from the typed table named in dato.NombreTabla and returns it as
        /// a generic efDetalle. An empty Id throws, but a null Id is not equal to "" and so passes
        /// this check.
        /// </summary>
        private efDetalle consultarDetalle(efDetalle dato)
        {
            if (dato.Id == "") throw new Exception("No indicaste Id para consultar");
            string json = string.Empty;
            if (dato.NombreTabla == "requisicion")
            {
                clsAD<efDetalleRequisicion> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleRequisicion datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }
            else if (dato.NombreTabla == "compra")
            {
                clsAD<efDetalleCompra> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleCompra datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }
            else if (dato.NombreTabla == "facturacompra")
            {
                clsAD<efDetalleFacturaCompra> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleFacturaCompra datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }
            else if (dato.NombreTabla == "rechazo")
            {
                clsAD<efDetalleRechazo> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleRechazo datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }
            else if (dato.NombreTabla == "cotizacion")
            {
                clsAD<efDetalleCotizacion> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleCotizacion datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }

            else if (dato.NombreTabla == "venta")
            {
                clsAD<efDetalleVenta> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleVenta datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }
            else if (dato.NombreTabla == "facturaventa")
            {
                clsAD<efDetalleFacturaVenta> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleFacturaVenta datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }
            else if (dato.NombreTabla == "devolucion")
            {
                clsAD<efDetalleDevolucion> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleDevolucion datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }

            else if (dato.NombreTabla == "inventario")
            {
                clsAD<efDetalleInventario> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleInventario datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }

            else if (dato.NombreTabla == "solicitudentrada")
            {
                clsAD<efDetalleSolicitudEntrada> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleSolicitudEntrada datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }
            else if (dato.NombreTabla == "entrada")
            {
                clsAD<efDetalleEntrada> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleEntrada datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }

            else if (dato.NombreTabla == "solicitudsalida")
            {
                clsAD<efDetalleSolicitudSalida> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleSolicitudSalida datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }
            else if (dato.NombreTabla == "salida")
            {
                clsAD<efDetalleSalida> datosAD = new(conexionAleatoria.Usuario, sesion, true);
                efDetalleSalida datosDet = datosAD.consultar(dato.Id);
                json = JsonConvert.SerializeObject(datosDet);
            }
            else throw new Exception("Nombre de TABLA invalido: detalle" + dato.NombreTabla);
            // The JSON round trip keeps only the properties efDetalle shares by name with the
            // typed class. If the typed read returns null, the serialized text is "null" and the
            // method returns null.
            return JsonConvert.DeserializeObject<efDetalle>(json);
        }
        /// <summary>
        /// Builds a probe detail from an enum value. NombreTabla is the enum member's name as text,
        /// so a member named venta queries Tabla.detalleventa.
        /// </summary>
        private List<efDetalle> consultarDetalles(string idDocumento, enumDocumento nombreDocumento)
        {
            efDetalle detalle = new()
            {
                IdDocumento = idDocumento,
                NombreTabla = nombreDocumento.ToString()
            };
            return consultarDetalles(detalle);
        }
        /// <summary>
        /// Returns every active detail row of one document, reading straight from
        /// Tabla.detalle&lt;NombreTabla&gt; with raw SQL instead of through the typed data-access
        /// objects.
        /// </summary>
        public List<efDetalle> consultarDetalles(efDetalle dato)
        {
            // Only the empty string is rejected. A null IdDocumento passes, and the ?. below then
            // puts nothing between the quotes, giving IdDocumento=''.
            if (dato.IdDocumento == "") throw new Exception("No indicaste IdDocumento para consultar");
            if (dato.NombreTabla == "") throw new Exception("No indicaste NombreTabla para consultar");
            // The table name goes into the SQL without quotes, so it is limited to letters, digits
            // and underscores before being formatted in.
            if (!esIdentificadorTabla(dato.NombreTabla)) throw new Exception("Nombre de TABLA invalido: detalle" + dato.NombreTabla);

            // Example: NombreTabla "compra" and IdDocumento "A'1" give SELECT * FROM
            // Tabla.detallecompra WHERE IdDocumento='A''1' AND Estatus=1. Doubling the quote keeps
            // it inside the literal, and only rows with Estatus 1 are returned.
            string comandoSql = String.Format("SELECT * FROM Tabla.detalle{0} WHERE IdDocumento='{1}' AND Estatus=1", dato.NombreTabla, dato.IdDocumento?.Replace("'", "''"));
            var resultado = descargar(comandoSql);
            // Whatever descargar returns is converted to efDetalle through JSON, so result columns
            // map onto properties by name.
            string json = JsonConvert.SerializeObject(resultado);
            return JsonConvert.DeserializeObject<List<efDetalle>>(json);
        }
        /// <summary>
        /// Returns true only for a non-empty name made of letters, digits or '_'. For example,
        /// "detalle_venta2" passes and "venta;x" fails. char.IsLetterOrDigit also accepts non-ASCII
        /// letters and digits.
        /// </summary>
        private static bool esIdentificadorTabla(string nombre)
        {
            if (string.IsNullOrEmpty(nombre)) return false;
            foreach (char c in nombre)
            {
                if (!char.IsLetterOrDigit(c) && c != '_') return false;
            }
            return true;
        }
    }
    public partial class clsDocumentos<T> : clsHelpersDatos_Interfaz<T> where T : class
    {

        /// <summary>
        /// Runs verificaciones first, then fills in only the fields still equal to "": Id from the
        /// "corteCaja" consecutive counter, and creator user and terminal from the session. Null
        /// fields are left as they are. The returned Id is the one written.
        /// </summary>
        public string agregar(efCorteCaja dato)
        {
            verificaciones(dato);
            if (dato.Id == "") dato.Id = helper.consultarConsecutivo("corteCaja");
            if (dato.UsuarioCreacion == "") dato.UsuarioCreacion = sesion.Usuario;
            if (dato.TerminalCreacion == "") dato.TerminalCreacion = sesion.IdTerminal;

            var datosAD = new clsAD<efCorteCaja>(conexionAleatoria.Usuario, sesion, true);
            datosAD.agregar(dato);
            return dato.Id;
        }
        /// <summary>
        /// Stamps the modification user and the time before saving. The method returns true on
        /// every path that does not throw.
        /// </summary>
        public bool editar(efCorteCaja dato)
        {
            //GUARDAR USUARIO
            verificaciones(dato);
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            var datosAD = new clsAD<efCorteCaja>(conexionAleatoria.Usuario, sesion, true);
            datosAD.editar(dato);
            return true;
        }

        /// <summary>
        /// Closing a cut means setting UsuarioCierre. verificarCajaActiva treats a cut as open only
        /// while UsuarioCierre is empty, so a closed cut is no longer found. DateNow is called
        /// separately for FechaActualizacion and FechaCierre. calcularImportesCaja's result
        /// replaces dato before the save, and verificaciones is not run here.
        /// </summary>
        public bool cerrarCaja(efCorteCaja dato)
        {
            dato.UsuarioCierre = sesion.Usuario;
            dato.FechaActualizacion = clsHelpers.DateNow();
            dato.FechaCierre = clsHelpers.DateNow();
            dato = calcularImportesCaja(dato);
            var datosAD = new clsAD<efCorteCaja>(conexionAleatoria.Usuario, sesion, true);
            datosAD.editar(dato);
            return true;
        }
        /// <summary>
        /// Soft delete: Estatus becomes 0 and the row stays in the table. The cut queries in this
        /// file require Estatus = 1 or NOT LIKE 0, so they skip it.
        /// </summary>
        public bool eliminar(efCorteCaja dato)
        {
            dato.Estatus = 0;
            dato.UsuarioModificacion = sesion.Usuario;
            dato.FechaModificacion = clsHelpers.DateNow();
            var datosAD = new clsAD<efCorteCaja>(conexionAleatoria.Usuario, sesion, true);
            datosAD.editar(dato);
            return true;
        }
        /// <summary>
        /// Uploads cuts in two passes. The first pass, reported as new, reads
        /// consultar(nombreTabla, true, false), and the second, reported as modified, reads
        /// consultar(nombreTabla, false, false). Each pass stamps the rows, sends them to the API
        /// and then saves the same rows locally. If enviarDatos throws, the local editar is not
        /// reached, so those rows keep their earlier sync stamps.
        /// </summary>
        public bool subir(efCorteCaja dato, string token, List<string> urlsAPI, IProgress<string>? progreso = null)
        {
            string nombreTabla = "cortecaja";
            var datosAD = new clsAD<efCorteCaja>(conexionAleatoria.Usuario, sesion, true);
            clsClienteApi<efCorteCaja> clienteApi = new(urlsAPI);

            List<efCorteCaja> datosGlobal = datosAD.consultar(nombreTabla, true, false);

            foreach (var item in datosGlobal)
            {
                // In the first pass, all four timestamps are replaced with the current time in the
                // session's time zone, along with the syncing user.
                item.FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                item.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                item.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                item.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                item.UsuarioSincronizacion = sesion.Usuario;
            }
            clienteApi.enviarDatos(token, datosGlobal, "CortesCaja", true);
            datosAD.editar(datosGlobal);
            // Progress is reported only when at least one row was sent and a progress receiver was
            // given.
            if (datosGlobal.Count > 0) if (progreso != null) progreso.Report($"Subieron {datosGlobal.Count} {nombreTabla} nuevos");

            datosGlobal = datosAD.consultar(nombreTabla, false, false);
            foreach (var item in datosGlobal)
            {
                // Only the later of the two dates moves to now. For example, modified at 10:00 and
                // updated at 09:00 sets FechaModificacion to now, and the next check no longer
                // holds. Equal dates leave both unchanged.
                if (item.FechaModificacion > item.FechaActualizacion) item.FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                if (item.FechaActualizacion > item.FechaModificacion) item.FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                item.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                item.UsuarioSincronizacion = sesion.Usuario;
            }
            // The false flag here pairs with the modified-rows pass, while the first pass sent its
            // rows with true.
            clienteApi.enviarDatos(token, datosGlobal, "CortesCaja", false);
            datosAD.editar(datosGlobal);
            if (datosGlobal.Count > 0) if (progreso != null) progreso.Report($"Subieron {datosGlobal.Count} {nombreTabla} modificados");
            return true;
        }
        /// <summary>
        /// Finds the oldest open cut on this terminal (oldest by FechaApertura ascending) and
        /// refuses it while any sale on the terminal has Estatus -1. It then fills the cut's
        /// Gastos, Retiros and Ingresos and returns that same object.
        /// </summary>
        public efCorteCaja verificarCajaActiva()
        {
            var datosAD = new clsAD<efCorteCaja>(conexionAleatoria.Usuario, sesion, false);
            // LIKE '' matches only an empty string, so a cut whose UsuarioCierre is NULL in the
            // database is not picked up. Quotes in the terminal Id are doubled.
            string filtro = $"UsuarioCierre LIKE '' AND Estatus = 1 AND TerminalCreacion = '{sesion.IdTerminal?.Replace("'", "''")}'";
            List<efCorteCaja> listaCajaActiva = datosAD.lectura("CorteCaja", filtro, "FechaApertura ASC");
            if (listaCajaActiva.Count == 0) throw new Exception("No existe caja activa en esta terminal: " + sesion.IdTerminal);
            //Verificar que todas las ventas esten cerradas
            var datosAD2 = new clsAD<efDocumento>(conexionAleatoria.Usuario, sesion, false);
            // The inline comment treats Estatus -1 as an open sale. A single such DocumentoVenta
            // row on this terminal is enough to throw.
            string filtro2 = $"Estatus = -1 AND TerminalCreacion = '{sesion.IdTerminal?.Replace("'", "''")}'";
            var ListaVentas = datosAD2.lectura("DocumentoVenta", filtro2, "FechaCreacion ASC");
            if (ListaVentas.Count > 0) throw new Exception("No puedes cerrar la caja si tienes ventas abiertas: " + ListaVentas.Count);
            calcularGastosCaja(listaCajaActiva[0]);
            return listaCajaActiva[0];
        }
        /// <summary>
        /// Saves many cuts at once, adding them when registrosNuevos is true and editing them
        /// otherwise.
        /// </summary>
        public void guardarCortesCaja(List<efCorteCaja> datos, bool registrosNuevos)
        {
            var datosAD = new clsAD<efCorteCaja>(conexionAleatoria.Usuario, sesion, true);
            if (registrosNuevos) datosAD.agregar(datos);
            else datosAD.editar(datos);
        }
        /// <summary>
        /// Multiplies each denomination count by its face value and adds the results. For example,
        /// 2 × 500, 3 × 20 and 4 × 1 give 1000 + 60 + 4 = 1064. Moneda1 is added without a
        /// multiplier because its value is 1.
        /// </summary>
        public decimal calcularTabuladorEfectivo(efCorteCaja caja)
        {
            decimal efectivo = caja.Moneda1000 * 1000 + caja.Moneda500 * 500 + caja.Moneda200 * 200;
            efectivo += caja.Moneda100 * 100 + caja.Moneda50 * 50 + caja.Moneda20 * 20;
            efectivo += caja.Moneda10 * 10 + caja.Moneda5 * 5 + caja.Moneda2 * 2 + caja.Moneda1;
            return efectivo;
        }
        /// <summary>
        /// Resets the three totals to zero first, so calling this again recomputes them instead of
        /// adding to them. Gastos sums payments in form '01…' that have no IdDevolucionRechazo.
        /// Retiros sums payments in form '01…' that do have one. Ingresos sums cobro rows tied to
        /// neither a sale/purchase nor an invoice.
        /// </summary>
        public void calcularGastosCaja(efCorteCaja dato)
        {
            dato.Gastos = 0;
            dato.Retiros = 0;
            dato.Ingresos = 0;
            //Calcular Gastos
            string idCorteCaja = dato.Id?.Replace("'", "''");
            var datosAD = new clsAD<efDocumentoPago>(conexionAleatoria.Usuario, sesion, false);
            List<efDocumentoPago> datos = datosAD.lectura("documentopago", "IdCorteCaja = '" + idCorteCaja + "' AND FormaPago LIKE '01%' AND IdDevolucionRechazo LIKE '' AND Estatus NOT LIKE 0", "Id");
            foreach (var item in datos) dato.Gastos += item.Total;
            datos = datosAD.lectura("documentopago", "IdCorteCaja = '" + idCorteCaja + "' AND FormaPago LIKE '01%' AND IdDevolucionRechazo NOT LIKE '' AND Estatus NOT LIKE 0", "Id");
            foreach (var item in datos) dato.Retiros += item.Total;
            // documentocobro rows are read into efDocumentoPago, and only Total is summed from
            // them.
            datos = datosAD.lectura("documentocobro", "IdCorteCaja = '" + idCorteCaja + "' AND IdVentaCompra ='' AND IdFactura ='' AND Estatus NOT LIKE 0", "Id");
            foreach (var item in datos) dato.Ingresos += item.Total;
        }

        /// <summary>
        /// Groups pending documents (Estatus -1 with the given NombreValidacion, sorted by Folio)
        /// into lists of the same folio. Estatus is used in memory as a marker: 1 means not yet
        /// grouped and -1 means grouped. The database is not written here.
        /// </summary>
        public List<List<efDocumento>> cargarPendientesPorCapturar(string nombreDocumento, string nombreValidacion)
        {
            var datosAD = new clsAD<efDocumento>(conexionAleatoria.Usuario, sesion, true);
            List<efDocumento> datosFacturas = datosAD.lectura("documento" + nombreDocumento, "Estatus LIKE -1 AND NombreValidacion LIKE '" + nombreValidacion?.Replace("'", "''") + "'", "Folio");
            List<List<efDocumento>> datosFacturasPorCapturar = new();
            // Every row is reset to 1 so that the -1 test below means only "already grouped in
            // this call".
            foreach (var item in datosFacturas) item.Estatus = 1;

            bool continuar = true;
            // Each pass takes the first ungrouped folio and collects every ungrouped row with it,
            // scanning the whole list again each time. An empty folio makes a group of one. For
            // example, folios "", A, A, B give [""], [A, A], [B], and then a pass that collects
            // nothing ends the loop.
            while (continuar)
            {
                List<efDocumento> datosCapturados = new();
                string iFolio = string.Empty;

                foreach (var item in datosFacturas)
                {
                    if (item.Estatus == -1) continue;//capturado
                    if (iFolio == "") iFolio = item.Folio;
                    if (iFolio == "")
                    {
                        //para las que no tienen folio y se quieren incluir
                        item.Estatus = -1;//Capturado, para que ya no se siga viendo
                        datosCapturados.Add(item);
                        break;
                    }
                    //Iniciar en la primera factura disponible y recorrer las siguientes para encontrar las mismas
                    if (iFolio == item.Folio)
                    {
                        item.Estatus = -1;//Capturado, para que ya no se siga viendo
                        datosCapturados.Add(item);
                    }
                }
                if (datosCapturados.Count > 0) datosFacturasPorCapturar.Add(datosCapturados);
                else continuar = false;
            }
            return datosFacturasPorCapturar;
        }
        /// <summary>
        /// Builds one document per client by passing a new efDocumento, already carrying the table
        /// and validation names, through clienteSeleccionado. Each client is first cast to
        /// efClientesProveedores. Any exception ends the loop quietly, and the documents built
        /// before it are returned.
        /// </summary>
        public List<efDocumento> cargarVariosClientes(List<efClientes> clientes, string nombreTabla, string nombreValidacion)
        {
            List<efDocumento> docs = new();
            try
            {
                foreach (var cliente in clientes)
                {
                    efDocumento documento = new()
                    {
                        NombreTabla = nombreTabla,
                        NombreValidacion = nombreValidacion
                    };
                    documento = clienteSeleccionado((efClientesProveedores)cliente, documento);

                    docs.Add(documento);
                }
            }
            catch (Exception)
            {

            }
            return docs;
        }
        /// <summary>
        /// Resolves the search text to an article with the string overload, then turns it into a
        /// detail line for datos.documento through articuloSeleccionado. The efDesglose created
        /// first is replaced by that result.
        /// </summary>
        public efDesglose buscarArticulo(modDocumento datos,string busqueda)
        {
            efDesglose detalle = new();
            efArticulos dato = buscarArticulo(busqueda);

            detalle = articuloSeleccionado(dato, datos.documento);
            return detalle;
        }

        /// <summary>
        /// Looks up each search text the same way as buscarArticulo(string), but an unmatched text
        /// is skipped instead of giving null. The result can therefore be shorter than busquedas
        /// and not aligned with it by index.
        /// </summary>
        public List<efArticulos> buscarArticulos(List<string> busquedas)
        {
            List<efArticulos> docs = new();
            foreach (var item in busquedas)
            {
                var datosAD = new clsAD<efArticulos>(conexionAleatoria.Usuario, sesion, true);
                string itemSql = item?.Replace("'", "''");
                string filtro = $"(Codigo = '{itemSql}' OR Id = '{itemSql}' OR CodigoBarras = '{itemSql}' OR CodigoBarrasCaja = '{itemSql}') AND Estatus NOT LIKE 0";
                List<efArticulos> datosArticulo = datosAD.lectura("articulos", filtro, "FechaModificacion DESC");
                // Exactly one direct match counts as one unit (PesoEnKg 1). Zero or several
                // matches fall through to the weight-barcode search.
                if (datosArticulo.Count == 1)
                {
                    datosArticulo[0].PesoEnKg = 1;
                    docs.Add(datosArticulo[0]);
                    continue;
                }
                //Buscar en el esquema
                string consultaSql = $"SUBSTR('{itemSql}', CAST(SUBSTR(EsquemaCodigoSeries, INSTR(EsquemaCodigoSeries, '-'), -3) AS DECIMAL), -CAST(SUBSTR(EsquemaCodigoSeries, INSTR(EsquemaCodigoSeries, '-'), 3) AS DECIMAL))";
                filtro = $"EsquemaCodigoSeries NOT LIKE '' AND (Codigo = {consultaSql} OR Id = {consultaSql} OR CodigoBarras = {consultaSql} OR CodigoBarrasCaja = {consultaSql})";
                datosArticulo = datosAD.lectura("articulos", filtro, "FechaModificacion DESC");
                // Anything other than exactly one scheme match drops this search text without
                // adding a result.
                if (datosArticulo.Count != 1) continue;
                efArticulos dato = datosArticulo[0];
                // The scheme must have at least three ';'-separated parts. Parts 1 and 2 are
                // "start-length" pairs, with a 1-based start, for the whole and the decimal weight
                // digits. For example, "x;8-2;10-3" on "1234567890123" gives "89" and ".012", so
                // the weight is 89.012 kg. A length of 0 leaves that part as "0".
                string[] esquemaCodigo = dato.EsquemaCodigoSeries.Split(";");
                string[] esquemaValores = esquemaCodigo[1].Split("-");
                string[] esquemaValoresD = esquemaCodigo[2].Split("-");
                int inicio = Convert.ToInt32(esquemaValores[0]);
                int fin = Convert.ToInt32(esquemaValores[1]);
                string peso = "0";
                // A start or length that runs past the end of the search text makes Substring
                // throw. Non-numeric scheme values make Convert.ToInt32 throw.
                if (fin > 0) peso = item.Substring(inicio - 1, fin);
                inicio = Convert.ToInt32(esquemaValoresD[0]);
                fin = Convert.ToInt32(esquemaValoresD[1]);
                string pesoD = "0";
                if (fin > 0) pesoD = "." + item.Substring(inicio - 1, fin);
                decimal kilos = (Convert.ToDecimal(peso) + Convert.ToDecimal(pesoD));
                dato.PesoEnKg = kilos;
                // Articles priced by a weight barcode are marked VentaPorPesada false. Direct
                // matches keep whatever value was stored.
                dato.VentaPorPesada = false;
                docs.Add(dato);
            }
            return docs;
        }
        /// <summary>
        /// Returns the one article whose code, Id or either barcode equals the text, with PesoEnKg
        /// 1. If there is none, it decodes the weight from a barcode that follows the article's
        /// scheme.
        /// </summary>
        public efArticulos buscarArticulo(string busqueda)
        {
            var datosAD = new clsAD<efArticulos>(conexionAleatoria.Usuario, sesion, true);
            string busquedaSql = busqueda?.Replace("'", "''");
            string filtro = $"(Codigo = '{busquedaSql}' OR Id = '{busquedaSql}' OR CodigoBarras = '{busquedaSql}' OR CodigoBarrasCaja = '{busquedaSql}') AND Estatus NOT LIKE 0";
            List<efArticulos> datosArticulo = datosAD.lectura("articulos", filtro, "FechaModificacion DESC");
            if (datosArticulo.Count == 1)
            {
                datosArticulo[0].PesoEnKg = 1;
                return datosArticulo[0];
            }
            //Buscar en el esquema
            string consultaSql = $"SUBSTR('{busquedaSql}', CAST(SUBSTR(EsquemaCodigoSeries, INSTR(EsquemaCodigoSeries, '-'), -3) AS DECIMAL), -CAST(SUBSTR(EsquemaCodigoSeries, INSTR(EsquemaCodigoSeries, '-'), 3) AS DECIMAL))";
            filtro = $"EsquemaCodigoSeries NOT LIKE '' AND (Codigo = {consultaSql} OR Id = {consultaSql} OR CodigoBarras = {consultaSql} OR CodigoBarrasCaja = {consultaSql})";
            datosArticulo = datosAD.lectura("articulos", filtro, "FechaModificacion DESC");
            // Zero or several matches on the scheme search return null, so callers must handle a
            // missing article.
            if (datosArticulo.Count != 1) return null;
            efArticulos dato = datosArticulo[0];
            string[] esquemaCodigo = dato.EsquemaCodigoSeries.Split(";");
            string[] esquemaValores = esquemaCodigo[1].Split("-");
            string[] esquemaValoresD = esquemaCodigo[2].Split("-");
            int inicio = Convert.ToInt32(esquemaValores[0]);
            int fin = Convert.ToInt32(esquemaValores[1]);
            string peso = "0";
            if (fin > 0) peso = busqueda.Substring(inicio - 1, fin);
            inicio = Convert.ToInt32(esquemaValoresD[0]);
            fin = Convert.ToInt32(esquemaValoresD[1]);
            string pesoD = "0";
            if (fin > 0) pesoD = "." + busqueda.Substring(inicio - 1, fin);
            decimal kilos = (Convert.ToDecimal(peso) + Convert.ToDecimal(pesoD));
            dato.PesoEnKg = kilos;
            dato.VentaPorPesada = false;
            return dato;
        }

        /// <summary>
        /// Downloads mails whose subject matches filtroAsunto and that have .xlsx attachments into
        /// directorio. The same list then goes through company assignment, Excel reading and
        /// document saving in that order, each step working on the same modCorreoLeido objects. The
        /// processed list is returned.
        /// </summary>
        public List<modCorreoLeido> importarDocumentoDesdeCorreo(efDocumentoRequisicion documento, string tipoDocumento = "compra",
            string filtroAsunto = "Requisicion", string directorio = @"C:\Selvenix\Selvenix\", IProgress<string>? progreso = null)
        {
            clsGmailExcel gmail = new(sesion.Usuario, directorio);
            List<modCorreoLeido> correos = gmail.descargarCorreos(filtroAsunto, ".xlsx", progreso);
            asignarEmpresaAlCorreo(tipoDocumento, correos, progreso);
            gmail.leerArchivoExcelAdjunto(correos, progreso);
            guardarDocumentoDesdeCorreo(documento, correos, directorio, "requisicion", "IdValidacionCotizacion", "C02-Cotizacion",progreso);
            return correos;
        }
        /// <summary>
        /// Downloads mails matching filtroAsunto with .xlsx attachments into directorio and returns
        /// true.
        /// </summary>
        public bool importarDocumentoDesdeCorreo(efDocumentoFacturaCompra documento, string tipoDocumento = "compra",
            string filtroAsunto = "cfdi", string directorio = @"C:\Selvenix\Selvenix\")
        {
            clsGmailExcel gmail = new(sesion.Usuario, directorio);
            List<modCorreoLeido> correos = gmail.descargarCorreos(filtroAsunto, ".xlsx", null);
            return true;
        }
        /// <summary>
        /// Routes pasted text by its content. XML text, then JSON-like text, is imported as a
        /// report model only when nombreTabla contains "reporte"; otherwise nothing is imported and
        /// an empty list is returned. Document Id "000000" takes a multi-section import path, and
        /// any other Id is imported once with precioPreferente.
        /// </summary>
        public List<string> importarTexto(string textoCopiado, string nombreTabla, string idDocumento, string modoImportacion,
            string modoImpuestos, bool actualizarTodosCampos, string directorio = @"C:\Selvenix\Selvenix\",
            string precioPreferente = "")
        {
            List<string> correos = new();
            if (textoCopiado.Contains("<?xml"))
            {
                var datosAD = new clsCatalogos<efArticulos>(conexionesEncriptadas, sesion);
                if (nombreTabla.Contains("reporte")) datosAD.importarModelo(textoCopiado, new modReporte(), enumExtensionesArchivo.xml);
                return correos;
            }
            // The JSON test only looks for {" and ":". Text that also contains "<?xml" has already
            // taken the XML branch above.
            if (textoCopiado.Contains("{\"") && textoCopiado.Contains("\":\""))
            {
                var datosAD = new clsCatalogos<efArticulos>(conexionesEncriptadas, sesion);
                if (nombreTabla.Contains("reporte")) datosAD.importarModelo(textoCopiado, new modReporte(), enumExtensionesArchivo.json);
                return correos;
            }
            // For Id "000000", the path clears that document's rows, imports up to ten variants of
            // the text, removes rows left with an empty CantidadCapturada and CodigosProveedor,
            // and finally builds provider orders whose result strings are returned.
            if (idDocumento == "000000")
            {
                if (!esIdentificadorTabla(nombreTabla)) throw new Exception("Nombre de TABLA invalido: " + nombreTabla);
                string sql = String.Format("DELETE FROM Tabla.{0} WHERE idDocumento='{1}'", nombreTabla, idDocumento);
                escribir(sql);
                // secciones is what clsHelpers.Substring gives for the delimiters char 0 and
                // carriage return (13).
                string secciones = clsHelpers.Substring(textoCopiado, Convert.ToChar(0), Convert.ToChar(13));
                // Each pass removes every occurrence of the digit text i from secciones and puts
                // the result back into the whole text before importing it. For example, "x1x2"
                // gives "xx2" for i=1 and "x1x" for i=2, and i=3 is absent, which stops the loop.
                // For i=1 the removal also drops the 1 in any "10".
                for (int i = 1; i <= 10; i++)
                {
                    if (!secciones.Contains(i.ToString())) break;
                    string seccion = secciones.Replace(i.ToString(), "");
                    string update = textoCopiado.Replace(secciones, seccion);
                    importarDesglose(update, nombreTabla, idDocumento, modoImportacion, modoImpuestos, actualizarTodosCampos, "");
                }
                sql = String.Format("DELETE FROM Tabla.{0} WHERE idDocumento='{1}' AND CantidadCapturada = '' AND CodigosProveedor = ''", nombreTabla, idDocumento);
                escribir(sql);
                correos = procesarDesglosesPedidoProveedor("Excelcompra", "compra", "proveedores", directorio);
            }
            else importarDesglose(textoCopiado, nombreTabla, idDocumento, modoImportacion, modoImpuestos, actualizarTodosCampos, precioPreferente);
            return correos;
        }
        /// <summary>
        /// Converts the raw text with lecturaPLC using the PLC connection, then imports it with no
        /// document Id and actualizarTodosCampos false.
        /// </summary>
        public void importarTexto(string textoCopiado, string nombreTabla, string modoImportacion, modConexionPlc PLC, string modoImpuestos)
        {
            textoCopiado = lecturaPLC(textoCopiado, PLC);
            try
            {
                importarDesglose(textoCopiado, nombreTabla, "", modoImportacion, modoImpuestos, false, "");
            }
            catch (Exception ex)
            {
                // The new exception carries the converted text and the inner error's message. The
                // original exception is not attached as InnerException.
                throw new Exception("No se pudo importar el texto:" + textoCopiado + ex.Message);
            }
            return;
        }

        /// <summary>
        /// Downloads mails with .xml attachments and keeps only those whose sender exactly equals
        /// the document's Correo. When Correo is "", the provider's correo is looked up by
        /// IdEmpresa instead. A null Correo skips the lookup.
        /// </summary>
        public List<modCorreoLeido> importarXmlDesdeCorreo(efDocumentoCompra documento, string tipoDocumento = "compra",
            string filtroAsunto = "FacturaProveedor", string directorio = @"C:\Selvenix\Selvenix\")
        {
            clsGmailExcel gmail = new(sesion.Usuario, directorio);
            List<modCorreoLeido> correos = gmail.descargarCorreos(filtroAsunto, ".xml", null);
            string correo = documento.Correo;
            if (correo == "")
            {
                // A null IdEmpresa yields the filter id = ''. Quotes in the Id are doubled.
                string filtro = String.Format("id = '{0}'", documento.IdEmpresa?.ToString().Replace("'", "''"));
                correo = consultar("correo", "proveedores", filtro, "");
            }
            List<modCorreoLeido> correosFiltrados = new();
            for (int i = 0; i < correos.Count; i++)
            {
                if (correos[i].CorreoEmisor == correo)
                {
                    correosFiltrados.Add(correos[i]);
                }
            }
            return correosFiltrados;
        }
    }
}
