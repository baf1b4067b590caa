namespace libSelvenix
{
    /// <summary>
    /// Column names of the imported article table; ToString() gives the column name.
    /// </summary>
    public enum enumCampo
    {
        CodigosProveedor,
        IdArticulo
    }
}
