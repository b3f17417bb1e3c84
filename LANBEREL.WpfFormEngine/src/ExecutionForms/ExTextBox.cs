using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;
using LANBEREL.WpfFormEngine.Services;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Текстовое поле формы: текст проверяется по ограничениям схемы из xsdEqual при каждом
    /// изменении, результат проверки хранится в IsValid. Поле участвует в формулах: значение его
    /// функции - текст поля, а поле с формулой показывает результат формулы.
    /// </summary>
    public class ExTextBox : TextBox, IEqualXSD, IEvaluate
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

        public bool CreateMode { get; set; }

        /// <summary>
        /// Формула поля; без выражения функция хранит текст поля.
        /// </summary>
        public IEvaluatorFunction Function { get; set; }

        /// <summary>
        /// A field without a function gets one. A formula is calculated from this field, and each
        /// new result is written into the text; otherwise the function takes the text.
        /// </summary>
        public void InitFunction()
        {
            if (Function == null)
                Function = new EvaluatorFunction();
            if (_functionInitialized)
                return;
            _functionInitialized = true;
            Function.ViewMode = ViewMode;
            if (string.IsNullOrEmpty(Function.Expression))
            {
                Function.Value = Text;
                return;
            }
            Function.IsValueChanged += (sender, e) => Text = Function.GetStringValue();
            Function.Parent = this;
            Text = Function.GetStringValue();
        }
        private bool _functionInitialized;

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
            if (_functionInitialized && string.IsNullOrEmpty(Function.Expression))
                Function.Value = Text;
            RaiseEvent(new RoutedEventArgs(ExControl.FormDataChangedEvent, this));
        }
    }
}
