/*
 * A search that looks for a value within a source, both passed as untyped objects.
 */
namespace LANBEREL.WpfFormEngine.FormBuild.ParamsSetter
{
    /// <summary>
    /// Поиск.
    /// </summary>
    public interface ISearcher
    {
        object Search(object source, object value);
    }
}
