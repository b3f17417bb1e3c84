using System.Collections.ObjectModel;
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Коллекция, передающая родительский элемент формы каждому своему элементу
    /// </summary>
    public class SetParentCollection<T> : Collection<T>, ISetParent where T : ISetParent
    {
        /// <summary>
        /// Sets the parent on every item of the collection.
        /// </summary>
        public virtual void SetParent(DependencyObject value)
        {
            foreach (var item in this)
            {
                item.SetParent(value);
            }
        }
    }
}
