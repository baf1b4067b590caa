/*
 * Seeds report definitions and the table of document states. Each crearReporte method builds one
 * efReportes row, whose SQL text keeps its bracketed tokens as they are, and hands it to
 * agregarSiNoExiste. Where a method also adds efReportesCampos rows, it stores them after the
 * report, and each one points back through IdReporte. insertarValidaciones reuses one
 * efValidaciones object for its whole list of state ids and stores each with agregar.
 * crearReporteBusquedas is the one builder that takes parameters. Every row fills its four date
 * fields with clsHelpers.DateNow in the session's time zone, and every clsAD instance is opened
 * with the shared cadenaConexion and sesion.
 */
using libSelvenix;

namespace libSelvenix;

partial class clsADActualizaciones
{
    /// <summary>
    /// Registers a search report that lists database tables, with one filter field over the table
    /// name.
    /// </summary>
    private void crearReporteBusquedaTablasReportes()
    {
        clsAD<efReportes> AD = new clsAD<efReportes>(cadenaConexion, sesion, false);

        // The SQL reads SQLite's sqlite_master catalogue, keeping only entries of type 'table'. It
        // returns each table name as Id and an empty Descripcion, so the result has the same
        // two-column Id/Descripcion shape as the other search reports here. The [AND] and
        // [CONDICIONESUSUARIO] tokens are stored verbatim, and nothing in this file replaces them.
        var c1 = new efReportes
        {
            Id = "BusquedaTablasReportes",
            Nombre = "Buscar tablas disponibles en la base de datos",
            Categoria = "Busquedas",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = $"SELECT name Id,'' Descripcion FROM sqlite_master WHERE type='table' [AND] [CONDICIONESUSUARIO]"
        };

        AD.agregarSiNoExiste(c1);

        var AD1 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
        // The field's IdReporte must match the report Id above, "BusquedaTablasReportes", to be
        // tied to it. NombreCampo "name" is the sqlite_master column that the user filter works
        // against.
        var c2 = new efReportesCampos
        {
            Id = "BTR0001",
            IdReporte = "BusquedaTablasReportes",
            CodigoCampo = "[Campo1]",
            TipoCampo = "Texto",
            NombreCampo = "name",
            Etiqueta = "Nombre de Tabla",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            SeccionReporte = "Condicion"
        };

        AD1.agregarSiNoExiste(c2);
    }

    /// <summary>
    /// Registers a search report that lists the columns of a table chosen at run time, with one
    /// field that supplies the table name.
    /// </summary>
    private void crearReporteBusquedaCamposReportes()
    {
        clsAD<efReportes> AD = new clsAD<efReportes>(cadenaConexion, sesion, false);

        var c1 = new efReportes
        {
            Id = "BusquedaCamposReportes",
            Nombre = "Buscar campos disponibles para el reporte",
            Categoria = "Busquedas",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = $"SELECT name Id,'' Descripcion FROM pragma_table_info([NOMBRETABLA])"
        };

        AD.agregarSiNoExiste(c1);

        var AD1 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
        // Both CodigoCampo and NombreCampo are the same [NOMBRETABLA] text that appears in the
        // SQL. SeccionReporte is enumSeccionReporte.Valor.ToString(), which yields the member name
        // "Valor". That marks this field as the value slot rather than a condition, unlike the
        // "Condicion" fields elsewhere.
        var c2 = new efReportesCampos
        {
            Id = "BCR0001",
            IdReporte = "BusquedaCamposReportes",
            CodigoCampo = "[Campo1]",
            TipoCampo = "Texto",
            NombreCampo = "[NOMBRETABLA]",
            Etiqueta = "Nombre de Tabla",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            SeccionReporte = enumSeccionReporte.Valor.ToString()
        };

        AD1.agregarSiNoExiste(c2);
    }

