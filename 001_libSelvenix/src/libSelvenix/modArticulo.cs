namespace libSelvenix
{
    /// <summary>
    /// An article with its stock row, as edited together by the app.
    /// </summary>
    public class modArticulo
    {
        public efArticulos articulo { get; set; }
        public efArticulosInventario inventario { get; set; }
    }
}
