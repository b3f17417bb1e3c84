/*
 * Code-behind for the retro-conversion reply view: it passes the view model to BaseView, then
 * loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public partial class AnswerForRetroConvertionView : BaseView<IAnswerForRetroConvertionViewModel>
    {
        public AnswerForRetroConvertionView(IAnswerForRetroConvertionViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
