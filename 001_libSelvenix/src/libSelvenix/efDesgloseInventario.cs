/*
 * Specializes efDesglose by assigning NombreTabla the value "inventario" in its constructor.
 */
namespace libSelvenix
{
    public class efDesgloseInventario : efDesglose
    {
        public efDesgloseInventario()
        {
            NombreTabla = "inventario";
        }
    }
}
