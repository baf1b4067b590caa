/*
 * Seeds the report catalogue with fifteen report definitions, each paired with exactly one filter
 * field: six document listings, two printable documents and seven line-item breakdowns. Every
 * method builds an efReportes record whose InstruccionSql holds a SQL template and passes it to
 * agregarSiNoExiste on a clsAD<efReportes>. It then builds one efReportesCampos row whose
 * IdReporte repeats that report's Id and passes it to agregarSiNoExiste on a
 * clsAD<efReportesCampos>. The methods take no arguments, return nothing and share only the
 * cadenaConexion and sesion members of the partial class, so none depends on another having run
 * first. The templates keep bracketed tokens such as [CAMPOAGRUPAR], [AND], [CONDICIONESUSUARIO],
 * [ORDEN] and [PAGINACION] verbatim, and this code never substitutes them.
 */
namespace libSelvenix;

internal partial class clsADActualizaciones
{
    /// <summary>
    /// Registers the purchase-order listing over DocumentoCompra. It is the only listing here with
    /// a second fixed filter: besides Estatus = 1 it keeps rows whose NombreValidacion contains the
    /// substring C03 anywhere, because the pattern has % on both sides. For example, a value of
    /// X-C03-7 passes and X-C04 does not.
    /// </summary>
    void crearReportePedidoCompras()
    {
        // A fresh accessor is built from the shared connection string and session for each method,
        // and nothing is kept between calls. The same three arguments, with false last, are used
        // for every accessor in this file.
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        // Each of the four date fields calls clsHelpers.DateNow again with the session's time
        // zone, so they are four separate clock reads and need not match to the tick.
        // ROUND(Total,2) returns the total under the same name, so 10.456 comes back as 10.46. The
        // query ends with [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION] as literal text. Any
        // expansion of those tokens happens outside this method.
        efReportes reporte = new()
        {
            Id = "ListadoPedidoCompra",
            Nombre = "Lista de pedidos compra",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,NombreEmpresa,ROUND(Total,2) Total " +
            "FROM Tabla.DocumentoCompra WHERE Estatus = 1 AND NombreValidacion LIKE '%C03%' " +
            "[AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
        };

        // The report row is registered before its field row. The field's IdReporte points back to
        // this Id only by string, so the two literals ListadoPedidoCompra must stay identical.
        clsADRep.agregarSiNoExiste(reporte);

        // A second accessor is needed because the field row is a different entity type from the
        // report row.
        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // This is the report's only filter field, [Campo1], typed as Texto and placed in the
        // Condicion section. Its NombreCampo, NombreEmpresa, is an unqualified column that the
        // query above also selects. It resolves because the query reads a single table.
        efReportesCampos reporteCampo = new()
        {
            Id = "LRPC001",
            IdReporte = "ListadoPedidoCompra",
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

        // If this call fails after the report row was registered, the report remains without its
        // filter field. Nothing here rolls the first call back.
        clsADRepCampos.agregarSiNoExiste(reporteCampo);


    }

    /// <summary>
    /// Registers the rejection listing over DocumentoRechazo, filtered only by Estatus = 1. Unlike
    /// the other listings, it adds a constant text column named Documento that holds
    /// DocumentoRechazo on every row. It also selects FechaSincronizacion, which the purchase-order
    /// listing omits.
    /// </summary>
    void crearReporteListadoRechazos()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        // The template has the same tail of tokens as every listing here, so grouping, user
        // conditions, ordering and paging stay open for whatever fills them in.
        efReportes reporte = new()
        {
            Id = "ListadoRechazos",
            Nombre = "Listado de rechazos",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT [CAMPOAGRUPAR] 'DocumentoRechazo' Documento, Id,NombreValidacion,FechaDocumento,FechaSincronizacion,NombreEmpresa,ROUND(Total,2) Total " +
            "FROM Tabla.DocumentoRechazo WHERE Estatus = 1 " +
            "[AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
        };

        // The report Id ListadoRechazos must match the IdReporte given to the field row below.
        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // The filter field again targets NombreEmpresa, so a user condition on the company name is
        // the one declared filter for this listing.
        efReportesCampos reporteCampo = new()
        {
            Id = "LREC001",
            IdReporte = "ListadoRechazos",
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

        // The field row is tied to the report only through IdReporte, which is set to
        // ListadoRechazos.
        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }

    /// <summary>
    /// Registers the inbound-document listing over DocumentoEntrada. Its columns match the
    /// rejection listing without the constant Documento column, and Total is again rounded to two
    /// decimals.
    /// </summary>
    void crearReporteListadoEntradas()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        efReportes reporte = new()
        {
            Id = "ListadoEntradas",
            Nombre = "Listado de Entradas",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,FechaSincronizacion,NombreEmpresa,ROUND(Total,2) Total " +
            "FROM Tabla.DocumentoEntrada WHERE Estatus = 1 " +
            "[AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
        };

        // The field row below refers to the Id ListadoEntradas by string.
        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // This is the single Texto filter on NombreEmpresa in the Condicion section, the same
        // shape as every listing field in this file.
        efReportesCampos reporteCampo = new()
        {
            Id = "LENTR001",
            IdReporte = "ListadoEntradas",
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

        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }
    /// <summary>
    /// Registers the listing of inbound requests over DocumentoSolicitudEntrada. It uses the same
    /// column list, Estatus = 1 filter and token tail as the inbound listing, and only the table
    /// differs.
    /// </summary>
    void crearReporteListadoSolicitudEntradas()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        efReportes reporte = new()
        {
            Id = "ListadoSolicitudEntradas",
            Nombre = "Listado de SolicitudEntradas",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,FechaSincronizacion,NombreEmpresa,ROUND(Total,2) Total " +
            "FROM Tabla.DocumentoSolicitudEntrada WHERE Estatus = 1 " +
            "[AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
        };

        // The field row below refers to the Id ListadoSolicitudEntradas by string.
        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // This field row differs from the inbound listing's only in Id and IdReporte. Both Id
        // values, such as LSOLE001 here, are literals chosen per report.
        efReportesCampos reporteCampo = new()
        {
            Id = "LSOLE001",
            IdReporte = "ListadoSolicitudEntradas",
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

        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }
    /// <summary>
    /// Registers the outbound-document listing over DocumentoSalida. It uses the same column list
    /// and filters as the inbound listing.
    /// </summary>
    void crearReporteListadoSalidas()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        efReportes reporte = new()
        {
            Id = "ListadoSalidas",
            Nombre = "Listado de Salidas",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,FechaSincronizacion,NombreEmpresa,ROUND(Total,2) Total " +
            "FROM Tabla.DocumentoSalida WHERE Estatus = 1 " +
            "[AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
        };

        // The field row below refers to the Id ListadoSalidas by string.
        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // This is the single NombreEmpresa text filter for the outbound listing.
        efReportesCampos reporteCampo = new()
        {
            Id = "LSAL001",
            IdReporte = "ListadoSalidas",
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

        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }
    /// <summary>
    /// Registers the listing of outbound requests over DocumentoSolicitudSalida. It has the same
    /// shape as the other listings, with only the table and identifiers changed.
    /// </summary>
    void crearReporteListadoSolicitudSalidas()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        efReportes reporte = new()
        {
            Id = "ListadoSolicitudSalidas",
            Nombre = "Listado de SolicitudSalidas",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,FechaSincronizacion,NombreEmpresa,ROUND(Total,2) Total " +
            "FROM Tabla.DocumentoSolicitudSalida WHERE Estatus = 1 " +
            "[AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
        };

        // The field row below refers to the Id ListadoSolicitudSalidas by string.
        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // This is the NombreEmpresa filter for the outbound-request listing, placed in the
        // Condicion section like every field here.
        efReportesCampos reporteCampo = new()
        {
            Id = "LSOSA001",
            IdReporte = "ListadoSolicitudSalidas",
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

        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }

    /// <summary>
    /// Registers a printable outbound document, in the Impresiones category. It returns one row per
    /// line of desglosesalida joined to its header in documentosalida. Headers with no lines yield
    /// no rows, because the join is an INNER JOIN. The LEFT JOIN to Clientes keeps lines whose
    /// header has no matching client, and leaves Cliente null for them. The Estatus = 1 filter
    /// applies to the lines (ds), not to the header.
    /// </summary>
    void crearReporteImpresionesSalidas()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        // Unitario first removes IVA from PrecioUnitario, then removes IEPS from that net value,
        // then multiplies by 1.1111 and rounds to 2 places. Trace with PrecioUnitario 125.28,
        // ValorIva 16 and ValorIeps 8: 125.28*16/116 = 17.28, giving 108; 108*8/108 = 8, giving
        // 100; 100*1.1111 = 111.11. The template has [ORDEN] but no [PAGINACION], and the \r\n
        // pieces are only whitespace to the SQL parser.
        efReportes reporte = new()
        {
            Id = "Impresionsalida",
            Nombre = "Impresion de Salidas",
            Categoria = "Impresiones",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT ROUND(((((PrecioUnitario-PrecioUnitario*ValorIva/(ValorIva+100))) - (((PrecioUnitario-PrecioUnitario*ValorIva/(ValorIva+100)))*ValorIeps/(ValorIeps+100)))*1.1111),2) Unitario,c.Codigo Cliente,ds.IdArticulo Articulo,* " +
            "FROM Tabla.documentosalida d INNER JOIN Tabla.desglosesalida ds ON d.Id = ds.IdDocumento\r\n" +
            "LEFT JOIN Tabla.Clientes c ON c.Id = d.IdEmpresa WHERE ds.Estatus = 1 [AND] [CONDICIONESUSUARIO] [ORDEN] "
        };

        // The Id Impresionsalida has a lowercase s, and the field's IdReporte must repeat it
        // exactly.
        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // NombreCampo is qualified with the header alias d from the query's FROM clause, so a user
        // condition filters on the header's Id. Renaming that alias in the SQL requires changing
        // this value too.
        efReportesCampos reporteCampo = new()
        {
            Id = "ISAL001",
            IdReporte = "Impresionsalida",
            CodigoCampo = "[Campo1]",
            TipoCampo = "Texto",
            NombreCampo = "d.Id",
            Etiqueta = "Id Documento",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            SeccionReporte = "Condicion"
        };

        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }

