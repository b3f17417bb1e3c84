using System;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для ThemeSettingsView.xaml
    /// </summary>
    internal partial class ThemeSettingsView : BaseView<IThemeSettingsViewModel>, IDisposable
    {
        public ThemeSettingsView(IThemeSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();            
        }
        
        /// <summary>
        /// The cast fails if the view-model does not implement IDisposable, so every
        /// IThemeSettingsViewModel given to this view must.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)ViewModel).Dispose();
        }
    }
}
