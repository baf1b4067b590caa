/*
 * Subclass of efDesglose; its constructor sets NombreTabla to "facturacompra", all lowercase.
 */
namespace libSelvenix
{
    public class efDesgloseFacturaCompra : efDesglose
    {
        public efDesgloseFacturaCompra()
        {
            NombreTabla = "facturacompra";
        }
    }
}
