using System.ComponentModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    ///     Интерфейс модели представления для сотрудников организации.
    /// </summary>
    public interface INavigationWorkerListViewModel : IViewModel, INotifyPropertyChanged
    {
        #region Public methods

        /// <summary>
        ///     Инициализация данными.
        /// </summary>
        void Initialize(ICompany company);

        #endregion
    }
}
