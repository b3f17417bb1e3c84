/*
 * Code-behind for a WPF view that edits a tax company, bound to its view model through the base
 * view. Clicking to add a route scrolls the routes list to its end, then queues a focus step on
 * the dispatcher that puts the cursor in the last route's Kpp box.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using LANBEREL.PresentationLibrary;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Interaction logic for TaxCompanyEditView.xaml
    /// </summary>
    public partial class TaxCompanyEditView :  BaseView<ITaxCompanyEditViewModel>
    {
        public TaxCompanyEditView(ITaxCompanyEditViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }

        private void AddRoute_Click(object sender, RoutedEventArgs e)
        {

            (RoutesList.FindChild<ScrollViewer>()).ScrollToEnd();

            // Queued at Render priority so pending layout and rendering after the click run before
            // the Kpp box is searched.
            Dispatcher.BeginInvoke((Action)FocusLastRoute, System.Windows.Threading.DispatcherPriority.Render);
            
        }

        private void FocusLastRoute()
        {
            // Picks the last box named "Kpp" in visual order; when none exists yet, LastOrDefault
            // yields null and no focus change happens.
            var kppTextBox = RoutesList.FindVisualChildrens<MaskedTextBox>().LastOrDefault(t => t.Name == "Kpp");
            if (kppTextBox != null)
            {
                kppTextBox.Focus();
            }
        }
    }
}
