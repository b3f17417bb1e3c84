#region

using LANBEREL.Utility.MVVM;

#endregion

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// View диалога "Ошибка проверки версии файла Xml"
    /// </summary>
    public partial class UpDateCheckXmlView : BaseView<IUpDateCheckXmlViewModel>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="viewModel">ViewModel view</param>
        public UpDateCheckXmlView(IUpDateCheckXmlViewModel viewModel)
            : base(viewModel)
        {
            // Builds the XAML layout after the base class has received the view model, so the
            // bindings to Commands resolve against it.
            InitializeComponent();
        }
    }
}
