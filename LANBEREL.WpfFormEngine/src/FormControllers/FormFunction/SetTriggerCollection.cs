/*
 * Lets a collection act as a single trigger: SetValue and Undo are passed to every item in
 * collection order, and an empty collection does nothing.
 */
namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// замена: Triggers
    /// </summary>
    public class SetTriggerCollection : SetParentCollection<ISetTriggerValue>, ISetTriggerValue
    {
        public void SetValue()
        {
            foreach (var item in this)
            {
                item.SetValue();
            }
        }

        public void Undo()
        {
            foreach (var item in this)
            {
                item.Undo();
            }
        }
    }
}
