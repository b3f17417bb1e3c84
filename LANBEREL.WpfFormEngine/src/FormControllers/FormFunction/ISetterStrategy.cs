/*
 * A strategy for writing a value through an ITwoWaySetter; through ISetParent it also accepts a
 * parent.
 */
namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    public interface ISetterStrategy : ISetParent
    {
        void SetValueStrategy(ITwoWaySetter setter, object value);
    }
}
