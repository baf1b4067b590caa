/*
 * Seeds the report catalogue. Each private method writes one efReportes row holding a SQL template
 * and, in all but two methods, one or more efReportesCampos rows that describe the report's filter
 * fields. Each insert goes through a clsAD<T> built from the shared cadenaConexion and sesion, and
 * within a method the report row is added before its field rows. The SQL is stored as plain text,
 * with the "Tabla." prefix and the bracketed tokens ([AND], [CONDICIONESUSUARIO], and in some
 * reports [CAMPOAGRUPAR], [ORDEN], [PAGINACION]) left for whatever later reads InstruccionSql. The
 * methods read no state beyond cadenaConexion and sesion, and none reads rows another writes.
 */
namespace libSelvenix
{
    internal partial class clsADActualizaciones
    {
        /// <summary>
        /// Each crearReporte method follows the same pattern: build one efReportes row and its
        /// filter fields, then insert each with agregarSiNoExiste. A row whose Id already exists is
        /// left as it is, so editing the SQL or labels here only reaches databases that do not have
        /// that Id yet.
        /// </summary>
        private void crearReporteConsultarDesgloseCotizacion()
        {
            // The third constructor argument is false in every call in this file. Keep it
            // consistent with the other seeding methods.
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Each DateNow call reads the clock separately, so the four timestamps of one row can
            // differ by a few ticks.
            efReportes reporte = new efReportes
            {
                Id = "ConsultarDesgloseCotizacion",
                Nombre = "Listado para mostrar el desglose de una cotizacion",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT d.Id,d.IdArticulo,a.CodigoBarras, d.Descripcion, PRINTF(\"%.0f\",d.Cantidad) Cantidad, \r\nPRINTF(\"%,d\", PrecioUnitario) \r\n    || \r\n    substr(\r\n    ROUND( PrecioUnitario,2), \r\n    instr(ROUND( PrecioUnitario,2), \".\"), \r\n    length(ROUND( PrecioUnitario,2)) - instr(ROUND( PrecioUnitario,2), \".\") + 1\r\n    ) PrecioUnitario, \r\nROUND(Descuento,2) Descuento, \r\n PRINTF(\"%,d\", Total) \r\n    || \r\n    substr(\r\n    ROUND( Total,2), \r\n    instr(ROUND( Total,2), \".\"), \r\n    length(ROUND( Total,2)) - instr(ROUND( Total,2), \".\") + 1\r\n    ) Total\r\n FROM Tabla.DesgloseCotizacion d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo WHERE  d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO]  ORDER BY d.FechaCreacion DESC"
            };

            // The report row goes in before its fields, because each field points to it through
            // IdReporte.
            ADReportes.agregarSiNoExiste(reporte);

            // clsAD is generic over the entity, so the field rows need their own instance typed to
            // efReportesCampos. In the cotización query above, the price text is built in two
            // parts: PRINTF("%,d") gives the whole part with thousands separators, and
            // substr/instr cut the decimal part from ROUND(...,2). For example, 1234.5 becomes
            // "1,234" plus ".5", which gives "1,234.5". A value of 1000 becomes "1,000" plus ".0",
            // because ROUND returns a real whose text is "1000.0". Cantidad goes through
            // PRINTF("%.0f"), so 3.0 shows as "3".
            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // IdReporte must equal the report Id above character for character. NombreCampo is
            // pasted into the query, so it must use the table alias the query defines, here "d".
            efReportesCampos campo = new efReportesCampos
            {
                Id = "CDCOT0001",
                IdReporte = "ConsultarDesgloseCotizacion",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "d.IdDocumento",
                Etiqueta = "IdDocumento",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            // The only filter field seeded for this listing is d.IdDocumento. Any other filter
            // would need another efReportesCampos row with a new Id and the next [CampoN] code.
            ADReportesCampos.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Same shape as the cotización breakdown, but the quantity and price columns come back as
        /// stored, and only Total is rounded, so 12.3456 becomes 12.35. Comentarios and Descuento
        /// are unqualified, so each must exist in only one of DesgloseInventario and Articulos.
        /// Otherwise SQLite rejects the query as ambiguous.
        /// </summary>
        private void crearReporteConsultarDesgloseInventario()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // "d.Estatus NOT LIKE 0" compares as text. A status of 0 matches "0" and is excluded,
            // a status of 1 or 2 is kept, and a NULL status gives NULL and is excluded too. The
            // query has a fixed ORDER BY d.FechaCreacion DESC and no [ORDEN] or [PAGINACION]
            // token.
            efReportes reporte = new efReportes
            {
                Id = "ConsultarDesgloseInventario",
                Nombre = "Listado para mostrar el desglose de un inventario",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT d.Id,d.IdArticulo,a.CodigoBarras, d.Descripcion,Comentarios, d.Cantidad, d.PrecioUnitario, Descuento, ROUND(Total,2) Total FROM Tabla.DesgloseInventario d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo WHERE  d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "CDIN0001",
                IdReporte = "ConsultarDesgloseInventario",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "d.IdDocumento",
                Etiqueta = "IdDocumento",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            // Like the cotización breakdown, this report has one filter field on d.IdDocumento
            // under the "d" alias. Both reports use "[Campo1]", which is safe because field rows
            // belong to a report through IdReporte.
            ADReportesCampos.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// The invoice breakdown returns d.IdArticulo twice, the second time aliased CodigoB, plus
        /// an Esp column that is always empty text. No column of the Articulos join is selected, so
        /// the INNER JOIN only drops lines whose article row is missing. PRINTF("%.2f", Total)
        /// returns text with exactly two decimals, so 12.5 comes back as "12.50".
        /// </summary>
        private void crearReporteConsultarDesgloseFacturaVenta()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // This Id spells "Facturaventa" with a lowercase "v". The two field rows below repeat
            // that exact spelling.
            efReportes reporte = new efReportes
            {
                Id = "ConsultarDesgloseFacturaventa",
                Nombre = "Listado para mostrar el desglose de una factura",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT d.Id,d.IdArticulo,d.IdArticulo CodigoB,'' Esp, d.Descripcion,Comentarios, d.Cantidad, d.PrecioUnitario, Descuento, PRINTF(\"%.2f\",Total) Total FROM Tabla.DesgloseFacturaVenta d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo WHERE  d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "CDFVE0001",
                IdReporte = "ConsultarDesgloseFacturaventa",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "d.IdDocumento",
                Etiqueta = "IdDocumento",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            // The first field row is written before the shared object is changed for the second
            // one below.
            ADReportesCampos.agregarSiNoExiste(campo);

            // The same campo object is reused for the second field. Only the members assigned here
            // change, so IdReporte and the four timestamps carry over from the first field.
            campo.Id = "CDFVE0002";
            campo.CodigoCampo = "[Campo2]";
            campo.TipoCampo = "Texto";
            // With ||, this filter compares against the article id, the description and the
            // product/service key joined into one string, so one search text can match any of the
            // three.
            campo.NombreCampo = "d.IdArticulo || d.Descripcion || d.ClaveProductosServicios";
            // If any of the three joined columns is NULL, SQLite's || returns NULL for the whole
            // expression. Such a line then has no joined text to compare against.
            campo.Etiqueta = "Descripcion";
            campo.SeccionReporte = "Condicion";

            ADReportesCampos.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Client search over active rows only (Estatus=1). [CAMPOAGRUPAR] sits directly before the
        /// Id column. [ORDEN] comes before [PAGINACION] at the end of the text, so whatever fills
        /// them must keep ordering ahead of paging to stay valid SQL.
        /// </summary>
        private void crearReporteBuscarClientes()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "ListadoBuscarClientes",
                Nombre = "Listado de búsqueda de clientes",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,Adicional1,NombreEmpresa,Rfc FROM Tabla.clientes WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // The filter uses the unqualified NombreEmpresa, which matches the single-table query
            // above. It needs no alias because this query defines none.
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LBUC0001",
                IdReporte = "ListadoBuscarClientes",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "NombreEmpresa",
                Etiqueta = "NombreEmpresa",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Supplier search has the same structure as the client search, but returns Id, Codigo and
        /// NombreEmpresa from proveedores, and the only filter field is on NombreEmpresa.
        /// </summary>
        private void crearReporteBuscarProveedores()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "ListadoBuscarProveedores",
                Nombre = "Listado de búsqueda de proveedores",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,Codigo,NombreEmpresa FROM Tabla.proveedores WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LBUP0001",
                IdReporte = "ListadoBuscarProveedores",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "NombreEmpresa",
                Etiqueta = "NombreEmpresa",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Each PrecioPiezaN divides the box price by PiezasPorCaja and rounds to 2 decimals. IIF
        /// swaps a zero piece count for 1 to avoid dividing by zero. With Precio1 120 and
        /// PiezasPorCaja 12, PrecioPieza1 is 10.0. With PiezasPorCaja 0, it stays 120. Existencias
        /// is InventarioGeneral rounded to whole units, so 7.6 shows as 8.0.
        /// </summary>
        private void crearReporteBuscarArticulos()
        {
            // a.Id is qualified because both joined tables have an Id column, as the join on a.Id
            // = i.Id shows. Every other selected column is unqualified, so each must exist in only
            // one of articulos and articulosinventario.
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "ListadoBuscarArticulos",
                Nombre = "Listado de búsqueda de artículos",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] a.Id Id,Codigo,Descripcion,ROUND(InventarioGeneral,0) Existencias,\r\nPrecio1,ROUND( (Precio1/IIF(PiezasPorCaja = 0.0,1,PiezasPorCaja)),2) PrecioPieza1,\r\nPrecio2, ROUND( (Precio2/IIF(PiezasPorCaja = 0.0,1,PiezasPorCaja)),2) PrecioPieza2,\r\nPrecio3,ROUND( (Precio3/IIF(PiezasPorCaja = 0.0,1,PiezasPorCaja)),2) PrecioPieza3 \r\nFROM Tabla.articulos a INNER JOIN Tabla.articulosinventario i ON a.Id = i.Id WHERE a.Estatus=1 [AND] [CONDICIONESUSUARIO] ORDER BY CAST (Adicional2 AS DECIMAL) [PAGINACION]"
            };

            // ORDER BY CAST(Adicional2 AS DECIMAL) sorts numerically, so "2" comes before "10",
            // whereas text order would put "10" first. The ordering is fixed before [PAGINACION],
            // and this query has no [ORDEN] token.
            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LBUA0001",
                IdReporte = "ListadoBuscarArticulos",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Descripcion",
                Etiqueta = "Descripcion",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);

            // Unlike the facturaventa method, this one builds a fresh object for the second field,
            // so every member, including the four timestamps, is set again.
            campo = new efReportesCampos
            {
                Id = "LBUA0002",
                IdReporte = "ListadoBuscarArticulos",
                CodigoCampo = "[Campo2]",
                TipoCampo = "Texto",
                NombreCampo = "Codigo",
                Etiqueta = "Codigo",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);
        }

        /// <summary>
        /// Each line is exported as unaliased columns, so only their position in the SELECT tells
        /// them apart. The last column removes VAT and then IEPS from the unit price and multiplies
        /// by 1.1111. For example, PrecioUnitario 116 with ValorIva 16 gives 116 - 116*16/116 =
        /// 100. With ValorIeps 0 that stays 100, and the result is 111.11, printed as
        /// "111.11000000". The sort is by CAST(a.Adicional2 AS DECIMAL), the same numeric order as
        /// the article search.
        /// </summary>
        private void crearReporteListadoExportacionPedidos()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "ListadoExportacionPedidos",
                Nombre = "Listado para exportar pedidos en TXT",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT IdArticulo,UnidadCapturada,PRINTF(\"%.8f\", DescuentoCapturado), PRINTF(\"%.8f\", 0),'1', PRINTF(\"%.8f\", CantidadCapturada),PRINTF(\"%.8f\", ((((PrecioUnitario-PrecioUnitario*ValorIva/(ValorIva+100))) - (((PrecioUnitario-PrecioUnitario*ValorIva/(ValorIva+100)))*ValorIeps/(ValorIeps+100)))*1.1111)) FROM Tabla.desglosesalida d\r\nINNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo\r\nWHERE d.Estatus= 1 [AND] [CONDICIONESUSUARIO] ORDER BY CAST (a.Adicional2 AS DECIMAL)"
            };

            // No efReportesCampos rows are added for this report, so unlike most reports in this
            // file it gets no filter fields here.
            ADReportes.agregarSiNoExiste(reporte);
        }

        /// <summary>
        /// The cotización list returns active rows (Estatus = 1) with Total rounded to 2 decimals,
        /// so 99.999 comes back as 100.0. Like the client and supplier searches, it leaves ordering
        /// and paging to the [ORDEN] and [PAGINACION] tokens.
        /// </summary>
        private void crearReporteListadoCotizaciones()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "ListadoCotizaciones",
                Nombre = "Listado de cotizaciones",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaModificacion,NombreEmpresa,ROUND(Total,2) Total FROM Tabla.documentocotizacion WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LCOTA0001",
                IdReporte = "ListadoCotizaciones",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "NombreEmpresa",
                Etiqueta = "NombreEmpresa",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);
        }

