using System;
using System.ComponentModel;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Module.Views.ImportReportViewUtility
{
    /// <summary>
    /// Модель представления документа для отображения в мастере импортирования документов.
    /// </summary>
    public interface IDocImportInfoAdapter : INotifyPropertyChanged
    {
        /// <summary>
        /// Наименование импортируемого документа
        /// </summary>
        string ImportedDocName { get; }

        /// <summary>
        /// Для какой компании документ
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        /// Возвращает модуль (тип отчетности) документа
        /// </summary>
        ModuleType? Module { get; }

        /// <summary>
        /// Activities run against this document. The view checks them for a null value before
        /// offering remove, check, view or send.
        /// </summary>
        IActivity RemoveActivity { get;  }
        IDocumentCheckActivity CheckActivity { get; }
        IDocumentViewActivity ViewActivity { get; }
        IDocumentSendActivity SendActivity { get;}

        /// <summary>
        /// Устанавливает или возвращает отметку отображается ли элемент выбранным
        /// </summary>
        bool IsChecked { get; set; }

        /// <summary>
        /// Устанавливает или возвращает результат проверки подлинности подписи документа.
        /// </summary>
        /// <remarks>
        /// если подпись проверена успешно, возвращается true
        /// если подпись проверена неуспешно, возвращается false
        /// если подпись проверена неуспешно и сертификат отозван, возвращается null
        /// если подпись проверена неуспешно и произошла ошибка, возвращается Nullable()
        /// если подпись не проверялась, возвращается Nullable()
        /// </remarks>
        bool? IsDocumentValid { get; set; }

        /// <summary>
        /// Устнаовливает или возвращает отметку возможности отправки документа.
        /// </summary>
        bool CanSend { get;set; }

        /// <summary>
        /// Устнаовливает или возвращает отметку возможности удаления документа.
        /// </summary>
        bool CanRemove { get;set; }

        /// <summary>
        /// Обновляет адаптер.
        /// </summary>
        void RefreshAdapter();

        /// <summary>
        /// Возвращает Идентификатор документа.
        /// </summary>
        Guid DocumentIdentifier { get; }
    }
}
