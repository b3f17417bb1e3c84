using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using System.Collections.ObjectModel;

namespace LANBEREL.Tax.Module.Views
{
    using ExchangeEvents = IEnumerable<ExchangeDetailsViewUtil.IExchangeEventAdapter>;

    /// <summary>
    /// Описывает требования к модели просмотра сведений об обмене документом.
    /// </summary>
    public interface IExchangeDetailsViewModel : IWithCommandsViewModel, INavigationAware, IRegionMemberLifetime, IDisposable
    {
        /// <summary>
        /// Dialog request the view raises while an exchange operation runs; the view can close it
        /// once the operation reports it may.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }
        /// <summary>
        /// Request shown to confirm a copy before it is made; the copy goes ahead only after the
        /// user agrees.
        /// </summary>
        UserDialogRequest ConfirmCopyDialog { get; }

        /// <summary>
        /// Возвращает значение, указывающее, занята ли модель просмотра.
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Возвращает значение, указывающее, установлен ли объект, детали которого просматриваются.
        /// </summary>
        bool IsDocumentSet { get; }

        /// <summary>
        /// Возвращает время создания документа.
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        /// Возвращает последовательность связанных с объектом событий обмена с сервером.
        /// </summary>
        IEnumerable<ExchangeDetailsViewUtil.IExchangeEventAdapter> ExchangeEvents { get; }

        /// <summary>
        /// Возвращает значение, указывающее, можно ли изменить статус данного объекта.
        /// </summary>
        bool IsCanChangeStatus { get; }

        /// <summary>
        /// Возвращает или задает значение, указывающее, следует ли отображать информацию о создателе объекта,
        /// детали которого просматриваются.
        /// </summary>
        bool IsShowSender { get; set; }

        /// <summary>
        /// Возвращает коллекцию дополнительных действий.
        /// </summary>
        ObservableCollection<TaxDocumentViewUtility.IAdditionalActionAdapter> AdditionalActions { get; }
    }
}
