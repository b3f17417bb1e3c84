using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.Module.Views.ExchangeDetails;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for showing one document exchange and its state transitions. It implements
    /// IDisposable, so the owner must dispose it when the view leaves the region. IsDocumentSet
    /// stays false until an exchange document has been assigned.
    /// </summary>
    public interface IEdoExchangeDetailsViewModel : IWithCommandsViewModel, INavigationAware, IRegionMemberLifetime, IDisposable
    {
        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }
        /// <summary>
        /// Получает признак, указывающий, занят ли ViewModel какой-либо операцией
        /// </summary>
        bool IsBusy { get; }
        /// <summary>
        /// Получает признак, указывающий, установлен ли документ обмена
        /// </summary>
        bool IsDocumentSet { get; }
        /// <summary>
        /// Полуаает дату документа
        /// </summary>
        DateTime CreationDate { get; }
        /// <summary>
        /// Получает документ обмена
        /// </summary>
        string DocumentExcgangeDescription { get; }
        /// <summary>
        /// Получает переходы состояния документа, преобразованные для отображения
        /// </summary>
        List<ITransactionAdapter> TransactionAdapter { get; }
    }
}
