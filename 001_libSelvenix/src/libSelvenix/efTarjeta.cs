namespace libSelvenix
{
    /// <summary>
    /// Card posted to the Openpay tokens endpoint; brand and type are copied back from the token.
    /// </summary>
    public class efTarjeta
    {
        public string brand { get; set; }
        public string type { get; set; }
    }
}
