/*
 * Subclass of efDesglose whose only behavior is setting NombreTabla to "compra".
 */
namespace libSelvenix
{
    public class efDesgloseCompra : efDesglose
    {
        public efDesgloseCompra()
        { 
            NombreTabla = "compra";
        }
    }
}
