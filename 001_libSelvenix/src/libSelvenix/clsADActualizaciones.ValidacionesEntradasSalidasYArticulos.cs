/*
 * Registers a set of list and report definitions in the report tables, and widens the detail,
 * article and register closing tables with new columns. Each report method opens two clsAD
 * accessors from the shared cadenaConexion and sesion and stores one efReportes row holding
 * templated SQL. It then stores the efReportesCampos rows whose IdReporte points back at that
 * report, giving users condition, order or value inputs. The SQL keeps bracketed tokens such as
 * [CONDICIONESUSUARIO] and [PAGINACION] for later substitution, so each field's NombreCampo has to
 * name a column or alias the SQL exposes. actualizarCamposCorteCaja instead sends raw ALTER TABLE
 * statements one at a time and ignores each statement's failure.
 */
namespace libSelvenix
{
    partial class clsADActualizaciones
    {
        /// <summary>
        /// Registers the entry validation list and its one condition field. The list returns each
        /// document's Id, which is the value the detail report's d.idDocumento field filters on.
        /// </summary>
        private void crearReporteValidarEntradas()
        {
            // Creates the entry validation list only once; agregarSiNoExiste leaves an existing
            // report untouched, so running the upgrade again does not duplicate it.
            var db = new clsAD<efReportes>(cadenaConexion, sesion, false);
            var adReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // Lists only entry documents whose validation name contains E03; the bracketed tokens
            // are kept in the stored SQL and are not SQL themselves.
            var r1 = new efReportes()
            { Id = "ListadoValidarEntradas", Nombre = "Listado Para validacion de Entradas", Categoria = "Listados", FormatoImpresion = "", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,FechaSincronizacion,NombreEmpresa,ROUND(Total,2) Total FROM Tabla.DocumentoEntrada WHERE Estatus NOT LIKE 0 AND NombreValidacion LIKE '%E03%'  [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]" };

            #region Campos de Reporte

            // The report is stored before its field, so the field's IdReporte points at an
            // existing report.
            db.agregarSiNoExiste(r1);
            // A single text condition field lets users filter the list by company name.
            var camposReporte1 = new efReportesCampos()
            { Id = "LVE", IdReporte = "ListadoValidarEntradas", CodigoCampo = "[Campo1]", TipoCampo = "Texto", NombreCampo = "NombreEmpresa", Etiqueta = "NombreEmpresa", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), SeccionReporte = "Condicion" };
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            #endregion
        }

        /// <summary>
        /// Registers the entry detail view. It has no E03 filter of its own, so without a condition
        /// it lists every detail row whose status is not 0 across all entry documents; the
        /// d.idDocumento field is what narrows it to one document.
        /// </summary>
        private void crearReporteValidarDesgloseEntrada()
        {
            // No report here refers to another report's rows, so the report methods do not depend
            // on one another's order. Only the report-then-field order inside each method matters.
            var db = new clsAD<efReportes>(cadenaConexion, sesion, false);
            var adReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // Detail view for the entry validation, showing captured and validated quantities per
            // article.
            var r1 = new efReportes()
            { Id = "ValidarDesgloseEntrada", Nombre = "Consultar Desgloses Para validacion de Entradas", Categoria = "Listados", FormatoImpresion = "", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,CodigoArticulo,Descripcion,CantidadCapturada,Validados FROM Tabla.Desgloseentrada d WHERE d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]" };

            #region Campos de Reporte

            db.agregarSiNoExiste(r1);
            // The field name carries the alias d, which matches the alias in the report SQL; both
            // must change together.
            var camposReporte1 = new efReportesCampos()
            { Id = "VDE", IdReporte = "ValidarDesgloseEntrada", CodigoCampo = "[Campo1]", TipoCampo = "Texto", NombreCampo = "d.idDocumento", Etiqueta = "idDocumento", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), SeccionReporte = "Condicion" };
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            #endregion
        }

