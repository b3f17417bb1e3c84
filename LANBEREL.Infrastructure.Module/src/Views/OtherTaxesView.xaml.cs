/*
 * Code-behind for the other-taxes view: it receives an IOtherTaxesViewModel through its
 * constructor, passes it to BaseView, then builds the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for OtherTaxesView.xaml
    /// </summary>
    partial class OtherTaxesView : BaseView<IOtherTaxesViewModel>
    {
        public OtherTaxesView(IOtherTaxesViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
