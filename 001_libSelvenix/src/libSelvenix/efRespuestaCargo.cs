namespace libSelvenix
{
    /// <summary>
    /// Answer of the Openpay charges endpoint; status "completed" means paid.
    /// </summary>
    public class efRespuestaCargo
    {
        public string status { get; set; }
    }
}
