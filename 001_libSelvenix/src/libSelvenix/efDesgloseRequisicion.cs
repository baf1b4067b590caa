/*
 * efDesglose subclass; construction assigns NombreTabla the lowercase value "requisicion".
 */
namespace libSelvenix
{ 
    public class efDesgloseRequisicion : efDesglose
    {
        public efDesgloseRequisicion()
        { 
            NombreTabla = "requisicion";
        }
    }
}
