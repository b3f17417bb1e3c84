using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for viewing a contractor's routes, filtered by tax number and company name.
    /// Configure sets the contractor and returns an action taking a string.
    /// </summary>
    public interface IEdoContractorRoutesViewModel : IWithCommandsViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Получает коллекцию маршрутов
        /// </summary>
        IEnumerable<ContractorRouteAdapter> Routes { get; }

        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest{ get; }

        /// <summary>
        /// Получает или задает фильтр по ИНН
        /// </summary>
        string FilterInn { get; set; }

        /// <summary>
        /// Получает или задает фильтр по названию компании
        /// </summary>
        string FilterCompanyName { get; set; }

        /// <summary>
        /// настраивает View Model для показа маршрутов контрагента
        /// </summary>
        /// <param name="contractor">Контрагент</param>
        /// <returns>Действие по закрытию</returns>
        System.Action<string> Configure(IContractingParty contractor);
    }
}
