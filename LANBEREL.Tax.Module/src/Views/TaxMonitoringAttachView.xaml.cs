/*
 * Code-behind for a WPF view: it takes its view model from the constructor, passes it to BaseView
 * and loads the XAML markup.
 */
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Interaction logic for TaxMonitoringAttachView.xaml
    /// </summary>
    public partial class TaxMonitoringAttachView : BaseView<ITaxMonitoringAttachViewModel>
    {
        public TaxMonitoringAttachView(ITaxMonitoringAttachViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            
        }
        
    }
}
