/*
 * A DependencyObject that holds a DependencyProperty identifier in its own dependency property, so
 * the identifier can be stored or bound like any other value.
 */
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    public class ExDependencyContainer : DependencyObject
    {
        public ExDependencyContainer()
        {
        }

        public DependencyProperty Property
        {
            get { return (DependencyProperty)GetValue(PropertyProperty); }
            set { SetValue(PropertyProperty, value); }
        }

        /// <summary>
        /// Registered with default null, so Property reads null until it is set.
        /// </summary>
        public static readonly DependencyProperty PropertyProperty =
            DependencyProperty.Register("Property", typeof(DependencyProperty), typeof(ExDependencyContainer), new PropertyMetadata(null));
    }
}
