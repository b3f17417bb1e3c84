using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Базовый элемент формы: соответствие схеме (xsdEqual), режим просмотра и событие изменения
    /// данных формы. Остальные элементы формы разделяют эти свойства через AddOwner.
    /// </summary>
    public class ExControl : Control, IEqualXSD
    {
        /// <summary>
        /// Имя атрибута разметки, в котором хранится описание элемента схемы.
        /// </summary>
        public const string strRegXsdEqual = "xsdEqual";

        public static readonly DependencyProperty xsdEqualProperty =
            DependencyProperty.Register("xsdEqual", typeof(string), typeof(ExControl), new PropertyMetadata(null));

        /// <summary>
        /// Inherited, so a form in view mode puts all its elements in view mode.
        /// </summary>
        public static readonly DependencyProperty ViewModeProperty =
            DependencyProperty.Register("ViewMode", typeof(bool), typeof(ExControl),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Raised by an element when the user changes its data.
        /// </summary>
        public static readonly RoutedEvent FormDataChangedEvent =
            EventManager.RegisterRoutedEvent("FormDataChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExControl));

        public string xsdEqual
        {
            get { return (string)GetValue(xsdEqualProperty); }
            set { SetValue(xsdEqualProperty, value); }
        }

        public bool ViewMode
        {
            get { return (bool)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        public event RoutedEventHandler FormDataChanged
        {
            add { AddHandler(FormDataChangedEvent, value); }
            remove { RemoveHandler(FormDataChangedEvent, value); }
        }
    }
}
