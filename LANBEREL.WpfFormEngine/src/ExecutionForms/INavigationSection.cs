/*
 * Exposes a settable view-mode flag and a nullable position for a navigation section.
 */
namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public interface INavigationSection
    {
        bool ViewMode { get; set; }
        int? Position { get; set; }
    }
}
