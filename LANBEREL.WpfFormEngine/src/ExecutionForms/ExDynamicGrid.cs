using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Таблица с переменным числом строк: новая строка создается копией шаблона строки.
    /// </summary>
    public class ExDynamicGrid : ItemsControl
    {
        public static readonly DependencyProperty InitModeProperty =
            DependencyProperty.Register("InitMode", typeof(DynamicGridInitMode), typeof(ExDynamicGrid), new PropertyMetadata(DynamicGridInitMode.AddFirstRow));

        public static readonly DependencyProperty RowTemplateProperty =
            DependencyProperty.Register("RowTemplate", typeof(object), typeof(ExDynamicGrid), new PropertyMetadata(null));

        static ExDynamicGrid()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExDynamicGrid), new FrameworkPropertyMetadata(typeof(ExDynamicGrid)));
        }

        public DynamicGridInitMode InitMode
        {
            get { return (DynamicGridInitMode)GetValue(InitModeProperty); }
            set { SetValue(InitModeProperty, value); }
        }

        /// <summary>
        /// Разметка строки таблицы.
        /// </summary>
        public object RowTemplate
        {
            get { return GetValue(RowTemplateProperty); }
            set { SetValue(RowTemplateProperty, value); }
        }

        /// <summary>
        /// Appends a new row made as a copy of the row template.
        /// </summary>
        public void AddEmptyRow()
        {
            Items.Add(ControlHelper.CloneDependencyObject(RowTemplate));
        }
    }
}
