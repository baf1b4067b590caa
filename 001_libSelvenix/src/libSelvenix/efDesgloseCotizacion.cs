/*
 * Specializes efDesglose; construction assigns NombreTabla the value "cotizacion", nothing more.
 */
namespace libSelvenix
{
    public class efDesgloseCotizacion : efDesglose
    {
        public efDesgloseCotizacion()
        { 
            NombreTabla = "cotizacion";
        }
    }
}
