/*
 * efDesglose subclass that sets NombreTabla to "facturaventa" when constructed, nothing else.
 */
namespace libSelvenix
{
    public class efDesgloseFacturaVenta : efDesglose
    {
        public efDesgloseFacturaVenta()
        {
            NombreTabla = "facturaventa";
        }
    }
}
