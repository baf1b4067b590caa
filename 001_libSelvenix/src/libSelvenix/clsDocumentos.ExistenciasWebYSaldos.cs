/*
 * Computes cash-cut totals and keeps article stock and document balances in step with document
 * detail rows. Most of the work is SQL text built with string.Format over tables whose names are
 * formed from a document name, such as desglose{name} and Documento{name}. The stock sign is
 * chosen the same way throughout: names containing "requisicion", "compra" or "entrada" add stock,
 * others subtract, and cancellation reverses that. The web stock update stages existing rows in
 * desglosemovimiento, applies them in a bounded loop, copies the results back to the detail table
 * and then clears the staging rows. The balance methods move amounts between a payment document
 * and the document it pays, chosen through IdVentaCompra, IdCotizacionRequisicion or IdFactura.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace libSelvenix
{
    public partial class clsDocumentos<T> : clsHelpersDatos_Interfaz<T>
        where T : class
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, for example
        /// ab'c becomes ab''c; a null input gives null back.
        /// </summary>
        private static string escaparTextoSql(string valor)
        {
            return valor?.Replace("'", "''");
        }

        /// <summary>
        /// Fills the cash-cut object in place and returns that same instance. Payment-method totals
        /// are added with +=, so values already in the object are kept and a second call on the
        /// same object counts the cobros twice. Sales, returns and folio ranges come from the first
        /// row of report ListadoXmlAdicionalesCorteCaja.
        /// </summary>
        private efCorteCaja calcularImportesCaja(efCorteCaja dato)
        {
            clsAD<efDocumentoCobro> AD_DocumentoCobro = new clsAD<efDocumentoCobro>(conexionAleatoria.Usuario, sesion, false);
            // Only cobro rows of this cut whose Estatus is not 0 are read, so cancelled payments
            // never reach any total.
            List<efDocumentoCobro> cobros = AD_DocumentoCobro.lectura("documentocobro", "IdCorteCaja = '" + escaparTextoSql(dato.Id) + "' AND Estatus NOT LIKE 0", "Id");

            foreach (var item in cobros)
            {
                // The checks run in order and only the first match receives the amount. Because
                // Contains is used, a FormaPago holding several codes counts under the earliest
                // one. A code that matches none of them still reaches MontoTotalRecibido below.
                if (item.FormaPago.Contains("01"))
                    dato.EfectivoRecibido += item.Total;
                else if (item.FormaPago.Contains("02"))
                    dato.ChequeRecibido += item.Total;
                else if (item.FormaPago.Contains("03"))
                    dato.TransferenciaRecibido += item.Total;
                else if (item.FormaPago.Contains("04"))
                    dato.TarjetaCreditoRecibido += item.Total;
                else if (item.FormaPago.Contains("05"))
                    dato.MonederoElectronicoRecibido += item.Total;
                else if (item.FormaPago.Contains("08"))
                    dato.ValeRecibido += item.Total;
                else if (item.FormaPago.Contains("28"))
                    dato.TarjetaDebitoRecibido += item.Total;
                // Every cobro adds to the grand total whatever its branch, so MontoTotalRecibido
                // can be larger than the sum of the per-method fields.
                dato.MontoTotalRecibido += item.Total;
            }
            // Expected cash in the drawer, for example SaldoInicial 500 + CajaChica 0 + Ingresos
            // 100 + EfectivoRecibido 1000 - Gastos 50 - Retiros 200 = 1350.
            dato.EfectivoTotalRecibido = dato.SaldoInicial + dato.CajaChica + dato.Ingresos + dato.EfectivoRecibido - dato.Gastos - dato.Retiros;

            // The counted cash includes the opening balance, which is taken out so it compares
            // with cash taken during the cut: 1850 counted with 500 opening gives 1350.
            dato.ConteoEfectivo = dato.ConteoEfectivoTotal - dato.SaldoInicial;
            dato.ConteoMontoTotal = dato.ConteoEfectivo + dato.ConteoVale + dato.ConteoTarjetaCredito + dato.ConteoTarjetaDebito + dato.ConteoCheque + dato.ConteoTransferencia + dato.ConteoMonederoElectronico;

            clsReportes<efDocumento> Reportes = new clsReportes<efDocumento>(conexionesEncriptadas, sesion);
            // The cut Id is the report parameter. Every field below reads Rows[0], so an empty
            // result throws at the first read. A DBNull value makes Convert.ToDecimal throw.
            DbDataReader Reader = Reportes.ejecutarReporte("ListadoXmlAdicionalesCorteCaja", dato.Id, "", false);
            DataTable tabla = clsHelpers.convertirDataReaderDataTable(Reader);

            dato.VentasGravadas = Convert.ToDecimal(tabla.Rows[0]["VentasGravadas"]);
            dato.VentasIeps6 = Convert.ToDecimal(tabla.Rows[0]["VentasIeps6"]);
            dato.VentasIeps8 = Convert.ToDecimal(tabla.Rows[0]["VentasIeps8"]);
            dato.VentasIeps6IVA0 = Convert.ToDecimal(tabla.Rows[0]["VentasIeps6IVA0"]);
            dato.VentasIeps8IVA0 = Convert.ToDecimal(tabla.Rows[0]["VentasIeps8IVA0"]);
            // The IEPS total is computed here from the four IEPS columns, not read from the
            // report.
            dato.VentasIepsTotal = dato.VentasIeps6 + dato.VentasIeps8 + dato.VentasIeps6IVA0 + dato.VentasIeps8IVA0;
            dato.VentasIVA = Convert.ToDecimal(tabla.Rows[0]["VentasIVA"]);
            dato.VentasTasa0 = Convert.ToDecimal(tabla.Rows[0]["VentasTasa0"]);
            dato.VentasExentas = Convert.ToDecimal(tabla.Rows[0]["VentasExentas"]);
            dato.VentaTotal = Convert.ToDecimal(tabla.Rows[0]["VentaTotal"]);
            dato.VentasNetas = Convert.ToDecimal(tabla.Rows[0]["VentasNetas"]);

            dato.DevolucionesGravadas = Convert.ToDecimal(tabla.Rows[0]["DevolucionesGravadas"]);
            dato.DevolucionesIeps6 = Convert.ToDecimal(tabla.Rows[0]["DevolucionesIeps6"]);
            dato.DevolucionesIeps8 = Convert.ToDecimal(tabla.Rows[0]["DevolucionesIeps8"]);
            dato.DevolucionesIVA = Convert.ToDecimal(tabla.Rows[0]["DevolucionesIVA"]);
            dato.DevolucionesTasa0 = Convert.ToDecimal(tabla.Rows[0]["DevolucionesTasa0"]);
            dato.DevolucionesExentas = Convert.ToDecimal(tabla.Rows[0]["DevolucionesExentas"]);
            dato.DevolucionTotal = Convert.ToDecimal(tabla.Rows[0]["DevolucionTotal"]);

            dato.PagoCliente = Convert.ToDecimal(tabla.Rows[0]["PagoCliente"]);

            // For example, VentasNetas 2000 + Ingresos 100 - Gastos 50 + PagoCliente 300 = 2350.
            dato.TotalMovimientosCalculados = dato.VentasNetas + dato.Ingresos - dato.Gastos + dato.PagoCliente;

            // ToString turns a DBNull folio into an empty string instead of throwing.
            dato.VentaInicio = tabla.Rows[0]["VentaInicio"].ToString();
            dato.VentaFin = tabla.Rows[0]["VentaFin"].ToString();
            dato.FacturaInicio = tabla.Rows[0]["FacturaInicio"].ToString();
            dato.FacturaFin = tabla.Rows[0]["FacturaFin"].ToString();
            dato.DevolucionInicio = tabla.Rows[0]["DevolucionInicio"].ToString();
            dato.DevolucionFin = tabla.Rows[0]["DevolucionFin"].ToString();

            // The whole report table is also kept as XML on the cut, under the report's name.
            dato.XmlAdicionales = clsHelpers.xmlDeUnDataSet(tabla, "ListadoXmlAdicionalesCorteCaja");

            return dato;
        }

        /// <summary>
        /// Works on local data. It activates the document's rows and, when the validation affects
        /// inventory, applies only the part of each row not yet applied. It then records the full
        /// quantity as applied. The steps must run in this order, because the stock query works out
        /// the pending amount from Actualizados before the last query overwrites it.
        /// </summary>
        private void actualizarExistenciasLocal(string nombreDocumento, string idDocumento, string idValidacion)
        {
            clsAD<efValidaciones> AD_con = new clsAD<efValidaciones>(conexionAleatoria.Usuario, sesion, true);
            idDocumento = escaparTextoSql(idDocumento);
            // Runs before the validation is checked, so rows become Estatus 1 even when the
            // document does not touch inventory.
            string query = string.Format(@"UPDATE Tabla.desglose{0} SET Estatus = 1 WHERE IdDocumento = '{1}' AND Estatus NOT LIKE 0"
                , nombreDocumento
                , idDocumento);
            AD_con.escritura(query);

            efValidaciones documentoValidacion = AD_con.consultar(idValidacion);
            if (!documentoValidacion.AfectaInventario) return;

            string signo = "-";
            if (nombreDocumento.Contains("requisicion") || nombreDocumento.Contains("compra") || nombreDocumento.Contains("entrada"))
                signo = "+";

            // Pending amount per article is Cantidad minus the signed Actualizados. With sign "-",
            // Cantidad 10 and Actualizados -4 give 10 - 4 = 6, so stock 20 becomes 14. Rows whose
            // signed Actualizados already equals Cantidad are skipped.
            query = string.Format(@"UPDATE Tabla.articulosinventario SET InventarioGeneral = InventarioGeneral {0} documento.Cantidad FROM"
                                + "( "
                                + "SELECT IdArticulo, SUM(Cantidad-({0}Actualizados)) Cantidad FROM Tabla.desglose{1} WHERE IdDocumento = '{2}' AND Estatus NOT LIKE 0 AND {0}Actualizados NOT LIKE Cantidad "
                                + "GROUP BY IdArticulo"
                                + " ) documento WHERE Tabla.articulosinventario.Id = documento.IdArticulo"
                                , signo, nombreDocumento, idDocumento);
            // For names containing "inventario" the operands are swapped: the pending amount comes
            // first and the current stock second.
            if (nombreDocumento.Contains("inventario"))
                query = string.Format(@"UPDATE Tabla.articulosinventario SET InventarioGeneral =   documento.Cantidad {0} InventarioGeneral FROM"
                                    + "( "
                                    + "SELECT IdArticulo, SUM(Cantidad-({0}Actualizados)) Cantidad FROM Tabla.desglose{1} WHERE IdDocumento = '{2}' AND Estatus NOT LIKE 0 AND {0}Actualizados NOT LIKE Cantidad "
                                    + "GROUP BY IdArticulo"
                                    + " ) documento WHERE Tabla.articulosinventario.Id = documento.IdArticulo"
                                    , signo, nombreDocumento, idDocumento);
            AD_con.escritura(query);

            // Stores the whole quantity as applied, with the sign. Cantidad 10 becomes
            // Actualizados -10 for a subtracting document, so a later run finds nothing pending.
            query = string.Format(@"UPDATE Tabla.desglose{0} SET Actualizados = {1}Cantidad WHERE IdDocumento = '{2}' AND Estatus NOT LIKE 0",
            nombreDocumento, signo, idDocumento);
            AD_con.escritura(query);
        }

        /// <summary>
        /// Only the Ids in datos are used; every value is read from the tables. For existing rows
        /// (registrosNuevos false) the caller's rows are expected in desglosemovimiento, and the
        /// stamping loop works on that table. New rows are stamped directly in desglose{name}.
        /// Throws when stock would go negative and that is not allowed.
        /// </summary>
        private void actualizarExistenciasWeb(List<efDesglose> datos, bool registrosNuevos, string nombreDocumento)
        {
            // An empty list returns at once, which also avoids running any of the IN('') queries
            // below.
            if (datos.Count == 0) return;
            string signo = "-";
            if (nombreDocumento.Contains("requisicion") || nombreDocumento.Contains("compra") || nombreDocumento.Contains("entrada"))
                signo = "+";


            // Chooses which table the check and the stamping loop read: the staging table for
            // existing rows, the detail table for new ones.
            string nombreDocumentoMovimiento = nombreDocumento;
            if (!registrosNuevos) nombreDocumentoMovimiento = "movimiento";
            string query = "";


            // Produces the inside of an IN list: Ids a and b become a','b, which the templates
            // wrap as IN('a','b').
            string idsDesgloses = string.Join(@"','", datos.Select(x => escaparTextoSql(x.Id)));

            bool permitirExistenciasNegativas = consultarConfiguracion("PermitirExistenciasNegativas", true, false);

            clsAD<efArticulosInventario> AD_Articulos = new clsAD<efArticulosInventario>(conexionAleatoria.Usuario, sesion, false);

            if (!registrosNuevos)
            {
                // Turns each staged Actualizados into a change against what the detail row has
                // already applied. Staged -10 with -4 already applied leaves -6. A staged row with
                // Estatus 0 has its value negated, so -4 becomes 4 and the earlier effect is
                // reversed.
                query = string.Format(@"UPDATE Tabla.desglosemovimiento
                                                SET Actualizados = IIF(Estatus = 0, -Actualizados, Actualizados - desglose.ActualizadosWeb)
                                                FROM
                                                    (SELECT Id, Actualizados AS ActualizadosWeb
                                                    FROM Tabla.desglose{1}
                                                    WHERE Id IN('{2}')) desglose
                                                WHERE Tabla.desglosemovimiento.Id = desglose.Id"
                                , signo, nombreDocumento, idsDesgloses);
                AD_Articulos.escritura(query);
            }

            if (!permitirExistenciasNegativas && signo == "-")
            {
                // Finds one article whose summed signed Actualizados over the listed rows exceeds
                // its stock. With sign "-", rows at -3 and -5 sum to 8, which exceeds stock 6, so
                // that article's Descripcion comes back.
                query = string.Format(@"SELECT TOP 1 Descripcion FROM Tabla.desglose{1} des
                                                    INNER JOIN Tabla.articulosinventario inv
                                                    ON des.IdArticulo = inv.Id
                                                    WHERE des.Id IN('{2}')
                                                    GROUP BY inv.InventarioGeneral, Descripcion
                                                    HAVING SUM({0}Actualizados) > inv.InventarioGeneral"
                                    , signo, nombreDocumentoMovimiento, idsDesgloses);
                // An empty string means no article is short.
                string descripcionArticulo = AD_Articulos.lectura(query, "Descripcion");
                if (descripcionArticulo != "")
                {
                    // No stock has been changed yet. The staged rows for these Ids are removed
                    // before throwing, so they are not left behind for a later sync.
                    query = string.Format(@"DELETE FROM Tabla.desglosemovimiento
                                                WHERE Id IN('{2}')"
                                , signo, nombreDocumentoMovimiento, idsDesgloses);
                    AD_Articulos.escritura(query);

                    throw new Exception("No hay suficiente stock del articulo: " + descripcionArticulo);
                }
            }

            // Bounds the stamping loop to at most 50 passes.
            int filasActualizadas, intentos;
            filasActualizadas = intentos = 0;

            do
            {
                // Each pass stamps at most one row per article: the lowest Id among rows still
                // unstamped (InventarioInicial and InventarioFinal both 0) that have movement.
                // With stock 20 and Actualizados -6, the row gets InventarioInicial 20,
                // CantidadMovimiento -6 and InventarioFinal 14. Taking one row per article lets
                // several rows of the same article chain on the stock left by the previous pass.
                query = string.Format(@"UPDATE Tabla.desglose{1}
                                                SET InventarioInicial = desglose.InventarioGeneral
                                                , CantidadMovimiento = Actualizados
                                                , InventarioFinal = desglose.InventarioGeneral + Actualizados
                                                FROM
                                                    (SELECT DISTINCT
                                                    IdArticulo, InventarioGeneral, MIN(des.Id) IdDesglose
                                                    FROM Tabla.articulosinventario inv
                                                    INNER JOIN Tabla.desglose{1} des
                                                    ON inv.Id = des.IdArticulo
                                                    WHERE des.InventarioInicial = 0 AND (des.CantidadMovimiento <> 0 OR des.Actualizados <> 0) AND des.InventarioFinal = 0
                                                    AND des.Id IN('{2}')
                                                    GROUP BY IdArticulo, InventarioGeneral) desglose
                                                WHERE Tabla.desglose{1}.Id = desglose.IdDesglose"
                                 , signo, nombreDocumentoMovimiento, idsDesgloses);
                // The number of rows stamped decides whether the stock update runs and whether the
                // loop goes on.
                filasActualizadas = AD_Articulos.escritura(query);

                // Adds each stamped row's Actualizados to stock only while stock still equals that
                // row's InventarioInicial. After 20 becomes 14, the row no longer matches, so it
                // is applied once. A stock change made elsewhere between the two statements also
                // stops the match, and the row is not applied.
                query = string.Format(@"UPDATE Tabla.articulosinventario
                                                SET InventarioGeneral = InventarioGeneral + desglose.Actualizados
                                                , FechaActualizacion = desglose.FechaSincronizacion
                                                , FechaSincronizacion = desglose.FechaSincronizacion
                                                FROM
                                                    (SELECT DISTINCT
                                                    IdArticulo, Actualizados, FechaSincronizacion, InventarioInicial
                                                    FROM Tabla.desglose{1} des
                                                    WHERE (des.InventarioInicial <> 0 OR des.InventarioFinal <> 0) AND des.Actualizados <> 0 
                                                    AND des.Id IN('{2}')) desglose
                                                WHERE Tabla.articulosinventario.Id = desglose.IdArticulo AND Tabla.articulosinventario.InventarioGeneral = desglose.InventarioInicial"
                                 , signo, nombreDocumentoMovimiento, idsDesgloses);
                // When a pass stamped nothing there is nothing new to apply.
                if (filasActualizadas > 0) AD_Articulos.escritura(query);

                intentos++;
            } while (filasActualizadas > 0 && intentos < 50);

            // New rows were stamped in the detail table itself, so there is nothing to copy back
            // or clean up.
            if (registrosNuevos) return;


            // Writes a history row for each staged row with non-zero movement whose detail row
            // also has non-zero CantidadMovimiento. The history Id is the row Id followed by the
            // time of day. Columns are positional, so their order must match articulosmovimientos.
            query = string.Format(@"INSERT INTO Tabla.articulosmovimientos
                                                SELECT mov.Id + CONVERT(VARCHAR,GETDATE(),108)
                                                    , mov.NombreTabla, mov.IdDocumento, mov.Id, mov.IdArticulo
                                                    , mov.CantidadCapturada, mov.UnidadCapturada, mov.PiezasPorCaja, mov.AlmacenMovimiento
                                                    , mov.FechaSincronizacion, mov.InventarioInicial, mov.CantidadMovimiento, mov.InventarioFinal
                                                    , mov.UnidadMedida, mov.Lote, mov.Caducidad
                                                    , 1, mov.TerminalCreacion, mov.FechaSincronizacion, mov.UsuarioCreacion
                                                    , mov.FechaSincronizacion, mov.UsuarioModificacion, mov.FechaSincronizacion, mov.UsuarioActualizacion
                                                    , GETDATE(), mov.UsuarioSincronizacion
                                                    FROM Tabla.desglosemovimiento mov INNER JOIN Tabla.desglose{1} des
                                                    ON mov.Id = des.Id AND des.CantidadMovimiento <> 0
                                                    WHERE mov.Id IN('{2}') AND mov.CantidadMovimiento <> 0"
                                , signo, nombreDocumento, idsDesgloses);
            filasActualizadas = AD_Articulos.escritura(query);

            // Copies the staged stamp into the detail row and adds the staged change to its
            // Actualizados: -4 applied plus -6 gives -10. Only detail rows with CantidadMovimiento
            // still 0 are touched. The history insert above reads the detail row before this
            // stamp.
            query = string.Format(@"UPDATE Tabla.desglose{1}
                                                SET FechaMovimiento = GETDATE()
                                                , InventarioInicial = desglose.InventarioInicial
                                                , CantidadMovimiento = desglose.CantidadMovimiento
                                                , InventarioFinal = desglose.InventarioFinal
                                                , Actualizados = Actualizados + desglose.ActualizadosWeb
                                                , FechaActualizacion = desglose.FechaActualizacion
                                                , UsuarioActualizacion = desglose.UsuarioActualizacion
                                                , FechaSincronizacion = desglose.FechaSincronizacion
                                                , UsuarioSincronizacion = desglose.UsuarioSincronizacion
                                                FROM
                                                    (SELECT Id, InventarioInicial, CantidadMovimiento
                                                    , InventarioFinal, Actualizados AS ActualizadosWeb
                                                    , FechaActualizacion, UsuarioActualizacion
                                                    , FechaSincronizacion, UsuarioSincronizacion
                                                    FROM Tabla.desglosemovimiento mov
                                                    WHERE mov.Id IN('{2}') AND mov.CantidadMovimiento <> 0) desglose
                                                WHERE Tabla.desglose{1}.Id = desglose.Id AND Tabla.desglose{1}.CantidadMovimiento = 0"
                                , signo, nombreDocumento, idsDesgloses);
            filasActualizadas = AD_Articulos.escritura(query);


            // Staged rows with no movement carry only edits: Cantidad, Validados, Estatus and
            // audit fields are copied to the detail row without touching stock.
            query = string.Format(@"UPDATE Tabla.desglose{1}
                                                SET Cantidad = desglose.Cantidad
                                                , Validados = desglose.Validados
                                                , Estatus = desglose.Estatus
                                                , FechaActualizacion = desglose.FechaActualizacion
                                                , UsuarioActualizacion = desglose.UsuarioActualizacion
                                                , FechaSincronizacion = desglose.FechaSincronizacion
                                                , UsuarioSincronizacion = desglose.UsuarioSincronizacion
                                                FROM
                                                    (SELECT Id, Cantidad, Validados, Estatus
                                                    , FechaActualizacion, UsuarioActualizacion
                                                    , FechaSincronizacion, UsuarioSincronizacion
                                                    FROM Tabla.desglosemovimiento mov
                                                    WHERE mov.Id IN('{2}') AND mov.CantidadMovimiento = 0) desglose
                                                WHERE Tabla.desglose{1}.Id = desglose.Id"
                                , signo, nombreDocumento, idsDesgloses);
            filasActualizadas = AD_Articulos.escritura(query);

            // Clears the staged rows for these Ids, so the next sync starts with an empty staging
            // set.
            query = string.Format(@"DELETE FROM Tabla.desglosemovimiento
                                                WHERE Id IN('{2}')"
                                , signo, nombreDocumentoMovimiento, idsDesgloses);
            filasActualizadas = AD_Articulos.escritura(query);
        }
        /// <summary>
        /// Works on stock in memory. It loads each article once, adjusts stock and each item's
        /// Actualizados in C#, saves the detail rows through guardarDesgloses, and then writes
        /// every touched article with editar. The list is treated as one table, named by its first
        /// item.
        /// </summary>
        private void actualizarExistenciasWeb_old(List<efDesglose> datos, bool registrosNuevos)
        {
            if (datos.Count == 0) return;
            inicieActualizacionExistencias = true;
            string documento = datos[0].NombreTabla;

            string signo = "-";
            if (documento.Contains("requisicion") || documento.Contains("compra") || documento.Contains("entrada"))
                signo = "+";

            bool permitirExistenciasNegativas = consultarConfiguracion("PermitirExistenciasNegativas", true, false);
            // For existing rows, Actualizados is refreshed from the stored rows, so the amounts
            // below build on what the database already applied.
            if (!registrosNuevos) revisarExistenciasActualizadas(datos);
            List<efArticulosInventario> listaArticulos = new List<efArticulosInventario>();

            clsAD<efArticulosInventario> AD_Articulos = new clsAD<efArticulosInventario>(conexionAleatoria.Usuario, sesion, true);
            foreach (var item in datos)
            {
                // Every item gets the sync stamp, including the ones skipped next.
                item.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                item.UsuarioSincronizacion = sesion.Usuario;
                // This check runs before new rows are reset to 0, so a new item that arrives with
                // Actualizados 0 is not applied.
                if (item.Actualizados == 0) continue;

                // Caching the article lets several rows of the same article chain on one running
                // stock value, which is saved once.
                efArticulosInventario articulo = listaArticulos.Find(x => x.Id == item.IdArticulo);
                if (articulo == null)
                {
                    articulo = AD_Articulos.consultar(item.IdArticulo);
                    // A missing article aborts the whole batch before anything is saved.
                    if (articulo == null) throw new Exception(item.IdArticulo + " no se encontro en la tabla articulos");
                    listaArticulos.Add(articulo);
                }
                if (registrosNuevos)
                {
                    item.Actualizados = 0;
                    item.InventarioInicial = articulo.InventarioGeneral;
                }
                if (signo == "-")
                {
                    // Actualizados is held negative here, so Cantidad 10 with -4 removes 6. Stock
                    // 20 becomes 14 and Actualizados becomes -10. When negatives are off and stock
                    // is 3, only 3 is removed: stock ends at 0 and Actualizados at -7.
                    decimal cantidad = item.Cantidad + item.Actualizados;
                    if (articulo.InventarioGeneral < cantidad && !permitirExistenciasNegativas) cantidad = articulo.InventarioGeneral;
                    articulo.InventarioGeneral -= cantidad;
                    item.Actualizados -= cantidad;
                }
                else
                {
                    // Cantidad 10 with Actualizados 4 adds 6, and Actualizados becomes 10.
                    decimal cantidad = item.Cantidad - item.Actualizados;
                    articulo.InventarioGeneral += cantidad;
                    item.Actualizados += cantidad;
                }
                // InventarioFinal is recorded only for new rows, matching the InventarioInicial
                // set above.
                if (registrosNuevos) item.InventarioFinal = articulo.InventarioGeneral;
                articulo.FechaActualizacion = item.FechaSincronizacion;
                articulo.FechaSincronizacion = item.FechaSincronizacion;
            }

            try
            {
                guardarDesgloses(datos, documento, registrosNuevos, false, false);
            }
            catch (Exception e)
            {
                // A duplicate-key message on new rows retries row by row. Any other failure is
                // rethrown with only the inner exception's message.
                if (registrosNuevos && e.InnerException.Message.Contains("The duplicate key value is"))
                    actualizarExistenciasWebIndividualmente(datos, documento, registrosNuevos, listaArticulos);
                else throw new Exception(e.InnerException.Message);
            }
            // Articles are saved last, after any per-row retry has taken back the stock of rows
            // that failed.
            AD_Articulos.editar(listaArticulos, false);
        }

        /// <summary>
        /// Saves one row at a time so a failing row does not stop the others. For a row that fails,
        /// its applied amount is taken back off the cached article: a purchase row that added 6
        /// loses 6, and a sale row at -6 gets 6 back.
        /// </summary>
        private void actualizarExistenciasWebIndividualmente(List<efDesglose> datos, string nombreDocumento, bool registrosNuevos, List<efArticulosInventario> articulos)
        {
            foreach (var item in datos)
            {
                try
                {
                    guardarDesgloses(new List<efDesglose> { item }, nombreDocumento, registrosNuevos, false, false);
                }
                catch
                {
                    // mientras seguira tratando de descargar los demas registros
                    // de lo contrario falla el modulo de sincronizacion
                    efArticulosInventario articulo = articulos.Find(x => x.Id == item.IdArticulo);
                    // Articles not in the cache are left alone.
                    if (articulo != null)
                        articulo.InventarioGeneral -= item.Actualizados;
                }
            }
        }

        /// <summary>
        /// Reverses a document's stock effect and builds one movement record per item. The
        /// "ActualizandoExistenciasWeb" configuration flag serves as a busy marker shared with
        /// other terminals.
        /// </summary>
        private void actualizarExistenciasCancelacionWeb(List<efDesglose> datos)
        {
            if (datos.Count == 0) return;
            // A random pause of 0 to 5999 ms keeps terminals that start together from checking the
            // flag at the same moment.
            Random rnd = new Random();
            int esperarValueInt = rnd.Next(6000);
            System.Threading.Thread.Sleep(esperarValueInt);

            // Checks the busy flag every 3 s and gives up with an exception on the fifth pass,
            // after about 15 s.
            bool esperando = consultarConfiguracion("ActualizandoExistenciasWeb", false, false);
            int vecesEsperadasMaximo = 5;
            int vecesEsperadas = 1;
            while (esperando)
            {
                System.Threading.Thread.Sleep(3000);
                esperando = consultarConfiguracion("ActualizandoExistenciasWeb", false, false);
                vecesEsperadas++;
                if (vecesEsperadas > vecesEsperadasMaximo)
                    throw new Exception("El servidor esta ocupado recibiendo datos de otra terminal");
            }

            // Sets the busy flag before any stock change, so other callers see the server as busy.
            editarConfiguracion("ActualizandoExistenciasWeb", true, false);
            inicieActualizacionExistencias = true;

            string documento = datos[0].NombreTabla;

            // The sign is the opposite of the one used for posting, because this undoes the
            // document.
            string movimiento = "+";
            if (documento.Contains("requisicion") || documento.Contains("compra") || documento.Contains("entrada"))
                movimiento = "-";

            List<efArticulosMovimientos> listaArticulosMovimientos = new List<efArticulosMovimientos>();
            List<efArticulosInventario> listaArticulos = new List<efArticulosInventario>();

            clsAD<efArticulosInventario> AD_Articulos = new clsAD<efArticulosInventario>(conexionAleatoria.Usuario, sesion, true);
            foreach (var item in datos)
            {
                // Created for every item; a skipped item's movement is dropped.
                efArticulosMovimientos articuloMovimiento = new efArticulosMovimientos();
                item.FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria);
                item.UsuarioSincronizacion = sesion.Usuario;
                if (item.Actualizados == 0) continue;

                efArticulosInventario articulo = listaArticulos.Find(x => x.Id == item.IdArticulo);
                if (articulo == null)
                {
                    articulo = AD_Articulos.consultar(item.IdArticulo);
                    if (articulo == null) throw new Exception(item.IdArticulo + " no se encontro en la tabla articulos");
                    listaArticulos.Add(articulo);
                }

                // Opening stock is taken per item. With the cached article, the next row of the
                // same article starts where this one ended.
                articuloMovimiento.InventarioInicial = articulo.InventarioGeneral;
                if (movimiento == "-")
                {
                    decimal cantidad = item.Cantidad + item.Actualizados;
                    // This branch caps the amount at current stock whatever
                    // PermitirExistenciasNegativas says: 8 requested against stock 5 removes 5 and
                    // leaves 0.
                    if (articulo.InventarioGeneral < cantidad) cantidad = articulo.InventarioGeneral;
                    articulo.InventarioGeneral -= cantidad;
                }
                else
                {
                    decimal cantidad = item.Cantidad - item.Actualizados;
                    articulo.InventarioGeneral += cantidad;
                }
                articuloMovimiento.InventarioFinal = articulo.InventarioGeneral;

                DateTime ahora = clsHelpers.Date(sesion.ZonaHoraria);
                articuloMovimiento.NombreTabla = documento;
                // Each movement takes its Id from consultarConsecutivo for the document name.
                articuloMovimiento.Id = helper.consultarConsecutivo(documento);
                articuloMovimiento.IdDocumento = item.IdDocumento;
                articuloMovimiento.IdDesglose = item.Id;
                articuloMovimiento.IdArticulo = item.IdArticulo;
                articuloMovimiento.CantidadCapturada = item.CantidadCapturada;
                articuloMovimiento.UnidadCapturada = item.UnidadCapturada;
                // CantidadMovimiento is the row's Cantidad, not the possibly capped amount, so it
                // can differ from InventarioFinal minus InventarioInicial.
                articuloMovimiento.CantidadMovimiento = item.Cantidad;
                articuloMovimiento.UnidadMedida = item.UnidadMedida;
                articuloMovimiento.Lote = item.Lote;
                articuloMovimiento.Caducidad = item.Caducidad;
                articuloMovimiento.TerminalCreacion = sesion.IdTerminal;
                articuloMovimiento.FechaCreacion = ahora;
                articuloMovimiento.UsuarioCreacion = sesion.Usuario;
                listaArticulosMovimientos.Add(articuloMovimiento);
            }
            clsAD<efArticulosMovimientos> AD_Articulos2 = new clsAD<efArticulosMovimientos>(conexionAleatoria.Usuario, sesion, true);
            // Movements are inserted before the articles are saved. The items' own sync stamps are
            // not written by this method.
            AD_Articulos2.agregar(listaArticulosMovimientos);
            AD_Articulos.editar(listaArticulos, false);
        }

        /// <summary>
        /// Overwrites each item's Actualizados with the stored value found by Id in
        /// desglose{NombreTabla}. An Id with no stored row makes desgloses[0] throw.
        /// </summary>
        private void revisarExistenciasActualizadas(List<efDesglose> datos)
        {
            clsAD<efDesglose> AD_Desglose = new clsAD<efDesglose>(conexionAleatoria.Usuario, sesion, true);
            foreach (var item in datos)
            {
                List<efDesglose> desgloses = AD_Desglose.lectura("desglose" + item.NombreTabla, "Id = '" + escaparTextoSql(item.Id) + "'", "Id");
                item.Actualizados = desgloses[0].Actualizados;
            }
        }

        /// <summary>
        /// First copies Validados into Cantidad on active rows, then sets Estatus 0 on rows whose
        /// Cantidad is 0. This order lets rows validated down to zero be deactivated in the same
        /// call. The enum is written into the table name by its name.
        /// </summary>
        private void actualizarCantidadesValidadas(string idDocumento, enumDocumento nombreDocumento)
        {
            clsAD<efDesglose> AD_Desglose = new clsAD<efDesglose>(conexionAleatoria.Usuario, sesion, true);
            idDocumento = escaparTextoSql(idDocumento);
            string query = string.Format(@"UPDATE Tabla.desglose{0} SET Cantidad = Validados,FechaActualizacion = '{2}' WHERE IdDocumento = '{1}' AND Estatus NOT LIKE 0",
                                    nombreDocumento, idDocumento, clsHelpers.FechaHoy(sesion.ZonaHoraria));
            AD_Desglose.escritura(query);

            query = string.Format(@"UPDATE Tabla.desglose{0} SET Estatus = 0,FechaActualizacion = '{2}' WHERE IdDocumento = '{1}' AND Cantidad LIKE 0",
                        nombreDocumento, idDocumento, clsHelpers.FechaHoy(sesion.ZonaHoraria));
            AD_Desglose.escritura(query);
        }

        /// <summary>
        /// Moves a payment's Total into its own Abono and Saldo, then into the document it pays. It
        /// runs only when Abono is 0 and the validation affects finances (sign "+"), or Abono is
        /// non-zero and it does not. A negative Abono passes both checks and uses "-".
        /// </summary>
        private void actualizarSaldosPago(efDocumento dato)
        {
            string nombreDocumento = dato.NombreTabla;
            string nombreTabla = "requisicion"; //si el documento es cobro estamos actualizando cotizacion

            clsAD<efValidaciones> AD_con = new clsAD<efValidaciones>(conexionAleatoria.Usuario, sesion, true);
            efValidaciones documentoValidacion = AD_con.consultar(dato.NombreValidacion);
            if (dato.Abono == 0 && !documentoValidacion.AfectaFinanzas) return;
            if (dato.Abono > 0 && documentoValidacion.AfectaFinanzas) return;

            string signo = "-";
            if (dato.Abono == 0) signo = "+";

            // With "+" and Total 300, Abono rises by 300 and Saldo falls by 300. With "-", Saldo -
            // (-Total) raises Saldo by 300 and Abono falls by 300.
            string query = string.Format(@"UPDATE Tabla.Documento{1} SET Abono = Abono {0} Total, Saldo = Saldo - ({0}Total)" +
                "   WHERE Id = '{2}'"
                , signo, nombreDocumento, escaparTextoSql(dato.Id));
            AD_con.escritura(query);

            // Target precedence: cotizacion or requisicion by default, replaced by venta or compra
            // when IdVentaCompra is set, and by facturaventa or facturacompra when IdFactura is
            // set. The last one wins.
            if (nombreDocumento == "cobro") nombreTabla = "cotizacion";
            string idCotizacionRequisicion = dato.IdCotizacionRequisicion;

            if (dato.IdVentaCompra != "")
            {
                nombreTabla = "compra";
                idCotizacionRequisicion = dato.IdVentaCompra;
                if (nombreDocumento == "cobro") nombreTabla = "venta";
            }
            if (dato.IdFactura != "")
            {
                nombreTabla = "facturacompra";
                idCotizacionRequisicion = dato.IdFactura;
                if (nombreDocumento == "cobro") nombreTabla = "facturaventa";
            }


            // The amount comes from the payment's Total as stored in the table, read in the
            // subquery.
            query = string.Format(@"UPDATE Tabla.Documento{3} SET Abono = Abono {0} pago.TotalNota, Saldo = Saldo - ({0}pago.TotalNota) " +
                    " FROM ( SELECT Total TotalNota FROM Tabla.Documento{1} WHERE Id = '{2}') pago WHERE Tabla.Documento{3}.Id = '{4}'",
                    signo, nombreDocumento, escaparTextoSql(dato.Id), nombreTabla, escaparTextoSql(idCotizacionRequisicion));
            AD_con.escritura(query);
        }

        /// <summary>
        /// Resets a payment document's balance according to its validation and passes the change to
        /// the document it pays. The linked document is found through IdVentaCompra first, then
        /// IdCotizacionRequisicion. The payment itself is read and written in
        /// Documento{tipoActualizacion}, not Documento{nombreDocumento}.
        /// </summary>
        private void actualizarSaldos(string nombreDocumento, string idDocumento, string idValidacion)
        {
            clsAD<efValidaciones> AD_con = new clsAD<efValidaciones>(conexionAleatoria.Usuario, sesion, true);
            efValidaciones documentoValidacion = AD_con.consultar(idValidacion);
            idDocumento = escaparTextoSql(idDocumento);

            string nombreTabla_PagoAlDocumento = string.Empty;
            string where = string.Format(@"Id = '{0}'", idDocumento);
            // An empty result means there is no link through this column.
            string idCotizacionRequisicion = consultar("IdVentaCompra", "Documento" + nombreDocumento, where, "");
            if (idCotizacionRequisicion != "")
                nombreTabla_PagoAlDocumento = nombreDocumento == "cobro" ? "venta" : "compra";
            else
            {
                idCotizacionRequisicion = consultar("IdCotizacionRequisicion", "Documento" + nombreDocumento, where, "");
                if (idCotizacionRequisicion != "")
                    nombreTabla_PagoAlDocumento = nombreDocumento == "cobro" ? "cotizacion" : "requisicion";
            }

            string tipoActualizacion = "cobro";
            // Links to requisicion or compra make this a "pago". Anything else, including no link
            // at all, stays "cobro".
            if (nombreTabla_PagoAlDocumento.Contains("requisicion") || nombreTabla_PagoAlDocumento.Contains("compra") || nombreTabla_PagoAlDocumento.Contains("entrada"))
                tipoActualizacion = "pago";


            //estamos regresando el saldo de la nota a la requisicion
            //estamos actualizando el saldo/abono del documento a su total/0

            if (!documentoValidacion.AfectaFinanzas)
            {
                // The payment's whole amount returns to Saldo, so Abono 300 with Saldo 0 becomes
                // Saldo 300 and Abono 0. This must run first, because the next query adds that new
                // Saldo to the linked document.
                string query = string.Format(@"UPDATE Tabla.Documento{0} SET Saldo = (pago.AbonoNota + pago.SaldoNota), Abono = 0 " +
                    " FROM ( SELECT Saldo SaldoNota,Abono AbonoNota FROM Tabla.Documento{0}  WHERE id = '{1}') pago " +
                    " WHERE Tabla.Documento{0}.Id = '{1}'"
                        , tipoActualizacion, idDocumento);
                AD_con.escritura(query);

                query = string.Format(@"UPDATE Tabla.Documento{0} SET Saldo = (Tabla.Documento{0}.Saldo + pago.SaldoNota)" +
                    " FROM ( SELECT Saldo SaldoNota,Abono AbonoNota FROM Tabla.Documento{1} WHERE Id = '{2}') pago" +
                    " WHERE Tabla.Documento{0}.Id = '{3}'",
                   nombreTabla_PagoAlDocumento, tipoActualizacion, idDocumento, escaparTextoSql(idCotizacionRequisicion));
                AD_con.escritura(query);

                // The linked document's Abono is recomputed from its Total and new Saldo rather
                // than adjusted, for example Total 1000 with Saldo 700 gives Abono 300.
                query = string.Format(@"UPDATE Tabla.Documento{0} SET Abono = (Total - Saldo)" +
                    " WHERE Id = '{3}'"
                   , nombreTabla_PagoAlDocumento, tipoActualizacion, idDocumento, escaparTextoSql(idCotizacionRequisicion));
                AD_con.escritura(query);
            }
            else
            {
                // The payment's whole amount moves to Abono, so Saldo 300 with Abono 0 becomes
                // Abono 300 and Saldo 0. The next query then lowers the linked Saldo by that 300,
                // for example 1000 to 700.
                string query = string.Format(@"UPDATE Tabla.Documento{0} SET Abono = (pago.AbonoNota + pago.SaldoNota), Saldo = 0 " +
                    " FROM ( SELECT Saldo SaldoNota,Abono AbonoNota FROM Tabla.Documento{0} " +
                    " WHERE id = '{1}') pago " +
                    " WHERE Tabla.Documento{0}.Id = '{1}'"
                        , tipoActualizacion, idDocumento);
                AD_con.escritura(query);

                query = string.Format(@"UPDATE Tabla.Documento{0} SET Saldo = (Tabla.Documento{0}.Saldo - pago.AbonoNota)" +
                    " FROM ( SELECT Saldo SaldoNota,Abono AbonoNota FROM Tabla.Documento{1}" +
                    " WHERE Id = '{2}') pago" +
                    " WHERE Tabla.Documento{0}.Id = '{3}'"
                   , nombreTabla_PagoAlDocumento, tipoActualizacion, idDocumento, escaparTextoSql(idCotizacionRequisicion));
                AD_con.escritura(query);

                query = string.Format(@"UPDATE Tabla.Documento{0} SET Abono = (Total - Saldo)" +
                    " WHERE Id = '{3}'"
                   , nombreTabla_PagoAlDocumento, tipoActualizacion, idDocumento, escaparTextoSql(idCotizacionRequisicion));
                AD_con.escritura(query);
            }
        }

        /// <summary>
        /// Builds and returns the text of a stock UPDATE without running it. It covers detail rows
        /// synced within the last 300 seconds of session time. For each article it applies the part
        /// of Cantidad not covered by the row's recorded stock movement.
        /// </summary>
        public string pruebaExistenciasArticulos(string nombreDocumento)
        {
            string signo = "-";
            if (nombreDocumento.Contains("requisicion") || nombreDocumento.Contains("compra") || nombreDocumento.Contains("entrada"))
                signo = "+";

            // Both times are DateTime.Now shifted by ZonaHoraria hours; fecha2 is 300 s earlier.
            // At 12:00:00 with ZonaHoraria -6, fecha is 06:00:00 and fecha2 is 05:55:00.
            DateTime ahora = DateTime.Now;
            ahora = ahora.AddHours(sesion.ZonaHoraria);
            string fecha = ahora.ToString("yyyy-MM-dd HH:mm:ss");
            ahora = DateTime.Now;
            ahora = ahora.AddHours(sesion.ZonaHoraria);
            ahora = ahora.AddSeconds(-300);
            string fecha2 = ahora.ToString("yyyy-MM-dd HH:mm:ss");
            // With sign "-", a row with Cantidad 10, InventarioInicial 20 and InventarioFinal 14
            // has movement 6. It qualifies because 6 differs from 10, and 10 - 6 = 4 is then taken
            // off that article's stock.
            string query = string.Format(@"UPDATE Tabla.articulosinventario SET InventarioGeneral = InventarioGeneral {0} documento.Cantidades " +
                ",FechaActualizacion = '{3}', UsuarioActualizacion = '{4}' FROM" +
                "( " +
                "SELECT  d.IdArticulo, r.Cantidad Cantidades FROM Tabla.desglose{1} d " +
                " INNER JOIN "+
                " (SELECT IdArticulo, SUM(Cantidad-(-(InventarioFinal-InventarioInicial))) Cantidad FROM Tabla.desglose{1}"+
                " WHERE FechaSincronizacion > '{2}' AND {0}(InventarioFinal-InventarioInicial) NOT LIKE Cantidad" +
                " GROUP BY IdArticulo) r ON r.IdArticulo = d.IdArticulo"+
                " WHERE FechaSincronizacion > '{2}' " +
                "  GROUP BY d.IdArticulo, r.Cantidad"
                + " ) documento WHERE Tabla.articulosinventario.Id = documento.IdArticulo"
                , signo, nombreDocumento, fecha2, fecha, escaparTextoSql(sesion.Usuario));

            return query;
        }
    }
}
