/*
 * Seeds the report catalog with listing reports. Each private method builds one efReportes row
 * that holds a SQL template, and most then add efReportesCampos rows describing the filters or
 * values bound to that template. Every row goes through a clsAD<T> built from cadenaConexion and
 * sesion and is handed to agregarSiNoExiste, which decides by Id whether to store it. Within a
 * method the report row is submitted first, and its fields follow, tied back to it by IdReporte.
 * The bracketed tokens in the SQL, such as [CAMPOAGRUPAR], [AND], [CONDICIONESUSUARIO], [ORDEN]
 * and [PAGINACION], are stored exactly as written, and nothing here fills them. The methods share
 * only the class fields cadenaConexion and sesion and do not depend on one another's results.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;

namespace libSelvenix
{
    internal partial class clsADActualizaciones
    {
        /// <summary>
        /// Registers the shortage report and its four text filters. Nothing already stored under
        /// the same Ids is changed.
        /// </summary>
        private void crearReporteListadoFaltantesEXTERNO() {
            // This access object is typed to efReportes, so the field rows below need their own
            // clsAD<efReportesCampos>. Each instance handles one entity type only.
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // A row is listed only when stock is at or below the minimum and the rounded gap to
            // the optimum is positive. Example: InventarioGeneral 3, InventarioMinimo 5 and
            // InventarioOptimo 10 give FALTANTE 7, so the row is listed. With InventarioGeneral
            // 9.6 and InventarioOptimo 10, the gap of 0.4 rounds to 0 and the row is dropped, even
            // though stock is under the minimum. a.Estatus=1 keeps only active articles. The INNER
            // JOIN drops any article that has no articulosinventario row.
            reporte = new efReportes
            {
                Id = "ListadoFaltantesEXTERNO",
                Nombre = "PEDIDO",
                Categoria = "Listados",
                FormatoImpresion = "",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] a.Id ARTICULO,Descripcion DESCRIP,ROUND(InventarioGeneral,0) EXISTENCIA,Clasificacion DEPTO, ROUND(InventarioOptimo-InventarioGeneral,0) FALTANTE FROM Tabla.articulos a INNER JOIN Tabla.articulosinventario i ON a.Id = i.Id WHERE a.Estatus=1 AND InventarioGeneral <= InventarioMinimo AND ROUND(InventarioOptimo-InventarioGeneral,0) > 0.0 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            // The Id is the key this row is matched on, so it must stay stable. A changed Id
            // inserts a second report instead of updating this one, and an existing row with the
            // same Id is never overwritten by a new template here.
            depReportes.agregarSiNoExiste(reporte);

            // Field rows go to a second access object typed to efReportesCampos. A field belongs
            // to this report only through IdReporte, which must equal the report Id stored above.
            clsAD<efReportesCampos> depReportes2 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportesCampos;
            reportesCampos = new efReportesCampos
            {
                Id = "LIFSE01",
                IdReporte = "ListadoFaltantesEXTERNO",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Clasificacion",
                Etiqueta = "Clasificacion",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            // The same reportesCampos instance is changed and passed again for every following
            // field. Any property that is not reassigned carries over from the previous entry,
            // including the four dates and SeccionReporte. A new field added below therefore
            // inherits them unless it sets them.
            depReportes2.agregarSiNoExiste(reportesCampos);
            // Each field Id must be unique across all reports, because it is the key that decides
            // whether the entry already exists. A reused Id makes the later field silently
            // skipped.
            reportesCampos.Id = "LIFSE02";
            // IdReporte, TipoCampo and SeccionReporte are set again to the values they already
            // hold. This keeps each block complete on its own, so it does not rely on the block
            // before it for those three properties.
            reportesCampos.IdReporte = "ListadoFaltantesEXTERNO";
            reportesCampos.CodigoCampo = "[Campo2]";
            reportesCampos.TipoCampo = "Texto";
            // Grupo is not among the columns this report's SELECT returns.
            reportesCampos.NombreCampo = "Grupo";
            reportesCampos.Etiqueta = "Grupo";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
            // NombreCampo holds the source column name Descripcion, while the SELECT exposes that
            // column under the alias DESCRIP.
            reportesCampos.Id = "LIFSE03";
            reportesCampos.IdReporte = "ListadoFaltantesEXTERNO";
            reportesCampos.CodigoCampo = "[Campo3]";
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "Descripcion";
            reportesCampos.Etiqueta = "Descripcion";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
            reportesCampos.Id = "LIFSE04";
            reportesCampos.IdReporte = "ListadoFaltantesEXTERNO";
            reportesCampos.CodigoCampo = "[Campo44]";
            reportesCampos.TipoCampo = "Texto";
            // Ubicacion, like Grupo, is not among the columns this report's SELECT returns.
            reportesCampos.NombreCampo = "Ubicacion";
            reportesCampos.Etiqueta = "Ubicacion";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
        }

        /// <summary>
        /// Registers the detail export report, which reads the detail table of a chosen document
        /// type, along with its filters and the value that names that table.
        /// </summary>
        private void crearReporteListadoExportarDesglosesEXTERNO() {
            // Unlike the other reports, this one names its table through a token. One stored row
            // can therefore serve any document type whose detail table follows the desglose<name>
            // pattern.
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion,sesion,false);
            efReportes reporte;
            // The table name is formed by appending the [NOMBREDOCUMENTO] value to desglose: a
            // value of Compra yields Tabla.desgloseCompra. DESCRIPCION chains four parts with ||,
            // and under standard SQL a NULL in any part makes the whole result NULL. The INNER
            // JOIN drops lines with no matching article. The LEFT JOIN keeps lines without an
            // inventory row, leaving EXISTENCIA and PEDIDO_AUTOMATICO NULL. d.Estatus NOT LIKE 0
            // excludes lines whose status is 0. BODEGA and PRODUCTO_INSUFICIENTE are constant
            // empty strings. There is no [ORDEN] or [PAGINACION] token, so the fixed ORDER BY
            // returns every matching line, newest first.
            reporte = new efReportes
            {
                Id = "ListadoExportarDesglosesEXTERNO",
                Nombre = "PEDIDO ESPECIAL",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] a.Id CODIGO,d.Descripcion || ' - ' || d.DescripcionExtensa || Comentarios DESCRIPCION,Cantidad CANTIDAD,ROUND(InventarioGeneral,0) EXISTENCIA\r\n"
                               + "                                    ,ROUND(InventarioOptimo-InventarioGeneral,0) PEDIDO_AUTOMATICO, '' BODEGA, '' PRODUCTO_INSUFICIENTE\r\n"
                               + "                                     FROM Tabla.desglose[NOMBREDOCUMENTO] d INNER JOIN Tabla.Articulos a ON a.Id = d.IdArticulo\r\n"
                               + "                                     LEFT JOIN Tabla.articulosinventario i ON a.Id = i.Id\r\n"
                               + "                                     WHERE d.Estatus NOT LIKE 0 [AND] [CONDICIONESUSUARIO] ORDER BY d.FechaCreacion DESC"
            };
            depReportes.agregarSiNoExiste(reporte);
            
            // These fields keep IdReporte from the first initializer and never reset it, because
            // every later entry reuses the same object.
            clsAD<efReportesCampos> depReportes2 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportesCampos;
            // TipoCampo and SeccionReporte come from enum ToString, which yields the member name
            // (Texto, Condicion). That is the same text the other methods write as string
            // literals, so both styles store identical values.
            reportesCampos = new efReportesCampos
            {
                Id = "LEDE01",
                IdReporte = "ListadoExportarDesglosesEXTERNO",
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
            // LEDE01 filters on the detail table's IdDocumento. The d. prefix matches the alias
            // the SQL gives the desglose table.
            depReportes2.agregarSiNoExiste(reportesCampos);
            reportesCampos.Id = "LEDE02";
            reportesCampos.CodigoCampo = "[Campo2]";
            reportesCampos.TipoCampo = enumTipoCampoReporte.Texto.ToString();
            // The d. prefix makes this filter apply to the detail table's Descripcion, the same
            // column the SELECT reads as d.Descripcion.
            reportesCampos.NombreCampo = "d.Descripcion";
            reportesCampos.Etiqueta = "Descripcion";
            reportesCampos.SeccionReporte = enumSeccionReporte.Condicion.ToString();
            depReportes2.agregarSiNoExiste(reportesCampos);
            // This entry is not a filter condition but the value that fills [NOMBREDOCUMENTO]. Its
            // CodigoCampo and NombreCampo are the token itself, its type is Objeto and its section
            // is Valor. Changing the token text here without changing the SQL above leaves the
            // table name unresolved.
            reportesCampos.Id = "LEDE03";
            // [NOMBREDOCUMENTO] must match, character for character, the token embedded in the
            // InstruccionSql of this report.
            reportesCampos.CodigoCampo = "[NOMBREDOCUMENTO]";
            reportesCampos.TipoCampo = enumTipoCampoReporte.Objeto.ToString();
            reportesCampos.NombreCampo = "[NOMBREDOCUMENTO]";
            reportesCampos.Etiqueta = "Nombre documento";
            // Objeto and Valor are enum member names, stored as text just like Texto and Condicion
            // above. This row is the only entry in this file written with a section other than
            // Condicion.
            reportesCampos.SeccionReporte = enumSeccionReporte.Valor.ToString();
            depReportes2.agregarSiNoExiste(reportesCampos);
        }

        /// <summary>
        /// Registers the article stock listing with the same four text filters as the shortage
        /// report, under their own Ids.
        /// </summary>
        private void crearReporteListadoArticulosEXTERNO() {
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // Unlike the shortage report, this query has no stock condition, so every active
            // article that has an inventory row is listed. MINIMO, MAXIMO and INV_INI are rounded
            // to whole units; for example, an InventarioGeneral of 12.7 shows as 13. The seven
            // columns ENT_MF through TSA_MF are the constant 0 in the query itself, not values
            // read from a table.
            reporte = new efReportes
            {
                Id = "ListadoArticulosEXTERNO",
                Nombre = "PEDIDO",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] a.Id ARTICULO,Descripcion DESCRIP,ROUND(InventarioMinimo,0) MINIMO,ROUND(InventarioMaximo,0) MAXIMO,ROUND(InventarioGeneral,0) INV_INI,0 ENT_MF,0 SAL_MF,0 AJU_MF,0 DVC_MF,0 DVP_MF,0 TEN_MF,0 TSA_MF FROM Tabla.articulos a INNER JOIN Tabla.articulosinventario i ON a.Id = i.Id WHERE a.Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);

            // These four filters repeat the shortage report's CodigoCampo and NombreCampo values
            // but use LIAE Ids. Reusing the LIFSE Ids would make these entries count as already
            // present, and they would not be stored for this report.
            clsAD<efReportesCampos> depReportes2 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportesCampos;
            reportesCampos = new efReportesCampos
            {
                Id = "LIAE01",
                IdReporte = "ListadoArticulosEXTERNO",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Clasificacion",
                Etiqueta = "Clasificacion",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            depReportes2.agregarSiNoExiste(reportesCampos);
            // Only the dates are left over from LIAE01. Every other property is reassigned in each
            // block that follows.
            reportesCampos.Id = "LIAE02";
            reportesCampos.IdReporte = "ListadoArticulosEXTERNO";
            reportesCampos.CodigoCampo = "[Campo2]";
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "Grupo";
            reportesCampos.Etiqueta = "Grupo";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
            reportesCampos.Id = "LIAE03";
            reportesCampos.IdReporte = "ListadoArticulosEXTERNO";
            reportesCampos.CodigoCampo = "[Campo3]";
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "Descripcion";
            reportesCampos.Etiqueta = "Descripcion";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
            reportesCampos.Id = "LIAE04";
            reportesCampos.IdReporte = "ListadoArticulosEXTERNO";
            reportesCampos.CodigoCampo = "[Campo44]";
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "Ubicacion";
            reportesCampos.Etiqueta = "Ubicacion";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
        }

        /// <summary>
        /// Registers the user permission listing with filters on user and name.
        /// </summary>
        private void crearReporteListadoPermisos() {
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // Id NOT LIKE '%rol-%' drops any row whose Id contains rol- anywhere. An Id of
            // ventas-rol-1 is excluded, while ventas1 stays. Together with Estatus=1, only active
            // rows without that fragment are listed.
            reporte = new efReportes
            {
                Id = "ListadoPermisos",
                Nombre = "Listado de Permisos",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR]Id,IdSucursal,Usuario,Nombre,ConfiguracionesAvanzadas,ClientesCrear,ProveedoresCrear,ArticulosCrear FROM permisos WHERE Estatus=1 AND Id NOT LIKE '%rol-%' [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> depReportes2 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportesCampos;
            reportesCampos = new efReportesCampos
            {
                Id = "LPE01",
                IdReporte = "ListadoPermisos",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Usuario",
                Etiqueta = "Usuario",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            // Usuario is also a selected column, so this filter narrows the listing on a value the
            // listing itself shows.
            depReportes2.agregarSiNoExiste(reportesCampos);
            // LPE02 follows the same pattern for Nombre. Its Id differs from LPE01 only in the
            // numeric suffix, which is enough to make it a separate entry.
            reportesCampos.Id = "LPE02";
            reportesCampos.IdReporte = "ListadoPermisos";
            reportesCampos.CodigoCampo = "[Campo2]";
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "Nombre";
            reportesCampos.Etiqueta = "Nombre";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
        }

        /// <summary>
        /// Registers the active promotions listing with filters on promotion type and code.
        /// </summary>
        private void crearReporteListadoPromociones() {
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // Only promotions with Estatus=1 are returned. DescuentoOtorgado is selected as
            // stored, without the ROUND used by the inventory and payment reports.
            reporte = new efReportes
            {
                Id = "ListadoPromociones",
                Nombre = "Listado de Promociones",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,Codigo,TipoPromocion,DescuentoOtorgado FROM Tabla.promociones WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> depReportes2 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportesCampos;
            reportesCampos = new efReportesCampos
            {
                Id = "LPM01",
                IdReporte = "ListadoPromociones",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "TipoPromocion",
                Etiqueta = "TipoPromocion",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            depReportes2.agregarSiNoExiste(reportesCampos);
            // LPM02 filters on Codigo, which is a separate column from the Id the query also
            // selects.
            reportesCampos.Id = "LPM02";
            reportesCampos.IdReporte = "ListadoPromociones";
            reportesCampos.CodigoCampo = "[Campo2]";
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "Codigo";
            reportesCampos.Etiqueta = "Codigo";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
        }

        /// <summary>
        /// Registers the active supplier listing with filters on company name and code.
        /// </summary>
        private void crearReporteListadoProveedores() {
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // Tels joins Telefono and Celular with a space and trims the ends. A Telefono of ''
            // and a Celular of '123' give ' 123', which trims to '123'. Under standard SQL, a NULL
            // in either column makes Tels NULL. Only suppliers with Estatus=1 are listed.
            reporte = new efReportes
            {
                Id = "ListadoProveedores",
                Nombre = "Listado de Proveedores",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,Codigo,NombreEmpresa,TRIM(Telefono || ' ' || Celular) Tels,Correo FROM Tabla.proveedores WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> depReportes2 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportesCampos;
            reportesCampos = new efReportesCampos
            {
                Id = "LPR01",
                IdReporte = "ListadoProveedores",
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
            depReportes2.agregarSiNoExiste(reportesCampos);
            // CodigoCampo values restart at [Campo1] in each report, so [Campo2] here does not
            // clash with the other reports. Only the Id has to differ across reports.
            reportesCampos.Id = "LPR02";
            reportesCampos.IdReporte = "ListadoProveedores";
            reportesCampos.CodigoCampo = "[Campo2]";
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "Codigo";
            reportesCampos.Etiqueta = "Codigo";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
        }

        /// <summary>
        /// Registers the listing of reports themselves, filtered by name and category.
        /// </summary>
        private void crearReporteListadoReportes() {
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // This query reads Tabla.reportes, the same catalog the efReportes rows of this file
            // are submitted to. The Estatus=1 condition applies to those rows as well.
            reporte = new efReportes
            {
                Id = "ListadoReportes",
                Nombre = "Listado de Reportes",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,Nombre,Categoria FROM Tabla.reportes WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> depReportes2 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportesCampos;
            reportesCampos = new efReportesCampos
            {
                Id = "LRE01",
                IdReporte = "ListadoReportes",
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
            depReportes2.agregarSiNoExiste(reportesCampos);
            // Every report in this file sets Categoria to Listados, so filtering on Categoria with
            // that value matches all of them.
            reportesCampos.Id = "LRE02";
            reportesCampos.IdReporte = "ListadoReportes";
            reportesCampos.CodigoCampo = "[Campo2]";
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "Categoria";
            reportesCampos.Etiqueta = "Categoria";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
        }

        /// <summary>
        /// Registers the listing of report filter fields, filtered by report Id and field name.
        /// </summary>
        private void crearReporteListadoReportesCampos() {
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // This query reads Tabla.reportescampos, which the efReportesCampos rows of this file
            // feed. TipoCampo and the four dates are not among the selected columns.
            reporte = new efReportes
            {
                Id = "ListadoReportesCampos",
                Nombre = "Listado de Campos de Reporte",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,IdReporte,CodigoCampo,NombreCampo,Etiqueta,SeccionReporte FROM Tabla.reportescampos WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> depReportes2 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportesCampos;
            reportesCampos = new efReportesCampos
            {
                Id = "LRC01",
                IdReporte = "ListadoReportesCampos",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "IdReporte",
                Etiqueta = "IdReporte",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            depReportes2.agregarSiNoExiste(reportesCampos);
            // The LRC prefix keeps these Ids apart from the LRE Ids used by the reports listing. A
            // shared Id would cause one of the two fields to be skipped.
            reportesCampos.Id = "LRC02";
            reportesCampos.IdReporte = "ListadoReportesCampos";
            reportesCampos.CodigoCampo = "[Campo2]";
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "NombreCampo";
            reportesCampos.Etiqueta = "NombreCampo";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
        }

        /// <summary>
        /// Registers the rejected-lines export with filters on document and group.
        /// </summary>
        private void crearReporteExcelRechazo() {
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            reporte = new efReportes
            {
                Id = "Excelrechazo",
                Nombre = "Excel con articulos en rechazo",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] IdArticulo,CodigoArticulo,des.Descripcion Descripcion,'' Cantidad,'' PrecioCapturado,Comentarios,'' G,'' H,'' I,Grupo,Tipo FROM Tabla.desgloserechazo des LEFT JOIN Tabla.Articulos art ON des.IdArticulo = art.Id WHERE des.Estatus=1 [AND] [CONDICIONESUSUARIO] "
            };
            depReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> depReportes2 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportesCampos;
            // des.IdDocumento carries the des alias because the query also joins Articulos as art.
            // The alias ties the filter to the rejection table.
            reportesCampos = new efReportesCampos
            {
                Id = "ERE01",
                IdReporte = "Excelrechazo",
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
            depReportes2.agregarSiNoExiste(reportesCampos);
            // The labels begin with 01 and 02, so sorting by label text puts IdDocumento before
            // Grupo.
            reportesCampos.Id = "ERE02";
            reportesCampos.IdReporte = "Excelrechazo";
            reportesCampos.CodigoCampo = "[Campo2]";
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "Grupo";
            reportesCampos.Etiqueta = "02 Grupo";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
        }

        /// <summary>
        /// Registers the validation listing, which reads active validations only.
        /// </summary>
        private void crearReporteListadoValidaciones() {
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // No efReportesCampos rows are added for this report, unlike most in this file.
            reporte = new efReportes
            {
                Id = "ListadoValidaciones",
                Nombre = "Listado de Validaciones",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreDocumento,AfectaInventario,Estatus FROM Tabla.validaciones WHERE Estatus=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);
        }

        /// <summary>
        /// Registers the listing of quoted requisition lines with filters on company and
        /// description.
        /// </summary>
        private void crearReporteListadoTodoCotizado(){
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // NombreValidacion LIKE '%C02%' is a substring match: a value of XC02Y passes, while
            // C2 does not. The INNER JOIN lists only requisitions that have at least one detail
            // line, with one output row per line. The template has [PAGINACION] but no [ORDEN]
            // token.
            reporte = new efReportes
            {
                Id = "ListadoTodoCotizado",
                Nombre = "Listado todo cotizado",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] dr.Id,IdDocumento,FechaDocumento,NombreEmpresa,IdArticulo,Descripcion,dr.Cantidad,dr.PrecioUnitario,dr.Total FROM Tabla.DocumentoRequisicion d INNER JOIN Tabla.DesgloseRequisicion dr ON dr.IdDocumento = d.Id WHERE d.Estatus = 1 AND d.NombreValidacion LIKE '%C02%' [AND] [CONDICIONESUSUARIO] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> depReportes2 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportesCampos;
            // The d. and dr. prefixes tie each filter to one side of the join. NombreEmpresa is
            // read from the requisition document, and Descripcion from its detail line.
            reportesCampos = new efReportesCampos
            {
                Id = "LTC001",
                IdReporte = "ListadoTodoCotizado",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "d.NombreEmpresa",
                Etiqueta = "NombreEmpresa",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            depReportes2.agregarSiNoExiste(reportesCampos);
            reportesCampos.Id = "LTC002";
            reportesCampos.IdReporte = "ListadoTodoCotizado";
            reportesCampos.CodigoCampo = "[Campo2]";
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "dr.Descripcion";
            reportesCampos.Etiqueta = "Descripcion";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
        }

        /// <summary>
        /// Registers the report that compares purchase totals with supplier invoice totals per
        /// article.
        /// </summary>
        private void crearReporteListadoDiferenciasFacturas(){
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // Each purchase line is matched to supplier invoice lines for the same purchase and
            // article. Example: a TotalCompra of 100 and an invoice Total of 98.456 give a
            // TotalFactura of 98.46 and a Diferencia of ROUND(-1.544,2) = -1.54. A purchase line
            // with no matching invoice line still appears, with FacturaCompra, TotalFactura and
            // Diferencia NULL. An article with several invoice lines produces one row per invoice
            // line. Only active purchases whose NombreValidacion contains C04 are included.
            reporte = new efReportes
            {
                Id = "ListadoDiferenciasFacturas",
                Nombre = "Listado de diferencias en facturas",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] d.IdDocumento,d.IdArticulo,d.Descripcion,r.FolioFactura FacturaCompra,d.Total TotalCompra,ROUND(r.Total,2) TotalFactura,ROUND((r.Total - d.Total),2) Diferencia FROM Tabla.DesgloseCompra d INNER JOIN Tabla.Articulos a ON d.IdArticulo = a.Id INNER JOIN Tabla.DocumentoCompra dc ON dc.Id = d.IdDocumento LEFT JOIN (SELECT dfC.IdVentaCompra idFacturaProveedor, f.IdArticulo Articulo, dfc.Folio FolioFactura, dfc.Id IdFacturaCompra, f.Cantidad, f.Total FROM Tabla.DocumentoFacturaCompra dfc INNER JOIN Tabla.DesgloseFacturaCompra f ON f.IdDocumento = dfc.Id ) r ON r.idFacturaProveedor = dc.Id AND r.Articulo = a.Id WHERE dc.Estatus = 1  AND dc.NombreValidacion LIKE '%C04%' [AND] [CONDICIONESUSUARIO] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);
        }

        /// <summary>
        /// Registers the payments listing with no filter fields.
        /// </summary>
        private void crearReporteListadoPagos(){
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // No efReportesCampos rows are added for this report. Saldo, Abono and Total are
            // rounded to two decimals.
            reporte = new efReportes
            {
                Id = "ListadoPagos",
                Nombre = "Listado de pagos",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,Folio FolioGrupo,IdVentaCompra,NombreEmpresa,CodigoFormaPago ,FormaPago,ROUND(Saldo,2) Saldo,ROUND(Abono,2) Abono,ROUND(Total,2) Total FROM Tabla.DocumentoPago  [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);
        }

        /// <summary>
        /// Registers the collections listing with filters on company and payment method.
        /// </summary>
        private void crearReporteListadoCobros(){
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // WHERE 1=1 gives [AND] [CONDICIONESUSUARIO] a valid clause to extend. Because there
            // is no Estatus condition, documents of every status are listed. Amounts are rounded
            // to two decimals; for example, a Saldo of 150.456 shows as 150.46.
            reporte = new efReportes
            {
                Id = "ListadoCobros",
                Nombre = "Listado de cobros",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,Folio FolioGrupo,IdVentaCompra,NombreEmpresa,CodigoFormaPago ,FormaPago,ROUND(Saldo,2) Saldo,ROUND(Abono,2) Abono,ROUND(Total,2) Total FROM Tabla.DocumentoCobro WHERE 1=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);

            clsAD<efReportesCampos> depReportes2 = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            efReportesCampos reportesCampos;
            // LISC01 filters on NombreEmpresa, the same company name column that the cobros query
            // selects.
            reportesCampos = new efReportesCampos
            {
                Id = "LISC01",
                IdReporte = "ListadoCobros",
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
            depReportes2.agregarSiNoExiste(reportesCampos);
            reportesCampos.Id = "LISC02";
            reportesCampos.IdReporte = "ListadoCobros";
            reportesCampos.CodigoCampo = "[Campo2]";
            // FormaPago filters on the text description of the payment method, not on
            // CodigoFormaPago.
            reportesCampos.TipoCampo = "Texto";
            reportesCampos.NombreCampo = "FormaPago";
            reportesCampos.Etiqueta = "FormaPago";
            reportesCampos.SeccionReporte = "Condicion";
            depReportes2.agregarSiNoExiste(reportesCampos);
        }

        /// <summary>
        /// Registers the listing of active purchases that carry an invoice Id.
        /// </summary>
        private void crearReporteListadoComprasFacturadas(){
            clsAD<efReportes> depReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            efReportes reporte;
            // IdFactura NOT LIKE '' removes rows whose IdFactura is an empty string. A NULL
            // IdFactura makes that comparison NULL, so those rows are excluded too. Only purchases
            // with Estatus = 1 are considered, and Total is rounded to two decimals.
            reporte = new efReportes
            {
                Id = "ListadoComprasFacturadas",
                Nombre = "Compras Faturadas",
                Categoria = "Listados",
                FormatoImpresion="",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,NombreEmpresa,IdFactura,ROUND(Total,2) Total FROM Tabla.DocumentoCompra WHERE Estatus = 1 AND IdFactura NOT LIKE ''  [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            depReportes.agregarSiNoExiste(reporte);
        }
    }
}
