/*
 * Code-behind for the main window: it takes its view model from the constructor and stores it as
 * DataContext. When CustomWindow's close hook fires, the window closes itself.
 */
using System.Windows;

using LANBEREL.Utility.MVVM;
using LANBEREL.PresentationLibrary;
using Microsoft.Practices.Prism.Commands;

namespace LANBEREL.Admin.Views
{
    public partial class ShellView : CustomWindow, IView<IShellViewModel>
    {
        public ShellView(IShellViewModel viewModel)
        {
            InitializeComponent();

            this.ViewModel = viewModel;
        }

        public IShellViewModel ViewModel
        {
            // Returns null when DataContext holds anything that is not an IShellViewModel.
            get { return DataContext as IShellViewModel; }
            set
            {
                DataContext = value;
            }
        }

        protected override void OnClose()
        {
            this.Close();
        }
    }
}
