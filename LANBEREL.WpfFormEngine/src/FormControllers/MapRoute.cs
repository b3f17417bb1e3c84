/*
 * Two map route choices; Full is zero, so it is the default.
 */
namespace LANBEREL.WpfFormEngine.FormControllers
{
    public enum MapRoute
    {
        Full,
        Partial
    }
}
