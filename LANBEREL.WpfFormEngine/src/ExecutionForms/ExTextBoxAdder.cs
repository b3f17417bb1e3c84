/*
 * An ExTextBox for decimal input that always keeps a decimal point in its text. On each text
 * change, non-empty text without a '.' gets "." plus zeros appended before the base validation
 * runs. The number of zeros comes from the second pattern entry of the number type info looked up
 * by xsdEqual.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.WpfFormEngine;
using LANBEREL.Utility.WPF;
using LANBEREL.WpfFormEngine.DataTypes;
using LANBEREL.WpfFormEngine.Services;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.Resources;
using Microsoft.Practices.Prism.Logging;
using System;
using LANBEREL.WpfFormEngine.Extensions;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
	public class ExTextBoxAdder : ExTextBox
	{
		#region Fields 

        public static readonly DependencyProperty ExTextBoxViewModeProperty;
        public static readonly DependencyProperty FractionDigitsProperty;
        /// <summary>
        /// Shares ExControl's xsdEqual property through AddOwner. The xsdEqual value read in
        /// TextValidate identifies the number type.
        /// </summary>
        public static readonly DependencyProperty xsdEqualPr;

        #endregion

        # region Property

        public int FractionDigits
		{
            get { return (int)GetValue(FractionDigitsProperty); }
            set { SetValue(FractionDigitsProperty, value); }
		}

        #endregion

        # region CTOR

        static ExTextBoxAdder()
		{
			// The style key is ExTextBox rather than this class, so this control uses ExTextBox's
			// default style.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ExTextBoxAdder), new FrameworkPropertyMetadata(typeof(ExTextBox)));
            xsdEqualPr = ExControl.xsdEqualProperty.AddOwner(typeof(ExTextBoxAdder));

            FractionDigitsProperty = DependencyProperty.Register("FractionDigits",
            typeof(int),
            typeof(ExTextBoxAdder),
            new PropertyMetadata(0));

        }

        #endregion

        # region Methods

        protected override void TextValidate(object sender, TextChangedEventArgs e)
		{
            INumberTypeInfo info = NumberTypeInfoFactory.GetTypeInfo(this.xsdEqual);

            // Starts with one zero, and the loop adds fraction minus one more: a fraction of 3
            // gives "000". A fraction of 0 or 1, or fewer than two patterns, leaves "0".
            string max_chars = "0";

            if (info.patterns != null)
            {
                if (info.patterns.Count() >= 2)
                {
                    int fraction = info.patterns[1];

                    for (int i = 1; i < fraction; i++)
                    {
                        max_chars = string.Concat(max_chars, "0");
                    }
                }
            }

            if (!string.IsNullOrEmpty(this.Text))
            {
                // With a fraction of 2, "12" becomes "12.00" and the caret goes back to index 2,
                // so typing continues in the integer part. Setting Text fires TextChanged again,
                // but that pass finds the '.' and appends nothing.
                if (!this.Text.Contains('.'))
                {
                    int newPositionCaret = this.Text.Length;
                    this.Text = this.Text + "." + max_chars;
                    this.CaretIndex = newPositionCaret;
                }
            }
            // Base validation sees the text after the fraction has been appended.
            base.TextValidate(sender, e);
		}

		#endregion
	}
}
