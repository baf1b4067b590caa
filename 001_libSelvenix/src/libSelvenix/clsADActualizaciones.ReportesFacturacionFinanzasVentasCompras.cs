/*
 * Defines the invoicing, finance, sales and purchasing reports. Each method adds one efReportes
 * row carrying a SQL template, then its condition fields as efReportesCampos rows. Every method
 * follows the same order: build a clsAD for reports and submit the report, then build a clsAD for
 * fields, fill one efReportesCampos instance and submit it once per field after overwriting its
 * per-field members. The methods use only the class's cadenaConexion and sesion, and no method
 * reads rows another one writes. The templates differ by source table, the fixed WHERE condition
 * and the selected columns.
 */
using MimeKit;
using System.Net.Http;

namespace libSelvenix
{
    partial class clsADActualizaciones
    {
        /// <summary>
        /// Registers the invoices-by-number report and its three filter fields. Estatus = 1 selects
        /// the active invoices; the cancelled report below differs only in Estatus = 0 and its Id
        /// prefix.
        /// </summary>
        private void crearReporteFacturacion_FacturasPorFolio()
        {
            // All timestamps come from the session's time zone rather than the machine clock, so
            // stored dates match the rest of the session's records.
            var ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // The bracketed tokens in InstruccionSql are placeholders filled in when the report
            // runs: grouping, the joining AND, the user's conditions, ordering and paging. They
            // have to stay exactly as spelled, and in this order, after any fixed WHERE clause.
            var reporte = new efReportes()
            {
                Id = "ReporteFacturasPorFolio",
                Nombre = "Reporte de facturas por folio",
                Categoria = "Reportes",
                FormatoImpresion = "",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                InstruccionSql = "SELECT [CAMPOAGRUPAR]  Id,FechaModificacion,NombreEmpresa,NombreValidacion,ROUND(Total,2) Total, Estatus " +
                " FROM Tabla.documentofacturaventa WHERE Estatus = 1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            // The same agregarSiNoExiste step protects this report, so running this method on
            // every update is harmless. A report whose Id is already stored is not added again,
            // which also means later edits to its text or SQL here will not reach databases that
            // already have it.
            ADReportes.agregarSiNoExiste(reporte);

            // A second clsAD is needed because clsAD is generic over one entity type, and field
            // rows are efReportesCampos rather than efReportes.
            var ADReporteCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // NombreCampo holds the column name as it appears in the SQL template, here the
            // unqualified Id, because this query reads a single table and no alias is needed.
            var reporteCampo = new efReportesCampos()
            {
                Id = "RFPF0001",
                IdReporte = "ReporteFacturasPorFolio",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Id",
                Etiqueta = "Id",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                SeccionReporte = "Condicion"
            };
            // Field Ids must be unique across all reports, not just within one. Each report
            // therefore has its own prefix, RFPF here. Reusing an Id from another report would
            // make that field look already present, and it would be skipped.
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            // The same efReportesCampos instance is reused for every field. Only the members
            // assigned below change; IdReporte and all four timestamps keep the values set in the
            // initializer. A new field needs every member that must differ to be assigned before
            // its agregarSiNoExiste call.
            reporteCampo.Id = "RFPF0002";
            reporteCampo.CodigoCampo = "[Campo2]";
            reporteCampo.TipoCampo = "Texto";
            // NombreEmpresa is one of the selected columns, so a condition on it narrows exactly
            // the rows the report shows by company.
            reporteCampo.NombreCampo = "NombreEmpresa";
            reporteCampo.Etiqueta = "NombreEmpresa";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RFPF0003";
            reporteCampo.CodigoCampo = "[Campo3]";
            // TipoCampo "Fechas" marks a date filter; the other fields use "Texto".
            reporteCampo.TipoCampo = "Fechas";
            // FechaDocumento is not among this template's selected columns, which list
            // FechaModificacion instead. The date filter therefore works on a column the report
            // itself does not display.
            reporteCampo.NombreCampo = "FechaDocumento";
            reporteCampo.Etiqueta = "FechaDocumento";
            reporteCampo.SeccionReporte = "Condicion";
            // CodigoCampo numbers run [Campo1], [Campo2], [Campo3] within each report. A field
            // added later should take the next number so that no two fields of a report share a
            // code.
            ADReporteCampos.agregarSiNoExiste(reporteCampo);
        }

        /// <summary>
        /// Registers the cancelled-invoices report. It reads the same table and columns as the
        /// invoices-by-number report, but keeps only rows with Estatus = 0.
        /// </summary>
        private void crearReporteFacturacion_FacturasCanceladas()
        {
            // This method repeats the structure of crearReporteFacturacion_FacturasPorFolio step
            // for step, with its own report Id, Estatus value and field prefix.
            var ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Apart from Estatus = 0, this template matches the invoices-by-number one exactly. A
            // column changed in only one of them leaves the two reports showing different columns.
            var reporte = new efReportes()
            {
                Id = "ReporteFacturasCanceladas",
                Nombre = "Reporte de facturas canceladas",
                Categoria = "Reportes",
                FormatoImpresion = "",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                InstruccionSql = "SELECT [CAMPOAGRUPAR]  Id,FechaModificacion,NombreEmpresa,NombreValidacion,ROUND(Total,2) Total, Estatus " +
                " FROM Tabla.documentofacturaventa WHERE Estatus = 0 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ADReportes.agregarSiNoExiste(reporte);

            var ADReporteCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // The RFCAN prefix keeps these field Ids apart from the RFPF fields, which carry the
            // same columns, types and codes.
            var reporteCampo = new efReportesCampos()
            {
                Id = "RFCAN0001",
                IdReporte = "ReporteFacturasCanceladas",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Id",
                Etiqueta = "Id",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                SeccionReporte = "Condicion"
            };
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            // Field two again filters on NombreEmpresa, mirroring RFPF0002.
            reporteCampo.Id = "RFCAN0002";
            reporteCampo.CodigoCampo = "[Campo2]";
            reporteCampo.TipoCampo = "Texto";
            reporteCampo.NombreCampo = "NombreEmpresa";
            reporteCampo.Etiqueta = "NombreEmpresa";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            // As in the active-invoice report, the date filter targets FechaDocumento, which this
            // query does not select either.
            reporteCampo.Id = "RFCAN0003";
            reporteCampo.CodigoCampo = "[Campo3]";
            reporteCampo.TipoCampo = "Fechas";
            reporteCampo.NombreCampo = "FechaDocumento";
            reporteCampo.Etiqueta = "FechaDocumento";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);
        }

        /// <summary>
        /// Registers the collections report over DocumentoCobro with filters on company, payment
        /// method and creation date. Folio is returned under the alias FolioGrupo.
        /// </summary>
        private void crearReporteFinanzas_Cobros()
        {
            var ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // WHERE 1=1 gives the template a fixed condition, so the text placed at [AND] can
            // always follow a WHERE. The fixed part filters nothing, so unlike the Estatus-based
            // reports it does not exclude any document by status. ROUND(...,2) keeps two decimals,
            // so a Saldo of 10.456 shows as 10.46, and each rounded column keeps its own name
            // through its alias.
            var reporte = new efReportes()
            {
                Id = "ReporteCobros",
                Nombre = "Reporte de cobros",
                Categoria = "Reportes",
                FormatoImpresion = "",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,Folio FolioGrupo,IdVentaCompra,NombreEmpresa,FormaPago,ROUND(Saldo,2) Saldo,ROUND(Abono,2) Abono,ROUND(Total,2) Total" +
                " FROM Tabla.DocumentoCobro WHERE 1=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ADReportes.agregarSiNoExiste(reporte);

            var ADReporteCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // The first field here is NombreEmpresa rather than Id, so this report offers no
            // filter on the document Id even though Id is selected.
            var reporteCampo = new efReportesCampos()
            {
                Id = "RCOBROS1",
                IdReporte = "ReporteCobros",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "NombreEmpresa",
                Etiqueta = "NombreEmpresa",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                SeccionReporte = "Condicion"
            };
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            // RCOBROS Ids end in a single digit. A tenth field would need a longer Id, such as
            // RCOBROS10, to stay unique.
            reporteCampo.Id = "RCOBROS2";
            // IdReporte is already "ReporteCobros" from the initializer; assigning it again has no
            // effect but keeps the block self-contained.
            reporteCampo.IdReporte = "ReporteCobros";
            reporteCampo.CodigoCampo = "[Campo2]";
            reporteCampo.TipoCampo = "Texto";
            // FormaPago is a selected column, so filtering on it narrows the listed collections by
            // payment method.
            reporteCampo.NombreCampo = "FormaPago";
            reporteCampo.Etiqueta = "FormaPago";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCOBROS3";
            reporteCampo.CodigoCampo = "[Campo3]";
            reporteCampo.TipoCampo = "Fechas";
            // This report filters by FechaCreacion, while the invoice reports filter by
            // FechaDocumento. The two date columns are not interchangeable.
            reporteCampo.NombreCampo = "FechaCreacion";
            reporteCampo.Etiqueta = "FechaCreacion";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);
        }

        /// <summary>
        /// Registers the receivables report. Only active sales documents (Estatus '1') whose Saldo
        /// is still above zero are listed, so a fully paid document, with Saldo 0, drops out.
        /// </summary>
        private void crearReporteFinanzas_PorCobrar()
        {
            // Receivables read sales document headers, so each active document with an outstanding
            // balance appears once.
            var ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Total, Abono and Saldo are selected unrounded here, unlike the collections report,
            // and Estatus is compared with the text '1'. Saldo > 0 has no lower threshold, so a
            // remaining balance of 0.01 still keeps a document listed.
            var reporte = new efReportes()
            {
                Id = "ReporteCuentasPorCobrar",
                Nombre = "Reporte de cuentas por cobrar",
                Categoria = "Reportes",
                FormatoImpresion = "",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,IdFactura,Folio, FechaDocumento, NombreEmpresa, Telefono, Total,Abono, Saldo" +
                " FROM Tabla.DocumentoVenta  WHERE Estatus ='1' AND Saldo > 0  [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ADReportes.agregarSiNoExiste(reporte);

            var ADReporteCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // Four fields are defined for this report, Id, Folio, NombreEmpresa and
            // FechaDocumento, one more than the invoice reports above.
            var reporteCampo = new efReportesCampos()
            {
                Id = "RCPCOB01",
                IdReporte = "ReporteCuentasPorCobrar",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Id",
                Etiqueta = "Id",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                SeccionReporte = "Condicion"
            };
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCPCOB02";
            reporteCampo.IdReporte = "ReporteCuentasPorCobrar";
            reporteCampo.CodigoCampo = "[Campo2]";
            reporteCampo.TipoCampo = "Texto";
            // Folio is a selected column, so this condition matches the document number the user
            // sees in the results.
            reporteCampo.NombreCampo = "Folio";
            reporteCampo.Etiqueta = "Folio";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCPCOB03";
            reporteCampo.IdReporte = "ReporteCuentasPorCobrar";
            reporteCampo.CodigoCampo = "[Campo3]";
            reporteCampo.TipoCampo = "Texto";
            reporteCampo.NombreCampo = "NombreEmpresa";
            reporteCampo.Etiqueta = "NombreEmpresa";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCPCOB04";
            reporteCampo.IdReporte = "ReporteCuentasPorCobrar";
            reporteCampo.CodigoCampo = "[Campo4]";
            // FechaDocumento is both selected and filtered here, so the date condition acts on a
            // column shown in the report.
            reporteCampo.TipoCampo = "Fechas";
            reporteCampo.NombreCampo = "FechaDocumento";
            reporteCampo.Etiqueta = "FechaDocumento";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);
        }

        /// <summary>
        /// Registers the payments report. It has the same shape as the collections report but reads
        /// DocumentoPago, and its field Ids use the RPAGOS prefix.
        /// </summary>
        private void crearReporteFinanzas_Pagos()
        {
            // This method mirrors crearReporteFinanzas_Cobros, changing only the report Id, the
            // source table and the field prefix.
            var ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Only the table name DocumentoPago differs from the collections template. The same
            // WHERE 1=1, aliases and two-decimal rounding apply, so a Total of 99.999 shows as
            // 100.0.
            var reporte = new efReportes()
            {
                Id = "ReportePagos",
                Nombre = "Reporte de pagos",
                Categoria = "Reportes",
                FormatoImpresion = "",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,NombreValidacion,FechaDocumento,Folio FolioGrupo,IdVentaCompra,NombreEmpresa,FormaPago,ROUND(Saldo,2) Saldo,ROUND(Abono,2) Abono,ROUND(Total,2) Total" +
                " FROM Tabla.DocumentoPago WHERE 1=1 [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ADReportes.agregarSiNoExiste(reporte);

            var ADReporteCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // RPAGOS field Ids share neither prefix nor digits with RCOBROS, so the collections
            // and payments fields are stored as separate rows.
            var reporteCampo = new efReportesCampos()
            {
                Id = "RPAGOS1",
                IdReporte = "ReportePagos",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "NombreEmpresa",
                Etiqueta = "NombreEmpresa",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                SeccionReporte = "Condicion"
            };
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            // IdReporte is restated for field two but not for field three, where it still holds
            // ReportePagos from the initializer because the same instance is reused.
            reporteCampo.Id = "RPAGOS2";
            reporteCampo.IdReporte = "ReportePagos";
            reporteCampo.CodigoCampo = "[Campo2]";
            reporteCampo.TipoCampo = "Texto";
            reporteCampo.NombreCampo = "FormaPago";
            reporteCampo.Etiqueta = "FormaPago";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RPAGOS3";
            reporteCampo.CodigoCampo = "[Campo3]";
            reporteCampo.TipoCampo = "Fechas";
            // As in collections, the date filter uses FechaCreacion, which is not among the
            // selected columns, while FechaDocumento is selected.
            reporteCampo.NombreCampo = "FechaCreacion";
            reporteCampo.Etiqueta = "FechaCreacion";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);
        }

        /// <summary>
        /// Registers the payables report, the purchasing counterpart of receivables. It reads
        /// DocumentoCompra with the same Estatus '1' and Saldo &gt; 0 rule.
        /// </summary>
        private void crearReporteFinanzas_PorPagar()
        {
            var ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // A purchase document with Estatus '1' and Saldo 150 is listed. One with Saldo 0 or a
            // negative Saldo is not, and neither is any document whose Estatus is not '1'.
            var reporte = new efReportes()
            {
                Id = "ReporteCuentasPorPagar",
                Nombre = "Reporte de cuentas por pagar",
                Categoria = "Reportes",
                FormatoImpresion = "",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,IdFactura,Folio, FechaDocumento, NombreEmpresa, Telefono, Total,Abono, Saldo" +
                " FROM Tabla.DocumentoCompra  WHERE Estatus ='1' AND Saldo > 0  [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ADReportes.agregarSiNoExiste(reporte);

            var ADReporteCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // The RCPPAG prefix differs from the receivables prefix RCPCOB, so the two reports'
            // four fields do not collide even though their columns and codes match.
            var reporteCampo = new efReportesCampos()
            {
                Id = "RCPPAG01",
                IdReporte = "ReporteCuentasPorPagar",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Id",
                Etiqueta = "Id",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                SeccionReporte = "Condicion"
            };
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCPPAG02";
            reporteCampo.IdReporte = "ReporteCuentasPorPagar";
            reporteCampo.CodigoCampo = "[Campo2]";
            reporteCampo.TipoCampo = "Texto";
            // Folio is filtered as text, as in receivables, keeping both balance reports'
            // conditions alike.
            reporteCampo.NombreCampo = "Folio";
            reporteCampo.Etiqueta = "Folio";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCPPAG03";
            reporteCampo.IdReporte = "ReporteCuentasPorPagar";
            reporteCampo.CodigoCampo = "[Campo3]";
            reporteCampo.TipoCampo = "Texto";
            reporteCampo.NombreCampo = "NombreEmpresa";
            reporteCampo.Etiqueta = "NombreEmpresa";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCPPAG04";
            reporteCampo.IdReporte = "ReporteCuentasPorPagar";
            reporteCampo.CodigoCampo = "[Campo4]";
            reporteCampo.TipoCampo = "Fechas";
            reporteCampo.NombreCampo = "FechaDocumento";
            reporteCampo.Etiqueta = "FechaDocumento";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);
        }

        /// <summary>
        /// Registers sales by item. It reads line rows from DesgloseVenta rather than document
        /// headers, so one sale with three items yields three rows.
        /// </summary>
        private void crearReporteVentas_PorArticulo()
        {
            var ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Estatus here is the DesgloseVenta line's own column. The template reads only the
            // line table, so it never checks the parent sales document's status.
            var reporte = new efReportes()
            {
                Id = "ReporteVentasArticulo",
                Nombre = "Reporte de ventas por articulo",
                Categoria = "Reportes",
                FormatoImpresion = "",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] IdDocumento, IdArticulo, Descripcion, CantidadCapturada, PrecioCapturado, Total" +
                " FROM Tabla.DesgloseVenta  WHERE Estatus ='1'  [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ADReportes.agregarSiNoExiste(reporte);

            var ADReporteCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // Field one filters on IdDocumento, a selected column that links each line to its
            // sales document.
            var reporteCampo = new efReportesCampos()
            {
                Id = "RVPA01",
                IdReporte = "ReporteVentasArticulo",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "IdDocumento",
                Etiqueta = "IdDocumento",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                SeccionReporte = "Condicion"
            };
            // IdDocumento lets the user narrow the lines to one sales document.
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RVPA02";
            reporteCampo.IdReporte = "ReporteVentasArticulo";
            reporteCampo.CodigoCampo = "[Campo2]";
            reporteCampo.TipoCampo = "Texto";
            // IdArticulo narrows the lines to one item, so the report can list every sale of that
            // item line by line.
            reporteCampo.NombreCampo = "IdArticulo";
            reporteCampo.Etiqueta = "IdArticulo";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RVPA03";
            reporteCampo.IdReporte = "ReporteVentasArticulo";
            reporteCampo.CodigoCampo = "[Campo3]";
            reporteCampo.TipoCampo = "Texto";
            reporteCampo.NombreCampo = "Descripcion";
            reporteCampo.Etiqueta = "Descripcion";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RVPA04";
            reporteCampo.IdReporte = "ReporteVentasArticulo";
            reporteCampo.CodigoCampo = "[Campo4]";
            reporteCampo.TipoCampo = "Fechas";
            // This date filter uses the line's FechaCreacion, which is not selected. The
            // document-level reports filter on FechaDocumento instead.
            reporteCampo.NombreCampo = "FechaCreacion";
            reporteCampo.Etiqueta = "FechaCreacion";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);
        }

