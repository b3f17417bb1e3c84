using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.Module.Events
{
    /// <summary>
    /// Событие на импортирование документов
    /// </summary>
    public class ImportDocumentsEvent : CompositePresentationEvent<ImportDocumentsEvent>
    {
        /// <summary>
        /// Информация о документах, которые успешно импортировались
        /// </summary>
        public IEnumerable<IDocumentImportInfo> SuccessImportInfo { get; set; }

        /// <summary>
        /// Информация о документах, которые не импортировались из-за ошибки
        /// </summary>
        public IEnumerable<IDocumentImportInfo> ErrorImportInfo { get; set; }

        /// <summary>
        /// Действие после ответа пользователя на вопрос
        /// </summary>
        public Action<ImportAnswer> ActionAfterAnswer { get; set; }
    }
}
