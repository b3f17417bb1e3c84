namespace LANBEREL.HtmlFormRenderingCore.Constants
{
    internal class HtmlConstants
    {
        /// <summary>
        /// Scheme name registered with CEF for the embedded form resources.
        /// </summary>
        public const string HtmlResourcePrefix = "resources";

        public const string HtmlUriDelimiter = "://";
    }
}
