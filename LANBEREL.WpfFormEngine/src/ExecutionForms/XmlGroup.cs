/*
 * Wraps content and exposes, through IEqualXSD and its own members, a Count, an AddRowRule, an
 * xsdEqual value and an optional Position.
 */
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public class XmlGroup : ContentControl, IEqualXSD
    {

        public static readonly DependencyProperty CountProperty =
           DependencyProperty.Register("Count", typeof(int), typeof(XmlGroup), new PropertyMetadata(0));

        /// <summary>
        /// AddOwner reuses ExControl's registration, so the same property identifier applies to
        /// both types.
        /// </summary>
        public static readonly DependencyProperty xsdEqualProperty = ExControl.xsdEqualProperty.AddOwner(typeof(XmlGroup));

        public static readonly DependencyProperty AddRowRuleProperty =
            DependencyProperty.Register("AddRowRule", typeof(AddRowRules), typeof(XmlGroup), new PropertyMetadata(AddRowRules.Standart));

        static XmlGroup()
        {
            // Keyed to ContentControl, so the element takes ContentControl's default style instead
            // of looking for one of its own.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(XmlGroup), new FrameworkPropertyMetadata(typeof(ContentControl)));

        }


        public AddRowRules AddRowRule
        {
            get { return (AddRowRules)GetValue(AddRowRuleProperty); }
            set { SetValue(AddRowRuleProperty, value); }
        }

        public int Count
        {
            get { return (int)GetValue(CountProperty); }
            set { SetValue(CountProperty, value); }
        }

        /// <summary>
        /// A plain property, not a dependency property, so it cannot be bound or styled. It is null
        /// when unset.
        /// </summary>
        public int? Position
        {
            get;
            set;
        }

        public string xsdEqual
        {
            get { return (string)GetValue(xsdEqualProperty); }
            set { SetValue(xsdEqualProperty, value); }
        }
    }
}
