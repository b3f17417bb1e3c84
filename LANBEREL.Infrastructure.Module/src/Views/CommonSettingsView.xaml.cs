/*
 * Code-behind for the view of settings shared with the server: it takes its view model from the
 * caller, passes it to BaseView, then builds the controls from XAML.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Infrastructure.Module.ViewModels.Settings;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.PresentationLibrary;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views {
  /// <summary>
  /// Представление для настроек общих с сервером
  /// </summary>
  public partial class CommonSettingsView : BaseView<ICommonSettingsViewModel> {
    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="viewModel">ViewModel</param>
    public CommonSettingsView(ICommonSettingsViewModel viewModel)
      : base(viewModel) {
      // Builds the controls declared in the XAML part of this class.
      InitializeComponent();
    }
  }
}
