using System;
using System.Collections.Generic;
using System.Windows.Controls;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Themes;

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
            BindThemeRadios();
        }

        /// <summary>
        /// Each radio button stands for one theme: checking it sets CurrentTheme, and a change of
        /// CurrentTheme (load, discard, import) checks the matching button. The custom radio is
        /// the user's own scheme, ThemeType.New.
        /// </summary>
        private void BindThemeRadios()
        {
            var themes = new Dictionary<RadioButton, ThemeType>
            {
                { DefaultThemeRadio, ThemeType.PublicDefault },
                { GlamorousThemeRadio, ThemeType.Glamorous },
                { ContrastThemeRadio, ThemeType.Contrast },
                { LimeThemeRadio, ThemeType.Lime },
                { NewYearThemeRadio, ThemeType.NewYears },
                { SpringThemeRadio, ThemeType.March8 },
                { MintThemeRadio, ThemeType.Mint },
                { CustomThemeRadio, ThemeType.New }
            };
            Action show = () =>
            {
                foreach (var pair in themes)
                    pair.Key.IsChecked = ViewModel.CurrentTheme == pair.Value;
            };
            foreach (var pair in themes)
            {
                var theme = pair.Value;
                pair.Key.Checked += (sender, e) => ViewModel.CurrentTheme = theme;
            }
            show();
            ViewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "CurrentTheme")
                    show();
            };
        }
        
        /// <summary>
        /// The cast fails if the view-model does not implement IDisposable, so every
        /// IThemeSettingsViewModel given to this view must.
        /// </summary>
        public void Dispose()
        {
            ViewModel.Dispose();
        }
    }
}
