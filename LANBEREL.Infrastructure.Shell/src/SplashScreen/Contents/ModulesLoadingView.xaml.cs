using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Shell.SplashScreen.Contents
{
    /// <summary>
    /// Splash content: the load state of the modules, in three rows.
    /// </summary>
    public partial class ModulesLoadingView : BaseView<IModulesLoadingViewModel>
    {
        public ModulesLoadingView(IModulesLoadingViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
