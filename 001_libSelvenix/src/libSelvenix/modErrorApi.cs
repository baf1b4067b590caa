namespace libSelvenix
{
    /// <summary>
    /// Error body returned by the API.
    /// </summary>
    public class modErrorApi
    {
        public string detail { get; set; } = string.Empty;
    }
}
