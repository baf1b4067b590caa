/*
 * Specializes efDesglose; construction sets NombreTabla to "venta" and adds no other members.
 */
namespace libSelvenix
{
    public class efDesgloseVenta : efDesglose
    {
        public efDesgloseVenta()
        {
            NombreTabla = "venta";
        }
    }
}
