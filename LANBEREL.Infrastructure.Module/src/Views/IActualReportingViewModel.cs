using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Контракт представления модели актуальной отчетности.
    /// </summary>
    public interface IActualReportingViewModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Актуальные события.
        /// </summary>
        IEnumerable<ActualEventAdapter> ActualEvents { get; }

        /// <summary>
        /// Выбрана ли компания.
        /// </summary>
        bool IsSelectedCompany { get; }

        /// <summary>
        /// Идет ли процесс сбора данных.
        /// </summary>
        bool IsBusy { get; }
    }
}
