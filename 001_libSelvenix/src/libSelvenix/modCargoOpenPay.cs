using Newtonsoft.Json;

namespace libSelvenix
{
    /// <summary>
    /// Charge request for the payment gateway; the member names are the gateway's field names.
    /// </summary>
    public class modCargoOpenPay
    {
        public efCustomer customer { get; set; }
        public string source_id { get; set; } = string.Empty;
        public string currency { get; set; } = string.Empty;
        public string method { get; set; } = string.Empty;
        public string device_session_id { get; set; } = string.Empty;
        /// <summary>
        /// Card data, used only to create the token; it is not sent with the charge.
        /// </summary>
        [JsonIgnore]
        public efTarjeta datosTarjeta { get; set; }
    }
}
