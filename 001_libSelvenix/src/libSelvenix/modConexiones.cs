namespace libSelvenix
{
    /// <summary>
    /// Connection strings of one company. Master and Admin reach the accounts database, Usuario the
    /// company's own data; they are kept encrypted until clsHelpers.desencriptarConexiones.
    /// </summary>
    public class modConexiones
    {
        public string Master { get; set; } = string.Empty;
        public string Admin { get; set; } = string.Empty;
        public string Usuario { get; set; } = string.Empty;
        public string Prefijo { get; set; } = string.Empty;
        public string IdEmpresa { get; set; } = string.Empty;
    }
}
