/*
 * Brings a database's stored report definitions and configuration rows up to date by replaying a
 * chain of dated steps. ejecutarActualizacion first looks up the branch, which can set the
 * usaServidorWeb flag, then seeds and reads an "UltimaActualizacion" configuration row and walks
 * its if-blocks in order. Each block runs its creation calls only when ejecutarInserciones agrees,
 * then stores the next date. Because the local date is updated before the next comparison, one
 * call carries a database from any listed date to the last one. ejecutarActualizacionCuentas is a
 * one-step variant, and each crearReporteExcel* helper adds one efReportes row with an SQL
 * template plus two condition fields.
 */
using System;

namespace libSelvenix
{
    internal partial class clsADActualizaciones
    {
        /// <summary>
        /// Starts false and is set to true only inside verificarUsaServidorWeb; nothing in this
        /// class sets it back to false. ejecutarInserciones reads it, so its value depends on
        /// whether the branch lookup ran earlier on this instance.
        /// </summary>
        private bool usaServidorWeb;
        /// <summary>
        /// Session handed to every clsAD this class builds; its ZonaHoraria also supplies the
        /// timestamps on report rows.
        /// </summary>
        private readonly modSesion sesion;
        /// <summary>
        /// Stays "" when the two-argument constructor is used. verificarUsaServidorWeb derives its
        /// branch lookup key from it, and it is passed along to the configuration helpers.
        /// </summary>
        private readonly string codigoSucursal = "";
        /// <summary>
        /// Connection string given to every clsAD. ejecutarInserciones also scans its text for
        /// "localdb" and "Initial Catalog".
        /// </summary>
        private readonly string cadenaConexion = "";

        /// <summary>
        /// Leaves codigoSucursal at its "" default, so only the configuration-level path that needs
        /// no branch code is fully supplied.
        /// </summary>
        public clsADActualizaciones(string cadenaConexion, modSesion sesion)
        {
            this.cadenaConexion = cadenaConexion;
            this.sesion = sesion;
        }

        /// <summary>
        /// Supplies the branch code that ejecutarActualizacion needs for its lookup in
        /// verificarUsaServidorWeb.
        /// </summary>
        public clsADActualizaciones(string cadenaConexion, modSesion sesion, string codigoSucursal)
        {
            this.cadenaConexion = cadenaConexion;
            this.codigoSucursal = codigoSucursal;
            this.sesion = sesion;
        }

