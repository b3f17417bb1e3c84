using System.Collections.ObjectModel;
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Стратегия, раскладывающая текст приемника по нескольким источникам: части текста, разделенные
    /// символами разделителя, записываются в источники по порядку
    /// </summary>
    public class MultySourceFromTargetStrategy : ISetterStrategy
    {
        protected string _separator;
        protected DependencyObject _parent;

        public MultySourceFromTargetStrategy(string separator)
        {
            _separator = separator;
        }

        public MultySourceFromTargetStrategy()
            : this(",")
        {
        }

        /// <summary>
        /// value is the collection of sources; the target holds the text to split. Sources beyond
        /// the number of parts are left as they are.
        /// </summary>
        public virtual void SetValueStrategy(ITwoWaySetter target, object value)
        {
            var sources = (Collection<ITwoWaySetter>)value;
            var str = target.GetValue() as string;
            if (str == null)
                return;
            var parts = str.Split(_separator.ToCharArray());
            for (int i = 0; i < parts.Length && i < sources.Count; i++)
            {
                sources[i].SetValue(parts[i]);
            }
        }

        public void SetParent(DependencyObject value)
        {
            _parent = value;
        }
    }
}
