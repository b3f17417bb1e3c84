using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Describes the inventory attachments view model. The UI value containers hold the fields of
    /// the attachment chosen by CurrentAttachType, and RequisitesInfo lists the requisites of that
    /// same attachment. CurrentAttachType is null when no attachment is chosen.
    /// </summary>
    public interface IInventoryAttachViewModel : IWithCommandsViewModel, INotifyCanCloseChanged,
        IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Получить набор вложений
        /// </summary>
        IEnumerable<IInventoryAttachAdapter> AttachFiles { get; }

        /// <summary>
        /// Получить текущее выбранное вложение
        /// </summary>
        AttachmentType? CurrentAttachType { get; }

        /// <summary>
        /// Запрос для диалога о просмотре результата.
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Dialog request shown during long operations; the host waits until it reports that it can
        /// close.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Request used to report an error to the user.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Request that asks the user for a yes or no answer before an action goes on.
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }

        /// <summary>
        /// Request that warns the user about signing before the signature step goes on.
        /// </summary>
        UserDialogRequest AttentionSignDialog { get; }

        /// <summary>
        /// Признак того, что необходимо запросить подтверждение на добавление сканов сопроводительных документов.
        /// </summary>
        UserDialogRequest ConfirmAddScansDialog { get; }

        /// <summary>
        /// Запрос для выбора вложения для подписания
        /// </summary>
        CanCloseUserDialogRequestt ChooseSignDialog { get; }

        /// <summary>
        /// Получить возможные коды документов
        /// </summary>
        IEnumerable<InventoryDocumentCodes> CodesCollection { get; }

        /// <summary>
        /// Получить или установить код завершающего документа
        /// </summary>
        InventoryDocumentCodes? DocumentCode { get; set; }

        #region Locables

        /// <summary>
        /// Получить контейнер наименования документа
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<string> DocNameRTB { get; }

        /// <summary>
        /// Получить контейнер даты составления документа
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<DateTime?> DocDate { get; }

        /// <summary>
        /// Получить контейнер номера документа
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<string> DocNumberRTB { get; }

        /// <summary>
        /// Получить контейнер суммы с учетом НДС за все товары (работы, услуги), переданные покупателю
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<string> TotalSumRTB { get; }

        /// <summary>
        /// Получить контейнер суммы НДС за все товары (работы, услуги), переданные покупателю
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<string> TaxSumRTB { get; }

        /// <summary>
        /// Номер основного документа
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<string> MainDocNumber { get; }

        /// <summary>
        /// Дата документа
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<DateTime?> MainDocDate { get; }

        /// <summary>
        /// Предмет сопроводительного письма
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<string> SubjectDocRTB { get; }

        /// <summary>
        /// Порядковый номер исправления
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<string> SerialDocNumberRTB { get; }

        /// <summary>
        /// Дата начала периода
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<DateTime?> StartPeriodDate { get; }

        /// <summary>
        /// Дата окончания периода
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<DateTime?> EndPeriodDate { get; }

        /// <summary>
        /// Код вида документа
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<string> KNDCode { get; }

        /// <summary>
        /// Реквизиты лица, от имени которого представлены документы
        /// </summary>
        LANBEREL.Utility.WPF.Common.IUIValueContainer<RequisitesPerson> RequisitesPerson { get; }
        #endregion
        /// <summary>
        /// Получить набор реквизитов для текущего выбранного вложения
        /// </summary>
        IEnumerable<AttachmentsView.InventoryUtility.IRequisiteAdapter> RequisitesInfo { get; }

        /// <summary>
        /// Признак того, что модель находится в режиме только просмотра
        /// </summary>
        bool IsOnlyView { get; }
        /// <summary>
        /// When true, the attachment type is fixed and the user cannot choose another one.
        /// </summary>
        bool IsFixedType { get; }
    }
}
