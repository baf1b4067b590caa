/*
 * Subclass of efDesglose; its constructor sets NombreTabla to "solicitudentrada", without
 * separators.
 */
namespace libSelvenix
{
    public class efDesgloseSolicitudEntrada : efDesglose
    {
        public efDesgloseSolicitudEntrada()
        {
            NombreTabla = "solicitudentrada";
        }
    }
}
