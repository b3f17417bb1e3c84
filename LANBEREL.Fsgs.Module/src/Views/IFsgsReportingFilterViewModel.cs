using System.ComponentModel;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Модель фильтра списка отчетности ФСГС.
    /// </summary>
    public interface IFsgsReportingFilterViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel
    {
    }
}
