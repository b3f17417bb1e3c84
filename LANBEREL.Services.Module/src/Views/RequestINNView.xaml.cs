/*
 * A view that receives its view model in the constructor, passes it to the base view, then loads
 * its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление запроса ИНН физического лица
    /// </summary>
    public partial class RequestINNView : BaseView<IRequestINNViewModel>
    {
        public RequestINNView(IRequestINNViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