    /// <summary>
    /// Registers the printable quotation. It joins desglosecotizacion lines to their
    /// documentocotizacion header and computes Unitario with the same formula as the outbound
    /// print. It has no client join and therefore no Cliente column. Only lines with Estatus = 1
    /// are returned, and only quotations that have lines produce rows.
    /// </summary>
    void crearReporteImpresionCotizaciones()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        // With PrecioUnitario 116, ValorIva 16 and ValorIeps 0, the IVA step removes 16, giving
        // 100, and the IEPS step removes nothing; 100*1.1111 = 111.11, so Unitario is 111.11.
        efReportes reporte = new()
        {
            Id = "Impresioncotizacion",
            Nombre = "Impresion de Cotizaciones",
            Categoria = "Impresiones",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT ROUND(((((PrecioUnitario-PrecioUnitario*ValorIva/(ValorIva+100))) - (((PrecioUnitario-PrecioUnitario*ValorIva/(ValorIva+100)))*ValorIeps/(ValorIeps+100)))*1.1111),2) Unitario,* " +
            "FROM Tabla.documentocotizacion d INNER JOIN Tabla.desglosecotizacion ds ON d.Id = ds.IdDocumento WHERE ds.Estatus = 1 [AND] [CONDICIONESUSUARIO] [ORDEN] "
        };

        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // The filter again uses d.Id, where d is the quotation header alias, so one quotation's
        // lines can be selected by its Id.
        efReportesCampos reporteCampo = new()
        {
            Id = "ICOT001",
            IdReporte = "Impresioncotizacion",
            CodigoCampo = "[Campo1]",
            TipoCampo = "Texto",
            NombreCampo = "d.Id",
            Etiqueta = "Id Documento",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            SeccionReporte = "Condicion"
        };

        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }

    /// <summary>
    /// Registers the line-item breakdown of a sale over DesgloseVenta joined to Articulos. Lines
    /// whose article is missing from Articulos are dropped by the INNER JOIN. The order is fixed in
    /// the SQL as newest FechaCreacion first, and there are no [ORDEN] or [PAGINACION] tokens, so
    /// that ordering cannot be replaced through a token.
    /// </summary>
    void crearReporteConsultarDesgloseVenta()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        // PRINTF with %.2f turns PrecioUnitario and Total into text with exactly two decimals, so
        // 5 becomes 5.00 and 3.456 becomes 3.46. The returned columns are strings, not numbers. In
        // the Estatus NOT LIKE 0 filter, a line with Estatus null gives a null comparison and is
        // excluded too.
        efReportes reporte = new()
        {
            Id = "ConsultarDesgloseVenta",
            Nombre = "Listado para mostrar el desglose de una venta",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT d.Id, d.CodigoBarras, d.Descripcion, d.Cantidad, PRINTF(\"%.2f\", d.precioUnitario) AS PrecioUnitario, Descuento, PRINTF(\"%.2f\", d.Total) AS Total " +
            "FROM Tabla.DesgloseVenta d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo " +
            "WHERE d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
        };

        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // The filter column d.IdDocumento is not in the select list, but it belongs to the aliased
        // breakdown table, so a condition on it restricts the rows to one sale's lines.
        efReportesCampos reporteCampo = new()
        {
            Id = "CDVE0001",
            IdReporte = "ConsultarDesgloseVenta",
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

        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }

    /// <summary>
    /// Registers the line-item breakdown of a requisition over DesgloseRequisicion, inner-joined to
    /// Articulos for CodigoBarras. It returns numeric columns with only Total rounded. The order is
    /// fixed in the SQL, newest line first, as in every breakdown here.
    /// </summary>
    void crearReporteConsultarDesgloseRequisicion()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        // NOT LIKE 0 compares Estatus as text against 0, so any status other than 0 passes, and a
        // null status does not pass.
        efReportes reporte = new()
        {
            Id = "ConsultarDesgloseRequisicion",
            Nombre = "Listado para mostrar el desglose de una requisicion",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT d.Id,d.IdArticulo,a.CodigoBarras, d.Descripcion,Comentarios, d.Cantidad, d.PrecioUnitario, Descuento, ROUND(Total,2) Total " +
            "FROM Tabla.DesgloseRequisicion d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo " +
            "WHERE  d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
        };

        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // The filter targets d.IdDocumento through the alias d, which is declared in this query's
        // FROM clause.
        efReportesCampos reporteCampo = new()
        {
            Id = "CDRE0001",
            IdReporte = "ConsultarDesgloseRequisicion",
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

        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }

    /// <summary>
    /// Registers the purchase breakdown over DesgloseCompra. It has the same column list, join,
    /// Estatus filter and fixed ordering as the requisition breakdown, and only the source table
    /// differs.
    /// </summary>
    void crearReporteConsultarDesgloseCompra()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        efReportes reporte = new()
        {
            Id = "ConsultarDesgloseCompra",
            Nombre = "Listado para mostrar el desglose de una compra",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT d.Id,d.IdArticulo,a.CodigoBarras, d.Descripcion,Comentarios, d.Cantidad, d.PrecioUnitario, Descuento, ROUND(Total,2) Total " +
            "FROM Tabla.DesgloseCompra d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo " +
            "WHERE  d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
        };

        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // The filter targets d.IdDocumento, which narrows the rows to the lines of one purchase
        // document.
        efReportesCampos reporteCampo = new()
        {
            Id = "CDCOM0001",
            IdReporte = "ConsultarDesgloseCompra",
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

        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }

    /// <summary>
    /// Registers the outbound breakdown over DesgloseSalida. Unlike the other breakdowns, it
    /// formats Cantidad, PrecioUnitario and Total as display text inside the SQL. It rounds
    /// Descuento to two places and keeps the fixed newest-first order.
    /// </summary>
    void crearReporteConsultarDesgloseSalida()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        // Cantidad uses %.0f, so 3.0 becomes 3. For the money columns, PRINTF %,d gives the
        // integer part with thousands commas. The || then appends the part of ROUND(value,2)
        // starting at its decimal point. Trace with 1234.5: the integer part gives 1,234; the
        // rounded value is 1234.5; instr gives 5; the length is 6 - 5 + 1 = 2; substr gives .5;
        // the result is 1,234.5. A whole value such as 1234.0 gives 1,234.0.
        efReportes reporte = new()
        {
            Id = "ConsultarDesgloseSalida",
            Nombre = "Listado para mostrar el desglose de una salida",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT d.Id,d.IdArticulo,a.CodigoBarras, d.Descripcion, PRINTF(\"%.0f\",d.Cantidad) Cantidad, \r\n" +
            "PRINTF(\"%,d\", PrecioUnitario) \r\n    || \r\n    substr(\r\n    ROUND( PrecioUnitario,2), \r\n    instr(ROUND( PrecioUnitario,2), \".\"), \r\n " +
            "   length(ROUND( PrecioUnitario,2)) - instr(ROUND( PrecioUnitario,2), \".\") + 1\r\n    ) PrecioUnitario, \r\n" +
            "ROUND(Descuento,2) Descuento, \r\n " +
            "PRINTF(\"%,d\", Total) \r\n    || \r\n    substr(\r\n    ROUND( Total,2), \r\n    instr(ROUND( Total,2), \".\"), \r\n    length(ROUND( Total,2)) - instr(ROUND( Total,2), \".\") + 1\r\n    ) Total\r\n " +
            "FROM Tabla.DesgloseSalida d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo WHERE  d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO]  ORDER BY d.FechaCreacion DESC"
        };

        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // This is the filter on the outbound document's Id through d.IdDocumento, in the Condicion
        // section.
        efReportesCampos reporteCampo = new()
        {
            Id = "CDSA0001",
            IdReporte = "ConsultarDesgloseSalida",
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

        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }

    /// <summary>
    /// Registers the outbound-request breakdown over DesgloseSolicitudSalida. It has the same
    /// unformatted column list as the requisition breakdown.
    /// </summary>
    void crearReporteConsultarDesgloseSolicitudSalida()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        efReportes reporte = new()
        {
            Id = "ConsultarDesgloseSolicitudSalida",
            Nombre = "Listado para mostrar el desglose de una solicitud de salida",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT d.Id,d.IdArticulo,a.CodigoBarras, d.Descripcion,Comentarios, d.Cantidad, d.PrecioUnitario, Descuento, ROUND(Total,2) Total " +
            "FROM Tabla.DesgloseSolicitudSalida d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo " +
            "WHERE  d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
        };

        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // The field Id CDSSA0001 and the IdReporte ConsultarDesgloseSolicitudSalida are literals
        // that must stay paired with the report registered above.
        efReportesCampos reporteCampo = new()
        {
            Id = "CDSSA0001",
            IdReporte = "ConsultarDesgloseSolicitudSalida",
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

        clsADRepCampos.agregarSiNoExiste(reporteCampo);

    }

    /// <summary>
    /// Registers the inbound breakdown over DesgloseEntrada, inner-joined to Articulos. Only lines
    /// whose Estatus is not 0 are returned, newest first.
    /// </summary>
    void crearReporteConsultarDesgloseEntrada()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        efReportes reporte = new()
        {
            Id = "ConsultarDesgloseEntrada",
            Nombre = "Listado para mostrar el desglose de una entrada",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT d.Id,d.IdArticulo,a.CodigoBarras, d.Descripcion,Comentarios, d.Cantidad, d.PrecioUnitario, Descuento, ROUND(Total,2) Total " +
            "FROM Tabla.DesgloseEntrada d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo " +
            "WHERE  d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
        };

        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // The filter targets d.IdDocumento, so one inbound document's lines can be selected.
        efReportesCampos reporteCampo = new()
        {
            Id = "CDEN0001",
            IdReporte = "ConsultarDesgloseEntrada",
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

        // As in every method, the field row is registered only after its report row, through its
        // own accessor.
        clsADRepCampos.agregarSiNoExiste(reporteCampo);
    }

    /// <summary>
    /// Registers the inbound-request breakdown over DesgloseSolicitudEntrada. Its Nombre text is
    /// the same as the inbound breakdown's, so only the Id ConsultarDesgloseSolicitudEntrada tells
    /// the two apart.
    /// </summary>
    void crearReporteConsultarDesgloseSolicitudEntrada()
    {
        clsAD<efReportes> clsADRep = new(cadenaConexion, sesion, false);
        efReportes reporte = new()
        {
            Id = "ConsultarDesgloseSolicitudEntrada",
            Nombre = "Listado para mostrar el desglose de una entrada",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = "SELECT d.Id,d.IdArticulo,a.CodigoBarras, d.Descripcion,Comentarios, d.Cantidad, d.PrecioUnitario, Descuento, ROUND(Total,2) Total " +
            "FROM Tabla.DesgloseSolicitudEntrada d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo " +
            "WHERE  d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
        };

        clsADRep.agregarSiNoExiste(reporte);

        clsAD<efReportesCampos> clsADRepCampos = new(cadenaConexion, sesion, false);
        // The filter targets d.IdDocumento of the request breakdown. Its IdReporte must equal the
        // Id registered just above.
        efReportesCampos reporteCampo = new()
        {
            Id = "CDSSE0001",
            IdReporte = "ConsultarDesgloseSolicitudEntrada",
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

        // This is the last registration in the file. It has no ordering tie to any other method's
        // rows.
        clsADRepCampos.agregarSiNoExiste(reporteCampo);
    }
}
