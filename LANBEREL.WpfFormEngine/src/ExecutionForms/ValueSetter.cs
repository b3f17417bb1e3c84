/*
 * Trigger action that, when fired, finds a named element from the element it is attached to and
 * assigns Value to the chosen dependency property on it. All three settings are dependency
 * properties, so they can be bound or set in markup.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Действие формы: записывает значение Value в свойство Property элемента с именем TargetName.
    /// </summary>
    public class ValueSetter : TriggerAction<FrameworkElement>
    {
        /// <summary>
        /// The name is resolved through FindName in the attached element's name scope on every
        /// invocation, not once.
        /// </summary>
        public static readonly DependencyProperty TargetNameProperty =
            DependencyProperty.Register("TargetName", typeof(string), typeof(ValueSetter), new PropertyMetadata(null));

        /// <summary>
        /// Must be set before the action fires, because DependencyObject.SetValue does not accept a
        /// null property.
        /// </summary>
        public static readonly DependencyProperty PropertyProperty =
            DependencyProperty.Register("Property", typeof(DependencyProperty), typeof(ValueSetter), new PropertyMetadata(null));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(ValueSetter), new PropertyMetadata(null));

        public string TargetName
        {
            get { return (string)GetValue(TargetNameProperty); }
            set { SetValue(TargetNameProperty, value); }
        }

        public DependencyProperty Property
        {
            get { return (DependencyProperty)GetValue(PropertyProperty); }
            set { SetValue(PropertyProperty, value); }
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// The target is looked up by name from the element the action is attached to.
        /// </summary>
        protected override void Invoke(object parameter)
        {
            // The trigger parameter is ignored. If the name is unknown, or the found object is not
            // a DependencyObject, the action does nothing.
            var target = AssociatedObject.FindName(TargetName) as DependencyObject;
            if (target != null)
                target.SetValue(Property, Value);
        }
    }
}
