using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.MVVM;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Панель со списком отчетов.
    /// </summary>
    public partial class ReportListView : BaseView<IReportListViewModel>
    {


        /// <summary>
        /// Создает панель со списком отчетов.
        /// </summary>
        /// <param name="viewModel">ViewModel для View со списком отчетов.</param>
        public ReportListView(IReportListViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }

        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // The new size is the current size plus the drag offset, clamped at zero. For example,
            // width 300 and a change of -40 give 260, while a change of -400 gives 0.
            double yadjust = this.ActualWidth + e.HorizontalChange;
            if (yadjust < 0) yadjust = 0;
            double xadjust = this.ActualHeight + e.VerticalChange;
            if (xadjust < 0) xadjust = 0;
            // The width and height are set locally on this view, so later drags start from the
            // size set here.
            this.SetValue(WidthProperty, yadjust);
            this.SetValue(HeightProperty,xadjust);
        }
    }
}
