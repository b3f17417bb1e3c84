/*
 * Setter strategy for a popup panel. It splits the target's string and spreads the parts over
 * source setters, but only when the panel's setter whose name contains RussianAdresSetter holds a
 * value containing "643". Otherwise only the sources marked IfRuleFailed receive the whole unsplit
 * string. value must be a Collection of ITwoWaySetter, and the parent an ExPopupPanel.
 */
using LANBEREL.WpfFormEngine.ExecutionForms;
using System.Linq;
using System.Collections.ObjectModel;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Стратегия установки определенных значений на устройстве ОН при выборе Типа аварии
    /// </summary>
    public class ON_ZVLPROK_MultySourceFromTargetStrategy : MultySourceFromTargetStrategy
    {
        /// <summary>
        /// Установщик адреса по России
        /// </summary>
        public string RussianAdresSetter { get; set; }

        public ON_ZVLPROK_MultySourceFromTargetStrategy(string separator): base(separator)
        { }
        public ON_ZVLPROK_MultySourceFromTargetStrategy()
        { }

        public override void SetValueStrategy(ITwoWaySetter target, object value)
        {
            var sources = (Collection<ITwoWaySetter>)value;
            string str = (string)target.GetValue();
            // The string is split on every character of the separator, so a separator of ",;"
            // splits on both commas and semicolons.
            string[] targetValue = str.Split(_separator.ToCharArray());
            //Проверка, что целевое поле заполнено значениями из Российского адереса
            if ((((ExPopupPanel)_parent).Setters.Where(x => x.SetterName != null && x.SetterName.Contains(RussianAdresSetter)).First().Target.GetValue() as string ?? string.Empty).Contains("643"))
            {
                // Part i goes to source i. With three parts and two sources, ElementAt throws at
                // index 2, and the catch clears every source to an empty string. With fewer parts
                // than sources, the remaining sources keep their values.
                try
                {
                    for (int i = 0; i < targetValue.Length; i++)
                    {
                        sources.ElementAt(i).SetValue(targetValue[i]);
                    }
                }
                catch
                {
                    foreach (var item in sources)
                    {
                        item.SetValue(string.Empty);
                    }
                }
            }
            else
            {
                //Проверка на присутствие сеттеров с условием
                foreach (var item in sources)
                {
                    // Only conditional setters with IfRuleFailed are written. Plain setters and
                    // those with other conditions are left unchanged.
                    if (item is DependencyTwoWaySetterWithCondition && ((DependencyTwoWaySetterWithCondition)item).Condition == RuleCondition.IfRuleFailed)
                    {
                        item.SetValue(str);
                    }
                }
            }
        }
    }
}