    /// <summary>
    /// Registers a search report over the empresas table, returning Id and NombreComercial as
    /// Descripcion.
    /// </summary>
    private void crearReporteBusquedaEmpresas()
    {
        clsAD<efReportes> AD = new clsAD<efReportes>(cadenaConexion, sesion, false);

        // The literal Estatus = 1 keeps only rows with that status before any user condition is
        // added. The [ORDEN] token lets a sort clause follow the conditions.
        var c1 = new efReportes
        {
            Id = "BusquedaEmpresas",
            Nombre = "Buscar Empresas Disponibles",
            Categoria = "Busquedas",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = $"SELECT Id, NombreComercial Descripcion FROM empresas WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO] [ORDEN]"
        };

        AD.agregarSiNoExiste(c1);

        var AD1 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
        // The filter field works on NombreComercial, which is the same column returned as
        // Descripcion, so users search the text they see.
        var c2 = new efReportesCampos
        {
            Id = "BE0001",
            IdReporte = "BusquedaEmpresas",
            CodigoCampo = "[Campo1]",
            TipoCampo = "Texto",
            NombreCampo = "NombreComercial",
            Etiqueta = "Sucursal",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            SeccionReporte = "Condicion"
        };

        AD1.agregarSiNoExiste(c2);
    }

    /// <summary>
    /// Registers a listing that reshapes the lines of one document into a fixed set of upper-case
    /// column names, with three filter fields and one value field for the document name.
    /// </summary>
    private void crearReporteListadoExportarDesglosesDBF()
    {
        clsAD<efReportes> AD = new clsAD<efReportes>(cadenaConexion, sesion, false);

        // Each source column is renamed to a fixed upper-case alias. Columns with no source get
        // constants such as '' or 0, so every row has the same columns whatever the document. The
        // table name is built from the prefix desglose followed by the [NOMBREDOCUMENTO] token.
        // Estatus NOT LIKE 0 compares as text, so rows whose Estatus reads as 0 are dropped, and
        // NULL Estatus is dropped too because NOT LIKE on NULL is not true. The rows are sorted
        // newest first by d.FechaCreacion.
        var c1 = new efReportes
        {
            Id = "ListadoExportarDesglosesDBF",
            Nombre = "Listado para exportar el desglose de un documento a archivo DBF",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql =
                $@"SELECT 'ts' TRANSAC,'' SERIE,IdDocumento REFERENCIA,d.FechaCreacion F_MOVIM,'' UUID,'8' CAJERO,IdArticulo ARTICULO,'' ART_PRO,d.Descripcion DESCRIP,'art' TIPO,'' AGENTE,'' CLI_PRO
                                    ,'' NOMBRE,d.UsuarioCreacion DESC_MOV,0 C_UDEM_C,Cantidad CANTIDAD,d.PiezasPorCaja FACTOR,Costo PCIO_COM,Costo PCIO_PRO,0 PCIO_VTA,'' PCIO_DES,'' PG_GLOBAL,'FALSO' REGLA,'FALSO' CAMBIO,0 NPRECIO
                                    ,0 DOLAR,'' EXENTO,ValorIeps IEPS,ValorIva IVA,0 PORCENT,InventarioInicial ANTEXIS,InventarioFinal ULTEXIS,0 IMP_P_COM,0 IMP_P_PRO,Importe IMP_P_VTA,Importe IMP_VTA,Descuento IMP_DESC,d.Ieps IMP_IEPS,d.Iva IMP_IVA
                                    ,d.Isr ISR_RET,d.IvaRetenido IVA_RET,'TerminalCreacion' TERMINAL,'' VENBSC,0 FP_EF,0 FP_DL,0 FP_TJ,0 FP_CH,0 FP_VL,0 FP_NT,0 FP_PY,0 FP_NI,0 FP_CR,'' FPAGO,0 REGS,'' FACTURAR,'' TAGTERM
                                    ,'' FLAG,'S' EXPORTAR,'TerminalCreacion' EXPTERM,'' F_FACEMI,d.FechaCreacion F_ULT_ACT,'8' U_ULT_ACT,d.FechaCreacion H_ULT_ACT
                                     FROM Tabla.desglose[NOMBREDOCUMENTO] d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo
                                     WHERE d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
        };

        AD.agregarSiNoExiste(c1);

        var AD1 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
        // TipoCampo and SeccionReporte come from enum ToString(), which gives the member names
        // "Texto" and "Condicion". These are the same strings the other methods write as literals.
        var c2 = new efReportesCampos
        {
            Id = "EDDBF0001",
            IdReporte = "ListadoExportarDesglosesDBF",
            CodigoCampo = "[Campo1]",
            TipoCampo = enumTipoCampoReporte.Texto.ToString(),
            NombreCampo = "d.IdDocumento",
            Etiqueta = "IdDocumento",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            SeccionReporte = enumSeccionReporte.Condicion.ToString()
        };

        AD1.agregarSiNoExiste(c2);

        // The same c2 object is changed and passed again. Only the six fields assigned below
        // change, while IdReporte and the four dates keep the values set in the initializer. Any
        // new field added to the initializer will also carry into EDDBF0002 to EDDBF0004 unless it
        // is reassigned here.
        c2.Id = "EDDBF0002";
        c2.CodigoCampo = "[Campo2]";
        c2.TipoCampo = enumTipoCampoReporte.Texto.ToString();
        c2.NombreCampo = "d.Descripcion";
        c2.Etiqueta = "Descripcion";
        c2.SeccionReporte = enumSeccionReporte.Condicion.ToString();
        AD1.agregarSiNoExiste(c2);

        c2.Id = "EDDBF0003";
        c2.CodigoCampo = "[Campo3]";
        // The type "Fechas" on d.FechaCreacion sets this field apart from the two text filters.
        c2.TipoCampo = enumTipoCampoReporte.Fechas.ToString();
        c2.NombreCampo = "d.FechaCreacion";
        c2.Etiqueta = "Fecha Creacion";
        c2.SeccionReporte = enumSeccionReporte.Condicion.ToString();
        AD1.agregarSiNoExiste(c2);

        // This field pairs with the [NOMBREDOCUMENTO] token in the table name. It uses the Valor
        // section and type Objeto instead of acting as a user condition, matching the way BCR0001
        // pairs with [NOMBRETABLA].
        c2.Id = "EDDBF0004";
        c2.CodigoCampo = "[NOMBREDOCUMENTO]";
        c2.TipoCampo = enumTipoCampoReporte.Objeto.ToString();
        c2.NombreCampo = "[NOMBREDOCUMENTO]";
        c2.Etiqueta = "Nombre documento";
        c2.SeccionReporte = enumSeccionReporte.Valor.ToString();
        AD1.agregarSiNoExiste(c2);
    }

