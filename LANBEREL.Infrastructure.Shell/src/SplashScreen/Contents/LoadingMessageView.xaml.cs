using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Shell.SplashScreen.Contents
{
    /// <summary>
    /// Splash content: the current loading message and its progress.
    /// </summary>
    public partial class LoadingMessageView : BaseView<ILoadingMessageViewModel>
    {
        public LoadingMessageView(ILoadingMessageViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
