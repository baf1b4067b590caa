namespace libSelvenix
{
    /// <summary>
    /// Session data passed to every cls* class: who is working, on which company, branch and
    /// terminal. ZonaHoraria is the hour offset added to the local clock.
    /// </summary>
    public class modSesion
    {
        public string Usuario { get; set; } = string.Empty;
        public string Contrasena { get; set; } = string.Empty;
        public string IdEmpresa { get; set; } = string.Empty;
        /// <summary>
        /// Empty means the first branch: clsAD replaces "" by "000001".
        /// </summary>
        public string IdSucursal { get; set; } = string.Empty;
        public string IdTerminal { get; set; } = string.Empty;
        public string NumeroLicencia { get; set; } = string.Empty;
        /// <summary>
        /// "producciong17" switches clsAD to the production tables; any other value keeps the
        /// point-of-sale tables.
        /// </summary>
        public string NombreProyecto { get; set; } = string.Empty;
        public int ZonaHoraria { get; set; }
    }
}
