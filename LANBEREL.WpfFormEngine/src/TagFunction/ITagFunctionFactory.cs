/*
 * Looks up the ITagFunction to use for a given tag name.
 */
namespace LANBEREL.WpfFormEngine.TagFunction
{
    public interface ITagFunctionFactory
    {
        ITagFunction GetTagFunction(string tag);
    }
}
