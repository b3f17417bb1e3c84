/*
 * Code-behind for a WPF view: the constructor hands the injected connection-choice view model to
 * the BaseView base, then loads the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Interaction logic for PribevioImportChooseConnectionView.xaml
    /// </summary>
    public partial class PribevioImportChooseConnectionView : BaseView<IPribevioImportChooseConnectionViewModel>
    {
        public PribevioImportChooseConnectionView(IPribevioImportChooseConnectionViewModel viewModel) 
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
