/*
 * A strategy that gives a yes-or-no check over one section's ISectionInfo.
 */
namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    public interface IPositionCheckStrategy
    {
        bool Check(ISectionInfo sectionInfo);
    }
}
