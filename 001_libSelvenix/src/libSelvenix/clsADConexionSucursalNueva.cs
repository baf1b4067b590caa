using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace libSelvenix
{
    /// <summary>
    /// This context exists only to create the initial tables for a new branch. Every table name is
    /// the branch code followed by a fixed suffix, so several branches can share one database.
    /// </summary>
    internal class clsADConexionSucursalNueva : DbContext
    {
        //Cadena de texto con la que se hace la conexion al motor de base de datos
        private string cadenaConexion { get; }
        //Variable que almacena el codigo de la sucursal que se esta creando y que sera sustituido en cada uno de los nombres de las tablas en el motor de base de datos y en el modelo de entidades de la base de datos
        internal string codigoSucursal { get; }
        //Variable que almacena el nombre corto del proyecto sin caracteres especiales, que sera validado para saber bajo que modelo de entidades se creara la tabla
        internal string nombreProyecto { get; }

        public clsADConexionSucursalNueva(string cadenaConexion, string codigoSucursal, string nombreProyecto)
        {
            this.cadenaConexion = cadenaConexion;
            this.codigoSucursal = codigoSucursal;
            this.nombreProyecto = nombreProyecto;

            // Creando las tablas iniciales de la base de datos
            var dbCreator = (Microsoft.EntityFrameworkCore.Storage.RelationalDatabaseCreator)Database.GetService<Microsoft.EntityFrameworkCore.Storage.IDatabaseCreator>();
            // CreateTables issues CREATE TABLE for every mapped entity without checking for
            // existing ones, so running it a second time for the same branch code against the same
            // database throws when it reaches the first table that already exists.
            dbCreator.CreateTables();
        }

        /// <summary>
        /// EF Core builds the model once per cache key and caches it. The key used here includes
        /// codigoSucursal and nombreProyecto, so a second instance in the same process with a
        /// different branch code or project gets its own table names and table set.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Inicializando una conexión a base de datos Sql Server
            if (cadenaConexion.Contains("localdb") || cadenaConexion.Contains("Initial Catalog"))
                optionsBuilder.UseSqlServer(cadenaConexion);
            // Inicializando una conexión a base de datos Sqlite
            else
                optionsBuilder.UseSqlite(cadenaConexion);
            optionsBuilder.ReplaceService<IModelCacheKeyFactory, clsLlaveModelo>();
        }

        //Metodo que se ejecutara al momento de que se crea el modelo de la nueva base de datos con el codigo de sucursal indicado
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The comparison is exact and case-sensitive, so only "producciong17" selects the
            // production set and any other value, including null or empty, falls through to the
            // retail set.
            if (nombreProyecto == "producciong17")
                crearTablasProduccionGARROBEX(modelBuilder);
            else
                crearTablasMandarinaPos(modelBuilder);
        }

        //Generacion de las instrucciones para el motor de base de datos para la creacion de las tablas iniciales de los proyectos de mandarinaPos, en base a los modelos de entidades existentes en este momento en el proyecto
        protected void crearTablasMandarinaPos(ModelBuilder modelBuilder)
        {
            // The branch code is placed in front of the name with no separator. For example, code
            // "s01" gives table "s01articulos". Because of this, two codes where one is the other
            // plus a leading part of a suffix could end up with the same names. A null code gives
            // just the suffix, for example "articulos".
            modelBuilder.Entity<efArticulos>().ToTable(codigoSucursal + "articulos");
            modelBuilder.Entity<efArticulosInventario>().ToTable(codigoSucursal + "articulosinventario");
            modelBuilder.Entity<efArticulosMovimientos>().ToTable(codigoSucursal + "articulosmovimientos");
            modelBuilder.Entity<efArticulosArchivos>().ToTable(codigoSucursal + "articulosarchivos");
            modelBuilder.Entity<efGruposModificadoresProductos>().ToTable(codigoSucursal + "gruposmodificadoresproductos");
            modelBuilder.Entity<efArticulosCompuestos>().ToTable(codigoSucursal + "articuloscompuestos");
            modelBuilder.Entity<efClientes>().ToTable(codigoSucursal + "clientes");
            modelBuilder.Entity<efClientesFinanzas>().ToTable(codigoSucursal + "clientesfinanzas");
            modelBuilder.Entity<efClientesArchivos>().ToTable(codigoSucursal + "clientesarchivos");
            modelBuilder.Entity<efConfiguraciones>().ToTable(codigoSucursal + "configuraciones");
            modelBuilder.Entity<efDocumentosArchivos>().ToTable(codigoSucursal + "documentosarchivos");
            modelBuilder.Entity<efDocumentoCompra>().ToTable(codigoSucursal + "documentocompra");
            modelBuilder.Entity<efDesgloseCompra>().ToTable(codigoSucursal + "desglosecompra");
            modelBuilder.Entity<efDetalleCompra>().ToTable(codigoSucursal + "detallecompra");
            modelBuilder.Entity<efDocumentoCotizacion>().ToTable(codigoSucursal + "documentocotizacion");
            modelBuilder.Entity<efDesgloseCotizacion>().ToTable(codigoSucursal + "desglosecotizacion");
            modelBuilder.Entity<efDetalleCotizacion>().ToTable(codigoSucursal + "detallecotizacion");
            modelBuilder.Entity<efDocumentoDevolucion>().ToTable(codigoSucursal + "documentodevolucion");
            modelBuilder.Entity<efDesgloseDevolucion>().ToTable(codigoSucursal + "desglosedevolucion");
            modelBuilder.Entity<efDetalleDevolucion>().ToTable(codigoSucursal + "detalledevolucion");
            modelBuilder.Entity<efDocumentoEntrada>().ToTable(codigoSucursal + "documentoentrada");
            modelBuilder.Entity<efDesgloseEntrada>().ToTable(codigoSucursal + "desgloseentrada");
            modelBuilder.Entity<efDetalleEntrada>().ToTable(codigoSucursal + "detalleentrada");
            modelBuilder.Entity<efDocumentoCfdiEntrada>().ToTable(codigoSucursal + "documentocfdientrada");
            modelBuilder.Entity<efDocumentoSolicitudEntrada>().ToTable(codigoSucursal + "documentosolicitudentrada");
            modelBuilder.Entity<efDesgloseSolicitudEntrada>().ToTable(codigoSucursal + "desglosesolicitudentrada");
            modelBuilder.Entity<efDetalleSolicitudEntrada>().ToTable(codigoSucursal + "detallesolicitudentrada");
            modelBuilder.Entity<efDocumentoFacturaVenta>().ToTable(codigoSucursal + "documentofacturaventa");
            modelBuilder.Entity<efDesgloseFacturaVenta>().ToTable(codigoSucursal + "desglosefacturaventa");
            modelBuilder.Entity<efDetalleFacturaVenta>().ToTable(codigoSucursal + "detallefacturaventa");
            modelBuilder.Entity<efDocumentoFacturaCompra>().ToTable(codigoSucursal + "documentofacturacompra");
            modelBuilder.Entity<efDesgloseFacturaCompra>().ToTable(codigoSucursal + "desglosefacturacompra");
            modelBuilder.Entity<efDetalleFacturaCompra>().ToTable(codigoSucursal + "detallefacturacompra");
            modelBuilder.Entity<efDocumentoInventario>().ToTable(codigoSucursal + "documentoinventario");
            modelBuilder.Entity<efDesgloseInventario>().ToTable(codigoSucursal + "desgloseinventario");
            modelBuilder.Entity<efDetalleInventario>().ToTable(codigoSucursal + "detalleinventario");
            modelBuilder.Entity<efDocumentoRechazo>().ToTable(codigoSucursal + "documentorechazo");
            modelBuilder.Entity<efDesgloseRechazo>().ToTable(codigoSucursal + "desgloserechazo");
            modelBuilder.Entity<efDetalleRechazo>().ToTable(codigoSucursal + "detallerechazo");
            modelBuilder.Entity<efDocumentoRequisicion>().ToTable(codigoSucursal + "documentorequisicion");
            modelBuilder.Entity<efDesgloseRequisicion>().ToTable(codigoSucursal + "desgloserequisicion");
            modelBuilder.Entity<efDetalleRequisicion>().ToTable(codigoSucursal + "detallerequisicion");
            modelBuilder.Entity<efDocumentoSalida>().ToTable(codigoSucursal + "documentosalida");
            modelBuilder.Entity<efDesgloseSalida>().ToTable(codigoSucursal + "desglosesalida");
            modelBuilder.Entity<efDetalleSalida>().ToTable(codigoSucursal + "detallesalida");
            modelBuilder.Entity<efDocumentoCfdiSalida>().ToTable(codigoSucursal + "documentocfdisalida");
            modelBuilder.Entity<efDocumentoSolicitudSalida>().ToTable(codigoSucursal + "documentosolicitudsalida");
            modelBuilder.Entity<efDesgloseSolicitudSalida>().ToTable(codigoSucursal + "desglosesolicitudsalida");
            modelBuilder.Entity<efDetalleSolicitudSalida>().ToTable(codigoSucursal + "detallesolicitudsalida");
            modelBuilder.Entity<efDocumentoCfdiFacturaCompra>().ToTable(codigoSucursal + "documentocfdifacturacompra");
            modelBuilder.Entity<efDocumentoCfdiPago>().ToTable(codigoSucursal + "documentocfdipago");
            modelBuilder.Entity<efDocumentoCfdiRechazo>().ToTable(codigoSucursal + "documentocfdirechazo");
            modelBuilder.Entity<efDocumentoPago>().ToTable(codigoSucursal + "documentopago");
            modelBuilder.Entity<efDocumentoCobro>().ToTable(codigoSucursal + "documentocobro");
            modelBuilder.Entity<efCorteCaja>().ToTable(codigoSucursal + "cortecaja");
            modelBuilder.Entity<efDocumentoVenta>().ToTable(codigoSucursal + "documentoventa");
            modelBuilder.Entity<efDesgloseVenta>().ToTable(codigoSucursal + "desgloseventa");
            modelBuilder.Entity<efDetalleVenta>().ToTable(codigoSucursal + "detalleventa");
            modelBuilder.Entity<efDocumentoCfdiFacturaVenta>().ToTable(codigoSucursal + "documentocfdifacturaventa");
            modelBuilder.Entity<efDocumentoCfdiCobro>().ToTable(codigoSucursal + "documentocfdicobro");
            modelBuilder.Entity<efDocumentoCfdiDevolucion>().ToTable(codigoSucursal + "documentocfdidevolucion");
            modelBuilder.Entity<efDesgloseMovimiento>().ToTable(codigoSucursal + "desglosemovimiento");
            modelBuilder.Entity<efMedicos>().ToTable(codigoSucursal + "medicos");
            modelBuilder.Entity<efPromociones>().ToTable(codigoSucursal + "promociones");
            modelBuilder.Entity<efProveedores>().ToTable(codigoSucursal + "proveedores");
            modelBuilder.Entity<efProveedoresFinanzas>().ToTable(codigoSucursal + "proveedoresfinanzas");
            modelBuilder.Entity<efProveedoresArchivos>().ToTable(codigoSucursal + "proveedoresarchivos");
            modelBuilder.Entity<efReportes>().ToTable(codigoSucursal + "reportes");
            modelBuilder.Entity<efReportesCampos>().ToTable(codigoSucursal + "reportescampos");
            modelBuilder.Entity<efValidaciones>().ToTable(codigoSucursal + "validaciones");
            modelBuilder.Entity<efBancos>().ToTable(codigoSucursal + "bancos");
            modelBuilder.Entity<efBancosCortes>().ToTable(codigoSucursal + "bancoscortes");
            modelBuilder.Entity<efBancosMovimientos>().ToTable(codigoSucursal + "bancosmovimientos");
        }

        //Generacion de las instrucciones para el motor de base de datos para la creacion de las tablas iniciales de los proyectos de produccion de garrobex, en base a los modelos de entidades existentes en este momento en el proyecto
        protected void crearTablasProduccionGARROBEX(ModelBuilder modelBuilder)
        {
            // The class comes from the GARROBEX namespace, which is separate from efArticulos in
            // the retail set, so the columns of the two "articulos" tables can differ.
            modelBuilder.Entity<GARROBEX.efG17Articulos>().ToTable(codigoSucursal + "articulos");
            modelBuilder.Entity<GARROBEX.efG17Presentaciones>().ToTable(codigoSucursal + "presentaciones");
            modelBuilder.Entity<GARROBEX.efG17Recetas>().ToTable(codigoSucursal + "recetas");
        }
    }
}
