namespace libSelvenix.dirLibrerias
{
    /// <summary>
    /// Placeholder so that the namespace named by the app's `using libSelvenix.dirLibrerias` exists;
    /// nothing in it is used.
    /// </summary>
    public static class clsDirLibrerias
    {
    }
}
