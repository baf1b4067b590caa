/*
 * Adds the cumulative purchases report definition and four condition fields to the report tables.
 * One clsAD object is built for each entity type. The report row is submitted first. A single
 * efReportesCampos instance is then filled and submitted four times, so its IdReporte must match
 * the report's Id and each field Id must be distinct. Unlike the sibling reports, the timestamps
 * here come from the static clsHelpers.DateNow(sesion.ZonaHoraria) call rather than
 * sesion.ZonaHoraria.DateNow().
 */
using static libSelvenix.modEnumeradores;

namespace libSelvenix
{
    internal partial class clsADActualizaciones
    {
        #region Reportes
        /// <summary>
        /// Registers the cumulative purchases report and its four filter fields, each only if its
        /// Id is not already stored.
        /// </summary>
        private void crearReporteCompras_Acumuladas()
        {
            clsAD<efReportes> adReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // The query joins each purchase line to its document and its item, keeps documents
            // with Estatus '1', and sums Cantidad per IdArticulo. PRINTF with %.2f returns that
            // sum as text with two decimals, so lines of 2.5 and 1 for one item show 3.50.
            // [CONDICIONESUSUARIO] sits before GROUP BY, so user filters act on single lines
            // before they are summed, not on the totals.
            efReportes eeReporte = new efReportes
            {
                Id = "ReporteComprasAcumuladas",
                Nombre = "Reporte de compras acumuladas",
                Categoria = "Reportes",
                FormatoImpresion = @"",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                InstruccionSql = @"SELECT [CAMPOAGRUPAR] dess.IdArticulo, dess.Descripcion,PRINTF(""%.2f"",SUM(dess.Cantidad)) FROM Tabla.documentoCompra ds INNER JOIN Tabla.desgloseCompra dess ON ds.Id = dess.IdDocumento INNER JOIN Tabla.articulos a ON dess.IdArticulo = a.Id WHERE ds.Estatus ='1'  [AND] [CONDICIONESUSUARIO] GROUP BY IdArticulo [ORDEN] [PAGINACION]",

            };
            // The report row is submitted before its fields, so every field's IdReporte names a
            // report already handed to agregarSiNoExiste.
            adReportes.agregarSiNoExiste(eeReporte);
            clsAD<efReportesCampos> adReportesCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // The first field filters on ds.Id, the purchase document's Id. The ds alias is needed
            // because both documentoCompra (ds.Id) and articulos (a.Id) have an Id column in the
            // joins.
            efReportesCampos eeReporteCampo = new efReportesCampos
            {
                Id = "RCACUM01",
                IdReporte = "ReporteComprasAcumuladas",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "ds.Id",
                Etiqueta = "Id",
                FechaCreacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaModificacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaActualizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                FechaSincronizacion = clsHelpers.DateNow(sesion.ZonaHoraria),
                SeccionReporte = "Condicion"
            };
            adReportesCampos.agregarSiNoExiste(eeReporteCampo);
            // The same entity instance is reused for every field, so each of these assignments
            // must overwrite what the previous field set before it is added.
            eeReporteCampo.Id = "RCACUM02";
            // Restating IdReporte keeps each block complete on its own, even though the value
            // never changes from the initializer.
            eeReporteCampo.IdReporte = "ReporteComprasAcumuladas";
            eeReporteCampo.CodigoCampo = "[Campo2]";
            eeReporteCampo.TipoCampo = "Texto";
            eeReporteCampo.NombreCampo = "dess.IdArticulo";
            eeReporteCampo.Etiqueta = "IdArticulo";
            eeReporteCampo.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(eeReporteCampo);
            eeReporteCampo.Id = "RCACUM03";
            eeReporteCampo.IdReporte = "ReporteComprasAcumuladas";
            eeReporteCampo.CodigoCampo = "[Campo3]";
            eeReporteCampo.TipoCampo = "Texto";
            eeReporteCampo.NombreCampo = "dess.Descripcion";
            eeReporteCampo.Etiqueta = "Descripcion";
            eeReporteCampo.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(eeReporteCampo);
            eeReporteCampo.Id = "RCACUM04";
            eeReporteCampo.IdReporte = "ReporteComprasAcumuladas";
            eeReporteCampo.CodigoCampo = "[Campo4]";
            // The fourth field is typed Fechas, unlike the three Texto fields, and filters on
            // FechaDocumento.
            eeReporteCampo.TipoCampo = "Fechas";
            eeReporteCampo.NombreCampo = "FechaDocumento";
            eeReporteCampo.Etiqueta = "FechaDocumento";
            eeReporteCampo.SeccionReporte = "Condicion";
            adReportesCampos.agregarSiNoExiste(eeReporteCampo);
        }
        #endregion
    }
}
