/*
 * The target side of a setter: it receives a value and, through ISetParent, a parent.
 */
namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    public interface ISettersTarget : ISetParent
    {
        void SetValue(object value);
    }
}
