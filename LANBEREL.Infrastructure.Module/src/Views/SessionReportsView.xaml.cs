/*
 * Code-behind for the session reports page. The constructor hands the injected
 * ISessionReportsViewModel to the generic base view and then builds the controls declared in the
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;


namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для SessionReportsView.xaml
    /// </summary>
    public partial class SessionReportsView : BaseView<ISessionReportsViewModel>
    {
        public SessionReportsView(ISessionReportsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
