/*
 * An ExTextBox subclass whose only change is its own default style key, so themes can style it
 * separately.
 */
using LANBEREL.Utility.WPF;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
	public class ExTextBoxBase64 : ExTextBox
	{
		#region CTOR

		static ExTextBoxBase64()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ExTextBoxBase64), new FrameworkPropertyMetadata(typeof(ExTextBoxBase64)));
		}

		#endregion

	}
}
