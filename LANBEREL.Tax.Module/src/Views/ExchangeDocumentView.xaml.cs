/*
 * Code-behind that switches a panel between its laid-out width and full-container width, swapping
 * two buttons' visibility so the expand and roll-up handlers alternate.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Tax.Module.Views
{
    public partial class ExchangeDocumentView : BaseView<IExchangeDocumentViewModel>
    {
        /// <summary>
        /// Set only by the expand handler; stays 0 until it runs.
        /// </summary>
        private double defaultWidth;

        public ExchangeDocumentView(IExchangeDocumentViewModel viewModel) : base (viewModel)
        {
            InitializeComponent();
        }

        private void Expande_Btn_Click(object sender, RoutedEventArgs e)
        {
            Expande_Btn.Visibility = Visibility.Collapsed;
            RollUp_Btn.Visibility = Visibility.Visible;

            defaultWidth = MyView.ActualWidth;
            // NaN means Auto width, so with Stretch alignment the element fills its container.
            MyView.SetValue(FrameworkElement.WidthProperty, double.NaN);
            MyView.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
        }

        private void RollUp_Btn_Click(object sender, RoutedEventArgs e)
        {
            RollUp_Btn.Visibility = Visibility.Collapsed;
            Expande_Btn.Visibility = Visibility.Visible;

            // Restores the saved width and pins the element to the right.
            MyView.SetValue(FrameworkElement.WidthProperty, defaultWidth);
            MyView.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
        }
    }
}
