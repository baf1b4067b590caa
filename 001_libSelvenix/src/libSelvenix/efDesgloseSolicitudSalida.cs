/*
 * efDesglose subclass whose only behavior is setting NombreTabla to "solicitudsalida".
 */
namespace libSelvenix
{
    public class efDesgloseSolicitudSalida : efDesglose
    {
        public efDesgloseSolicitudSalida()
        {
            NombreTabla = "solicitudsalida";
        }
    }
}
