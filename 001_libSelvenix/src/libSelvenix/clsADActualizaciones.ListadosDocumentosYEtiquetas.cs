/*
 * Seeds the report catalog with listing and label-printing reports. Each report is an efReportes
 * row whose InstruccionSql holds query text with bracketed tokens, and most reports also get
 * efReportesCampos rows that describe user filters or values for those tokens. Each method builds
 * a clsAD<efReportes> from the class's cadenaConexion and sesion and adds its report through
 * agregarSiNoExiste. Where the report has fields, it then builds a clsAD<efReportesCampos> and
 * adds each field the same way. A field points back to its report only through IdReporte, which
 * must equal the report's Id string. The methods share no state beyond cadenaConexion and sesion,
 * and none of them calls another.
 */
namespace libSelvenix
{
    internal partial class clsADActualizaciones
    {
        /// <summary>
        /// Each report is keyed by its Id. agregarSiNoExiste adds it only when no row with that key
        /// exists, so running this again leaves an existing report untouched. Edits to the SQL
        /// below do not reach databases that already hold the row.
        /// </summary>
        private void crearReporteListadoInventarios()
        {
            // The third constructor argument is passed as false for every data access object in
            // this file.
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // All four Fecha fields come from separate DateNow calls, so they may differ by the
            // time that passes between calls.
            efReportes reporte = new efReportes
            {
                Id = "ListadoInventarios",
                Nombre = "Listado de inventarios",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,FechaSincronizacion,NombreEmpresa,ROUND(Total,2) Total FROM Tabla.DocumentoInventario WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ad.agregarSiNoExiste(reporte);
        }
        /// <summary>
        /// Adds the inventory breakdown listing with no filter fields, so no efReportesCampos rows
        /// are stored for it. Apart from the source table and the status test, it has the same
        /// shape as crearReporteListadoInventarios.
        /// </summary>
        private void crearReporteListadoDesgloseInventarios()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // The status test is d.Estatus NOT LIKE 0, which keeps every row whose status is not
            // 0. A row with Estatus 2 is listed here, while the reports that test Estatus = 1
            // would drop it.
            efReportes reporte = new efReportes
            {
                Id = "ListadoDesgloseInventarios",
                Nombre = "Listado de desgloses de inventarios",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT [CAMPOAGRUPAR] Id,IdDocumento,IdArticulo,CodigoArticulo,Descripcion,Cantidad,ROUND(Total,2) Total FROM Tabla.DesgloseInventario d WHERE d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ad.agregarSiNoExiste(reporte);
        }
        /// <summary>
        /// Adds the user listing with no filter fields. Its query reads Usuarios with no Tabla.
        /// prefix, unlike the document and article reports in this file, and keeps only rows with
        /// Estatus 1.
        /// </summary>
        private void crearReporteListadoUsuarios()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte = new efReportes
            {
                Id = "ListadoUsuarios",
                Nombre = "Listado de usuarios",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT [CAMPOAGRUPAR] Id,IdEmpresa,Usuario FROM Usuarios d WHERE d.Estatus = 1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ad.agregarSiNoExiste(reporte);
        }
        /// <summary>
        /// Adds the branch listing and two text filters, on NombreComercial and NombreSucursal,
        /// both of which the query selects. As with Usuarios, its table name sucursales carries no
        /// Tabla. prefix.
        /// </summary>
        private void crearReporteListadoSucursales()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Every listing query puts [CAMPOAGRUPAR] right after SELECT, [AND]
            // [CONDICIONESUSUARIO] after the fixed WHERE test, and [ORDEN] [PAGINACION] at the
            // end. The text is stored with these tokens exactly as written, and nothing in this
            // method replaces them.
            efReportes reporte = new efReportes
            {
                Id = "ListadoSucursales",
                Nombre = "Listado de Sucursales",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT [CAMPOAGRUPAR] Id,NombreComercial,NombreSucursal,Telefono,Celular,Correo,Calle,NumeroExterior FROM sucursales WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ad.agregarSiNoExiste(reporte);

            // The filter fields are stored in their own table and tied to the report by IdReporte,
            // which must equal the report Id above.
            clsAD<efReportesCampos> adr = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // CodigoCampo numbers the user filters per report ([Campo1], [Campo2], ...).
            // NombreCampo is the column the filter applies to, and SeccionReporte "Condicion"
            // marks it as a filter condition.
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LSU01",
                IdReporte = "ListadoSucursales",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "NombreComercial",
                Etiqueta = "NombreComercial",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            adr.agregarSiNoExiste(campo);
            // The same object is reused for the second field. Only the properties assigned here
            // change, so the Fecha values from the initializer carry over to this record. A new Id
            // is required, otherwise agregarSiNoExiste finds the first field and adds nothing.
            campo.Id = "LSU02";
            // Of the assignments that follow, only Id, CodigoCampo, NombreCampo and Etiqueta
            // differ from LSU01. IdReporte, TipoCampo and SeccionReporte are set to the values the
            // object already holds.
            campo.IdReporte = "ListadoSucursales";
            campo.CodigoCampo = "[Campo2]";
            campo.TipoCampo = "Texto";
            campo.NombreCampo = "NombreSucursal";
            campo.Etiqueta = "NombreSucursal";
            campo.SeccionReporte = "Condicion";
            adr.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Adds the sales listing, which combines quotation and sale documents with UNION. Both
        /// branches keep only rows with Estatus 1, and the constant Documento column records each
        /// row's source table as 'DocumentoCotizacion' or 'DocumentoVenta'.
        /// </summary>
        private void crearReporteListadoVentas()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // [AND] [CONDICIONESUSUARIO] appears once in each UNION branch, so a condition written
            // there has to name columns that both tables have, such as NombreEmpresa and Id.
            // [ORDEN] [PAGINACION] appears only once, after the last branch. UNION drops rows that
            // are identical across branches, but a quotation and a sale with the same Id still
            // come out as two rows because their Documento values differ.
            efReportes reporte = new efReportes
            {
                Id = "ListadoVentas",
                Nombre = "Listado de Ventas",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT [CAMPOAGRUPAR] 'DocumentoCotizacion' Documento, Id,NombreValidacion,FechaModificacion,NombreEmpresa,ROUND(Total,2) Total FROM Tabla.documentocotizacion WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO] UNION SELECT [CAMPOAGRUPAR] 'DocumentoVenta' Documento,Id,NombreValidacion,FechaModificacion,NombreEmpresa,ROUND(Total,2) Total FROM Tabla.documentoventa WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ad.agregarSiNoExiste(reporte);

            // The fields get their own clsAD instance, typed to efReportesCampos and created only
            // after the report has been passed to agregarSiNoExiste.
            clsAD<efReportesCampos> adr = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LVE01",
                IdReporte = "ListadoVentas",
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
            adr.agregarSiNoExiste(campo);
            // This field filters on the Id column, which both UNION branches select.
            campo.Id = "LVE02";
            campo.IdReporte = "ListadoVentas";
            campo.CodigoCampo = "[Campo2]";
            campo.TipoCampo = "Texto";
            campo.NombreCampo = "Id";
            campo.Etiqueta = "Id";
            campo.SeccionReporte = "Condicion";
            adr.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Matches crearReporteListadoVentas except that both branches test Estatus = 0 instead of
        /// 1. Its fields use the LVEC prefix, so their Ids differ from LVE01 and LVE02.
        /// </summary>
        private void crearReporteListadoVentasCanceladas()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // A quotation saved with Estatus 0 appears in this listing and not in ListadoVentas. A
            // quotation with Estatus 1 appears only in ListadoVentas.
            efReportes reporte = new efReportes
            {
                Id = "ListadoVentasCanceladas",
                Nombre = "Listado de Ventas canceladas",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT [CAMPOAGRUPAR] 'DocumentoCotizacion' Documento, Id,NombreValidacion,FechaModificacion,NombreEmpresa,ROUND(Total,2) Total FROM Tabla.documentocotizacion WHERE Estatus = 0 [AND] [CONDICIONESUSUARIO] UNION SELECT [CAMPOAGRUPAR] 'DocumentoVenta' Documento,Id,NombreValidacion,FechaModificacion,NombreEmpresa,ROUND(Total,2) Total FROM Tabla.documentoventa WHERE Estatus = 0 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adr = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LVEC01",
                IdReporte = "ListadoVentasCanceladas",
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
            adr.agregarSiNoExiste(campo);
            // The reused object keeps the Fecha values from the LVEC01 initializer. Only the Id
            // and the listed properties change.
            campo.Id = "LVEC02";
            campo.IdReporte = "ListadoVentasCanceladas";
            campo.CodigoCampo = "[Campo2]";
            campo.TipoCampo = "Texto";
            campo.NombreCampo = "Id";
            campo.Etiqueta = "Id";
            campo.SeccionReporte = "Condicion";
            adr.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Adds the first article label report. Its query has no [CAMPOAGRUPAR], [ORDEN] or
        /// [PAGINACION] tokens. It has only [NUMEROIMPRESIONES] in the select list and the [AND]
        /// [CONDICIONESUSUARIO] pair after the status test.
        /// </summary>
        private void crearReporteImpresionEtiquetasArticulos()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // [NUMEROIMPRESIONES] stands where a column expression belongs, so every row repeats
            // that one value under the Copias alias. If the token became 3, each article row would
            // read Copias 3.
            efReportes reporte = new efReportes
            {
                Id = "ImpresionEtiquetasArticulos",
                Nombre = "Impresión de etiquetas de artículos",
                Categoria = "Etiquetas",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT Id,Codigo,CodigoBarras,Descripcion,[NUMEROIMPRESIONES] 'Copias',Precio1 FROM Tabla.Articulos  WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO]"
            };
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adr = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // SeccionReporte "Valor" marks this field as a value substituted into the SQL rather
            // than a filter. Its CodigoCampo equals the token in the query text, and its Sufijo
            // matches the 'Copias' alias.
            efReportesCampos campo = new efReportesCampos
            {
                Id = "IEA01",
                IdReporte = "ImpresionEtiquetasArticulos",
                CodigoCampo = "[NUMEROIMPRESIONES]",
                TipoCampo = "Numero",
                NombreCampo = "[NUMEROIMPRESIONES]",
                Etiqueta = "Numero Impresiones",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Valor",
                Sufijo = "Copias"
            };
            adr.agregarSiNoExiste(campo);
            // Unlike the listings, this report builds each field with a new object, so the Sufijo
            // "Copias" from IEA01 does not carry over to this filter field.
            campo = new efReportesCampos
            {
                Id = "IEA02",
                IdReporte = "ImpresionEtiquetasArticulos",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Id",
                Etiqueta = "Id",
                SeccionReporte = "Condicion",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
            };
            adr.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// This is a second label report with the same display Nombre as
        /// ImpresionEtiquetasArticulos. Only the Id tells them apart, and its fields use the IEA2xx
        /// prefix so they do not collide with IEA01 and IEA02.
        /// </summary>
        private void crearReporteImpresionEtiquetasArticulos2()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // This query selects fewer columns than the first label report and has no Precio1. It
            // returns CodigoBarras under the Codigo alias instead of selecting both Codigo and
            // CodigoBarras.
            efReportes reporte = new efReportes
            {
                Id = "ImpresionEtiquetasArticulos2",
                Nombre = "Impresión de etiquetas de artículos",
                Categoria = "Etiquetas",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT id,CodigoBarras Codigo,Descripcion,[NUMEROIMPRESIONES] 'Copias' FROM Tabla.Articulos  WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO]"
            };
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adr = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // IEA201 matches IEA01 in every property except Id and IdReporte, so both label
            // reports take their copy count in the same way.
            efReportesCampos campo = new efReportesCampos
            {
                Id = "IEA201",
                IdReporte = "ImpresionEtiquetasArticulos2",
                CodigoCampo = "[NUMEROIMPRESIONES]",
                TipoCampo = "Numero",
                NombreCampo = "[NUMEROIMPRESIONES]",
                Etiqueta = "Numero Impresiones",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Valor",
                Sufijo = "Copias"
            };
            adr.agregarSiNoExiste(campo);
            // IEA202 filters on the unqualified Id column, which is unambiguous here because this
            // query reads only Tabla.Articulos.
            campo = new efReportesCampos
            {
                Id = "IEA202",
                IdReporte = "ImpresionEtiquetasArticulos2",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Id",
                Etiqueta = "Id",
                SeccionReporte = "Condicion",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria)
            };
            adr.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Adds a label report that reads the breakdown lines of a document named at run time,
        /// joined to articles. It has three fields: the copy count, a filter on des.Id, and the
        /// [NOMBREDOCUMENTO] value.
        /// </summary>
        private void crearReporteImpresionEtiquetasDocumento()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // [NOMBREDOCUMENTO] is joined to the table name with no space, so its value becomes a
            // suffix. Replaced by Compra, the FROM clause reads Tabla.DesgloseCompra, a table that
            // crearReporteDesglosesCompra also queries. The columns are qualified with des because
            // the joined Tabla.Articulos, aliased art, also has Id and Descripcion.
            efReportes reporte = new efReportes
            {
                Id = "ImpresionEtiquetasDocumento",
                Nombre = "Impresión de etiquetas desde un documento",
                Categoria = "Etiquetas",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT des.id,des.CodigoBarras Codigo,des.Descripcion,[NUMEROIMPRESIONES] Copias FROM Tabla.Desglose[NOMBREDOCUMENTO] des LEFT JOIN Tabla.Articulos art ON art.Id = des.IdArticulo  WHERE des.Estatus = 1 [AND] [CONDICIONESUSUARIO]"
            };
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adr = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // IED01 matches IEA01 and IEA201: a numeric Valor field whose CodigoCampo and
            // NombreCampo both equal the token text, with Sufijo Copias.
            efReportesCampos campo = new efReportesCampos
            {
                Id = "IED01",
                IdReporte = "ImpresionEtiquetasDocumento",
                CodigoCampo = "[NUMEROIMPRESIONES]",
                TipoCampo = "Numero",
                NombreCampo = "[NUMEROIMPRESIONES]",
                Etiqueta = "Numero Impresiones",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Valor",
                Sufijo = "Copias"
            };
            adr.agregarSiNoExiste(campo);
            // The filter names des.Id, in line with the qualified columns of the query, because
            // art.Id also exists in each joined row.
            campo = new efReportesCampos
            {
                Id = "IED02",
                IdReporte = "ImpresionEtiquetasDocumento",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "des.Id",
                Etiqueta = "des.Id",
                SeccionReporte = "Condicion",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria)
            };
            adr.agregarSiNoExiste(campo);
            // This is a second "Valor" field. It supplies the document suffix spliced into the
            // FROM clause, and its CodigoCampo must match that token exactly.
            campo = new efReportesCampos
            {
                Id = "IED03",
                IdReporte = "ImpresionEtiquetasDocumento",
                CodigoCampo = "[NOMBREDOCUMENTO]",
                TipoCampo = "Numero",
                NombreCampo = "[NOMBREDOCUMENTO]",
                Etiqueta = "Nombre Documento",
                SeccionReporte = "Valor",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria)
            };
            adr.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Adds a price review listing built from purchase lines. Each row pairs a purchase line
        /// with its document and article. PrecioCompraAnterior is the article's UltimoCosto rounded
        /// to two places, and PrecioVentaActual is Precio1. Utilidad joins Porcentaje1 and a
        /// percent sign with ||, so 30 shows as 30%. The query has no WHERE clause and no [AND]
        /// [CONDICIONESUSUARIO], [ORDEN] or [PAGINACION] tokens, only [CAMPOAGRUPAR].
        /// </summary>
        private void crearReporteListadoActualizarPrecios()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // When UnidadCapturada is 'Caja', the unit cost divides the line Total by Cantidad and
            // then by PiezasPorCaja; otherwise it divides by Cantidad alone. With Total 240,
            // Cantidad 2 and PiezasPorCaja 12, the box case gives 240 / 2 / 12 = 10.00, and a
            // Porcentaje1 of 30.0 gives a PrecioSugerido of (30.0 / 100 + 1) * 10 = 13.00. The
            // same line outside the box case gives 120.00 and 156.00.
            efReportes reporte = new efReportes
            {
                Id = "ListadoActualizarPrecios",
                Nombre = "Listado para actualizar precios",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT [CAMPOAGRUPAR] a.Id,a.CodigoBarras Codigo,a.Descripcion,ROUND(a.UltimoCosto,2) PrecioCompraAnterior,IIF(d.UnidadCapturada = 'Caja', ROUND((d.Total / d.Cantidad / a.PiezasPorCaja), 2), ROUND((d.Total / d.Cantidad), 2)) PrecioCompraActual,(Porcentaje1 || '%') Utilidad,Precio1 PrecioVentaActual,IIF(d.UnidadCapturada = 'Caja', ROUND((((Porcentaje1 / 100) + 1) * ((d.Total / d.Cantidad / a.PiezasPorCaja))), 2), ROUND((((Porcentaje1 / 100) + 1) * ((d.Total / d.Cantidad))), 2)) PrecioSugerido FROM Tabla.DesgloseCompra d INNER JOIN Tabla.DocumentoCompra dc ON dc.Id = d.IdDocumento INNER JOIN Tabla.Articulos a ON d.IdArticulo = a.Id"
            };
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adr = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // Etiqueta can differ from NombreCampo. This filter is on CodigoBarras but is labelled
            // Codigo, which matches the alias the query gives that column.
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LAPR01",
                IdReporte = "ListadoActualizarPrecios",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "CodigoBarras",
                Etiqueta = "Codigo",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            adr.agregarSiNoExiste(campo);
            // Each reused record keeps the Fecha values set for LAPR01. Id and CodigoCampo must
            // change on every step for the next insert to happen.
            campo.Id = "LAPR02";
            campo.IdReporte = "ListadoActualizarPrecios";
            campo.CodigoCampo = "[Campo2]";
            campo.TipoCampo = "Texto";
            campo.NombreCampo = "Descripcion";
            campo.Etiqueta = "Descripcion";
            campo.SeccionReporte = "Condicion";
            adr.agregarSiNoExiste(campo);
            // LAPR03 and LAPR04 carry on the numbering. CodigoCampo moves to [Campo3] and
            // [Campo4], so each filter of this report has its own code.
            campo.Id = "LAPR03";
            campo.IdReporte = "ListadoActualizarPrecios";
            campo.CodigoCampo = "[Campo3]";
            campo.TipoCampo = "Texto";
            // Grupo and Tipo are qualified with the Articulos alias a used in the query.
            campo.NombreCampo = "a.Grupo";
            campo.Etiqueta = "Grupo";
            campo.SeccionReporte = "Condicion";
            adr.agregarSiNoExiste(campo);
            campo.Id = "LAPR04";
            campo.IdReporte = "ListadoActualizarPrecios";
            campo.CodigoCampo = "[Campo4]";
            campo.TipoCampo = "Texto";
            campo.NombreCampo = "a.Tipo";
            campo.Etiqueta = "Tipo";
            campo.SeccionReporte = "Condicion";
            adr.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Adds the purchase breakdown listing with two text filters. The Id it stores is
        /// ListadoDesgloseCompra, and that Id, not the method name, is what links the fields to the
        /// report.
        /// </summary>
        private void crearReporteDesglosesCompra()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // As in the inventory breakdown listing, NOT LIKE 0 keeps every line whose status is
            // not 0. The query selects CodigoArticulo, Descripcion, CantidadCapturada and
            // Validados, and has no Id column.
            efReportes reporte = new efReportes
            {
                Id = "ListadoDesgloseCompra",
                Nombre = "Listado de desgloses compras",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT [CAMPOAGRUPAR] CodigoArticulo,Descripcion,CantidadCapturada,Validados FROM Tabla.DesgloseCompra d WHERE d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adr = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LDC001",
                IdReporte = "ListadoDesgloseCompra",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "CodigoArticulo",
                Etiqueta = "Codigo",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            adr.agregarSiNoExiste(campo);
            // LDC002 reuses the LDC001 object. Id, CodigoCampo, NombreCampo and Etiqueta change,
            // while the Fecha values and the other properties carry over unchanged.
            campo.Id = "LDC002";
            campo.IdReporte = "ListadoDesgloseCompra";
            campo.CodigoCampo = "[Campo2]";
            campo.TipoCampo = "Texto";
            campo.NombreCampo = "Descripcion";
            campo.Etiqueta = "Descripcion";
            campo.SeccionReporte = "Condicion";
            adr.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Adds a listing of inventory breakdown lines whose captured quantity differs from the
        /// article's general inventory, with two text filters.
        /// </summary>
        private void crearReporteDiferenciasInventarios()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // A line counted as 5 against an InventarioGeneral of 7 is listed, and 7 against 7 is
            // not. If either side is NULL, the <> test is not true and the line is left out. A
            // line whose CodigoArticulo matches no Articulos.Codigo gets a NULL a.Id, so the inner
            // join to articulosinventario removes it as well.
            efReportes reporte = new efReportes
            {
                Id = "ListadoDiferenciasInventarios",
                Nombre = "Listados Diferencias Inventarios",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT [CAMPOAGRUPAR] d.CodigoArticulo,d.Descripcion FROM Tabla.DesgloseInventario d LEFT JOIN Tabla.articulos a ON d.CodigoArticulo = a.Codigo INNER JOIN Tabla.articulosinventario i ON a.Id = i.Id WHERE d.Estatus = 1 AND d.CantidadCapturada <> InventarioGeneral [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adr = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LDIN001",
                IdReporte = "ListadoDiferenciasInventarios",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "CodigoArticulo",
                Etiqueta = "Codigo",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            adr.agregarSiNoExiste(campo);
            campo.Id = "LDIN002";
            campo.IdReporte = "ListadoDiferenciasInventarios";
            campo.CodigoCampo = "[Campo2]";
            campo.TipoCampo = "Texto";
            // The filter uses d.Descripcion because the Articulos table joined in this query also
            // has a Descripcion column.
            campo.NombreCampo = "d.Descripcion";
            campo.Etiqueta = "Descripcion";
            campo.SeccionReporte = "Condicion";
            adr.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Adds a listing of requisition and purchase documents with an open balance. Both UNION
        /// branches require Estatus 1 and Saldo greater than 0.0, and the Documento column reads
        /// 'DocumentoRequisicion' or 'DocumentoCompra'.
        /// </summary>
        private void crearReportePagarCompras()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // The Saldo > 0.0 test uses the stored value, not the rounded one. A balance of 0.004
            // passes the test and is listed, even though ROUND(Saldo,2) in the first branch shows
            // it as 0.00.
            efReportes reporte = new efReportes
            {
                Id = "ListadoPagarCompras",
                Nombre = "Listado para pagar compras",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT [CAMPOAGRUPAR] 'DocumentoRequisicion' Documento, Id,NombreValidacion,FechaDocumento,FechaModificacion,NombreEmpresa,ROUND(Saldo,2) Saldo,ROUND(Abono,2) Abono,ROUND(Total,2) Total FROM Tabla.DocumentoRequisicion WHERE Estatus = 1 AND Saldo > 0.0 [AND] [CONDICIONESUSUARIO] UNION SELECT [CAMPOAGRUPAR] 'DocumentoCompra' Documento, Id, NombreValidacion, FechaDocumento, FechaModificacion, NombreEmpresa, Saldo, Abono, Total FROM Tabla.DocumentoCompra WHERE Estatus = 1 AND Saldo > 0.0 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]  "
            };
            // This report has a single filter field, on NombreEmpresa.
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adr = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // NombreEmpresa is selected by both UNION branches, so a condition on it applies to
            // requisitions and purchases alike.
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LPC001",
                IdReporte = "ListadoPagarCompras",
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
            adr.agregarSiNoExiste(campo);
        }
        /// <summary>
        /// Adds the receivables listing over quotations, sales and sales invoices, using three
        /// UNION branches that each require Estatus 1 and Saldo above 0.0. The quotation and sale
        /// branches also test IdFactura, which the invoice branch does not.
        /// </summary>
        private void crearReportePagarVentas()
        {
            clsAD<efReportes> ad = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // [AND][CONDICIONESUSUARIO] appears in all three branches, and [ORDEN] [PAGINACION]
            // appears once at the end. In standard SQL the result's column names come from the
            // first SELECT, the quotation branch. The Documento column reads
            // 'DocumentoCotizacion', 'DocumentoVenta' or 'DocumentoFacturaVenta' for each row.
            efReportes reporte = new efReportes
            {
                Id = "ListadoPagarVentas",
                Nombre = "Listado para pagar ventas",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql =
                    "SELECT [CAMPOAGRUPAR] 'DocumentoCotizacion' Documento, Id,NombreValidacion,FechaDocumento,FechaModificacion,NombreEmpresa,ROUND(Saldo,2) Saldo,ROUND(Abono,2) Abono,ROUND(Total,2) Total FROM Tabla.DocumentoCotizacion WHERE Estatus = 1 AND Saldo > 0.0  AND IdFactura = '' [AND][CONDICIONESUSUARIO] UNION SELECT[CAMPOAGRUPAR] 'DocumentoVenta' Documento, Id, NombreValidacion, FechaDocumento, FechaModificacion, NombreEmpresa, Saldo, Abono, Total FROM Tabla.DocumentoVenta WHERE Estatus = 1 AND Saldo > 0.0 AND IdFactura = '' [AND][CONDICIONESUSUARIO] UNION SELECT[CAMPOAGRUPAR] 'DocumentoFacturaVenta' Documento, Id, NombreValidacion, FechaDocumento, FechaModificacion, NombreEmpresa, Saldo, Abono, Total FROM Tabla.DocumentoFacturaVenta WHERE Estatus = 1 AND Saldo > 0.0 [AND][CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ad.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> adr = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // The single filter is on NombreEmpresa, which all three UNION branches select.
            efReportesCampos campo = new efReportesCampos
            {
                Id = "LPV001",
                IdReporte = "ListadoPagarVentas",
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
            adr.agregarSiNoExiste(campo);
        }
    }
}
