using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Вьюмодель информации об ЭП
    /// </summary>
    internal interface IEdoSignInfoViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Получает коллекцию адаптированных типизированных подписей
        /// </summary>
        IEnumerable<ISignInfoAdapter> Signatures { get; }

        /// <summary>
        /// Получает запрос диалогового окна ошибки
        /// </summary>
        UserDialogRequest ErrorDialog { get; }
    }
}
