/*
 * Registers a string attached property that any DependencyObject can carry, read and written
 * through the static Get and Set accessors below; it is null until set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Resolvers;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Windows.Markup;
using File = System.IO.File;
using System.Windows.Interactivity;
using Microsoft.Practices.ObjectBuilder2;
using LANBEREL.FormInfrastructure;
using LANBEREL.WpfFormEngine.Axe;

namespace LANBEREL.WpfFormEngine.AttachedProperty {
	/// <summary>
	/// Attached property that holds an XSLT transformator name as a string.
	/// </summary>
	public class Transformation {

		/// <summary>
		/// The registered name "XslTransformator" must match the Get/Set method names so that XAML
		/// can resolve the attached property.
		/// </summary>
		public static readonly DependencyProperty XslTransformatorProperty =
			DependencyProperty.RegisterAttached(
				"XslTransformator",
				typeof(string),
				typeof(Transformation),
				new PropertyMetadata(null));

		public static string GetXslTransformator(DependencyObject obj) {
			// Returns null for an object on which the property was never set.
			return (string)obj.GetValue(XslTransformatorProperty);
		}

		public static void SetXslTransformator(DependencyObject obj, string value) {
			obj.SetValue(XslTransformatorProperty, value);
		}
	}
}