        /// <summary>
        /// Registers sales by number. It has the same columns as receivables but without the Saldo
        /// &gt; 0 condition, so paid documents are included too.
        /// </summary>
        private void crearReporteVentas_PorFolio()
        {
            var ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Only Estatus '1' is fixed here, so active documents appear whatever their Saldo,
            // including zero or negative values.
            var reporte = new efReportes()
            {
                Id = "ReporteVentasFolio",
                Nombre = "Reporte de ventas por folio",
                Categoria = "Reportes",
                FormatoImpresion = "",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,IdFactura,Folio, FechaDocumento, NombreEmpresa, Telefono, Total,Abono, Saldo" +
                " FROM Tabla.DocumentoVenta  WHERE Estatus ='1'  [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ADReportes.agregarSiNoExiste(reporte);

            var ADReporteCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // The RVFL fields cover the same columns and codes as the RCPCOB receivables fields,
            // but need their own prefix to be stored as separate rows.
            var reporteCampo = new efReportesCampos()
            {
                Id = "RVFL01",
                IdReporte = "ReporteVentasFolio",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Id",
                Etiqueta = "Id",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                SeccionReporte = "Condicion"
            };
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RVFL02";
            reporteCampo.IdReporte = "ReporteVentasFolio";
            reporteCampo.CodigoCampo = "[Campo2]";
            reporteCampo.TipoCampo = "Texto";
            reporteCampo.NombreCampo = "Folio";
            reporteCampo.Etiqueta = "Folio";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RVFL03";
            reporteCampo.IdReporte = "ReporteVentasFolio";
            reporteCampo.CodigoCampo = "[Campo3]";
            reporteCampo.TipoCampo = "Texto";
            reporteCampo.NombreCampo = "NombreEmpresa";
            reporteCampo.Etiqueta = "NombreEmpresa";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RVFL04";
            reporteCampo.IdReporte = "ReporteVentasFolio";
            reporteCampo.CodigoCampo = "[Campo4]";
            reporteCampo.TipoCampo = "Fechas";
            // The date filter targets FechaDocumento, which is selected here, so the shown date
            // and the filtered date are the same column.
            reporteCampo.NombreCampo = "FechaDocumento";
            reporteCampo.Etiqueta = "FechaDocumento";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);
        }