        /// <summary>
        /// The first column is the empty text '' aliased CantidadCapturada, so every row starts
        /// with a blank quantity. The INNER JOIN to Clientes on IdEmpresa drops any DocumentoSalida
        /// row whose IdEmpresa has no client row.
        /// </summary>
        private void crearReporteListadoSeleccionaCantidad()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "ListadoSeleccionaCantidad",
                Nombre = "Listado para seleccionar cantidad para cada cliente",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT '' CantidadCapturada,d.Id,d.NombreEmpresa,c.Rfc, c.Adicional1 FROM Tabla.DocumentoSalida d INNER JOIN Tabla.Clientes c ON c.Id = d.IdEmpresa WHERE d.Estatus=1 [AND] [CONDICIONESUSUARIO] "
            };

            // This report has no field rows and no ORDER BY, so SQLite returns its rows in no
            // guaranteed order.
            ADReportes.agregarSiNoExiste(reporte);
        }

        /// <summary>
        /// PrecioPieza divides the cotización price by the article's PiezasPorCaja. Here the guard
        /// is &lt;= 0.0, so a negative count is also treated as 1. Because this is a LEFT JOIN, a
        /// line whose article row is missing still appears. Its PiezasPorCaja is NULL, the IIF test
        /// is then not true, and PrecioPieza comes out NULL. For example, 240 with PiezasPorCaja 24
        /// gives 10.0.
        /// </summary>
        private void crearReporteListadoExportacionCotizaciones()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "ListadoExportarCotizaciones",
                Nombre = "Listado para exportar cotizaciones",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT IdArticulo,des.Descripcion Descripcion,PrecioUnitario PrecioOtorgado,ROUND(PrecioUnitario/(IIF(art.PiezasPorCaja <= 0.0,1,art.PiezasPorCaja)),2) PrecioPieza FROM Tabla.desglosecotizacion des LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO]"
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // NombreCampo uses the "des" alias, because that is the alias this query gives
            // desglosecotizacion.
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LEXC0001",
                IdReporte = "ListadoExportarCotizaciones",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "des.IdDocumento",
                Etiqueta = "Id Documento",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);
        }

        /// <summary>
        /// The sale ticket joins the document, its active lines, and a subquery r that sums active
        /// line quantities per document. Each line row therefore carries the document's total
        /// units: lines of 2 and 3 pieces both show Unidades 5. Impuestos is Total minus SubTotal,
        /// so 116 - 100 gives 16. SELECT * after the named columns adds every column of d, ds and
        /// r, so names such as Id appear more than once.
        /// </summary>
        private void crearReporteImpresionVentas()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "Impresionventa",
                Nombre = "Impresión de ventas",
                Categoria = "Impresiones",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT d.UsuarioCreacion Creacion, d.TotalLetra Letra,d.TotalRecibido Recibido, d.Total-d.SubTotal Impuestos,r.cantidad Unidades, * FROM Tabla.documentoventa d INNER JOIN Tabla.desgloseventa ds ON d.Id = ds.IdDocumento \r\nINNER JOIN \r\n(SELECT SUM(Cantidad) cantidad, IdDocumento IdDesglose FROM Tabla.DesgloseVenta WHERE Estatus = 1 GROUP BY IdDocumento) r ON r.IdDesglose = d.Id\r\nWHERE ds.Estatus = 1 [AND] [CONDICIONESUSUARIO] "
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // Filtering on d.Id narrows the ticket to one sale document. All its active lines are
            // returned, one row each.
            efReportesCampos campo = new efReportesCampos
            {
                Id = "IMPV0001",
                IdReporte = "Impresionventa",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "d.Id",
                Etiqueta = "Id",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// The ticket of one or more collections (abonos), one line each, as actListados prints
        /// it after charging pending balances.
        /// </summary>
        private void crearReporteImpresionCobros()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Each collection row is shaped like a sale line. Cantidad is always 1, Descripcion is
            // "Abono " plus FormaPago, and PrecioUnitario is the collection Total, so a 250
            // payment with FormaPago "Efectivo" prints as 1 x "Abono Efectivo" at 250. c.* comes
            // first, so all documentocobro columns precede these three.
            efReportes reporte = new efReportes
            {
                Id = "ImpresionCobros",
                Nombre = "Impresión de cobros",
                Categoria = "Impresiones",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT c.*, 1 Cantidad, 'Abono ' || c.FormaPago Descripcion, c.Total PrecioUnitario FROM Tabla.documentocobro c WHERE c.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] "
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "IMPCO0001",
                IdReporte = "ImpresionCobros",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "c.Id",
                Etiqueta = "Id",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// The invoice print is built like the sale ticket, but it also inner-joins
        /// documentocfdifacturaventa on the same Id. An invoice with no row in that table therefore
        /// returns nothing. Units come from a subquery over DesgloseFacturaVenta that sums only
        /// active lines.
        /// </summary>
        private void crearReporteImpresionFacturaVenta()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "Impresionfacturaventa",
                Nombre = "Impresión de facturas",
                Categoria = "Impresiones",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT d.UsuarioCreacion Creacion, d.TotalLetra Letra,d.TotalRecibido Recibido, d.Total-d.SubTotal Impuestos,r.cantidad Unidades, * FROM Tabla.documentofacturaventa d \r\n INNER JOIN Tabla.documentocfdifacturaventa dc ON d.Id = dc.Id \r\n INNER JOIN Tabla.desglosefacturaventa ds ON d.Id = ds.IdDocumento \r\nINNER JOIN \r\n(SELECT SUM(Cantidad) cantidad, IdDocumento IdDesglose FROM Tabla.DesgloseFacturaVenta WHERE Estatus = 1 GROUP BY IdDocumento) r ON r.IdDesglose = d.Id\r\nWHERE ds.Estatus = 1 [AND] [CONDICIONESUSUARIO] "
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "IMPFV0001",
                IdReporte = "Impresionfacturaventa",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "d.Id",
                Etiqueta = "Id",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);
        }

        /// <summary>
        /// This query selects only invoices with d.Estatus = 0, the status that the listings above
        /// exclude. It joins the CFDI row on the same Id, so the cancellation print gets the
        /// columns of both tables through SELECT *.
        /// </summary>
        private void crearReporteImpresionCancelacionFacturaVenta()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "ImpresionCancelacionfacturaventa",
                Nombre = "Impresión de cancelacion",
                Categoria = "Impresiones",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT * FROM Tabla.documentofacturaventa d INNER JOIN Tabla.documentocfdifacturaventa dc ON d.Id = dc.Id WHERE d.Estatus = 0 [AND] [CONDICIONESUSUARIO]"
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "IMPCFV0001",
                IdReporte = "ImpresionCancelacionfacturaventa",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "d.Id",
                Etiqueta = "Id",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// This report has its own Id, separate from ListadoBuscarArticulos, even though both share
        /// the same Nombre. It reads articulos alone, with no inventory join, and leaves ordering
        /// to [ORDEN]. [CAMPOAGRUPAR] is written with no space before Id.
        /// </summary>
        private void crearReporteBusquedaArticulos()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "ListadoBusquedaArticulos",
                Nombre = "Listado de búsqueda de artículos",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR]Id,CodigoBarras,Descripcion,Grupo FROM Tabla.articulos WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LBAA0001",
                IdReporte = "ListadoBusquedaArticulos",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Descripcion",
                Etiqueta = "NombreEmpresa",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);

            campo = new efReportesCampos
            {
                Id = "LBAA0002",
                IdReporte = "ListadoBusquedaArticulos",
                CodigoCampo = "[Campo2]",
                TipoCampo = "Texto",
                NombreCampo = "Codigo",
                Etiqueta = "Codigo",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);
        }

        /// <summary>
        /// A line is listed while the ordered quantity exceeds the negated Actualizados value,
        /// which the query shows as Surtidos. With Cantidad 10 and Actualizados -6, 10 &gt; 6
        /// holds, so the line shows Cantidad 10.0 and Surtidos 6.0. At Actualizados -10 the line
        /// drops out. Newest lines come first by d.FechaCreacion.
        /// </summary>
        private void crearReporteArticulosNoSurtidos()
        {
            clsAD<efReportes> ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "ListadoArticulosNoSurtidos",
                Nombre = "Listado de artículos que no se surtieron",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] IdDocumento,s.NombreEmpresa,a.Codigo,a.Descripcion,ROUND(Cantidad,0) Cantidad,ROUND(-Actualizados,0) Surtidos FROM Tabla.DesgloseSalida d \r\nINNER JOIN Tabla.articulos a ON a.Id = d.IdArticulo\r\nINNER JOIN Tabla.DocumentoSalida s ON s.Id = d.IdDocumento\r\nWHERE d.Estatus=1 AND Cantidad > -Actualizados [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC  [PAGINACION]"
            };

            ADReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> ADReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LANS0001",
                IdReporte = "ListadoArticulosNoSurtidos",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "IdDocumento",
                Etiqueta = "Id",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);

            // This filter is qualified with the "s" alias, matching the s.NombreEmpresa column the
            // query selects from DocumentoSalida.
            campo = new efReportesCampos
            {
                Id = "LANS0002",
                IdReporte = "ListadoArticulosNoSurtidos",
                CodigoCampo = "[Campo2]",
                TipoCampo = "Texto",
                NombreCampo = "s.NombreEmpresa",
                Etiqueta = "NombreEmpresa",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };

            ADReportesCampos.agregarSiNoExiste(campo);
        }
    }
}