        /// <summary>
        /// Runs every pending dated step for this database in one pass. Each block matches exactly
        /// one stored date, optionally runs its inserts, then writes the next date before the
        /// following block compares it. The date is written after each block, not once at the end.
        /// An exception thrown inside a block therefore leaves the stored date at the last finished
        /// block, and the next call reruns that whole block.
        /// </summary>
        public void ejecutarActualizacion()
        {
            // A missing branch row ends the method before any configuration row is created or
            // read. A found row may also turn on usaServidorWeb, which every later
            // ejecutarInserciones call depends on.
            if (!verificarUsaServidorWeb()) return;

            // Tries to insert the seed row with value "2022-05-31". When a row already exists, the
            // insert's exception is swallowed and the stored value is kept.
            crearConfiguracionUltimaActualizacion(codigoSucursal);

            // The stored value picks the entry point into the chain. If this lookup returns null,
            // reading Valor throws before any step runs.
            efConfiguraciones configuracion = consultarConfiguracion(codigoSucursal, "UltimaActualizacion");
            string ultimaActualizacion = configuracion.Valor;

            // Worked trace: a freshly seeded database holds "2022-05-31" and enters here. It is
            // moved to "2022-06-01", which the next block then matches in the same call, and so on
            // until "2024-05-15". A database already at "2023-01-12" skips every block above the
            // one that tests that date. A value that no block tests passes through all of them
            // unchanged.
            if (ultimaActualizacion == "2022-05-31")
            {
                // When this returns false, the block's creation calls are skipped, but the date
                // below still advances. Those calls are therefore not attempted again on later
                // runs against this database.
                if (ejecutarInserciones())
                {
                    crearReporteListadoArticulos();
                    crearReporteListadoCompras();
                    crearReporteListadoVentas();
                    crearReporteExcelrequisicion();
                    crearReporteExcelcompra();
                    crearReporteListadoComparaCotizaciones();
                    insertarValidaciones();
                }
                // Changing the local variable is what lets the next if-block match in this same
                // call; the write below only persists it.
                ultimaActualizacion = "2022-06-01";
                // Persisted right after its block, so a failure in any later block does not roll
                // this step back.
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            // Same pattern as the block above: the inserts are gated by ejecutarInserciones, and
            // the date advances regardless.
            if (ultimaActualizacion == "2022-06-01")
            {
                if (ejecutarInserciones())
                {
                    crearReporteListadoFaltantes();
                    crearReporteListadoClientes();
                    crearReporteListadoProveedores();
                    crearReporteListadoReportes();
                    crearReporteListadoReportesCampos();
                    crearReporteListadoConfiguraciones();
                    crearReporteListadoPermisos();
                    crearReporteListadoPromociones();
                    crearReporteListadoSucursales();

                }
                ultimaActualizacion = "2022-06-15";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2022-06-15")
            {
                if (ejecutarInserciones())
                {
                    insertarArticuloClienteProveedorDefault();
                }
                ultimaActualizacion = "2022-06-17";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2022-06-17")
            {
                if (ejecutarInserciones())
                {
                    crearReporteExcelRechazo();
                    crearReporteListadoValidaciones();
                    crearReporteListadoDiferenciasFacturas();
                    crearReporteListadoTodoCotizado();
                    crearReporteListadoPagos();
                    crearReporteListadoComprasFacturadas();
                    crearReporteListadoInventarios();
                    crearReporteListadoDesgloseInventarios();
                    crearReporteListadoUsuarios();
                }
                ultimaActualizacion = "2022-08-25";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2022-08-25")
            {
                if (ejecutarInserciones())
                {
                    crearReporteImpresionEtiquetasArticulos();
                    crearReporteImpresionEtiquetasArticulos2();
                    crearReporteImpresionEtiquetasDocumento();

                    crearReporteListadoActualizarPrecios();
                    crearReporteDesglosesCompra();
                    crearReporteDiferenciasInventarios();
                    crearReportePagarCompras();
                    crearReportePedidoCompras();
                    crearReporteListadoRechazos();
                }
                ultimaActualizacion = "2022-09-20";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2022-09-20")
            {
                if (ejecutarInserciones())
                {
                    crearReporteExcelcotizacion();
                    crearReporteExcelventa();
                    crearReporteExcelentrada();
                    crearReporteExcelsolicitudEntrada();
                    crearReporteExcelsalida();
                    crearReporteExcelsolicitudSalida();
                    crearReporteExceldevolucion();
                    crearReporteExcelfacturaVenta();

                    crearReporteListadoEntradas();
                    crearReporteListadoSolicitudEntradas();
                    crearReporteListadoSalidas();
                    crearReporteListadoSolicitudSalidas();
                }
                ultimaActualizacion = "2022-09-29";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2022-09-29")
            {
                if (ejecutarInserciones())
                {
                    crearReporteListadoFaltantesSucursal();
                    crearReporteImpresionesSalidas();
                    crearReportePagarVentas();
                    crearReporteListadoCobros();
                }
                ultimaActualizacion = "2022-10-18";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2022-10-18")
            {
                if (ejecutarInserciones())
                {
                    crearReporteConsultarDesgloseCompra();
                    crearReporteConsultarDesgloseCotizacion();
                    crearReporteConsultarDesgloseEntrada();
                    crearReporteConsultarDesgloseInventario();
                    crearReporteConsultarDesgloseRequisicion();
                    crearReporteConsultarDesgloseSalida();
                    crearReporteConsultarDesgloseSolicitudEntrada();
                    crearReporteConsultarDesgloseSolicitudSalida();
                    crearReporteConsultarDesgloseVenta();
                }
                ultimaActualizacion = "2022-11-11";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2022-11-11")
            {
                if (ejecutarInserciones())
                {
                     
                    crearReporteBuscarArticulos();
                    crearReporteBuscarClientes();
                    crearReporteBuscarProveedores(); 
                    crearReporteListadoExportacionPedidos();
                }
                ultimaActualizacion = "2022-11-15";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2022-11-15")
            {
                if (ejecutarInserciones())
                {
                    crearReporteImpresionVentas();
                    crearReporteImpresionCobros();
                    crearReporteBusquedaArticulos();
                    crearReporteListadoCotizaciones();
                    crearReporteListadoSeleccionaCantidad();
                    crearReporteListadoExportacionCotizaciones();
                }
                ultimaActualizacion = "2022-11-28";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2022-11-28")
            {
                if (ejecutarInserciones())
                {
                    crearReporteImpresionCotizaciones();
                }
                ultimaActualizacion = "2022-12-06";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2022-12-06")
            {
                if (ejecutarInserciones())
                {
                    crearReporteArticulosNoSurtidos();
                }
                ultimaActualizacion = "2022-12-13";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2022-12-13")
            {
                if (ejecutarInserciones())
                {
                    crearReporteRecetasFaltantes();
                }
                ultimaActualizacion = "2023-01-03";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-01-03")
            {
                if (ejecutarInserciones())
                {
                    crearReporteListadoMedicos();
                    crearReporteMedicamentosRecetados();
                }
                ultimaActualizacion = "2023-01-12";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-01-12")
            {
                if (ejecutarInserciones())
                {
                    crearReporteVentasPremios();
                }
                ultimaActualizacion = "2023-01-25";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-01-25")
            {
                if (ejecutarInserciones())
                {
                    crearReporteListadoCortesCaja();
                    crearReporteImpresionCortesCaja();
                    crearReporteListadoXmlAdicionalesCorteCaja();
                }
                ultimaActualizacion = "2023-02-09";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-02-09")
            {
                if (ejecutarInserciones())
                {
                    crearReporteListadoVentasFacturar();
                    crearReporteListadoFacturasVentas();
                    crearReporteListadoDevoluciones();
                }
                ultimaActualizacion = "2023-02-17";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-02-17")
            {
                if (ejecutarInserciones())
                {
                    crearReporteListadoCartaPorteSalidas();
                }
                ultimaActualizacion = "2023-03-08";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-03-08")
            {
                if (ejecutarInserciones())
                {
                    // Seven search reports are built through one parameterised helper. They differ
                    // only in the id, title, table name, short code and the last string argument
                    // passed in.
                    crearReporteBusquedas("BusquedaClavesProductosServicios", "Buscar Claves de Productos del Sat", "claveprodserv", "BCPS", "catalogossat");
                    crearReporteBusquedas("BusquedaCPClavesProductosServicios", "Buscar claves de productos para CP", "c_ClaveProdServCP", "BCPSCP", "catalogoscartaporte");
                    crearReporteBusquedas("BusquedaCPTipoPermiso", "Buscar tipo permiso para CP", "c_TipoPermiso", "BTPCP", "catalogoscartaporte");
                    crearReporteBusquedas("BusquedaCPConfigAutotransporte", "Buscar config autotransporte para CP", "c_ConfigAutotransporte", "BCATCP", "catalogoscartaporte");
                    crearReporteBusquedas("BusquedaCPSubTipoRem", "Buscar subtipo remolque para CP", "c_SubTipoRem", "BSTRCP", "catalogoscartaporte");
                    crearReporteBusquedas("BusquedaCveMaterialPeligroso", "Buscar clave material peligroso para CP", "c_MaterialPeligroso", "BSCVEP", "catalogoscartaporte");
                    crearReporteBusquedas("BusquedaEmbalaje", "Buscar embalaje para CP", "c_TipoEmbalaje", "BEMBCP", "catalogoscartaporte");
                    crearReporteCobros();
                    crearReporteArticulos();
                    crearReporteFacturasVentas();
                    crearReportePremios();
                    crearReporteProveedores();
                    crearReporteInventarios();
                    crearReporteSalidas();
                    crearReporteCortesCaja();
                    crearReporteListadoEjecutarReportes();
                    crearReporteMovimientoArticulos();
                    crearReporteMermasPorArticulo();
                    crearReportePorcentajeDevolucion();
                    crearReporteVentasPorPeriodo();
                    crearReporteProdServGenerico();
                    crearReporteArticulosSurtidosAcumulados();
                    crearReporteTOPTicketsFactura();
                }
                ultimaActualizacion = "2023-03-23";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-03-23")
            {
                if (ejecutarInserciones())
                {
                    crearReporteBusquedaTablasReportes();
                    crearReporteBusquedaCamposReportes();
                    crearReporteBusquedaEmpresas();
                }
                ultimaActualizacion = "2023-03-24";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-03-24")
            {
                if (ejecutarInserciones())
                {
                    crearReporteImpresionFacturaVenta();
                }
                ultimaActualizacion = "2023-05-06";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-05-06")
            {
                if (ejecutarInserciones())
                {
                    crearReporteListadoExportarDesglosesDBF();
                    crearReporteListadoExportarArticulosDBF();
                    crearReporteListadoSatDBF();
                    crearReporteListadoPreciosDBF();
                }
                ultimaActualizacion = "2023-05-18";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-05-18")
            {
                if (ejecutarInserciones())
                {
                    crearReporteListadoFaltantesEXTERNO();
                    crearReporteListadoExportarDesglosesEXTERNO();
                }
                ultimaActualizacion = "2023-05-19";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-05-19")
            {
                if (ejecutarInserciones())
                {
                    crearReporteConsultarDesglosePedidoCompra();
                }
                ultimaActualizacion = "2023-05-23";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-05-23")
            {
                if (ejecutarInserciones())
                {
                    crearReporteConsultarDesgloseVentaFactura();
                }
                ultimaActualizacion = "2023-06-13";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-06-13")
            {
                if (ejecutarInserciones())
                {
                    crearReporteImpresionCancelacionFacturaVenta();
                }
                ultimaActualizacion = "2023-07-26";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            if (ultimaActualizacion == "2023-07-26")
            {
                if (ejecutarInserciones())
                {
                    crearReporteConsultarDesgloseFacturaVenta();
                }
                ultimaActualizacion = "2023-08-07";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

            // Besides the value written by the block above, this also accepts "2023-09-07", which
            // no block in this method writes. A database holding that value from another source
            // joins the chain here.
            if (ultimaActualizacion == "2023-08-07" || ultimaActualizacion == "2023-09-07")
            {
                if (ejecutarInserciones())
                {
                    actualizarCamposCorteCaja();
                }
                ultimaActualizacion = "2023-10-06";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }
            // The step above moves a database to "2023-10-06", which this block then matches. A
            // database passing through both blocks in one call runs actualizarCamposCorteCaja
            // twice.
            if (ultimaActualizacion == "2023-10-06")
            {
                if (ejecutarInserciones())
                {
                    actualizarCamposCorteCaja();
                }
                ultimaActualizacion = "2023-10-12";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }
            if (ultimaActualizacion == "2023-10-12")
            {
                if (ejecutarInserciones())
                {
                    crearReporteProductosdelGrupo();
                }
                ultimaActualizacion = "2024-04-12";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }
            // The last block with work in it. It creates the categorised reports grouped by area:
            // articles, invoicing, finance, sales and purchases.
            if (ultimaActualizacion == "2024-04-12")
            {
                if (ejecutarInserciones())
                {
                    crearReporteArticulos_Faltantes();
                    crearReporteArticulos_InventarioInversion();
                    crearReporteArticulos_ListaPrecios();
                    crearReporteArticulos_MovArticulos();

                    crearReporteFacturacion_FacturasPorFolio();
                    crearReporteFacturacion_FacturasCanceladas();

                    crearReporteFinanzas_Cobros();                    
                    crearReporteFinanzas_PorCobrar();
                    crearReporteFinanzas_Pagos();
                    crearReporteFinanzas_PorPagar();

                    crearReporteVentas_PorArticulo();
                    crearReporteVentas_PorFolio();
                    crearReporteVentas_Acumuladas();

                    crearReporteCompras_PorArticulo();
                    crearReporteCompras_PorFolio();
                    crearReporteCompras_Acumuladas();

                }
                // "2024-05-15" is the final value. No block tests for it, so later calls read it
                // and then return without changes.
                ultimaActualizacion = "2024-05-15";
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }

        }

        /// <summary>
        /// One-step chain. Unlike ejecutarActualizacion, it never calls verificarUsaServidorWeb, so
        /// ejecutarInserciones sees usaServidorWeb as earlier calls on this instance left it, which
        /// is false on a fresh instance.
        /// </summary>
        public void ejecutarActualizacionCuentas()
        {
            // Uses the overload built with the two-argument clsAD. The later write goes through
            // editarConfiguracion, which builds its clsAD with a third argument of false.
            crearConfiguracionUltimaActualizacion();

            // A null result here makes reading Valor on the next line throw.
            efConfiguraciones configuracion = consultarConfiguracion("UltimaActualizacion");
            string ultimaActualizacion = configuracion.Valor;
            // Only the seed value triggers the step. Any other stored value ends the method
            // without a write.
            if (ultimaActualizacion == "2022-05-31")
            {
                // The date ends up as "2022-06-22" whichever way this check answers, because the
                // assignment after the if repeats it.
                if (ejecutarInserciones())
                {
                    ultimaActualizacion = "2022-06-22";
                }
                ultimaActualizacion = "2022-06-22";
                // Writes through the false-argument clsAD, unlike the seed and read just above,
                // and passes codigoSucursal, which is "" when the two-argument constructor was
                // used.
                editarConfiguracion(codigoSucursal, "UltimaActualizacion", ultimaActualizacion);
            }
        }

        /// <summary>
        /// Returns true when usaServidorWeb matches whether the connection string contains
        /// "localdb" or "Initial Catalog". Worked cases: web flag true and "localdb" present gives
        /// true; web flag true and neither present gives false; flag false and neither present
        /// gives true; flag false and "Initial Catalog" present gives false. string.Contains is
        /// case-sensitive here, so "LocalDB" does not count as "localdb".
        /// </summary>
        private bool ejecutarInserciones()
        {
            // This first branch covers the web case: at least one marker must be present.
            if (usaServidorWeb && (cadenaConexion.Contains("localdb") || cadenaConexion.Contains("Initial Catalog"))) return true;
            else if (!usaServidorWeb && !cadenaConexion.Contains("localdb") && !cadenaConexion.Contains("Initial Catalog")) return true;
            // Reached only when the flag and the presence of a marker disagree.
            return false;
        }

        /// <summary>
        /// Returns false only when no branch row is found, which makes ejecutarActualizacion stop.
        /// A found row returns true whatever its VersionContratada says; that field decides only
        /// the flag.
        /// </summary>
        private bool verificarUsaServidorWeb()
        {
            // Built with a third argument of false, like the per-branch configuration and report
            // helpers.
            clsAD<efSucursales> ad = new clsAD<efSucursales>(cadenaConexion, sesion, false);
            // Replace removes every "S", not just a leading one. For example, "S01" becomes "01"
            // and "SS1S" becomes "1".
            string codigoSucursalVerificacion = codigoSucursal.Replace("S", "");
            efSucursales sucursal = ad.consultar(codigoSucursalVerificacion);
            // A null result means the lookup key matched no row, so no update runs for this
            // branch.
            if (sucursal == null) return false;
            else
            {
                // The check is case-sensitive, so a value such as "Web" leaves the flag false. A
                // match only ever sets the flag to true.
                if (sucursal.VersionContratada.Contains("web")) usaServidorWeb = true;
                return true;
            }
        }

        /// <summary>
        /// Used by ejecutarActualizacionCuentas. It uses the two-argument clsAD, whereas the
        /// overload below passes false.
        /// </summary>
        private void crearConfiguracionUltimaActualizacion()
        {
            clsAD<efConfiguraciones> ad = new clsAD<efConfiguraciones>(cadenaConexion, sesion);
            efConfiguraciones configuracion = configuracionUltimaActualizacion();
            // The empty catch swallows every exception, not only a duplicate-row failure. Whatever
            // the cause, the caller goes on to read whatever row is stored.
            try
            {
                ad.agregar(configuracion);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called by ejecutarActualizacion. It seeds the same default row, built with the
        /// false-argument clsAD so it matches the later read and write.
        /// </summary>
        private void crearConfiguracionUltimaActualizacion(string _codigoSucursal)
        {
            // The third argument false is the same one used in consultarConfiguracion and
            // editarConfiguracion below, so the seed, read and write all go through the same kind
            // of clsAD.
            clsAD<efConfiguraciones> ad = new clsAD<efConfiguraciones>(cadenaConexion, sesion, false);
            efConfiguraciones configuracion = configuracionUltimaActualizacion();
            try
            {
                ad.agregar(configuracion);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns whatever consultar yields for the id. A null result is passed straight back to
        /// the caller.
        /// </summary>
        private efConfiguraciones consultarConfiguracion(string id)
        {
            clsAD<efConfiguraciones> ad = new clsAD<efConfiguraciones>(cadenaConexion, sesion);
            return ad.consultar(id);
        }

        /// <summary>
        /// Same lookup as above, but through a clsAD built with false as its third argument.
        /// </summary>
        private efConfiguraciones consultarConfiguracion(string _codigoSucursal, string id)
        {
            clsAD<efConfiguraciones> ad = new clsAD<efConfiguraciones>(cadenaConexion, sesion, false);
            return ad.consultar(id);
        }

        /// <summary>
        /// Read-modify-write on a single configuration row. It is called after every dated step, so
        /// each completed step is stored on its own.
        /// </summary>
        private void editarConfiguracion(string _codigoSucursal, string id, string valor)
        {
            clsAD<efConfiguraciones> ad = new clsAD<efConfiguraciones>(cadenaConexion, sesion, false);
            // If the row is missing, this yields null and the next assignment throws.
            efConfiguraciones configuracion = ad.consultar(id);
            configuracion.Valor = valor;
            // Stamped with DateTime.Now, the local clock of the machine running the code. Report
            // rows in this class use clsHelpers.DateNow(sesion.ZonaHoraria) instead.
            configuracion.FechaActualizacion = System.DateTime.Now;
            // Saved through editar with false as its second argument.
            ad.editar(configuracion, false);
        }

        /// <summary>
        /// Builds a new unsaved seed row on each call. Its Valor "2022-05-31" equals the first date
        /// tested in both update methods, so a freshly seeded database starts at the beginning of
        /// the chain.
        /// </summary>
        private efConfiguraciones configuracionUltimaActualizacion()
        {
            // Every date field is fixed to 2022-05-31 rather than the current time, so a seeded
            // row carries the same timestamps on every database.
            efConfiguraciones configuracion = new efConfiguraciones
            {
                Id = "UltimaActualizacion",
                Dato = "UltimaActualizacion",
                Valor = "2022-05-31",
                Tipo = "Avanzada",
                Descripcion = "Indica la ultima fecha en que se aplicaron cambios a la base de datos",
                FechaCreacion = new DateTime(2022, 5, 31),
                FechaModificacion = new DateTime(2022, 5, 31),
                FechaActualizacion = new DateTime(2022, 5, 31),
                FechaSincronizacion = new DateTime(2022, 5, 31)
            };

            return configuracion;
        }

        /// <summary>
        /// Adds the requisition line export report and two condition fields. Unlike the other Excel
        /// reports in this class, its SELECT also returns UnidadCapturada.
        /// </summary>
        private void crearReporteExcelrequisicion()
        {
            // Built with the third argument false, like every report and field writer in this
            // class.
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Each Fecha* field calls clsHelpers.DateNow separately with the session's
            // ZonaHoraria, so the four values may differ slightly.
            efReportes reporte = new efReportes
            {
                Id = "Excelrequisicion",
                Nombre = "Excel con articulos en requisicion",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] IdArticulo,art.CodigoBarras CodigoArticulo,des.Descripcion Descripcion,CantidadCapturada,UnidadCapturada,'' PrecioCapturado,Comentarios,'' G,'' H,'' I,Grupo,Tipo FROM Tabla.desgloserequisicion des LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO]"
            };
            // The report row is submitted before its fields are. Both go through agregarSiNoExiste
            // rather than agregar.
            ad.agregarSiNoExiste(reporte);
            // A second clsAD, typed for efReportesCampos, writes the fields linked by IdReporte.
            clsAD<efReportesCampos> adCampo = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // First condition field. CodigoCampo "[Campo1]" is paired with the column expression
            // des.IdDocumento in SeccionReporte "Condicion".
            efReportesCampos reportecampo = new efReportesCampos
            {
                Id = "EXR01",
                IdReporte = "Excelrequisicion",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "des.IdDocumento",
                Etiqueta = "01 IdDocumento",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            // The same instance is reused for the second field. Properties not reassigned below,
            // such as the four dates, keep the values set in this initializer.
            adCampo.agregarSiNoExiste(reportecampo);

            // Only Id, IdReporte, CodigoCampo, NombreCampo and Etiqueta change in substance.
            // TipoCampo and SeccionReporte are set to the same values again.
            reportecampo.Id = "EXR02";
            reportecampo.IdReporte = "ExcelRequisicion";
            reportecampo.CodigoCampo = "[Campo2]";
            reportecampo.TipoCampo = "Texto";
            reportecampo.NombreCampo = "Grupo";
            reportecampo.Etiqueta = "02 Grupo";
            reportecampo.SeccionReporte = "Condicion";
            adCampo.agregarSiNoExiste(reportecampo);
        }
        /// <summary>
        /// Same shape as the requisition report, over Tabla.desglosecotizacion. Its SELECT has no
        /// UnidadCapturada column.
        /// </summary>
        private void crearReporteExcelcotizacion()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // The LEFT JOIN keeps lines whose IdArticulo has no matching article; those rows come
            // back with a null CodigoArticulo. Only lines with des.Estatus=1 are selected, and the
            // bracketed tokens are stored as literal text.
            efReportes reporte = new efReportes
            {
                Id = "Excelcotizacion",
                Nombre = "Excel con articulos en cotizacion",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] IdArticulo,art.CodigoBarras CodigoArticulo,des.Descripcion Descripcion,CantidadCapturada,'' PrecioCapturado,Comentarios,'' G,'' H,'' I,Grupo,Tipo FROM Tabla.desglosecotizacion des LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO]"
            };
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adCampo = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // Field ids for this report use the EXCOT prefix, numbered 01 and 02.
            efReportesCampos reportecampo = new efReportesCampos
            {
                Id = "EXCOT01",
                IdReporte = "ExcelCotizacion",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "des.IdDocumento",
                Etiqueta = "01 IdDocumento",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            adCampo.agregarSiNoExiste(reportecampo);

            // Reuses the first field object, so its dates and TipoCampo carry over into this
            // second submission.
            reportecampo.Id = "EXCOT02";
            reportecampo.IdReporte = "ExcelCotizacion";
            reportecampo.CodigoCampo = "[Campo2]";
            reportecampo.TipoCampo = "Texto";
            reportecampo.NombreCampo = "Grupo";
            reportecampo.Etiqueta = "02 Grupo";
            reportecampo.SeccionReporte = "Condicion";
            adCampo.agregarSiNoExiste(reportecampo);
        }
        /// <summary>
        /// Sales line export over Tabla.desgloseventa, with EXVE01 and EXVE02 as its condition
        /// fields.
        /// </summary>
        private void crearReporteExcelventa()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "Excelventa",
                Nombre = "Excel con articulos en venta",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] IdArticulo,art.CodigoBarras CodigoArticulo,des.Descripcion Descripcion,CantidadCapturada,'' PrecioCapturado,Comentarios,'' G,'' H,'' I,Grupo,Tipo FROM Tabla.desgloseventa des LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO]"
            };
            ad.agregarSiNoExiste(reporte);
            clsAD<efReportesCampos> adCampo = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // Pairs "[Campo1]" with des.IdDocumento, as in the other Excel reports.
            efReportesCampos reportecampo = new efReportesCampos
            {
                Id = "EXVE01",
                IdReporte = "Excelventa",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "des.IdDocumento",
                Etiqueta = "01 IdDocumento",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            adCampo.agregarSiNoExiste(reportecampo);

            // Second field for the same report, built by mutating the object just submitted.
            reportecampo.Id = "EXVE02";
            reportecampo.IdReporte = "Excelventa";
            reportecampo.CodigoCampo = "[Campo2]";
            reportecampo.TipoCampo = "Texto";
            reportecampo.NombreCampo = "Grupo";
            reportecampo.Etiqueta = "02 Grupo";
            reportecampo.SeccionReporte = "Condicion";
            adCampo.agregarSiNoExiste(reportecampo);
        }
        /// <summary>
        /// Entry line export over Tabla.desgloseentrada, with EXEN field ids. Its SQL text ends
        /// with a trailing space after [CONDICIONESUSUARIO].
        /// </summary>
        private void crearReporteExcelentrada()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "Excelentrada",
                Nombre = "Excel con articulos en entrada",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] IdArticulo,art.CodigoBarras CodigoArticulo,des.Descripcion Descripcion,CantidadCapturada,'' PrecioCapturado,Comentarios,'' G,'' H,'' I,Grupo,Tipo FROM Tabla.desgloseentrada des LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO] "
            };
            ad.agregarSiNoExiste(reporte);
            clsAD<efReportesCampos> adCampo = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportecampo = new efReportesCampos
            {
                Id = "EXEN01",
                IdReporte = "Excelentrada",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "des.IdDocumento",
                Etiqueta = "01 IdDocumento",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            adCampo.agregarSiNoExiste(reportecampo);

            // Reuses the first field instance for the Grupo condition, like the other helpers.
            reportecampo.Id = "EXEN02";
            reportecampo.IdReporte = "Excelentrada";
            reportecampo.CodigoCampo = "[Campo2]";
            reportecampo.TipoCampo = "Texto";
            reportecampo.NombreCampo = "Grupo";
            reportecampo.Etiqueta = "02 Grupo";
            reportecampo.SeccionReporte = "Condicion";
            adCampo.agregarSiNoExiste(reportecampo);
        }
        /// <summary>
        /// Line export over Tabla.desglosesolicitudEntrada, whose report Id is written as
        /// "Excelsolicitudentrada". Its condition fields use the EXSEN prefix.
        /// </summary>
        private void crearReporteExcelsolicitudEntrada()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Uses the same SELECT shape as the other Excel exports, differing only in the table
            // after FROM.
            efReportes reporte = new efReportes
            {
                Id = "Excelsolicitudentrada",
                Nombre = "Excel con articulos en solicitudEntrada",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] IdArticulo,art.CodigoBarras CodigoArticulo,des.Descripcion Descripcion,CantidadCapturada,'' PrecioCapturado,Comentarios,'' G,'' H,'' I,Grupo,Tipo FROM Tabla.desglosesolicitudEntrada des LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO] "
            };
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adCampo = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // The first field's Id is EXSEN01, and its IdReporte string is given here as written.
            efReportesCampos reportecampo = new efReportesCampos
            {
                Id = "EXSEN01",
                IdReporte = "ExcelsolicitudEntrada",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "des.IdDocumento",
                Etiqueta = "01 IdDocumento",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            adCampo.agregarSiNoExiste(reportecampo);

            // The second field is submitted with the dates from the first field's initializer.
            reportecampo.Id = "EXSEN02";
            reportecampo.IdReporte = "ExcelsolicitudEntrada";
            reportecampo.CodigoCampo = "[Campo2]";
            reportecampo.TipoCampo = "Texto";
            reportecampo.NombreCampo = "Grupo";
            reportecampo.Etiqueta = "02 Grupo";
            reportecampo.SeccionReporte = "Condicion";
            adCampo.agregarSiNoExiste(reportecampo);
        }
        /// <summary>
        /// Exit line export over Tabla.desglosesalida, with EXSA01 and EXSA02 as its condition
        /// fields.
        /// </summary>
        private void crearReporteExcelsalida()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "Excelsalida",
                Nombre = "Excel con articulos en salida",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] IdArticulo,art.CodigoBarras CodigoArticulo,des.Descripcion Descripcion,CantidadCapturada,'' PrecioCapturado,Comentarios,'' G,'' H,'' I,Grupo,Tipo FROM Tabla.desglosesalida des LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO]"
            };
            // Called during the "2022-09-20" step. There it is followed by the other document
            // exports and listings in the same block, all gated by ejecutarInserciones.
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adCampo = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportecampo = new efReportesCampos
            {
                Id = "EXSA01",
                IdReporte = "Excelsalida",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "des.IdDocumento",
                Etiqueta = "01 IdDocumento",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            adCampo.agregarSiNoExiste(reportecampo);

            // Last field written by this helper. As in the others, it reuses the first object with
            // Grupo as the column.
            reportecampo.Id = "EXSA02";
            reportecampo.IdReporte = "Excelsalida";
            reportecampo.CodigoCampo = "[Campo2]";
            reportecampo.TipoCampo = "Texto";
            reportecampo.NombreCampo = "Grupo";
            reportecampo.Etiqueta = "02 Grupo";
            reportecampo.SeccionReporte = "Condicion";
            adCampo.agregarSiNoExiste(reportecampo);
        }
    }
}
