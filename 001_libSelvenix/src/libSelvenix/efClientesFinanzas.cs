namespace libSelvenix
{
    /// <summary>
    /// Credit and points of a customer (table clientesfinanzas).
    /// </summary>
    public class efClientesFinanzas : efClientesProveedoresFinanzas
    {
        public efClientesFinanzas() : base()
        {
        }
    }
}
