namespace libSelvenix
{
    // Holders that callers name only in `using static` lines; no member of them is used.

    public static class clsAlertas
    {
    }

    public static class modEnumeradores
    {
    }

    public static class clsEnumeradoresSelvenix
    {
    }

    public static class MandarinaEnum
    {
    }

    public static class clsPedidos
    {
    }

    /// <summary>
    /// Non-generic name beside clsDocumentos&lt;T&gt;, for the app's `using static libSelvenix.clsDocumentos`.
    /// </summary>
    public static class clsDocumentos
    {
    }
}
