using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Read-only contract showing one contractor route invitation: its state, date, sender and
    /// recipient.
    /// </summary>
    public interface IEdoInvitationViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
        /// <summary>
        /// Получает состояние маршрута
        /// </summary>
        ContractorRouteState State { get; }
        /// <summary>
        /// Получает дату создания маршрута
        /// </summary>
        DateTime Date { get; }
        /// <summary>
        /// Получает имя отправителя
        /// </summary>
        string SenderName { get; }
        /// <summary>
        /// Получает имя получателя
        /// </summary>
        string RecipientName { get; }

        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }
    }
}