        /// <summary>
        /// Registers accumulated sales. Quantities are summed per item across active sales
        /// documents, joining each line to its document and its item.
        /// </summary>
        private void crearReporteVentas_Acumuladas()
        {
            var ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Each concatenated piece starts with a space, so the joined SQL keeps words apart.
            // PRINTF with %.2f turns the summed Cantidad into text with two decimals: line
            // quantities of 1.5 and 2 for one item give 3.50. GROUP BY follows
            // [CONDICIONESUSUARIO], so user conditions filter lines before summing, while [ORDEN]
            // and [PAGINACION] come after it and apply to the grouped rows.
            var reporte = new efReportes()
            {
                Id = "ReporteVentasAcumuladas",
                Nombre = "Reporte de ventas acumuladas",
                Categoria = "Reportes",
                FormatoImpresion = "",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] dess.IdArticulo, dess.Descripcion,PRINTF(\"%.2f\",SUM(dess.Cantidad))" +
                " FROM Tabla.documentoVenta ds INNER JOIN Tabla.desgloseVenta dess ON ds.Id = dess.IdDocumento" +
                " INNER JOIN Tabla.articulos a ON dess.IdArticulo = a.Id WHERE ds.Estatus ='1'" +
                "  [AND] [CONDICIONESUSUARIO] GROUP BY IdArticulo [ORDEN] [PAGINACION]"
            };
            ADReportes.agregarSiNoExiste(reporte);

            var ADReporteCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // ds.Id is the sales document's Id. The ds alias is needed because the joins also
            // reach a.Id in articulos.
            var reporteCampo = new efReportesCampos()
            {
                Id = "RVACUM01",
                IdReporte = "ReporteVentasAcumuladas",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "ds.Id",
                Etiqueta = "Id",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                SeccionReporte = "Condicion"
            };
            // The field's IdReporte must equal the report Id ReporteVentasAcumuladas submitted
            // just above, or the field would belong to a different report.
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RVACUM02";
            reporteCampo.IdReporte = "ReporteVentasAcumuladas";
            reporteCampo.CodigoCampo = "[Campo2]";
            reporteCampo.TipoCampo = "Texto";
            // The column is prefixed with the dess alias because the query joins three tables. The
            // condition then refers to the sales-line column rather than a same-named column of
            // another table.
            reporteCampo.NombreCampo = "dess.IdArticulo";
            reporteCampo.Etiqueta = "IdArticulo";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RVACUM03";
            reporteCampo.IdReporte = "ReporteVentasAcumuladas";
            reporteCampo.CodigoCampo = "[Campo3]";
            reporteCampo.TipoCampo = "Texto";
            // Descripcion is qualified with dess for the same reason. Etiqueta keeps the plain
            // name for display.
            reporteCampo.NombreCampo = "dess.Descripcion";
            reporteCampo.Etiqueta = "Descripcion";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RVACUM04";
            reporteCampo.IdReporte = "ReporteVentasAcumuladas";
            reporteCampo.CodigoCampo = "[Campo4]";
            reporteCampo.TipoCampo = "Fechas";
            // The date field takes the next code, [Campo4], after the three text fields,
            // continuing the per-report numbering.
            reporteCampo.NombreCampo = "FechaDocumento";
            reporteCampo.Etiqueta = "FechaDocumento";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);
        }

