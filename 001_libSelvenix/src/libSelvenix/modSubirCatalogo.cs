namespace libSelvenix
{
    /// <summary>
    /// Body of a catalogue upload to the API; Datos holds the rows as JSON.
    /// </summary>
    public class modSubirCatalogo
    {
        public string NombreTabla { get; set; } = string.Empty;
        public string Datos { get; set; } = string.Empty;
        public bool RegistrosNuevos { get; set; }
        public bool ActualizarTodosCampos { get; set; }
    }
}
