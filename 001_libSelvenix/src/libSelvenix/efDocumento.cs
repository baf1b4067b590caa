using System.ComponentModel.DataAnnotations.Schema;

namespace libSelvenix
{
    /// <summary>
    /// Document headers follow the same pattern as the detail lines: the constructor fixes
    /// NombreTabla. The names match the efDetalle kinds, so a header and its lines can be paired by
    /// that text.
    /// </summary>
    public class efDocumentoRequisicion : efDocumento
    {
        public efDocumentoRequisicion()
        {
            NombreTabla = "requisicion";
        }
    }
    public class efDocumentoCompra : efDocumento
    {
        public efDocumentoCompra()
        {
            NombreTabla = "compra";
        }
    }
    public class efDocumentoFacturaCompra : efDocumento
    {
        public efDocumentoFacturaCompra()
        {
            NombreTabla = "facturacompra";
        }
    }
    public class efDocumentoRechazo : efDocumento
    {
        public efDocumentoRechazo()
        {
            NombreTabla = "rechazo";
        }
    }
    public class efDocumentoCotizacion : efDocumento
    {
        public efDocumentoCotizacion()
        {
            NombreTabla = "cotizacion";
        }
    }
    public class efDocumentoVenta : efDocumento
    {
        public efDocumentoVenta()
        {
            NombreTabla = "venta";
        }
    }
    public class efDocumentoFacturaVenta : efDocumento
    {
        public efDocumentoFacturaVenta()
        {
            NombreTabla = "facturaventa";
        }
    }
    public class efDocumentoDevolucion : efDocumento
    {
        public efDocumentoDevolucion()
        {
            NombreTabla = "devolucion";
        }
    }
    public class efDocumentoInventario : efDocumento
    {
        public efDocumentoInventario()
        {
            NombreTabla = "inventario";
        }
    }
    public class efDocumentoSolicitudEntrada : efDocumento
    {
        public efDocumentoSolicitudEntrada()
        {
            NombreTabla = "solicitudentrada";
        }
    }
    public class efDocumentoEntrada : efDocumento
    {
        public efDocumentoEntrada()
        {
            NombreTabla = "entrada";
        }
    }
    public class efDocumentoSolicitudSalida : efDocumento
    {
        public efDocumentoSolicitudSalida()
        {
            NombreTabla = "solicitudsalida";
        }
    }
    public class efDocumentoSalida : efDocumento
    {
        public efDocumentoSalida()
        {
            NombreTabla = "salida";
        }
    }
    /// <summary>
    /// Pago and Cobro exist only as document headers; they have no matching efDetalle subclass.
    /// </summary>
    public class efDocumentoPago : efDocumento
    {
        public efDocumentoPago()
        {
            NombreTabla = "pago";
        }
    }
    public class efDocumentoCobro : efDocumento
    {
        public efDocumentoCobro()
        {
            NombreTabla = "cobro";
        }
    }
}
