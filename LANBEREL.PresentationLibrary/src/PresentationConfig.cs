namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Settings of the presentation layer that the program sets at start.
    /// </summary>
    public static class PresentationConfig
    {
        /// <summary>
        /// In the demo program windows close at once instead of asking first. False unless the
        /// program sets it.
        /// </summary>
        public static bool IsDemoMode { get; set; }
    }
}
