namespace libSelvenix
{
    /// <summary>
    /// Where to reach the PLC and how long to wait for it.
    /// </summary>
    public class modConexionPlc
    {
        public string Ip { get; set; } = string.Empty;
        public string Path { get; set; } = string.Empty;
        /// <summary>
        /// CPU type handed to the tag; no caller sets it.
        /// </summary>
        public string Type { get; set; } = string.Empty;
        /// <summary>
        /// Milliseconds.
        /// </summary>
        public int TimeOut { get; set; }
    }
}
