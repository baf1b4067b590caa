// Stands in for the backend REST server that clsClienteApi calls: /descargarultimosdocumentos and
// /descargarultimosdesgloses hand back, per document kind, the last row a terminal created, so the
// terminal's consecutive ids go on from there. The library's own query for this
// (clsDocumentos.consultarUltimosRegistrosGuardados) uses SELECT TOP, which SQLite lacks, so the rows
// are read through clsAD and picked here.
using System.Collections.Generic;
using System.Linq;
using libSelvenix;

namespace ServidorApi
{
    public static class clsUltimosRegistros
    {
        public static List<efDocumento> documentos(clsServidorDatos datos, string usuario, string idTerminal)
        {
            List<efDocumento> lista = new List<efDocumento>
            {
                ultimo<efDocumentoRequisicion>(datos, usuario, idTerminal),
                ultimo<efDocumentoCompra>(datos, usuario, idTerminal),
                ultimo<efDocumentoFacturaCompra>(datos, usuario, idTerminal),
                ultimo<efDocumentoRechazo>(datos, usuario, idTerminal),
                ultimo<efDocumentoCotizacion>(datos, usuario, idTerminal),
                ultimo<efDocumentoVenta>(datos, usuario, idTerminal),
                ultimo<efDocumentoFacturaVenta>(datos, usuario, idTerminal),
                ultimo<efDocumentoDevolucion>(datos, usuario, idTerminal),
                ultimo<efDocumentoInventario>(datos, usuario, idTerminal),
                ultimo<efDocumentoSolicitudEntrada>(datos, usuario, idTerminal),
                ultimo<efDocumentoEntrada>(datos, usuario, idTerminal),
                ultimo<efDocumentoSolicitudSalida>(datos, usuario, idTerminal),
                ultimo<efDocumentoSalida>(datos, usuario, idTerminal),
                ultimo<efDocumentoPago>(datos, usuario, idTerminal),
                ultimo<efDocumentoCobro>(datos, usuario, idTerminal)
            };
            return lista.Where(d => d != null).ToList();
        }

        public static List<efDesglose> desgloses(clsServidorDatos datos, string usuario, string idTerminal)
        {
            List<efDesglose> lista = new List<efDesglose>
            {
                ultimoDesglose<efDesgloseRequisicion>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseCompra>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseFacturaCompra>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseRechazo>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseCotizacion>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseVenta>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseFacturaVenta>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseDevolucion>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseInventario>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseSolicitudEntrada>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseEntrada>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseSolicitudSalida>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseSalida>(datos, usuario, idTerminal),
                ultimoDesglose<efDesgloseMovimiento>(datos, usuario, idTerminal)
            };
            return lista.Where(d => d != null).ToList();
        }

        private static efDocumento ultimo<T>(clsServidorDatos datos, string usuario, string idTerminal) where T : efDocumento
        {
            return datos.sucursal<T>(usuario).consultar()
                .Where(d => d.TerminalCreacion == idTerminal)
                .OrderByDescending(d => d.Id, System.StringComparer.Ordinal)
                .FirstOrDefault();
        }

        private static efDesglose ultimoDesglose<T>(clsServidorDatos datos, string usuario, string idTerminal) where T : efDesglose
        {
            return datos.sucursal<T>(usuario).consultar()
                .Where(d => d.TerminalCreacion == idTerminal)
                .OrderByDescending(d => d.Id, System.StringComparer.Ordinal)
                .FirstOrDefault();
        }
    }
}
