namespace libSelvenix
{
    /// <summary>
    /// Statements for one imported row: the insert, and the update used when the row exists.
    /// </summary>
    public class modComandoSql
    {
        public string instruccionInsercion { get; set; } = string.Empty;
        public string instruccionEdicion { get; set; } = string.Empty;
    }
}
