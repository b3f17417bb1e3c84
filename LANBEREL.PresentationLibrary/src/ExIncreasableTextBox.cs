/*
 * A WPF templated control that holds a whole number no lower than MinimalValue and lets the user
 * edit it in an inner text box or step it with increase and decrease buttons. OnApplyTemplate
 * finds the three template parts and Init wires their events. Button clicks rewrite the inner
 * box's text, its TextChanged handler pushes valid input into Text, and the Text setter and change
 * callback check each value against the minimum. Until the template exists, accepted values wait
 * in initialValue, and Init copies that into the inner box.
 */
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace LANBEREL.PresentationLibrary
{
    [TemplatePart(Name = ElementINCButton, Type = typeof(Button)),
    TemplatePart(Name = ElementText, Type = typeof(TextBox)),
    TemplatePart(Name = ElementDECButton, Type = typeof(Button))]
    public class ExIncreasableTextBox : Control
    {
        /// <summary>
        /// The control template must supply parts under these names. Init subscribes to them
        /// without null checks.
        /// </summary>
        private const string ElementINCButton = "PART_INCButton";
        private const string ElementText = "PART_TextBox";
        private const string ElementDECButton = "PART_DECButton";

        /// <summary>
        /// Used as the registered default of MinimalValueProperty and as the getter's fallback.
        /// </summary>
        public const int MinimalValueDefault = 5;
        public static readonly DependencyProperty MinimalValueProperty;

        public static readonly DependencyProperty ViewModeProperty;

        #region Setups

        private ButtonBase IncreaseValue;
        private ButtonBase DecreaseValue;
        private TextBox CurrentValue;

        /// <summary>
        /// Set only by OnTextPropertyChanged while any template part is still missing, so it keeps
        /// the last value seen before the template was applied.
        /// </summary>
        private string initialValue;

        public static readonly DependencyProperty TextProperty;

        #endregion

        public ExIncreasableTextBox()
        {
            ResourceManagerDesigner.SetTheme(this);
        }

        static ExIncreasableTextBox()
        {
            // Makes WPF look up this type's default style, which must supply the template that
            // OnApplyTemplate reads.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExIncreasableTextBox), new FrameworkPropertyMetadata(typeof(ExIncreasableTextBox)));

            ViewModeProperty = DependencyProperty.Register("ViewMode", typeof(bool), typeof(ExIncreasableTextBox), new PropertyMetadata(false));

            // Registered without a default value, so Text reads null until something sets it.
            TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ExIncreasableTextBox),
                                                       new PropertyMetadata(OnTextPropertyChanged));

            MinimalValueProperty = DependencyProperty.Register("MinimalValue", typeof(int), typeof(ExIncreasableTextBox),
                                                               new PropertyMetadata(MinimalValueDefault, OnMinimalValueChanged));
        }

        /// <summary>
        /// Detaches this control's handlers from whatever template parts were found.
        /// </summary>
        ~ExIncreasableTextBox()
        {
            if (IncreaseValue.IsNotNull())
            {
                IncreaseValue.Click -= IncreaseValue_Click;
            }

            if (DecreaseValue.IsNotNull())
            {
                DecreaseValue.Click -= this.DecreaseValue_Click;
            }

            if (CurrentValue.IsNotNull())
            {
                CurrentValue.TextChanged -= CurrentValue_TextChanged;
            }
        }

        #region Properties

        public int MinimalValue
        {
            get
            {
                var value = GetValue(MinimalValueProperty);
                if (value == null)
                    return MinimalValueDefault;
                return (int)value;
            }
            set
            {
                SetValue(MinimalValueProperty, value);
            }
        }
        public string MinValueString { get { return MinimalValue.ToString(); } }

        public bool ViewMode
        {
            get { return (bool)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set
            {
                // Only a parsable value at or above MinimalValue is stored, so with a minimum of
                // 5, "3" and "abc" leave the stored value as it was, and "7" replaces it.
                int result = 0;
                if (int.TryParse(value, out result))
                {
                    if (result >= MinimalValue)
                    {
                        SetValue(TextProperty, value);
                    }
                }

                // Falls back to the minimum only when nothing valid has been stored and the inner
                // box is missing or empty. For example, a first Text of "abc" becomes "5".
                if (string.IsNullOrEmpty((string)GetValue(TextProperty)) && (CurrentValue == null || string.IsNullOrEmpty(CurrentValue.Text)))
                {
                    SetValue(TextProperty, MinValueString);
                    if (CurrentValue != null)
                        CurrentValue.Text = MinValueString;
                }
            }
        }

        #endregion

        /// <summary>
        /// A part absent from the template leaves its field null, and a part of the wrong type
        /// makes the cast throw.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            IncreaseValue = (ButtonBase)GetTemplateChild(ElementINCButton);
            CurrentValue = (TextBox)GetTemplateChild(ElementText);
            DecreaseValue = (ButtonBase)GetTemplateChild(ElementDECButton);
            Init();
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        private void Init()
        {
            IncreaseValue.Click += IncreaseValue_Click;
            DecreaseValue.Click += DecreaseValue_Click;
            CurrentValue.TextChanged += CurrentValue_TextChanged;

            // Shows the value accepted before the template existed. Its TextChanged event then
            // runs back through Text.
            if (!string.IsNullOrEmpty(initialValue))
            {
                CurrentValue.Text = initialValue;
            }
        }

        /// <summary>
        /// Valid typed input becomes Text. Anything else runs initialValue through the setter,
        /// which stores it only if it parses and meets the minimum.
        /// </summary>
        void CurrentValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            int parse = 0;
            if (int.TryParse(CurrentValue.Text, out parse))
            {
                if (parse >= MinimalValue)
                {
                    Text = CurrentValue.Text;
                    return;
                }
            }

            Text = initialValue;
        }

        /// <summary>
        /// Steps down by one but never below the minimum. With a minimum of 5, "7" becomes "6", "5"
        /// or "3" becomes "5", and non-numeric text becomes "5".
        /// </summary>
        void DecreaseValue_Click(object sender, RoutedEventArgs e)
        {
            int parse = 0;
            if (int.TryParse(CurrentValue.Text, out parse))
            {
                if (parse <= MinimalValue)
                {
                    CurrentValue.Text = MinimalValue.ToString();
                    return;
                }

                --parse;
                CurrentValue.Text = parse.ToString();
            }
            else
            {
                CurrentValue.Text = MinimalValue.ToString();
            }
        }

        /// <summary>
        /// Steps up by one. A value below the minimum or non-numeric text jumps to the minimum
        /// instead, so with a minimum of 5, "3" becomes "5" and "5" becomes "6". The new text
        /// reaches Text through CurrentValue_TextChanged.
        /// </summary>
        void IncreaseValue_Click(object sender, RoutedEventArgs e)
        {
            int parse = 0;
            if (int.TryParse(CurrentValue.Text, out parse))
            {
                if (parse < MinimalValue)
                {
                    CurrentValue.Text = MinimalValue.ToString();
                    return;
                }

                ++parse;
                CurrentValue.Text = parse.ToString();
            }
            else
            {
                CurrentValue.Text = MinimalValue.ToString();
            }
        }

        /// <summary>
        /// Событие изменения минимального значения
        /// </summary>
        static void OnMinimalValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as ExIncreasableTextBox;

            if (owner != null)
            {
                // Runs the current Text back through the text callback so it is checked against
                // the new minimum. Before the template exists, raising the minimum from 5 to 10
                // while Text is "7" resets initialValue to "10".
                OnTextPropertyChanged(d, new DependencyPropertyChangedEventArgs(TextProperty, string.Empty, owner.Text));
            }

        }

        /// <summary>
        /// Before the template is applied there is no inner text box, so a valid value is kept in
        /// this instance's initialValue field, and Init copies it in later.
        /// Anything empty, non-numeric or below the minimum falls back to the minimum.
        /// </summary>
        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is registered only for this type, so the cast result is used without a
            // null check.
            var owner = d as ExIncreasableTextBox;
            var newValue = e.NewValue as string;

            // Any single missing part counts as "template not applied".
            if (owner.CurrentValue == null || owner.IncreaseValue == null || owner.DecreaseValue == null)
            {
                int result = 0;
                if (!string.IsNullOrEmpty(newValue) && int.TryParse(newValue, out result) && result >= owner.MinimalValue)
                {
                    owner.initialValue = newValue;
                }
                else
                {
                    owner.initialValue = owner.MinValueString;
                }
                return;
            }

            // Runs the new value through the Text setter's checks. When the setter stores a value
            // that equals the current one, WPF raises no further change callback, so this does not
            // recurse.
            owner.Text = newValue;
        }
    }
}
