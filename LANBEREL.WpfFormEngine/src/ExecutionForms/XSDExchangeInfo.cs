/*
 * Defines two attached properties that any element can carry: Required, a string defaulting to
 * null, and IsNotUseEnumerationFromXSD, a flag defaulting to false. The static getters and setters
 * read and write the value on the element passed in.
 */
using System.Windows;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public class XSDExchangeInfo : DependencyObject
    {
        /// <summary>
        /// Null when unset, and stored as a string rather than a bool.
        /// </summary>
        public static readonly DependencyProperty RequiredProperty =
          DependencyProperty.RegisterAttached("Required", typeof(string), typeof(XSDExchangeInfo), new PropertyMetadata(null));
        public static string GetRequired(DependencyObject obj)
        {
            return (string)obj.GetValue(XSDExchangeInfo.RequiredProperty);
        }

        public static void SetRequired(DependencyObject obj, string value)
        {
            obj.SetValue(XSDExchangeInfo.RequiredProperty, value);
        }

        public static readonly DependencyProperty IsNotUseEnumerationFromXSDProperty =
      DependencyProperty.RegisterAttached("IsNotUseEnumerationFromXSD", typeof(bool), typeof(XSDExchangeInfo), new PropertyMetadata(false));

        public static bool GetIsNotUseEnumerationFromXSD(DependencyObject obj)
        {
            return (bool)obj.GetValue(XSDExchangeInfo.IsNotUseEnumerationFromXSDProperty);
        }

        public static void SetIsNotUseEnumerationFromXSD(DependencyObject obj, bool value)
        {
            obj.SetValue(XSDExchangeInfo.IsNotUseEnumerationFromXSDProperty, value);

        }
    }
}
