/*
 * Two map rule choices; All is zero, so it is the default.
 */
namespace LANBEREL.WpfFormEngine.FormControllers
{
    public enum MapRule 
    {
        All,
        Any
    }
}
