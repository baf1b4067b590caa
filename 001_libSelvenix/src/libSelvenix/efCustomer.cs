namespace libSelvenix
{
    /// <summary>
    /// Customer sent with an Openpay charge (JSON names as the API spells them).
    /// </summary>
    public class efCustomer
    {
        public string name { get; set; }
        public string phone_number { get; set; }
        public string email { get; set; }
    }
}
