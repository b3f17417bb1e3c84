/*
 * Code-behind for the report creation parameters view. The constructor passes the injected view
 * model to the BaseView base, then loads the component tree defined in XAML.
 */
using LANBEREL.CalviNia.DAL.Enums;
using LANBEREL.CalviNia.FormInfrastructure;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.CalviNia.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для CalviNiaReportCreationParamsView.xaml
    /// </summary>
    internal partial class CalviNiaReportCreationParamsView : BaseView<ICalviNiaReportCreationParamsViewModel>
    {
        public CalviNiaReportCreationParamsView(ICalviNiaReportCreationParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
