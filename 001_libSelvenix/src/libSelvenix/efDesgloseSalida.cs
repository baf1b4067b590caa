/*
 * Derives from efDesglose and sets NombreTabla to "salida" on every construction.
 */
namespace libSelvenix
{
    public class efDesgloseSalida : efDesglose
    {
        public efDesgloseSalida()
        {
            NombreTabla = "salida";
        }
    }
}
