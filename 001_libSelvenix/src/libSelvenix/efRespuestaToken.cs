namespace libSelvenix
{
    /// <summary>
    /// Answer of the Openpay tokens endpoint: the token id and the card it stands for.
    /// </summary>
    public class efRespuestaToken
    {
        public string id { get; set; }
        public efTarjeta card { get; set; }
    }
}
