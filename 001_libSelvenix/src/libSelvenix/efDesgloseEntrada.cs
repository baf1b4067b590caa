/*
 * Derives from efDesglose and only sets NombreTabla to "entrada" on construction.
 */
namespace libSelvenix
{
    public class efDesgloseEntrada : efDesglose
    {
        public efDesgloseEntrada()
        {
            NombreTabla = "entrada";
        }
    }
}
