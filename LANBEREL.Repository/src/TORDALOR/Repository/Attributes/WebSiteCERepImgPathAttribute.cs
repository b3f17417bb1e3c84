/*
 * Lets a field carry one path string, handed to the StringValueAttribute base constructor.
 */
using LANBEREL.Utility.Reflection;

namespace TORDALOR.Repository.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = false)]
    public class WebSiteCERepImgPathAttribute : StringValueAttribute
    {
        /// <summary>
        /// Category is always NoCategory here, so callers supply only the path.
        /// </summary>
        public WebSiteCERepImgPathAttribute(string path) : base (path, Category.NoCategory) { }

    }
}
