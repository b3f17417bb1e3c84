/*
 * Code-behind for the error view: hands its IErrorViewModel to BaseView and builds the XAML
 * controls, with no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для ErrorView.xaml
    /// </summary>
    public partial class ErrorView : BaseView<IErrorViewModel>
    {
        public ErrorView(IErrorViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