        /// <summary>
        /// Registers the exit validation list. Apart from the table, the S03 filter and the Ids, it
        /// matches crearReporteValidarEntradas, so keeping the two lists' columns in step means
        /// editing both methods.
        /// </summary>
        private void crearReporteValidarSalidas()
        {
            var db = new clsAD<efReportes>(cadenaConexion, sesion, false);
            var adReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // Same layout as the entry list, but over exit documents whose validation name
            // contains S03.
            var r1 = new efReportes()
            { Id = "ListadoValidarSalidas", Nombre = "Listado Para validacion de Salidas", Categoria = "Listados", FormatoImpresion = "", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,FechaSincronizacion,NombreEmpresa,ROUND(Total,2) Total FROM Tabla.DocumentoSalida WHERE Estatus NOT LIKE 0 AND NombreValidacion LIKE '%S03%' [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]" };

            #region Campos de Reporte

            db.agregarSiNoExiste(r1);
            // Filters the exit list by company name, the same way the LVE field filters the entry
            // list.
            var camposReporte1 = new efReportesCampos()
            { Id = "LVS", IdReporte = "ListadoValidarSalidas", CodigoCampo = "[Campo1]", TipoCampo = "Texto", NombreCampo = "NombreEmpresa", Etiqueta = "NombreEmpresa", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), SeccionReporte = "Condicion" };
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            #endregion
        }

