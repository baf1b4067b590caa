/*
 * Subclass of efDesglose whose constructor sets NombreTabla to "rechazo" and nothing more.
 */
namespace libSelvenix
{ 
    public class efDesgloseRechazo : efDesglose
    {
        public efDesgloseRechazo()
        { 
            NombreTabla = "rechazo";
        }
    }
}