    /// <summary>
    /// Registers an article listing that joins articulos with ArticulosInventario on a shared Id,
    /// with one text filter on Descripcion.
    /// </summary>
    private void crearReporteListadoExportarArticulosDBF()
    {
        clsAD<efReportes> AD = new clsAD<efReportes>(cadenaConexion, sesion, false);

        // The SQL is joined from four interpolated fragments that contain no holes. The trailing
        // space or comma at the end of each fragment keeps adjacent words apart once they are
        // joined, for example "CADUCIDAD " followed by "FROM". Constant columns such as 'N' TIPO
        // and 1.0 FACTOR have no source field. a.Estatus=1 limits the list to rows with that
        // status.
        var c1 = new efReportes
        {
            Id = "ListadoExportarArticulosDBF",
            Nombre = "ListadoExportarArticulosDBF",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = $"SELECT CodigoBarras ARTICULO,'' ALTERNA,Descripcion DESCRIP," +
                $"UnidadMedidadCaja UDEM_C, UnidadMeidad UDEM, 'N' TIPO, 1.0 FACTOR,'N' DECIMALES, '' IMAGEN, 'N' EXCENTO,IEPS, " +
                $"IVA, GRUPO, CLASIFICACION DEPARTAMENTO, InventarioMinimo  MINIMO, InventarioMaximo MAXIMO,0.0 DESCUENTO,CaducidadMasReciente CADUCIDAD " +
                $"FROM Tabla.articulos a INNER JOIN Tabla.ArticulosInventario i ON a.Id = i.Id WHERE a.Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN]"
        };

        AD.agregarSiNoExiste(c1);

        var AD1 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
        // The single filter uses the unqualified name Descripcion, so it resolves against the
        // joined tables as written.
        var c2 = new efReportesCampos
        {
            Id = $"LADBF0001",
            IdReporte = "ListadoExportarArticulosDBF",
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

        AD1.agregarSiNoExiste(c2);
    }

    /// <summary>
    /// Registers a three-column listing keyed by CodigoBarras, with no filter fields.
    /// </summary>
    private void crearReporteListadoSatDBF()
    {
        clsAD<efReportes> AD = new clsAD<efReportes>(cadenaConexion, sesion, false);

        // No efReportesCampos rows are created for this report, so any text that replaces
        // [CONDICIONESUSUARIO] has no field definition from this file behind it. The tokens follow
        // "Estatus = 1" with no spaces between them.
        var c1 = new efReportes
        {
            Id = "ListadoSatDBF",
            Nombre = "ListadoSatDBF",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = $"SELECT CodigoBarras ARTICULO, UnidadMedida C_UNIDAD,ClaveProductosServicios PROSERV FROM Tabla.aArticulos WHERE Estatus = 1[AND][CONDICIONESUSUARIO][ORDEN]"
        };

        AD.agregarSiNoExiste(c1);
    }

    /// <summary>
    /// Registers a price listing keyed by CodigoBarras, with no filter fields.
    /// </summary>
    private void crearReporteListadoPreciosDBF()
    {
        clsAD<efReportes> AD = new clsAD<efReportes>(cadenaConexion, sesion, false);

        // UltimoCosto fills both PCIO_ULT and PCIO_COM, and Precio1 to Precio4 map to PCIO_VTA to
        // PCIO_VTA4. The VOLUMEN and LIBRE columns are constants, so they are the same on every
        // row.
        var c1 = new efReportes
        {
            Id = "ListadoPreciosDBF",
            Nombre = "ListadoPreciosDBF",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = $"SELECT CodigoBarras ARTICULO, 'N' DOLARES, UltimoCosto PCIO_ULT, UltimoCosto PCIO_COM, Precio1 PCIO_VTA, Precio2 PCIO_VTA2,Precio3 PCIO_VTA3, Precio4 PCIO_VTA4, 0.0 VOLUMEN,0.0 VOLUMEN2,0.0 VOLUMEN3,0.0 VOLUMEN4,1 LIBRE, 1 LIBRE_NUM, 0.0 LIBRE_FAC,1 LIBRE_DIV FROM Tabla.aArticulos WHERE Estatus = 1[AND][CONDICIONESUSUARIO][ORDEN]"
        };

        AD.agregarSiNoExiste(c1);
    }

    /// <summary>
    /// Writes the list of document states. Each Id is a letter prefix plus a two-digit step and a
    /// name, grouped under the NombreDocumento it applies to, with ValidacionObligatoria and
    /// AfectaInventario flags. Unlike the report methods, it stores every row with agregar.
    /// </summary>
    private void insertarValidaciones()
    {
        clsAD<efValidaciones> AD = new clsAD<efValidaciones>(cadenaConexion, sesion, false);

        // The initializer sets neither ValidacionObligatoria nor AfectaInventario, so the first
        // row "C01-Solicitud" is stored with whatever defaults efValidaciones gives those
        // properties.
        var c1 = new efValidaciones
        {
            Id = "C01-Solicitud",
            NombreDocumento = "requisicion",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria)
        };
        AD.agregar(c1);

        // One object is reused for every state. Each later row rewrites Id, NombreDocumento and
        // both flags, so only the fields assigned before a given agregar call change from the
        // previous row.
        c1.Id = "C02-Cotizacion";
        c1.NombreDocumento = "requisicion";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "C03-Pedido";
        c1.NombreDocumento = "compra";
        c1.ValidacionObligatoria = true;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "C04-Recibido";
        c1.NombreDocumento = "compra";
        c1.ValidacionObligatoria = true;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "C05-Compra";
        c1.NombreDocumento = "compra";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "V01-Solicitud";
        c1.NombreDocumento = "cotizacion";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "V02-Cotizacion";
        c1.NombreDocumento = "cotizacion";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "V03-Pedido";
        c1.NombreDocumento = "venta";
        c1.ValidacionObligatoria = true;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "V04-Entregado";
        c1.NombreDocumento = "venta";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "V05-Venta";
        c1.NombreDocumento = "venta";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "E01-Capturando";
        c1.NombreDocumento = "solicitudentrada";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "E02-Enviado";
        c1.NombreDocumento = "solicitudentrada";
        c1.ValidacionObligatoria = true;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "E03-Recibido";
        c1.NombreDocumento = "entrada";
        c1.ValidacionObligatoria = true;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "E04-Confirmado";
        c1.NombreDocumento = "entrada";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "S01-Pedido";
        c1.NombreDocumento = "solicitudsalida";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "S02-Surtir";
        c1.NombreDocumento = "solicitudsalida";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "S03-Surtiendo";
        c1.NombreDocumento = "salida";
        c1.ValidacionObligatoria = true;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "S04-Surtido";
        c1.NombreDocumento = "salida";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "S05-Entregado";
        c1.NombreDocumento = "salida";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "S06-Timbrado";
        c1.NombreDocumento = "salida";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        // The two flags are assigned here in the opposite order from the other rows. The stored
        // result is the same.
        c1.Id = "I01-Solicitado";
        c1.NombreDocumento = "inventario";
        c1.AfectaInventario = false;
        c1.ValidacionObligatoria = false;
        AD.agregar(c1);

        c1.Id = "I02-Contando";
        c1.NombreDocumento = "inventario";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "I03-Aprobacion";
        c1.NombreDocumento = "inventario";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "I04-Confirmado";
        c1.NombreDocumento = "inventario";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "FC01-Capturando";
        c1.NombreDocumento = "facturacompra";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "FC02-Timbrado";
        c1.NombreDocumento = "facturacompra";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "FV01-Capturando";
        c1.NombreDocumento = "facturaventa";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        AD.agregar(c1);

        c1.Id = "FV02-Timbrado";
        c1.NombreDocumento = "facturaventa";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "R01-Enviado";
        c1.NombreDocumento = "rechazo";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "R02-Confirmado";
        c1.NombreDocumento = "rechazo";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "R03-Timbrado";
        c1.NombreDocumento = "rechazo";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "D01-Recibido";
        c1.NombreDocumento = "devolucion";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "D02-Confirmado";
        c1.NombreDocumento = "devolucion";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        c1.Id = "D03-Timbrado";
        c1.NombreDocumento = "devolucion";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = true;
        AD.agregar(c1);

        // AfectaFinanzas is assigned for the first time in this row. Every earlier state keeps the
        // value the initializer left, and every later pago and cobro state sets it to true again.
        c1.Id = "PA01-Enviado";
        c1.NombreDocumento = "pago";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        c1.AfectaFinanzas = true;
        AD.agregar(c1);

        c1.Id = "PA02-Confirmado";
        c1.NombreDocumento = "pago";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        c1.AfectaFinanzas = true;
        AD.agregar(c1);

        c1.Id = "PA03-Timbrado";
        c1.NombreDocumento = "pago";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        c1.AfectaFinanzas = true;
        AD.agregar(c1);

        // The cobro states repeat the pago pattern, with no inventory effect and AfectaFinanzas
        // true. Only the NombreDocumento and Id prefixes differ.
        c1.Id = "CO01-Recibido";
        c1.NombreDocumento = "cobro";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        c1.AfectaFinanzas = true;
        AD.agregar(c1);

        c1.Id = "CO02-Confirmado";
        c1.NombreDocumento = "cobro";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        c1.AfectaFinanzas = true;
        AD.agregar(c1);

        c1.Id = "CO03-Timbrado";
        c1.NombreDocumento = "cobro";
        c1.ValidacionObligatoria = false;
        c1.AfectaInventario = false;
        c1.AfectaFinanzas = true;
        AD.agregar(c1);
    }

