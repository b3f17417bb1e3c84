using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Shell.SplashScreen.Contents
{
    /// <summary>
    /// Splash content: an error met while loading, with skip and close commands.
    /// </summary>
    public partial class ErrorMessageView : BaseView<IErrorMessageViewModel>
    {
        public ErrorMessageView(IErrorMessageViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
