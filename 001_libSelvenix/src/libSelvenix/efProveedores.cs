namespace libSelvenix
{
    /// <summary>
    /// Supplier (table proveedores).
    /// </summary>
    public class efProveedores : efClientesProveedores
    {
        public efProveedores() : base()
        {
        }
    }
}
