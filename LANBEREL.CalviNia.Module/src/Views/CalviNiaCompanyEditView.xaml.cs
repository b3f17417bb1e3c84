/*
 * Code-behind for the CalviNia company edit view: it receives its view model through the
 * constructor, passes it to BaseView, then loads the XAML content.
 */
namespace LANBEREL.CalviNia.Module.Views
{
    using System.Windows;

    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Логика представления редактирования данных организации РосТруда
    /// </summary>
    internal partial class CalviNiaCompanyEditView : BaseView<ICalviNiaCompanyEditViewModel>
    {
        public CalviNiaCompanyEditView(ICalviNiaCompanyEditViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
