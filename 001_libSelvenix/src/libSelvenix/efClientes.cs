/*
 * Customer entity that extends efClientesProveedores with a payment form, a route code, three
 * promotion fields and one extra field, each starting as an empty string.
 */
namespace libSelvenix
{
    /// <summary>
    /// Customer (table clientes).
    /// </summary>
    public class efClientes : efClientesProveedores
    {
        public efClientes() : base()
        {
        }

        public string FormaPago { get; set; } = string.Empty;
        public string CodigoRuta { get; set; } = string.Empty;
        public string Promocion1 { get; set; } = string.Empty;
        public string Promocion2 { get; set; } = string.Empty;
        public string Promocion3 { get; set; } = string.Empty;
        public string Adicional1 { get; set; } = string.Empty;
    }
}
