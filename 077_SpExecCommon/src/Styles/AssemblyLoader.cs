namespace SpExec.Common.Styles
{
    /// <summary>
    /// Calling UseMe makes sure this assembly is loaded before a window looks up its shared resources.
    /// </summary>
    public static class AssemblyLoader
    {
        public static void UseMe()
        {
        }
    }
}
