/*
 * Code-behind for the settings navigation page. The constructor hands the injected
 * ISettingsNavigationViewModel to the generic base view and then builds the controls declared in
 * the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Resources;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для SettingsNavigationView.xaml
    /// </summary>
    public partial class SettingsNavigationView : BaseView<ISettingsNavigationViewModel>
    {
        public SettingsNavigationView(ISettingsNavigationViewModel viewModel)
            : base(viewModel)
        {
            // InitializeComponent creates the XAML-declared controls, so the view has no content
            // until it runs.
            InitializeComponent();
        }
    }
}
