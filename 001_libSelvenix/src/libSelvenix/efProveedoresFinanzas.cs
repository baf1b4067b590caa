namespace libSelvenix
{
    /// <summary>
    /// Credit of a supplier (table proveedoresfinanzas).
    /// </summary>
    public class efProveedoresFinanzas : efClientesProveedoresFinanzas
    {
        public efProveedoresFinanzas() : base()
        {
        }
    }
}
