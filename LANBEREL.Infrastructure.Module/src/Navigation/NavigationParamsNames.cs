/*
 * Holds navigation parameter names, here the archive-mode key.
 */
namespace LANBEREL.Infrastructure.Module.Navigation
{
    public static class NavigationParamsNames
    {

        public static  readonly string IsArchiveMode = "IsArchiveMode";
    }
}
