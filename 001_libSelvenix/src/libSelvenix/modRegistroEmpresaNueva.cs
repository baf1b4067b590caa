namespace libSelvenix
{
    /// <summary>
    /// Form data to register a new company with its first user.
    /// </summary>
    public class modRegistroEmpresaNueva
    {
        public string NombreComercial { get; set; } = string.Empty;
        public string Correo { get; set; } = string.Empty;
        public string Telefono { get; set; } = string.Empty;
        public string CodigoPostal { get; set; } = string.Empty;
        public string IdDistribuidor { get; set; } = string.Empty;
        public string Usuario { get; set; } = string.Empty;
        public string Contrasena { get; set; } = string.Empty;
        public string NumeroLicencia { get; set; } = string.Empty;
    }
}
