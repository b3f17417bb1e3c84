using System.ComponentModel;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Модель фильтра списка отчетности ФСС.
    /// </summary>
    public interface IPribevioReportingFilterViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel
    {
    }
}