        /// <summary>
        /// Registers the exit detail view over Tabla.Desglosesalida. Like the entry detail, it has
        /// no validation-name filter, so the d.idDocumento condition is what limits it to one
        /// document.
        /// </summary>
        private void crearReporteValidarDesgloseSalida()
        {
            var db = new clsAD<efReportes>(cadenaConexion, sesion, false);
            var adReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // Detail view for the exit validation, mirroring the entry detail report.
            var r1 = new efReportes()
            { Id = "ValidarDesgloseSalida", Nombre = "Consultar Desgloses Para validacion de Salidas", Categoria = "Listados", FormatoImpresion = "", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,CodigoArticulo,Descripcion,CantidadCapturada,Validados FROM Tabla.Desglosesalida d WHERE d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]" };

            #region Campos de Reporte

            db.agregarSiNoExiste(r1);
            // Uses the d alias from the report SQL, as in the entry detail report.
            var camposReporte1 = new efReportesCampos()
            { Id = "VDS", IdReporte = "ValidarDesgloseSalida", CodigoCampo = "[Campo1]", TipoCampo = "Texto", NombreCampo = "d.idDocumento", Etiqueta = "idDocumento", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), SeccionReporte = "Condicion" };
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            #endregion
        }



        /// <summary>
        /// Adds TipoFactorSat to the article table and to each listed detail table. It then adds
        /// the register closing columns: start and end markers as text, and sales and return totals
        /// as decimal (18, 2) broken down the same way for both.
        /// </summary>
        private void actualizarCamposCorteCaja()
        {
            // Any entity type would do for the connection here, since the statements are raw SQL.
            var DES = new clsAD<efDesglose>(cadenaConexion, sesion, false);

            // Each ALTER runs in its own try so that one failure, such as the column already being
            // present on a rerun, does not stop the remaining columns from being added.
            try { DES.escritura("ALTER TABLE Tabla.desglosecompra ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            // Every added column is NOT NULL with a default, so SQL Server fills rows already in
            // the table with that default as the column is added. A NOT NULL column without a
            // default could not be added to a table that already holds rows.
            try { DES.escritura("ALTER TABLE Tabla.desglosecotizacion ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.desglosedevolucion ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.desgloseentrada ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.desglosefacturacompra ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.desglosefacturaventa ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.desgloseinventario ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.desgloserechazo ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.desgloserequisicion ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.desglosesalida ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.desglosesolicitudentrada ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.desglosesolicitudsalida ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.desgloseventa ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            // The article table gets the same column as the detail tables, so all of them can
            // carry the tax factor type.
            try { DES.escritura("ALTER TABLE Tabla.articulos ADD TipoFactorSat nvarchar(max) NOT NULL DEFAULT ''"); } catch { }

            // The opening and closing document columns of the register closing are text,
            // defaulting to an empty string.
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentaInicio nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            // Each Inicio column pairs with a Fin column, for sales, invoices and returns. Closing
            // rows that existed before the column was added hold an empty string in both.
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentaFin nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD FacturaInicio nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD FacturaFin nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD DevolucionInicio nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD DevolucionFin nvarchar(max) NOT NULL DEFAULT ''"); } catch { }
            // The totals are decimal (18, 2) defaulting to 0, so older closing records read as
            // zero rather than null.
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentasGravadas decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentasIeps6 decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentasIeps8 decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentasIVA decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentasTasa0 decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentasExentas decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentaTotal decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            // The Ieps6IVA0 and Ieps8IVA0 columns are kept apart from VentasIeps6 and VentasIeps8.
            // VentasIepsTotal is a stored column of its own, not one the database computes from
            // the others.
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentasIeps6IVA0 decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentasIeps8IVA0 decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentasIepsTotal decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD PagoCliente decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD VentasNetas decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            // TotalMovimientosCalculados and PagoCliente are plain stored values like the rest.
            // Nothing in the table definition derives them, so whatever writes a closing row must
            // fill them or they stay 0.
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD TotalMovimientosCalculados decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            // The return columns mirror the sales columns from Gravadas through Total. A sales
            // column added above would need its return counterpart here to keep the two sets
            // parallel.
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD DevolucionesGravadas decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD DevolucionesIeps6 decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD DevolucionesIeps8 decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD DevolucionesIVA decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD DevolucionesTasa0 decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD DevolucionesExentas decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }
            // A changed name, type or default here only takes effect on databases where the column
            // does not exist yet. Elsewhere the ALTER fails, the catch swallows the error, and the
            // old definition stays.
            try { DES.escritura("ALTER TABLE Tabla.cortecaja ADD DevolucionTotal decimal (18, 2) NOT NULL DEFAULT 0"); } catch { }


        }

        /// <summary>
        /// Registers the shortage report. Its SQL merges two sources per article: the stock gap
        /// from the first half of the union, and the entry request quantities created in the last
        /// 24 hours from the second half. Both are grouped by Id, article, description and box
        /// size.
        /// </summary>
        private void crearReporteArticulos_Faltantes()
        {
            var db = new clsAD<efReportes>(cadenaConexion, sesion, false);
            var adReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // The first half of the union lists active articles whose general stock is at or below
            // the minimum and still below the maximum; the suggested quantity is that gap to the
            // maximum, rounded to whole units.
            var r1 = new efReportes()
            { Id = "ReporteArticulosFaltantes", Nombre = "Reporte de faltantes", Categoria = "Reportes", FormatoImpresion = "", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), InstruccionSql = @" SELECT t.Id, t.IdArticulo, t.Descripcion, SUM(t.Total) Total, SUM(t.Puntos) Puntos, CASE WHEN CAST(SUM(t.P_Especial) AS FLOAT) / t.PiezasPorCaja < 1 THEN 0  ELSE CAST(CAST(SUM(t.P_Especial) AS FLOAT) / t.PiezasPorCaja AS INT) END * t.PiezasPorCaja + IIF (SUM(t.P_Especial)%t.PiezasPorCaja<= ((t.PiezasPorCaja*25)/100), SUM(t.P_Especial)%t.PiezasPorCaja, IIF (SUM(t.P_Especial)%t.PiezasPorCaja>= ((t.PiezasPorCaja*25)/100) AND SUM(t.P_Especial)%t.PiezasPorCaja < (t.PiezasPorCaja*75)/100, t.PiezasPorCaja/2,  IIF (SUM(t.P_Especial)%t.PiezasPorCaja>= ((t.PiezasPorCaja*75)/100), t.PiezasPorCaja, 0)))CuentaPredial, SUM(t.P_Especial)+SUM(t.CantidadCapturada) CantidadCapturada,  SUM(t.P_Especial)+SUM(t.Cantidad)   Cantidad, SUM(t.Cantidad) EsquemaCodigoSeries, SUM(t.P_Especial) Lote  FROM ( SELECT '' Id,a.Id IdArticulo,Descripcion,0 Total, 0 Sugerido, 0 P_Especial,InventarioGeneral Puntos, ROUND(InventarioMaximo-InventarioGeneral, 0) CantidadCapturada, ROUND(InventarioMaximo-InventarioGeneral, 0) Cantidad, PiezasPorCaja FROM Tabla.articulos a INNER JOIN Tabla.articulosinventario i ON a.Id = i.Id  AND i.InventarioGeneral <= i.InventarioMinimo  AND i.InventarioMaximo-i.InventarioGeneral > 0 WHERE a.Estatus=1 [IDSARTICULOS] [AND] [CONDICIONESUSUARIO]  UNION ALL  SELECT '' Id,Ds.IdArticulo,Ds.Descripcion,0 Total, 0 Sugerido, CantidadCapturada P_Especial, 0 Puntos, 0 CantidadCapturada, 0 Cantidad, a.PiezasPorCaja  FROM Tabla.documentosolicitudentrada D  INNER JOIN Tabla.desglosesolicitudentrada Ds ON D.Id =  Ds.IdDocumento AND Ds.Estatus <> '0' INNER JOIN Tabla.Articulos A ON A.Id  = Ds.IdArticulo  WHERE  D.FechaCreacion > DATEADD(HH, -24, GETDATE())  [IDSSUCURSAL] ) AS t   GROUP BY t.Id, t.IdArticulo, t.Descripcion, PiezasPorCaja ORDER BY t.Descripcion" };
            // In the outer select, Puntos carries general stock, EsquemaCodigoSeries the stock gap
            // alone, Lote the requested quantity alone, and CantidadCapturada and Cantidad the sum
            // of both. CuentaPredial rounds the requested total to boxes: whole boxes are kept,
            // and the leftover pieces stay as they are up to a quarter box, become half a box
            // below three quarters, and become a full box from three quarters. With PiezasPorCaja
            // 12 and 29 requested, 2 boxes give 24, and the leftover 5 lies between the marks 3
            // and 9, so 6 is added for 30. With 7 requested, the ratio is under 1, giving 0 plus
            // 6. An article with no recent request gets 0.
            db.agregarSiNoExiste(r1);

            // User conditions and [IDSARTICULOS] appear only in the stock half of the union. This
            // Descripcion filter and the other condition fields therefore narrow only the
            // below-minimum rows, while requested rows are limited just by [IDSSUCURSAL] and the
            // 24-hour window.
            var camposReporte1 = new efReportesCampos()
            { Id = "LIFS01", IdReporte = "ReporteArticulosFaltantes", CodigoCampo = "[Campo1]", TipoCampo = "Texto", NombreCampo = "Descripcion", Etiqueta = "Descripcion", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), SeccionReporte = "Condicion" };
            adReportesCampos.agregarSiNoExiste(camposReporte1);


            // The same field object is reused for every later field, so each block must set every
            // property that differs; anything left unset, such as IdReporte and the dates, carries
            // over from the previous field.
            camposReporte1.Id = "LIFS02";
            camposReporte1.CodigoCampo = "[Campo2]";
            camposReporte1.TipoCampo = "Texto";
            camposReporte1.NombreCampo = "Clasificacion";
            camposReporte1.Etiqueta = "DEPTO";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            camposReporte1.Id = "LIFS03";
            camposReporte1.CodigoCampo = "[Campo3]";
            camposReporte1.TipoCampo = "Texto";
            camposReporte1.NombreCampo = "Grupo";
            camposReporte1.Etiqueta = "Grupo";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            camposReporte1.Id = "LIFS04";
            camposReporte1.CodigoCampo = "[Campo4]";
            camposReporte1.TipoCampo = "Texto";
            camposReporte1.NombreCampo = "Tipo";
            camposReporte1.Etiqueta = "Tipo";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            camposReporte1.Id = "LIFS05";
            camposReporte1.CodigoCampo = "[Campo5]";
            camposReporte1.TipoCampo = "Texto";
            camposReporte1.NombreCampo = "Ubicacion";
            camposReporte1.Etiqueta = "Ubicacion";
            // Ubicacion is the only field of this report placed in the Orden section; the others
            // are conditions or values.
            camposReporte1.SeccionReporte = "Orden";
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            camposReporte1.Id = "LIFS06";
            camposReporte1.CodigoCampo = "[Campo6]";
            camposReporte1.TipoCampo = "Numero";
            // This field's name is the SQL token itself, tying the "Valor" entry to the
            // placeholder in the first half of the union.
            camposReporte1.NombreCampo = "[IDSARTICULOS]";
            camposReporte1.Etiqueta = "[IDSARTICULOS]";
            camposReporte1.SeccionReporte = "Valor";
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            camposReporte1.Id = "LIFS07";
            camposReporte1.CodigoCampo = "[Campo7]";
            // Like LIFS06, this value field is typed Numero and named after its SQL token rather
            // than a column.
            camposReporte1.TipoCampo = "Numero";
            // Matches the [IDSSUCURSAL] token in the entry request half of the union.
            camposReporte1.NombreCampo = "[IDSSUCURSAL]";
            camposReporte1.Etiqueta = "[IDSSUCURSAL]";
            camposReporte1.SeccionReporte = "Valor";
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            camposReporte1.Id = "LIFS08";
            camposReporte1.CodigoCampo = "[Campo8]";
            camposReporte1.TipoCampo = "Fechas";
            // The leading space is part of the stored name and label and is kept as is.
            camposReporte1.NombreCampo = " t.FechaDocumento";
            camposReporte1.Etiqueta = " t.FechaDocumento";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);



        }
        /// <summary>
        /// Registers the inventory value report. The inner join keeps only active articles that
        /// also have a row in ArticulosInventario. Each row's value is general stock times average
        /// cost, so 10 units at an average cost of 4.5 shows 45.
        /// </summary>
        private void crearReporteArticulos_InventarioInversion()
        {
            var db = new clsAD<efReportes>(cadenaConexion, sesion, false);
            var adReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // The inventory value column is general stock times average cost and has no alias in
            // the select.
            var r1 = new efReportes()
            { Id = "ReporteInventariosInversion", Nombre = "Reporte de inventarios", Categoria = "Reportes", FormatoImpresion = "", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), InstruccionSql = @"SELECT [CAMPOAGRUPAR] A.Id, Codigo, Descripcion,Grupo,Clasificacion, InventarioGeneral, InventarioMinimo, InventarioOptimo, InventarioGeneral*CostoPromedio FROM Tabla.Articulos A  INNER JOIN Tabla.ArticulosInventario I ON A.Id = I.Id WHERE A.Estatus = 1  [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]" };
            db.agregarSiNoExiste(r1);

            // The condition fields filter by description, department (Clasificacion), group and
            // Id.
            var camposReporte1 = new efReportesCampos()
            { Id = "REIN01", IdReporte = "ReporteInventariosInversion", CodigoCampo = "[Campo1]", TipoCampo = "Texto", NombreCampo = "Descripcion", Etiqueta = "Descripcion", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), SeccionReporte = "Condicion" };
            adReportesCampos.agregarSiNoExiste(camposReporte1);


            camposReporte1.Id = "REIN02";
            camposReporte1.CodigoCampo = "[Campo2]";
            camposReporte1.TipoCampo = "Texto";
            camposReporte1.NombreCampo = "Clasificacion";
            camposReporte1.Etiqueta = "DEPTO";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            camposReporte1.Id = "REIN03";
            camposReporte1.CodigoCampo = "[Campo3]";
            camposReporte1.TipoCampo = "Texto";
            camposReporte1.NombreCampo = "Grupo";
            camposReporte1.Etiqueta = "Grupo";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);


            camposReporte1.Id = "REIN04";
            camposReporte1.CodigoCampo = "[Campo4]";
            camposReporte1.TipoCampo = "Texto";
            // The field is qualified as A.Id because both joined tables have an Id column, so a
            // bare Id would be ambiguous. The label stays Id.
            camposReporte1.NombreCampo = "A.Id";
            camposReporte1.Etiqueta = "Id";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);
        }

        /// <summary>
        /// Registers the price list. The inner join to ArticulosInventario means an active article
        /// without an inventory row does not appear.
        /// </summary>
        private void crearReporteArticulos_ListaPrecios()
        {
            var db = new clsAD<efReportes>(cadenaConexion, sesion, false);
            var adReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // Lists the six price levels Precio0 to Precio5 for active articles.
            var r1 = new efReportes()
            { Id = "ReporteListaPrecios", Nombre = "Reporte de precios", Categoria = "Reportes", FormatoImpresion = "", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), InstruccionSql = @"SELECT [CAMPOAGRUPAR] A.Id, Codigo, Descripcion, Precio0, Precio1, Precio2, Precio3, Precio4, Precio5 FROM Tabla.Articulos A  INNER JOIN Tabla.ArticulosInventario I ON A.Id = I.Id WHERE A.Estatus = 1  [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]" };
            db.agregarSiNoExiste(r1);

            var camposReporte1 = new efReportesCampos()
            { Id = "RELP01", IdReporte = "ReporteListaPrecios", CodigoCampo = "[Campo1]", TipoCampo = "Texto", NombreCampo = "Descripcion", Etiqueta = "Descripcion", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), SeccionReporte = "Condicion" };
            // Offers the same four condition fields as the inventory value report, over the same
            // joined tables, so the column names resolve the same way.
            adReportesCampos.agregarSiNoExiste(camposReporte1);


            camposReporte1.Id = "RELP02";
            camposReporte1.CodigoCampo = "[Campo2]";
            camposReporte1.TipoCampo = "Texto";
            camposReporte1.NombreCampo = "Clasificacion";
            camposReporte1.Etiqueta = "DEPTO";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            camposReporte1.Id = "RELP03";
            camposReporte1.CodigoCampo = "[Campo3]";
            camposReporte1.TipoCampo = "Texto";
            camposReporte1.NombreCampo = "Grupo";
            camposReporte1.Etiqueta = "Grupo";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);


            camposReporte1.Id = "RELP04";
            camposReporte1.CodigoCampo = "[Campo4]";
            camposReporte1.TipoCampo = "Texto";
            // Qualified with the A alias for the same reason as REIN04: both joined tables carry
            // an Id column.
            camposReporte1.NombreCampo = "A.Id";
            camposReporte1.Etiqueta = "Id";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);
        }

        /// <summary>
        /// Registers the inventory movements report. The inner joins keep only movements that match
        /// a row in desglosedocumentoventa and an article, so a movement with no matching sale
        /// detail row is left out.
        /// </summary>
        private void crearReporteArticulos_MovArticulos()
        {
            var db = new clsAD<efReportes>(cadenaConexion, sesion, false);
            var adReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // Each movement joins its sale detail row on both the detail Id and the document
            // table, so detail Ids are matched within the same document table.
            var r1 = new efReportes()
            { Id = "ReporteArticulosMovimiento", Nombre = "Reporte de movimientos de Inventario", Categoria = "Reportes", FormatoImpresion = "", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), InstruccionSql = "SELECT [CAMPOAGRUPAR] art.FechaMovimiento,art.TablaDocumento,ROUND(art.InventarioInicial,0) InventarioInicial,ROUND(art.Actualizados,0) Actualizados,ROUND(art.InventarioFinal,2) InventarioFinal FROM Tabla.articulosmovimientos art INNER JOIN Tabla.desglosedocumentoventa des ON des.id = art.idDesglose AND art.TablaDocumento = des.TablaDocumento INNER JOIN Tabla.articulos a ON a.id=des.IdArticulo [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]" };
            // The SQL has no WHERE clause, so the [AND] [CONDICIONESUSUARIO] tokens follow the ON
            // clause of the last inner join, where a condition filters rows as it would in a
            // WHERE. InventarioInicial and Actualizados are rounded to whole units while
            // InventarioFinal keeps two decimals, so 10.4 shows as 10 and 2.6 as 3.
            db.agregarSiNoExiste(r1);

            // These condition fields use the des and a aliases from the report SQL and must follow
            // them if the joins change.
            var camposReporte1 = new efReportesCampos()
            { Id = "RMI0001", IdReporte = "ReporteArticulosMovimiento", CodigoCampo = "[Campo1]", TipoCampo = "Texto", NombreCampo = "des.CodigoArticulo", Etiqueta = "Codigo Articulo", FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria), FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria), SeccionReporte = "Condicion" };
            adReportesCampos.agregarSiNoExiste(camposReporte1);


            camposReporte1.Id = "RMI0002";
            camposReporte1.CodigoCampo = "[Campo2]";
            camposReporte1.TipoCampo = "Texto";
            camposReporte1.NombreCampo = "des.Descripcion";
            camposReporte1.Etiqueta = "Descripcion Articulo";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);

            camposReporte1.Id = "RMI0003";
            camposReporte1.CodigoCampo = "[Campo3]";
            camposReporte1.TipoCampo = "Texto";
            // Grupo and Tipo come from the articles alias a, while code and description come from
            // the sale detail rows under des.
            camposReporte1.NombreCampo = "a.Grupo";
            camposReporte1.Etiqueta = "Grupo Articulo";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);


            camposReporte1.Id = "RMI0004";
            camposReporte1.CodigoCampo = "[Campo4]";
            camposReporte1.TipoCampo = "Texto";
            camposReporte1.NombreCampo = "a.Tipo";
            camposReporte1.Etiqueta = "Tipo Articulo";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);


            camposReporte1.Id = "RMI0005";
            camposReporte1.CodigoCampo = "[Campo5]";
            // "Fechas" marks a date field, here the movement date.
            camposReporte1.TipoCampo = "Fechas";
            camposReporte1.NombreCampo = "art.FechaMovimiento";
            camposReporte1.Etiqueta = "Fecha Movimiento";
            camposReporte1.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(camposReporte1);

        }

    }
}