        /// <summary>
        /// Registers purchases by item over DesgloseCompra, mirroring sales by item with the RCPA
        /// field prefix.
        /// </summary>
        private void crearReporteCompras_PorArticulo()
        {
            var ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // As in sales by item, Estatus '1' here is the purchase line's own status, and each
            // purchase line produces one row.
            var reporte = new efReportes()
            {
                Id = "ReporteComprasArticulo",
                Nombre = "Reporte de compras por articulo",
                Categoria = "Reportes",
                FormatoImpresion = "",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] IdDocumento, IdArticulo, Descripcion, CantidadCapturada, PrecioCapturado, Total" +
                " FROM Tabla.DesgloseCompra  WHERE Estatus ='1'  [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ADReportes.agregarSiNoExiste(reporte);

            var ADReporteCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // RCPA and RVPA differ by one letter. Both sets must keep distinct Ids so that
            // purchase and sales item fields are stored apart.
            var reporteCampo = new efReportesCampos()
            {
                Id = "RCPA01",
                IdReporte = "ReporteComprasArticulo",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "IdDocumento",
                Etiqueta = "IdDocumento",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                SeccionReporte = "Condicion"
            };
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCPA02";
            reporteCampo.IdReporte = "ReporteComprasArticulo";
            reporteCampo.CodigoCampo = "[Campo2]";
            reporteCampo.TipoCampo = "Texto";
            reporteCampo.NombreCampo = "IdArticulo";
            reporteCampo.Etiqueta = "IdArticulo";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCPA03";
            reporteCampo.IdReporte = "ReporteComprasArticulo";
            reporteCampo.CodigoCampo = "[Campo3]";
            reporteCampo.TipoCampo = "Texto";
            reporteCampo.NombreCampo = "Descripcion";
            reporteCampo.Etiqueta = "Descripcion";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCPA04";
            reporteCampo.IdReporte = "ReporteComprasArticulo";
            reporteCampo.CodigoCampo = "[Campo4]";
            reporteCampo.TipoCampo = "Fechas";
            // FechaCreacion is the line's own date and is not selected, matching the sales-by-item
            // date filter.
            reporteCampo.NombreCampo = "FechaCreacion";
            reporteCampo.Etiqueta = "FechaCreacion";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);
        }

        /// <summary>
        /// Registers purchases by number over DocumentoCompra, mirroring sales by number with the
        /// RCFL field prefix. Paid documents are included.
        /// </summary>
        private void crearReporteCompras_PorFolio()
        {
            var ADReportes = new clsAD<efReportes>(cadenaConexion, sesion, false);
            // Only Estatus '1' is fixed, so a purchase with Saldo 0, which ReporteCuentasPorPagar
            // leaves out, is listed here.
            var reporte = new efReportes()
            {
                Id = "ReporteComprasFolio",
                Nombre = "Reporte de compras por folio",
                Categoria = "Reportes",
                FormatoImpresion = "",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                InstruccionSql = "SELECT [CAMPOAGRUPAR] Id,IdFactura,Folio, FechaDocumento, NombreEmpresa, Telefono, Total,Abono, Saldo" +
                " FROM Tabla.DocumentoCompra  WHERE Estatus ='1'  [AND] [CONDICIONESUSUARIO] [ORDEN] [PAGINACION]"
            };
            ADReportes.agregarSiNoExiste(reporte);

            var ADReporteCampos = new clsAD<efReportesCampos>(cadenaConexion, sesion, false);
            // RCFL fields cover the same four DocumentoCompra columns as the RCPPAG payables
            // fields, but under their own prefix.
            var reporteCampo = new efReportesCampos()
            {
                Id = "RCFL01",
                IdReporte = "ReporteComprasFolio",
                CodigoCampo = "[Campo1]",
                TipoCampo = "Texto",
                NombreCampo = "Id",
                Etiqueta = "Id",
                FechaCreacion = sesion.ZonaHoraria.DateNow(),
                FechaModificacion = sesion.ZonaHoraria.DateNow(),
                FechaActualizacion = sesion.ZonaHoraria.DateNow(),
                FechaSincronizacion = sesion.ZonaHoraria.DateNow(),
                SeccionReporte = "Condicion"
            };
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCFL02";
            reporteCampo.IdReporte = "ReporteComprasFolio";
            reporteCampo.CodigoCampo = "[Campo2]";
            reporteCampo.TipoCampo = "Texto";
            reporteCampo.NombreCampo = "Folio";
            reporteCampo.Etiqueta = "Folio";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            reporteCampo.Id = "RCFL03";
            reporteCampo.IdReporte = "ReporteComprasFolio";
            reporteCampo.CodigoCampo = "[Campo3]";
            reporteCampo.TipoCampo = "Texto";
            reporteCampo.NombreCampo = "NombreEmpresa";
            reporteCampo.Etiqueta = "NombreEmpresa";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);

            // The last field closes the method. A fifth field would continue the pattern with a
            // new RCFL Id and the code [Campo5].
            reporteCampo.Id = "RCFL04";
            reporteCampo.IdReporte = "ReporteComprasFolio";
            reporteCampo.CodigoCampo = "[Campo4]";
            reporteCampo.TipoCampo = "Fechas";
            reporteCampo.NombreCampo = "FechaDocumento";
            reporteCampo.Etiqueta = "FechaDocumento";
            reporteCampo.SeccionReporte = "Condicion";
            ADReporteCampos.agregarSiNoExiste(reporteCampo);
        }
    }
}
