/*
 * Writes a value into a target object; the returned bool reports the outcome.
 */
namespace LANBEREL.WpfFormEngine.FormBuild.ParamsSetter
{
    internal interface IRequisiteSetValue
    {
        bool SetValue(object target, object value);
    }
}
