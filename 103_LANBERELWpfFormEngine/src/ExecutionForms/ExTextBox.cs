using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Services;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Текстовое поле формы: текст проверяется по ограничениям схемы из xsdEqual при каждом
    /// изменении, результат проверки хранится в IsValid.
    /// </summary>
    public class ExTextBox : TextBox, IEqualXSD
    {
        public static readonly DependencyProperty xsdEqualProperty;
        public static readonly DependencyProperty ViewModeProperty;
        public static readonly DependencyProperty IsValidProperty;

        static ExTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExTextBox), new FrameworkPropertyMetadata(typeof(ExTextBox)));
            xsdEqualProperty = ExControl.xsdEqualProperty.AddOwner(typeof(ExTextBox), new PropertyMetadata(OnXsdEqualChanged));
            ViewModeProperty = ExControl.ViewModeProperty.AddOwner(typeof(ExTextBox));
            IsValidProperty = DependencyProperty.Register("IsValid", typeof(bool), typeof(ExTextBox), new PropertyMetadata(true));
        }

        private IVAlidator _validator;

        public ExTextBox()
        {
            TextChanged += TextValidate;
        }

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

        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            set { SetValue(IsValidProperty, value); }
        }

        private static void OnXsdEqualChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = (ExTextBox)d;
            var xsd = e.NewValue as string;
            IValidateFabric fabric = new ValidateFabric();
            textBox._validator = string.IsNullOrEmpty(xsd) ? null : fabric.CreateValidator(XElement.Parse(xsd));
            if (textBox._validator != null && textBox._validator.GetLength.HasValue)
                textBox.MaxLength = textBox._validator.GetLength.Value;
        }

        /// <summary>
        /// Checks the text against the schema restrictions, if the element has any.
        /// </summary>
        protected virtual void TextValidate(object sender, TextChangedEventArgs e)
        {
            // An empty text is always valid; requiredness is not checked here.
            IsValid = _validator == null || string.IsNullOrEmpty(Text) || _validator.Validate(Text);
            RaiseEvent(new RoutedEventArgs(ExControl.FormDataChangedEvent, this));
        }
    }
}
