/*
 * Code-behind that hands the injected IPfrDirtyDetailsViewModel to BaseView, then loads the
 * controls declared in the matching XAML through InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views{
    /// <summary>
    /// Логика взаимодействия для PfrDirtyDetailsView.xaml
    /// </summary>
    internal partial class PfrDirtyDetailsView : BaseView<IPfrDirtyDetailsViewModel> {

        #region [+] .ctor() ...

        public PfrDirtyDetailsView(IPfrDirtyDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        #endregion //.ctor()
    }
}
