namespace libSelvenix
{
    /// <summary>
    /// Error body returned by Openpay; it is serialized again as the exception message.
    /// </summary>
    public class efErrorOpenPay
    {
        public string category { get; set; }
        public int error_code { get; set; }
        public string description { get; set; }
        public int http_code { get; set; }
        public string request_id { get; set; }
    }
}
