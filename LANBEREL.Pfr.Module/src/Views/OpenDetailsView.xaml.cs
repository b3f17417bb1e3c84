/*
 * Code-behind for a WPF view that takes its IOpenDetailsViewModel in the constructor, passes it to
 * BaseView, and then builds the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.Pfr.Module.Views
{
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Логика взаимодействия для OpenDetailsView.xaml
    /// </summary>
    public partial class OpenDetailsView : BaseView<IOpenDetailsViewModel>
    {
        public OpenDetailsView(IOpenDetailsViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
