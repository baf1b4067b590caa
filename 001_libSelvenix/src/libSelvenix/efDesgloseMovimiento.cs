/*
 * Derives from efDesglose; each new instance gets NombreTabla set to "movimiento".
 */
namespace libSelvenix
{
    public class efDesgloseMovimiento : efDesglose
    {
        public efDesgloseMovimiento()
        {
            NombreTabla = "movimiento";
        }
    }
}
