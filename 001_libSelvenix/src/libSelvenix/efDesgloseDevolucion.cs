/*
 * efDesglose subclass whose constructor fixes NombreTabla as "devolucion" for each instance.
 */
namespace libSelvenix
{
    public class efDesgloseDevolucion : efDesglose
    {
        public efDesgloseDevolucion()
        { 
            NombreTabla = "devolucion";
        }
    }
}
