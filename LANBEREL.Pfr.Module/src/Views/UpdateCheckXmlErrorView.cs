/*
 * View reporting an error of updating the XML check, bound to the view model handed to the base
 * view.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Ошибка обновления проверки XML.
    /// </summary>
    public partial class UpdateCheckXmlErrorView : BaseView<IUpdateCheckXmlErrorViewModel>
    {
        public UpdateCheckXmlErrorView(IUpdateCheckXmlErrorViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
