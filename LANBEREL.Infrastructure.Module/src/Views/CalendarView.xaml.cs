/*
 * Code-behind of the calendar view: it hands the injected view model to the base view and loads
 * the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CalendarView.xaml
    /// </summary>
    public partial class CalendarView : BaseView<ICalendarViewModel>
    {
        public CalendarView(ICalendarViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
