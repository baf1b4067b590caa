/*
 * Seeds report definitions and a few default master records into the database. Each populated
 * report method builds one efReportes row, whose InstruccionSql is a SQL template with bracketed
 * tokens, and writes it with agregarSiNoExiste. It then writes the efReportesCampos filter rows,
 * which point back to the report through IdReporte. Each populated method opens its own clsAD
 * accessors from the class's shared cadenaConexion and sesion, and stamps rows with
 * clsHelpers.DateNow in the session time zone. insertarArticuloClienteProveedorDefault instead
 * writes fixed-Id item, client and supplier rows with agregar, and reuses one object per entity
 * type for paired records.
 */
using Selvenix.Codigo.EFDb.SATCatalogos;

namespace libSelvenix
{
    partial class clsADActualizaciones
    {
        /// <summary>
        /// Seeds the pending-prescription list. It returns active sale lines of active sale
        /// documents whose InformacionReceta is 'Pendiente', newest first, with Cantidad rounded to
        /// two decimals. Both joins are inner, so a line whose IdArticulo has no Articulos row, or
        /// whose IdDocumento has no DocumentoVenta row, is not listed. Unlike several lists here it
        /// has no [CAMPOAGRUPAR], [ORDEN] or [PAGINACION] token, so its ORDER BY is fixed in the
        /// SQL and it has no paging slot.
        /// </summary>
        private void crearReporteRecetasFaltantes()
        {
            // agregarSiNoExiste keys on the record, so the report and field Ids must stay stable
            // between runs. Changing an Id adds a new row instead of matching the old one.
            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // The stored SQL holds bracketed tokens, [AND] and [CONDICIONESUSUARIO], which must be
            // replaced before it can run. The tokens sit after the fixed WHERE terms and before
            // ORDER BY, so user conditions narrow the fixed filter.
            var r = new efReportes
            {
                Id = "ListadoRecetasPendientes",
                Nombre = "Listado de recetas pendientes",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT d.Id,d.IdDocumento, d.FechaCreacion,d.IdArticulo,a.CodigoBarras, d.Descripcion,ROUND(d.Cantidad,2) Cantidad FROM Tabla.DesgloseVenta d \r\n" +
                "INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo \r\n" +
                "INNER JOIN Tabla.DocumentoVenta v on v.Id = d.IdDocumento\r\n" +
                "WHERE  d.Estatus= 1 AND v.Estatus = 1 AND d.InformacionReceta = 'Pendiente'  " +
                "[AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
            };

            // The report row is written before its fields, and each field below repeats this Id in
            // IdReporte. Renaming the report means changing every one of those IdReporte values as
            // well.
            cls.agregarSiNoExiste(r);


            // A second accessor, typed for field rows, built from the same connection string,
            // session and third argument as the report accessor.
            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // NombreCampo has to match a column as the report's SQL names it, alias included. Here
            // d. is the DesgloseVenta alias. CodigoCampo is the token for this field, numbered
            // [Campo1], [Campo2] and so on within one report.
            var c = new efReportesCampos
            {
                Id = "LRPE0001",
                IdReporte = "ListadoRecetasPendientes",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "d.IdDocumento",
                Etiqueta = "Id",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            // Campo1 filters on the sale document id through the d alias, not the v alias of
            // DocumentoVenta. The join condition v.Id = d.IdDocumento makes both the same value,
            // so either would match the same rows.
            clsc.agregarSiNoExiste(c);


            // A fresh object is built here instead of editing c. Every property of the second
            // field, timestamps included, is therefore set explicitly and nothing carries over
            // from the first field.
            c = new efReportesCampos
            {
                Id = "LRPE0002",
                IdReporte = "ListadoRecetasPendientes",
                CodigoCampo = "[Campo2]",
                TipoCampo = "Texto",
                NombreCampo = "d.Descripcion",
                Etiqueta = "Descripcion",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            // Campo2 filters on the line's own Descripcion, which is also a column the SELECT
            // returns.
            clsc.agregarSiNoExiste(c);
        }

        /// <summary>
        /// Seeds the doctors list. Unlike the prescription lists, this one uses the [CAMPOAGRUPAR],
        /// [ORDEN] and [PAGINACION] tokens, so grouping, order and paging come from outside the
        /// stored SQL.
        /// </summary>
        private void crearReporteListadoMedicos()
        {
            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // [CAMPOAGRUPAR] sits right after SELECT and before the first column, so whatever
            // replaces it becomes part of the select list. With no fixed ORDER BY, row order comes
            // only from what fills [ORDEN].
            var r = new efReportes
            {
                Id = "ListadoMedicos",
                Nombre = "Listado de médicoss",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,Codigo DGP,NombreEmpresa,Celular,Correo FROM Tabla.medicos WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };

            // Codigo is returned under the alias DGP, the same alias the prescribed-medicines list
            // gives m.Codigo, so both lists name the doctor code alike.
            cls.agregarSiNoExiste(r);

            // If the report write throws, control never reaches this line and no field of this
            // report is seeded.
            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // The query uses no table alias, so the field names the bare column NombreEmpresa. The
            // fixed Estatus=1 term still narrows every match of this filter.
            var c = new efReportesCampos
            {
                Id = "LIME0001",
                IdReporte = "ListadoMedicos",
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

            clsc.agregarSiNoExiste(c);
        }

        /// <summary>
        /// Seeds the list of sale lines tied to a doctor. The inner join to Medicos already drops
        /// lines whose IdMedico has no doctor row.
        /// </summary>
        private void crearReporteMedicamentosRecetados()
        {

            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Each row is one sale line. Its doctor comes from Medicos through d.IdMedico and is
            // returned as Medico, with the doctor code as DGP. Cantidad is rounded to two
            // decimals.
            var r = new efReportes
            {
                Id = "ListadoMedicamentosRecetados",
                Nombre = "Listado de medicamentos con receta",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                "SELECT d.Id,d.IdDocumento, d.FechaCreacion,d.IdArticulo,a.CodigoBarras, d.Descripcion,m.NombreEmpresa Medico,m.Codigo DGP,ROUND(d.Cantidad,2) Cantidad " +
                "FROM Tabla.DesgloseVenta d " +
                "INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo " +
                "INNER JOIN Tabla.DocumentoVenta v on v.Id = d.IdDocumento " +
                "INNER JOIN Tabla.Medicos m ON m.Id = d.IdMedico " +
                "WHERE  d.Estatus = 1 AND v.Estatus = 1 AND d.IdMedico NOT LIKE ''" +
                "[AND][CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
            };

            // NOT LIKE '' has no wildcard, so it acts as a not-equal test against the empty string
            // and drops lines whose IdMedico is ''. A NULL IdMedico fails both this test and the
            // inner join.
            cls.agregarSiNoExiste(r);

            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // The filter names the source column m.NombreEmpresa. Medico is only its output name
            // in the SELECT list.
            var c = new efReportesCampos
            {
                Id = "LMRE0001",
                IdReporte = "ListadoMedicamentosRecetados",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "m.NombreEmpresa",
                Etiqueta = "Medico",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            clsc.agregarSiNoExiste(c);
        }

        /// <summary>
        /// Seeds sales that redeemed points. Only detail lines with Puntos above zero are kept, and
        /// both document and line must have Estatus 1.
        /// </summary>
        private void crearReporteVentasPremios()
        {
            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Rows are one per redeemed line, joined through ds.IdDocumento = d.Id. Cantidad and
            // Puntos are rounded to whole numbers and Total to two decimals. Only documents with
            // IdEmpresa 000001 are read. There is no [ORDEN] token, so the fixed ORDER BY decides
            // the order and [PAGINACION] follows it.
            var r = new efReportes
            {
                Id = "ListadoVentasPremios",
                Nombre = "Listado de ventas con premios",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                "SELECT [CAMPOAGRUPAR] d.Id,d.FechaCreacion,ds.Descripcion,ROUND(ds.Cantidad,0) Cantidad,ROUND(ds.Puntos,0) Puntos,ROUND(ds.Total,2) Total  " +
                "FROM Tabla.DocumentoSalida d " +
                "INNER JOIN Tabla.DesgloseSalida ds ON ds.IdDocumento = d.Id " +
                "WHERE d.Estatus = 1 AND d.IdEmpresa = '000001' AND ds.Puntos > 0.0 AND ds.Estatus = 1" +
                "[AND][CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC" +
                "[PAGINACION]"
            };
            // For example, a line with Puntos 0.0 is dropped by ds.Puntos > 0.0. A line with
            // Puntos 12.4 is kept and shown as 12 after ROUND(ds.Puntos,0).
            cls.agregarSiNoExiste(r);


            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // Campo1 filters on the line description through the ds alias of DesgloseSalida, so it
            // matches the same column the SELECT returns as Descripcion.
            var c = new efReportesCampos
            {
                Id = "LVPR0001",
                IdReporte = "ListadoVentasPremios",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "ds.Descripcion",
                Etiqueta = "Medico",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            clsc.agregarSiNoExiste(c);
        }

        /// <summary>
        /// Seeds sales not yet invoiced, meaning IdFactura is the empty string. A NULL IdFactura
        /// does not match = '' and is left out.
        /// </summary>
        private void crearReporteListadoVentasFacturar()
        {
            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Rows come straight from documentoventa with no join, so bare column names such as
            // Id, NombreEmpresa and FechaDocumento are enough for the fields below. Total is
            // rounded to two decimals.
            var r = new efReportes
            {
                Id = "ListadoVentasFacturar",
                Nombre = "Listado de ventas por facturar",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,FechaDocumento,NombreEmpresa,NombreValidacion,ROUND(Total,2) Total FROM Tabla.documentoventa WHERE Estatus = 1 AND IdFactura = '' [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };

            cls.agregarSiNoExiste(r);


            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // Three filter fields are seeded from this one object: Id as text, NombreEmpresa as
            // text and FechaDocumento as a date range.
            var c = new efReportesCampos
            {
                Id = "LVFR0001",
                IdReporte = "ListadoVentasFacturar",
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
            // LVFR0001 is written before the object is changed, so that write carries Id LVFR0001,
            // [Campo1] and the column Id.
            clsc.agregarSiNoExiste(c);

            // The same field object is reused for the next field. Only the properties set below
            // change. IdReporte, the four timestamps and anything else set at creation keep the
            // values from the first field.
            c.Id = "LVFR0002";
            c.CodigoCampo = "[Campo2]";
            c.TipoCampo = "Texto";
            c.NombreCampo = "NombreEmpresa";
            c.Etiqueta = "NombreEmpresa";
            c.SeccionReporte = "Condicion";

            // Second write, now carrying Id LVFR0002 and [Campo2]. In this method the CodigoCampo
            // numbers run 1, 2 and 3 in the order the fields are written.
            clsc.agregarSiNoExiste(c);

            c.Id = "LVFR0003";
            c.CodigoCampo = "[Campo3]";
            // TipoCampo "Fechas" marks a date filter, unlike the "Texto" fields above.
            c.TipoCampo = "Fechas";
            c.NombreCampo = "FechaDocumento";
            c.Etiqueta = "FechaDocumento";
            c.SeccionReporte = "Condicion";
            // FechaDocumento is both filtered by this date field and returned by the SELECT of
            // this report.
            clsc.agregarSiNoExiste(c);
        }

        /// <summary>
        /// Seeds the sales invoice list from documentofacturaventa. Only rows with Estatus 1 are
        /// listed, even though Estatus is also selected.
        /// </summary>
        private void crearReporteListadoFacturasVentas()
        {
            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // The date returned is FechaModificacion, and Total is rounded to two decimals. The
            // fixed Estatus = 1 term applies before any user condition.
            var r = new efReportes
            {
                Id = "ListadoFacturasVentas",
                Nombre = "Listado de facturas",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR]  Id,FechaModificacion,NombreEmpresa,NombreValidacion,ROUND(Total,2) Total, Estatus  FROM Tabla.documentofacturaventa WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };

            cls.agregarSiNoExiste(r);


            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // Field Ids here use the LFV prefix with four digits, apart from the LVFR Ids of the
            // sales-to-invoice list, so the two reports' fields do not share Ids.
            var c = new efReportesCampos
            {
                Id = "LFV0001",
                IdReporte = "ListadoFacturasVentas",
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
            clsc.agregarSiNoExiste(c);

            // Only the six properties set in this block change. IdReporte stays
            // ListadoFacturasVentas from the initializer, and the timestamps stay as first read.
            c.Id = "LFV0002";
            c.CodigoCampo = "[Campo2]";
            c.TipoCampo = "Texto";
            c.NombreCampo = "NombreEmpresa";
            c.Etiqueta = "NombreEmpresa";
            c.SeccionReporte = "Condicion";

            clsc.agregarSiNoExiste(c);

            c.Id = "LFV0003";
            c.CodigoCampo = "[Campo3]";
            c.TipoCampo = "Fechas";
            c.NombreCampo = "FechaDocumento";
            c.Etiqueta = "FechaDocumento";
            c.SeccionReporte = "Condicion";
            clsc.agregarSiNoExiste(c);
        }

        /// <summary>
        /// Seeds the returns list. Its filter fields follow the same Id, NombreEmpresa and date
        /// pattern as the invoice lists.
        /// </summary>
        private void crearReporteListadoDevoluciones()
        {
            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Returns come from documentodevolucion alone. The date returned is FechaModificacion,
            // Total is rounded to two decimals, and grouping, order and paging come through the
            // tokens.
            var r = new efReportes
            {
                Id = "ListadoDevoluciones",
                Nombre = "Listado de devoluciones",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,FechaModificacion,NombreEmpresa,NombreValidacion,ROUND(Total,2) Total FROM Tabla.documentodevolucion WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };

            cls.agregarSiNoExiste(r);


            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // LD-prefixed Ids keep these fields apart from the invoice lists' fields, which use
            // the same Id, NombreEmpresa and date layout.
            var c = new efReportesCampos
            {
                Id = "LD0001",
                IdReporte = "ListadoDevoluciones",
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
            clsc.agregarSiNoExiste(c);

            // As in the invoice lists, the object is edited in place. IdReporte stays
            // ListadoDevoluciones for both later fields.
            c.Id = "LD0002";
            c.CodigoCampo = "[Campo2]";
            c.TipoCampo = "Texto";
            c.NombreCampo = "NombreEmpresa";
            c.Etiqueta = "NombreEmpresa";
            c.SeccionReporte = "Condicion";

            clsc.agregarSiNoExiste(c);

            c.Id = "LD0003";
            c.CodigoCampo = "[Campo3]";
            c.TipoCampo = "Fechas";
            c.NombreCampo = "FechaDocumento";
            c.Etiqueta = "FechaDocumento";
            c.SeccionReporte = "Condicion";
            clsc.agregarSiNoExiste(c);
        }

        /// <summary>
        /// Seeds the cash-closing list. Every closing whose Estatus is not 0 is included, not only
        /// those with Estatus 1.
        /// </summary>
        private void crearReporteListadoCortesCaja()
        {
            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Estatus NOT LIKE 0 compares Estatus in text form against 0, so for example Estatus 1
            // or 2 passes and 0 does not. ConteoEfectivo and ConteoMontoTotal are rounded to two
            // decimals. Folio, FechaApertura, FechaCierre and UsuarioCierre are returned as
            // stored.
            var r = new efReportes
            {
                Id = "ListadoCortesCaja",
                Nombre = "Listado de cortes de caja",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,Folio,FechaApertura,FechaCierre,UsuarioCierre,ROUND(ConteoEfectivo,2) ConteoEfectivo,ROUND(ConteoMontoTotal,2) ConteoMontoTotal FROM Tabla.cortecaja WHERE Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };

            cls.agregarSiNoExiste(r);


            // The three fields use the LCC prefix and filter on Id, UsuarioCierre and FechaCierre,
            // all columns of cortecaja.
            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // Campo1 filters closings by their own cortecaja Id, the first column the list
            // returns.
            var c = new efReportesCampos
            {
                Id = "LCC0001",
                IdReporte = "ListadoCortesCaja",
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
            clsc.agregarSiNoExiste(c);

            // UsuarioCierre is also a selected column, so this text filter works on a value the
            // list shows.
            c.Id = "LCC0002";
            c.CodigoCampo = "[Campo2]";
            c.TipoCampo = "Texto";
            c.NombreCampo = "UsuarioCierre";
            c.Etiqueta = "UsuarioCierre";
            c.SeccionReporte = "Condicion";

            clsc.agregarSiNoExiste(c);

            // This date filter uses FechaCierre, which the query selects, so the filter column
            // matches a selected column.
            c.Id = "LCC0003";
            c.CodigoCampo = "[Campo3]";
            c.TipoCampo = "Fechas";
            c.NombreCampo = "FechaCierre";
            c.Etiqueta = "FechaCierre";
            c.SeccionReporte = "Condicion";
            clsc.agregarSiNoExiste(c);

        }

        /// <summary>
        /// Seeds a print report for cash closings. Its category is "Impresiones", so the category
        /// filter in the report-run list does not pick it up.
        /// </summary>
        private void crearReporteImpresionCortesCaja()
        {
            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // [NOMBREDOCUMENTO] appears three times and all three are filled from one document
            // name, so all three table names share one suffix. For example, venta yields
            // documentoventa and desgloseventa, tables other reports here read. Rows are one per
            // document line with ds.Estatus not 0. Unidades sums Cantidad over all of that
            // document's lines, whatever their Estatus, and repeats on each line row.
            var r = new efReportes
            {
                Id = "ImpresionCortesCaja",
                Nombre = "Impresion de Cortes de Caja",
                Categoria = "Impresiones",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT d.Total TotalDocumento, *, (SELECT  SUM(Cantidad) FROM Tabla.desglose[NOMBREDOCUMENTO] WHERE idDocumento = d.id) Unidades FROM Tabla.documento[NOMBREDOCUMENTO] d INNER JOIN Tabla.desglose[NOMBREDOCUMENTO] ds ON d.Id = ds.IdDocumento WHERE ds.Estatus NOT LIKE 0 [AND][CONDICIONESUSUARIO]"
            };

            cls.agregarSiNoExiste(r);


            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            var c = new efReportesCampos
            {
                Id = "ICC001",
                IdReporte = "ImpresionCortesCaja",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                // The register id is matched on the documents: a bare Id is ambiguous in the join.
                NombreCampo = "d.IdCorteCaja",
                Etiqueta = "IdCorteCaja",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            // ICC001 is written from c. The next field is built inline instead of reusing c, so
            // none of ICC001's values carry into it.
            clsc.agregarSiNoExiste(c);
            // The document name that fills [NOMBREDOCUMENTO] comes in as the report's value.
            clsc.agregarSiNoExiste(new efReportesCampos
            {
                Id = "ICC002",
                IdReporte = "ImpresionCortesCaja",
                CodigoCampo = "[NOMBREDOCUMENTO]",
                TipoCampo = "Objeto",
                NombreCampo = "[NOMBREDOCUMENTO]",
                Etiqueta = "Nombre documento",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Valor"
            });
        }

        /// <summary>
        /// Seeds the sales totals of one register that clsDocumentos.calcularImportesCaja reads by
        /// this id when the register closes, filtered on IdCorteCaja. Sale lines with Iva are the
        /// taxed ones and the rest are rate 0; returns, IEPS and invoices are not tied to the
        /// register here, so they come back as 0 and empty folios.
        /// </summary>
        private void crearReporteListadoXmlAdicionalesCorteCaja()
        {
            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // The derived table des sums each document's lines whose Estatus is not 0 into
            // Gravadas, the SubTotal of lines with Iva above 0, and Tasa0, the SubTotal of the
            // rest. For example, lines of SubTotal 100 with Iva 16 and SubTotal 50 with Iva 0 give
            // Gravadas 100 and Tasa0 50. VentaTotal and VentasNetas are both SUM(Total) of the
            // documents.
            var r = new efReportes
            {
                Id = "ListadoXmlAdicionalesCorteCaja",
                Nombre = "Totales de ventas de un corte de caja",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT IFNULL(SUM(des.Gravadas), 0) VentasGravadas, 0 VentasIeps6, 0 VentasIeps8, 0 VentasIeps6IVA0, 0 VentasIeps8IVA0, " +
                "IFNULL(SUM(Iva), 0) VentasIVA, IFNULL(SUM(des.Tasa0), 0) VentasTasa0, 0 VentasExentas, IFNULL(SUM(Total), 0) VentaTotal, IFNULL(SUM(Total), 0) VentasNetas, " +
                "0 DevolucionesGravadas, 0 DevolucionesIeps6, 0 DevolucionesIeps8, 0 DevolucionesIVA, 0 DevolucionesTasa0, 0 DevolucionesExentas, 0 DevolucionTotal, 0 PagoCliente, " +
                "IFNULL(MIN(Id), '') VentaInicio, IFNULL(MAX(Id), '') VentaFin, '' FacturaInicio, '' FacturaFin, '' DevolucionInicio, '' DevolucionFin " +
                "FROM Tabla.documentoventa LEFT JOIN (SELECT IdDocumento, SUM(IIF(Iva > 0, SubTotal, 0)) Gravadas, SUM(IIF(Iva > 0, 0, SubTotal)) Tasa0 " +
                "FROM Tabla.desgloseventa WHERE Estatus NOT LIKE 0 GROUP BY IdDocumento) des ON des.IdDocumento = Tabla.documentoventa.Id WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO]"
            };

            // The aggregates have no GROUP BY, so the query returns one row even when no sale
            // matches. IFNULL then turns the NULL sums into 0 and the NULL MIN and MAX into ''.
            // The LEFT JOIN keeps a document that has no active lines, and its des columns are
            // NULL.
            cls.agregarSiNoExiste(r);


            // des exposes only IdDocumento, Gravadas and Tasa0, so the bare Iva, Total, Id and
            // Estatus in the outer query resolve to documentoventa.
            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // VentaInicio and VentaFin are MIN and MAX of Id over the matched documents. For
            // example, documents 000010 and 000011 give VentaInicio 000010 and VentaFin 000011.
            var c = new efReportesCampos
            {
                Id = "LXCC001",
                IdReporte = "ListadoXmlAdicionalesCorteCaja",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "IdCorteCaja",
                Etiqueta = "IdCorteCaja",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            // IdCorteCaja is not one of the des columns, so this filter applies to documentoventa
            // rows and limits every sum to one register's sales.
            clsc.agregarSiNoExiste(c);
        }

        /// <summary>
        /// Seeds the product list of a group. It filters ArticulosCompuestos on
        /// IdGrupoModificadorProducto through the only seeded field.
        /// </summary>
        private void crearReporteProductosdelGrupo()
        {
            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // The WHERE clause holds only [CONDICIONESUSUARIO], with no fixed term and no [AND]
            // token. The user condition is therefore the whole filter and must be supplied for the
            // SQL to be complete. Unlike the listings, Categoria is Reporte.
            var r = new efReportes
            {
                Id = "ProductosdelGrupo",
                Nombre = "Productos del Grupo",
                Categoria = "Reporte",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT ap.Id,a.Descripcion,ap.PrecioModificador FROM Tabla.ArticulosCompuestos ap INNER JOIN Tabla.articulos a ON a.id = ap.IdArticulo WHERE [CONDICIONESUSUARIO] "
            };

            cls.agregarSiNoExiste(r);


            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // The field names the ap alias of ArticulosCompuestos. The Id each row returns is
            // ap.Id, not the article's own Id, while Descripcion comes from the joined article.
            var c = new efReportesCampos
            {
                Id = "PROG01",
                IdReporte = "ProductosdelGrupo",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "ap.IdGrupoModificadorProducto",
                Etiqueta = "idGrupo",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            clsc.agregarSiNoExiste(c);
        }

        private void crearReporteEstampillasEntregadas()
        {

        }

        private void crearReporteListadoComprasPorProducto()
        {

        }

        private void crearReporteListadoVentasPorDepartamento()
        {

        }

        private void crearReporteListadoVentasPorArticulo()
        {

        }

        private void crearReporteListadoTotalTickets()
        {

        }

        private void crearReporteListadoSAT()
        {

        }

        private void crearReporteListadoEntradasSalidas()
        {

        }

        private void crearReporteListadoTraspasos()
        {

        }

        private void crearReporteListadoComplementosPago()
        {

        }

        private void crearReporteReporteComparaCotizaciones()
        {

        }

        private void crearReporteCobros()
        {

        }

        private void crearReporteArticulos()
        {

        }

        private void crearReporteFacturasVentas()
        {

        }

        private void crearReportePremios()
        {

        }

        private void crearReporteProveedores()
        {

        }

        /// <summary>
        /// Seeds the fixed-Id default item, two clients and one supplier, each with its companion
        /// inventory or finance row. These use agregar, not agregarSiNoExiste like the report
        /// seeders. Running this again depends on what agregar does with an Id that already exists.
        /// </summary>
        private void insertarArticuloClienteProveedorDefault()
        {
            clsAD<efArticulos> cls = new clsAD<efArticulos>(cadenaConexion, sesion, false);
            // Item 000000, VARIOS, sets only Id, Codigo, Descripcion and the timestamps, so every
            // other property keeps its default. Each timestamp gets its own DateNow call, so the
            // four values need not be identical.
            var ad = new efArticulos
            {
                Id = "000000",
                Codigo = "000000",
                Descripcion = "VARIOS",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria)
            };
            // The inventory row below uses the same Id 000000 as this item. Keep the two Ids equal
            // if either one changes.
            cls.agregar(ad);

            clsAD<efArticulosInventario> cls2 = new clsAD<efArticulosInventario>(cadenaConexion, sesion, false);
            // The inventory row sets only its Id and timestamps, so it starts from the entity's
            // default values.
            var ad2 = new efArticulosInventario
            {
                Id = "000000",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria)
            };
            cls2.agregar(ad2);

            // Client rows are written through their own accessor. The two clients below and the
            // two finance rows further down pair up by Id.
            clsAD<efClientes> cls3 = new clsAD<efClientes>(cadenaConexion, sesion, false);
            // The general-public client gets fixed tax data. Payment, method, regime and CFDI use
            // are stored as the enum descriptions returned by descripcionListadoEnum, not as the
            // enum values.
            var ad3 = new efClientes
            {
                Id = "000000",
                Codigo = "000000",
                NombreEmpresa = "PUBLICO EN GENERAL",
                Rfc = "XAXX010101000",
                RazonSocial = "PUBLICO EN GENERAL",
                FormaPago = clsHelpers.descripcionListadoEnum(c_FormaPago.Efectivo),
                MetodoPago = clsHelpers.descripcionListadoEnum(c_MetodoPago.PUE),
                CodigoPostal = "47600",
                RegimenFiscal = clsHelpers.descripcionListadoEnum(c_RegimenFiscal._616),
                UsoCfdi = clsHelpers.descripcionListadoEnum(c_UsoCFDI.S01),
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria)
            };
            cls3.agregar(ad3);

            // The same client object is reused for a second record. Rfc, RazonSocial, CodigoPostal
            // and the payment and tax fields all keep the values set above. Only Id, Codigo,
            // NombreEmpresa and PrecioPreferente differ.
            ad3.Id = "000001";
            ad3.Codigo = "000001";
            ad3.NombreEmpresa = "CANJE DE PREMIOS";
            // PrecioPreferente is set only on this second client. The first client never receives
            // the value 2, because it was added before this assignment.
            ad3.PrecioPreferente = 2;
            // The second agregar sends the same object, now with Id 000001, so this record copies
            // the first apart from the four fields changed above.
            cls3.agregar(ad3);



            // Finance rows are a separate entity type whose Id repeats the client Id, and they
            // carry only Id and timestamps here.
            clsAD<efClientesFinanzas> cls4 = new clsAD<efClientesFinanzas>(cadenaConexion, sesion, false);
            var ad4 = new efClientesFinanzas
            {
                Id = "000000",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria)
            };
            // The first finance row, 000000, pairs with the general-public client added above.
            cls4.agregar(ad4);


            // The finance object is reused so each default client gets a finance row with the same
            // Id. 000000 and 000001 match the two clients added above.
            ad4.Id = "000001";
            cls4.agregar(ad4);

            clsAD<efProveedores> cls5 = new clsAD<efProveedores>(cadenaConexion, sesion, false);
            // Supplier 000000, PROVEEDOR GENERAL, sets only Id, Codigo, NombreEmpresa and the
            // timestamps.
            var ad5 = new efProveedores
            {
                Id = "000000",
                Codigo = "000000",
                NombreEmpresa = "PROVEEDOR GENERAL",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria)
            };
            cls5.agregar(ad5);

            clsAD<efProveedoresFinanzas> cls6 = new clsAD<efProveedoresFinanzas>(cadenaConexion, sesion, false);
            // Supplier finance rows follow the client pattern: a separate entity whose Id matches
            // the supplier's.
            var ad6 = new efProveedoresFinanzas
            {
                Id = "000000",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria)
            };
            cls6.agregar(ad6);

            // The same pattern applies here. The supplier finance row is added under both 000000
            // and 000001, even though only supplier 000000 is created above.
            ad6.Id = "000001";
            cls6.agregar(ad6);
        }

        private void crearReporteInventarios()
        {

        }

        private void crearReporteSalidas()
        {

        }

        private void crearReporteCortesCaja()
        {

        }

        /// <summary>
        /// Seeds the list of runnable reports. It shows only reports whose Categoria contains
        /// "Reporte". The listings seeded here use "Listados" and "Impresiones", so only
        /// ProductosdelGrupo qualifies.
        /// </summary>
        private void crearReporteListadoEjecutarReportes()
        {

            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // The list reads the reportes table itself, so a report seeded in this file can appear
            // as a row when its Estatus is 1 and its Categoria matches the LIKE pattern.
            var r = new efReportes
            {
                Id = "ListadoEjecutarReportes",
                Nombre = "Listado de Reportes",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,Nombre,Categoria FROM Tabla.reportes WHERE Estatus=1 AND Categoria LIKE '%Reporte%' [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };

            cls.agregarSiNoExiste(r);


            // The two fields below reuse one object. The second write changes Id, CodigoCampo,
            // NombreCampo and Etiqueta and keeps the first field's timestamps.
            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            var c = new efReportesCampos
            {
                Id = "RLRE01",
                IdReporte = "ListadoEjecutarReportes",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Nombre",
                Etiqueta = "Nombre",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            // Campo1 filters on the report name. Campo2 below filters on its category, and both
            // are columns the list returns.
            clsc.agregarSiNoExiste(c);

            c.Id = "RLRE02";
            // IdReporte is set again to the value it already holds, so this assignment leaves the
            // field unchanged.
            c.IdReporte = "ListadoEjecutarReportes";
            c.CodigoCampo = "[Campo2]";
            c.TipoCampo = "Texto";
            c.NombreCampo = "Categoria";
            c.Etiqueta = "Categoria";
            c.SeccionReporte = "Condicion";

            clsc.agregarSiNoExiste(c);
        }

        /// <summary>
        /// Seeds the company search. The table name Empresas carries no "Tabla." prefix, unlike
        /// every other query seeded here.
        /// </summary>
        private void crearReporteListadoBuscarEmpresas()
        {

            clsAD<efReportes> cls = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Returns only Id and NombreComercial of companies with Estatus 1. Grouping, order and
            // paging come through the tokens.
            var r = new efReportes
            {
                Id = "ListadoBuscarEmpresas",
                Nombre = "ListadoBuscarEmpresas",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreComercial FROM Empresas WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };

            cls.agregarSiNoExiste(r);


            clsAD<efReportesCampos> clsc = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);

            // The field filters on NombreComercial, the company column the list returns, but its
            // Etiqueta is Nombre.
            var c = new efReportesCampos
            {
                Id = "LBEMP01",
                IdReporte = "ListadoBuscarEmpresas",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "NombreComercial",
                Etiqueta = "Nombre",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            clsc.agregarSiNoExiste(c);
        }

        private void crearReporteMovimientoArticulos()
        {

        }

        private void crearReporteMermasPorArticulo()
        {

        }

        private void crearReportePorcentajeDevolucion()
        {

        }

        private void crearReporteVentasPorPeriodo()
        {

        }

        private void crearReporteProdServGenerico()
        {

        }

        private void crearReporteArticulosSurtidosAcumulados()
        {

        }

        private void crearReporteTOPTicketsFactura()
        {

        }
    }
}
