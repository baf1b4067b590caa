/*
 * Opens an Entity Framework Core context on one branch's data, choosing SQL Server or SQLite from
 * the connection string and one of two table layouts from the project name. The constructor stores
 * the connection string, branch code and project name before EnsureCreated, which runs
 * OnConfiguring and OnModelCreating and so needs them already set. Most table names are the branch
 * code followed by a fixed name, so contexts with different codes map to different tables, while a
 * few tables keep plain names and are shared. On SQLite the context builds and owns its own
 * connection so that every opening can get a setting the reports need.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace libSelvenix
{
    internal class clsADConexionSucursal : DbContext
    {
        #region constructor
        private string cadenaConexion { get; }
        internal string codigoSucursal { get; }
        internal string nombreProyecto { get; }
        public clsADConexionSucursal(String cadenaConexion, String codigoSucursal, string nombreProyecto)
        {
            this.cadenaConexion = cadenaConexion;
            this.codigoSucursal = codigoSucursal;
            this.nombreProyecto = nombreProyecto;
            // With EF Core, when the database already exists and holds any table, EnsureCreated
            // creates nothing, so tables for a branch code seen for the first time are not added
            // by this call.
            Database.EnsureCreated();
        }
        #endregion

        #region métodos de configuración
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // This is the same case-sensitive test as in the accounts context: a string containing
            // "Initial Catalog" goes to SQL Server, and anything else, such as "Data
            // Source=s01.db", goes to SQLite.
            if (cadenaConexion.Contains("localdb") || cadenaConexion.Contains("Initial Catalog"))
                optionsBuilder.UseSqlServer(cadenaConexion);
            else
            {
                // The reports' SQL quotes PRINTF formats in double quotes, which the bundled SQLite
                // reads as string literals only when DQS is switched on for each connection.
                var conexion = new Microsoft.Data.Sqlite.SqliteConnection(cadenaConexion);
                // EF Core opens and closes a connection it did not open around each operation, so
                // StateChange fires many times, and the setting is reapplied on every change to
                // Open; the value 1 switches it on and the reported result is discarded.
                conexion.StateChange += (s, e) => { if (e.CurrentState == System.Data.ConnectionState.Open) SQLitePCL.raw.sqlite3_db_config(conexion.Handle, SQLitePCL.raw.SQLITE_DBCONFIG_DQS_DML, 1, out _); };
                // Passing true makes the context own this connection and dispose it along with the
                // context; each context instance builds its own connection here.
                optionsBuilder.UseSqlite(conexion, true);
            }
            // The model depends on both the project name and the branch code. Without a replaced
            // key factory, the first model built, with its first branch's table names, would be
            // reused by every later context. clsLlaveModelo supplies the key instead.
            optionsBuilder.ReplaceService<IModelCacheKeyFactory, clsLlaveModelo>();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Only an exact, case-sensitive match counts; any other name, null included, gets the
            // MandarinaPos layout.
            if (nombreProyecto == "producciong17")
                crearTablasProduccionG17(modelBuilder);
            else
                crearTablasMandarinaPos(modelBuilder);
        }
        #endregion

        #region métodos de creación de tablas
        protected void crearTablasMandarinaPos(ModelBuilder modelBuilder)
        {
            // These three keep plain names, so every branch code maps them to the same shared
            // tables.
            modelBuilder.Entity<efPermisos>().ToTable("permisos");
            modelBuilder.Entity<efSucursales>().ToTable("sucursales");
            modelBuilder.Entity<efTerminales>().ToTable("terminales");
            // The prefix gives each branch its own copy: code "s01" maps articles to s01articulos
            // and code "s02" to s02articulos; a null code leaves the bare name articulos.
            modelBuilder.Entity<efArticulos>().ToTable(codigoSucursal + "articulos");
            modelBuilder.Entity<efArticulosInventario>().ToTable(codigoSucursal + "articulosinventario");
            modelBuilder.Entity<efArticulosMovimientos>().ToTable(codigoSucursal + "articulosmovimientos");
            modelBuilder.Entity<efArticulosArchivos>().ToTable(codigoSucursal + "articulosarchivos");
            modelBuilder.Entity<efGruposModificadoresProductos>().ToTable(codigoSucursal + "gruposmodificadoresproductos");
            modelBuilder.Entity<efArticulosCompuestos>().ToTable(codigoSucursal + "articuloscompuestos");
            modelBuilder.Entity<efClientes>().ToTable(codigoSucursal + "clientes");
            modelBuilder.Entity<efClientesFinanzas>().ToTable(codigoSucursal + "clientesfinanzas");
            modelBuilder.Entity<efClientesArchivos>().ToTable(codigoSucursal + "clientesarchivos");
            // This is the same entity type that the accounts context maps to configuraciones, but
            // here it lands in a per-branch table such as s01configuraciones.
            modelBuilder.Entity<efConfiguraciones>().ToTable(codigoSucursal + "configuraciones");
            modelBuilder.Entity<efDocumentosArchivos>().ToTable(codigoSucursal + "documentosarchivos");

            #region tablas compra
            // Each document kind below gets a trio of documento, desglose and detalle tables, all
            // branch-prefixed.
            modelBuilder.Entity<efDocumentoCompra>().ToTable(codigoSucursal + "documentocompra");
            modelBuilder.Entity<efDesgloseCompra>().ToTable(codigoSucursal + "desglosecompra");
            modelBuilder.Entity<efDetalleCompra>().ToTable(codigoSucursal + "detallecompra");
            #endregion

            #region tablas cotizacion
            modelBuilder.Entity<efDocumentoCotizacion>().ToTable(codigoSucursal + "documentocotizacion");
            modelBuilder.Entity<efDesgloseCotizacion>().ToTable(codigoSucursal + "desglosecotizacion");
            modelBuilder.Entity<efDetalleCotizacion>().ToTable(codigoSucursal + "detallecotizacion");
            #endregion

            #region tablas devolucion
            modelBuilder.Entity<efDocumentoDevolucion>().ToTable(codigoSucursal + "documentodevolucion");
            modelBuilder.Entity<efDesgloseDevolucion>().ToTable(codigoSucursal + "desglosedevolucion");
            modelBuilder.Entity<efDetalleDevolucion>().ToTable(codigoSucursal + "detalledevolucion");
            #endregion

            #region tablas entrada
            modelBuilder.Entity<efDocumentoEntrada>().ToTable(codigoSucursal + "documentoentrada");
            modelBuilder.Entity<efDesgloseEntrada>().ToTable(codigoSucursal + "desgloseentrada");
            modelBuilder.Entity<efDetalleEntrada>().ToTable(codigoSucursal + "detalleentrada");
            // Entry documents also get a CFDI table next to their trio; salida does the same
            // further down.
            modelBuilder.Entity<efDocumentoCfdiEntrada>().ToTable(codigoSucursal + "documentocfdientrada");
            #endregion

            #region tablas solicitud entrada
            modelBuilder.Entity<efDocumentoSolicitudEntrada>().ToTable(codigoSucursal + "documentosolicitudentrada");
            modelBuilder.Entity<efDesgloseSolicitudEntrada>().ToTable(codigoSucursal + "desglosesolicitudentrada");
            modelBuilder.Entity<efDetalleSolicitudEntrada>().ToTable(codigoSucursal + "detallesolicitudentrada");
            #endregion

            #region tabla factura venta
            modelBuilder.Entity<efDocumentoFacturaVenta>().ToTable(codigoSucursal + "documentofacturaventa");
            modelBuilder.Entity<efDesgloseFacturaVenta>().ToTable(codigoSucursal + "desglosefacturaventa");
            modelBuilder.Entity<efDetalleFacturaVenta>().ToTable(codigoSucursal + "detallefacturaventa");
            #endregion

            #region tabla factura compra
            modelBuilder.Entity<efDocumentoFacturaCompra>().ToTable(codigoSucursal + "documentofacturacompra");
            modelBuilder.Entity<efDesgloseFacturaCompra>().ToTable(codigoSucursal + "desglosefacturacompra");
            modelBuilder.Entity<efDetalleFacturaCompra>().ToTable(codigoSucursal + "detallefacturacompra");
            #endregion

            #region tablas inventario
            modelBuilder.Entity<efDocumentoInventario>().ToTable(codigoSucursal + "documentoinventario");
            modelBuilder.Entity<efDesgloseInventario>().ToTable(codigoSucursal + "desgloseinventario");
            modelBuilder.Entity<efDetalleInventario>().ToTable(codigoSucursal + "detalleinventario");
            #endregion

            #region tablas rechazo
            modelBuilder.Entity<efDocumentoRechazo>().ToTable(codigoSucursal + "documentorechazo");
            modelBuilder.Entity<efDesgloseRechazo>().ToTable(codigoSucursal + "desgloserechazo");
            modelBuilder.Entity<efDetalleRechazo>().ToTable(codigoSucursal + "detallerechazo");
            #endregion

            #region tablas requisicion
            modelBuilder.Entity<efDocumentoRequisicion>().ToTable(codigoSucursal + "documentorequisicion");
            modelBuilder.Entity<efDesgloseRequisicion>().ToTable(codigoSucursal + "desgloserequisicion");
            modelBuilder.Entity<efDetalleRequisicion>().ToTable(codigoSucursal + "detallerequisicion");
            #endregion

            #region tablas salida
            modelBuilder.Entity<efDocumentoSalida>().ToTable(codigoSucursal + "documentosalida");
            modelBuilder.Entity<efDesgloseSalida>().ToTable(codigoSucursal + "desglosesalida");
            modelBuilder.Entity<efDetalleSalida>().ToTable(codigoSucursal + "detallesalida");
            modelBuilder.Entity<efDocumentoCfdiSalida>().ToTable(codigoSucursal + "documentocfdisalida");
            #endregion

            #region tablas solicitud salida
            modelBuilder.Entity<efDocumentoSolicitudSalida>().ToTable(codigoSucursal + "documentosolicitudsalida");
            modelBuilder.Entity<efDesgloseSolicitudSalida>().ToTable(codigoSucursal + "desglosesolicitudsalida");
            modelBuilder.Entity<efDetalleSolicitudSalida>().ToTable(codigoSucursal + "detallesolicitudsalida");

            #endregion

            modelBuilder.Entity<efDocumentoCfdiFacturaCompra>().ToTable(codigoSucursal + "documentocfdifacturacompra");
            modelBuilder.Entity<efDocumentoCfdiPago>().ToTable(codigoSucursal + "documentocfdipago");
            modelBuilder.Entity<efDocumentoCfdiRechazo>().ToTable(codigoSucursal + "documentocfdirechazo");
            modelBuilder.Entity<efDocumentoPago>().ToTable(codigoSucursal + "documentopago");
            modelBuilder.Entity<efDocumentoCobro>().ToTable(codigoSucursal + "documentocobro");

            modelBuilder.Entity<efCorteCaja>().ToTable(codigoSucursal + "cortecaja");

            #region tabla venta
            modelBuilder.Entity<efDocumentoVenta>().ToTable(codigoSucursal + "documentoventa");
            modelBuilder.Entity<efDesgloseVenta>().ToTable(codigoSucursal + "desgloseventa");
            modelBuilder.Entity<efDetalleVenta>().ToTable(codigoSucursal + "detalleventa");
            #endregion
            // The CFDI tables for sales, collections and returns sit outside the trio blocks;
            // their place in this method does not change the mapping.
            modelBuilder.Entity<efDocumentoCfdiFacturaVenta>().ToTable(codigoSucursal + "documentocfdifacturaventa");
            modelBuilder.Entity<efDocumentoCfdiCobro>().ToTable(codigoSucursal + "documentocfdicobro");
            modelBuilder.Entity<efDocumentoCfdiDevolucion>().ToTable(codigoSucursal + "documentocfdidevolucion");
            modelBuilder.Entity<efDesgloseMovimiento>().ToTable(codigoSucursal + "desglosemovimiento");
            modelBuilder.Entity<efMedicos>().ToTable(codigoSucursal + "medicos");
            modelBuilder.Entity<efPromociones>().ToTable(codigoSucursal + "promociones");
            modelBuilder.Entity<efProveedores>().ToTable(codigoSucursal + "proveedores");
            modelBuilder.Entity<efProveedoresFinanzas>().ToTable(codigoSucursal + "proveedoresfinanzas");
            modelBuilder.Entity<efProveedoresArchivos>().ToTable(codigoSucursal + "proveedoresarchivos");



            // Report definitions are kept per branch as well, so s01reportes and s02reportes can
            // hold different reports.
            modelBuilder.Entity<efReportes>().ToTable(codigoSucursal + "reportes");
            modelBuilder.Entity<efReportesCampos>().ToTable(codigoSucursal + "reportescampos");
            modelBuilder.Entity<efValidaciones>().ToTable(codigoSucursal + "validaciones");

            // Bank tables end the layout. An entity type added to this context needs its own line
            // in this method to get a branch-prefixed table name.
            modelBuilder.Entity<efBancos>().ToTable(codigoSucursal + "bancos");
            modelBuilder.Entity<efBancosCortes>().ToTable(codigoSucursal + "bancoscortes");
            modelBuilder.Entity<efBancosMovimientos>().ToTable(codigoSucursal + "bancosmovimientos");
        }
        protected void crearTablasProduccionG17(ModelBuilder modelBuilder)
        {
            // The G17 layout maps permissions to usuarios and branches to empresas, the same table
            // names the accounts context gives efG17Usuarios and efG17Empresas. Neither of these
            // two tables is branch-prefixed.
            modelBuilder.Entity<G17.efG17Permisos>().ToTable("usuarios");
            modelBuilder.Entity<G17.efG17Sucursales>().ToTable("empresas");
            // In G17 only articles, presentations and recipes are kept per branch, as in
            // s01recetas.
            modelBuilder.Entity<G17.efG17Articulos>().ToTable(codigoSucursal + "articulos");
            modelBuilder.Entity<G17.efG17Presentaciones>().ToTable(codigoSucursal + "presentaciones");
            modelBuilder.Entity<G17.efG17Recetas>().ToTable(codigoSucursal + "recetas");
        }
        #endregion
    }
}