    /// <summary>
    /// Builds a search report for a single catalogue: id becomes the report Id, tabla names the
    /// source table, nombreCatalogo selects rows within it, and prefijoIdCampos prefixes the two
    /// field Ids. For example, a prefix "BM" gives the field Ids "BM0001" and "BM0002".
    /// </summary>
    private void crearReporteBusquedas(string id, string nombre, string nombreCatalogo, string prefijoIdCampos, string tabla)
    {
        clsAD<efReportes> AD = new clsAD<efReportes>(cadenaConexion, sesion, false);

        // tabla is placed into the SQL exactly as passed. nombreCatalogo is written inside quotes
        // with each ' doubled to '', so a name like D'Leon becomes 'D''Leon' and the literal stays
        // closed. A null nombreCatalogo becomes an empty string through ?. and interpolation,
        // giving NombreCatalogo = ''. Descripcion joins code and text with ||, so code A1 and text
        // Caja read "A1-Caja". [CAMPOAGRUPAR] sits directly before Codigo with no comma.
        var c1 = new efReportes
        {
            Id = id,
            Nombre = nombre,
            Categoria = "Busquedas",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = $"SELECT [CAMPOAGRUPAR] Codigo Id, Codigo || '-' || Descripcion Descripcion FROM {tabla} WHERE Estatus = 1 AND NombreCatalogo = '{nombreCatalogo?.Replace("'", "''")}' [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
        };

        AD.agregarSiNoExiste(c1);

        var AD1 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
        // Both fields point back to the id passed in. Calling this again with the same prefix
        // reuses the same field Ids.
        var c2 = new efReportesCampos
        {
            Id = prefijoIdCampos + "0001",
            IdReporte = id,
            CodigoCampo = "[Campo1]",
            TipoCampo = "Texto",
            NombreCampo = "Codigo",
            Etiqueta = "Codigo",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            SeccionReporte = "Condicion"
        };

        AD1.agregarSiNoExiste(c2);

        // The object is reused for the second field. IdReporte and the dates carry over from the
        // first field.
        c2.Id = prefijoIdCampos + "0002";
        c2.CodigoCampo = "[Campo2]";
        c2.TipoCampo = "Texto";
        c2.NombreCampo = "Descripcion";
        c2.Etiqueta = "Descripcion";
        c2.SeccionReporte = "Condicion";
        AD1.agregarSiNoExiste(c2);

    }

    /// <summary>
    /// Registers a listing of salida documents already at the S05-Entregado state, with three
    /// filter fields.
    /// </summary>
    private void crearReporteListadoCartaPorteSalidas()
    {
        clsAD<efReportes> AD = new clsAD<efReportes>(cadenaConexion, sesion, false);

        // NombreValidacion = 'S05-Entregado' matches the Id written by insertarValidaciones for
        // the salida state, so renaming that state would leave this listing empty. ROUND(Total,2)
        // keeps two decimals, so 10.456 is shown as 10.46.
        var c1 = new efReportes
        {
            Id = "ListadoCartaPorteSalidas",
            Nombre = "Listado de salidas",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = $"SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,FechaSincronizacion,NombreEmpresa,ROUND(Total,2) Total FROM Tabla.DocumentoSalida WHERE Estatus = 1 AND NombreValidacion = 'S05-Entregado' [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
        };

        AD.agregarSiNoExiste(c1);

        var AD1 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
        var c2 = new efReportesCampos
        {
            Id = "LCPS0001",
            IdReporte = "ListadoCartaPorteSalidas",
            CodigoCampo = "[Campo1]",
            TipoCampo = "Texto",
            NombreCampo = "Id",
            Etiqueta = "Id",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            SeccionReporte = "Condicion"
        };

        AD1.agregarSiNoExiste(c2);

        // The fields reuse c2. Only the six reassigned properties differ, and the third field
        // switches to type "Fechas" for FechaDocumento.
        c2.Id = "LCPS0002";
        c2.CodigoCampo = "[Campo2]";
        c2.TipoCampo = "Texto";
        c2.NombreCampo = "NombreEmpresa";
        c2.Etiqueta = "NombreEmpresa";
        c2.SeccionReporte = "Condicion";
        AD1.agregarSiNoExiste(c2);

        c2.Id = "LCPS0003";
        c2.CodigoCampo = "[Campo3]";
        c2.TipoCampo = "Fechas";
        c2.NombreCampo = "FechaDocumento";
        c2.Etiqueta = "FechaDocumento";
        c2.SeccionReporte = "Condicion";
        AD1.agregarSiNoExiste(c2);

    }

    /// <summary>
    /// Registers a listing of the lines of a purchase order joined to Articulos for the barcode,
    /// filtered by document id.
    /// </summary>
    private void crearReporteConsultarDesglosePedidoCompra()
    {
        clsAD<efReportes> AD = new clsAD<efReportes>(cadenaConexion, sesion, false);

        // NOT LIKE 0 drops rows whose Estatus reads as 0 and also rows where it is NULL. The
        // output is sorted newest first by d.FechaCreacion.
        var c1 = new efReportes
        {
            Id = "ConsultarDesglosePedidoCompra",
            Nombre = "Listado Para Mostrar el desglose de un pedidoCompra",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = $"SELECT d.Id,d.IdArticulo,a.CodigoBarras, d.Descripcion,d.Cantidad, d.PrecioUnitario,d.CantidadCapturada,d.validados,ROUND(Total,2) Total FROM Tabla.DesgloseCompra d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo WHERE  d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
        };

        AD.agregarSiNoExiste(c1);

        var AD1 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
        // This field's Id "CDPC" has no numeric suffix, unlike the other field Ids here.
        var c2 = new efReportesCampos
        {
            Id = "CDPC",
            IdReporte = "ConsultarDesglosePedidoCompra",
            CodigoCampo = "[Campo1]",
            TipoCampo = "Texto",
            NombreCampo = "d.idDocumento",
            Etiqueta = "idDocumento",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            SeccionReporte = "Condicion"
        };

        AD1.agregarSiNoExiste(c2);
    }

    /// <summary>
    /// Registers a query template that lists sale lines ready to be invoiced, with one filter on
    /// des.IdDocumento.
    /// </summary>
    private void crearReporteConsultarDesgloseVentaFactura()
    {
        clsAD<efReportes> AD = new clsAD<efReportes>(cadenaConexion, sesion, false);

        // In this $@ string, {{0}} and {{1}} are escaped braces, so the stored SQL holds the
        // literal {0} and {1} in the form string.Format uses. {0} stands where the table name
        // goes, and {1} sits inside one pair of quotes in IN(...). The IEPS test keeps a line when
        // ValorIeps is 0, or when both ValorIeps and Ieps are above 0. So ValorIeps 8 with Ieps 0
        // is dropped, and a NULL ValorIeps is dropped because neither branch is true. The IVA test
        // works the same way. Importe > 0 drops zero and negative lines. SELECT * after the fixed
        // columns repeats names such as Id.
        var c1 = new efReportes
        {
            Id = "ConsultarDesgloseVentaFactura",
            Nombre = "Listado para descargar desgloses de venta a facturar",
            Categoria = "Listados",
            FormatoImpresion = "",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            InstruccionSql = 
                $@"SELECT '' Id,Folio IdDocumentoOrigen,0 InventarioInicial,0 Actualizados,0 InventarioFinal,* FROM Tabla.{{0}} des INNER JOIN (SELECT Id,Folio FROM Tabla.documentoventa) doc ON des.IdDocumento = doc.Id 
                                    WHERE IdDocumento IN('{{1}}') AND des.Estatus NOT LIKE 0 AND ((des.ValorIeps > 0 AND des.Ieps > 0) OR des.ValorIeps = 0) 
                                    AND ((des.ValorIva > 0 AND des.Iva > 0) OR des.ValorIva = 0)
                                    AND des.Importe > 0 ORDER BY des.IdDocumento"
        };

        AD.agregarSiNoExiste(c1);

        var AD1 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
        // NombreCampo is qualified with the des alias from the SQL, so it only resolves inside
        // this report's query.
        var c2 = new efReportesCampos
        {
            Id = "CDVF01",
            IdReporte = "ConsultarDesgloseVentaFactura",
            CodigoCampo = "[Campo1]",
            TipoCampo = "Texto",
            NombreCampo = "des.IdDocumento",
            Etiqueta = "IdDocumento",
            FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            SeccionReporte = "Condicion"
        };

        AD1.agregarSiNoExiste(c2);
    }
}
