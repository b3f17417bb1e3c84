/*
 * Holds a read-only default value, typed as object.
 */
namespace LANBEREL.WpfFormEngine.FormBuild.ParamsSetter
{
    internal interface IDefaultValue
    {
        object Value { get;}
    }
}
