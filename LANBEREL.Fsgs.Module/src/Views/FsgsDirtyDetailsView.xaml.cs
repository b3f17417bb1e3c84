/*
 * WPF code-behind that passes its injected view model to the BaseView constructor and then loads
 * the XAML-defined layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Interaction logic for FsgsDirtyDetailsView.xaml
    /// </summary>
    internal partial class FsgsDirtyDetailsView : BaseView<IFsgsDirtyDetailsViewModel>
    {
        public FsgsDirtyDetailsView(IFsgsDirtyDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
