/*
 * Pairs a form's path with its form name.
 */
namespace LANBEREL.Fsgs.LogicLayer.VisualForms
{
    public interface IFormPath
    {
        string Path { get; }

        string FormName { get; }
    }
}
