using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for looking up a company at the tax service by tax number (Inn) and Kpp through the
    /// selected connection. Output holds the result text.
    /// </summary>
    public interface IEdoSearchInZendatraViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
        /// <summary>
        /// Получает или задает ИНН для поиска
        /// </summary>
        string Inn { get; set; }

        /// <summary>
        /// Получает или задает КПП для поиска
        /// </summary>
        string Kpp { get; set; }

        /// <summary>
        /// Получает коллекцию подключений
        /// </summary>
        ObservableCollection<IConnection> Connections { get; }

        /// <summary>
        /// Получает или задает выбранное подключение
        /// </summary>
        IConnection SelectedConnection { get; set; }

        /// <summary>
        /// Получает результат поиска
        /// </summary>
        string Output { get; }
    }
}
