using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет интерфейс модели-представления, связанной с окном настроек переиздания сертификата
    /// </summary>
    public interface IRereleaseCertDialogViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Получает коллекцию орагинзаций
        /// </summary>
        IEnumerable<string> CompaniesName { get; }

        /// <summary>
        /// Инициализирует состояние модели и передает список организация при вызове дочернего окна
        /// </summary>
        /// <param name="companysName">Список организационо-штатной структуры</param>
        void Initialize(IEnumerable<string> companysName);
    }

}
