using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Электронный документ
    /// </summary>
    public interface IDocument : IEdoExchangeMember, IContentEntity
    {
        /// <summary>
        /// Признак того что документ удален
        /// </summary>
        bool IsDeleted { get; set; }

        /// <summary>
        /// Обслуживаемый контрагент
        /// </summary>
        IConnection Connection { get; set; }

        /// <summary>
        /// Связанный контрагент
        /// </summary>
        IContractingParty AssociateContractingParty { get; set; }

        /// <summary>
        /// Связанный мессадж
        /// </summary>
        Guid? RelatedMessageIdentifier { get; set; }

        /// <summary>
        /// Прилагаемые в документу файлы
        /// </summary>
        IEnumerable<IAttachment> Attachments { get; }

        /// <summary>
        /// Выгружен ли в УС
        /// </summary>
        bool IsUnload { get; set; }

        /// <summary>
        /// Создает новый прикрепленный файл и добавляет его в коллекцию
        /// </summary>
        IAttachment AddAttachment(string name, string originalName, string description, DateTime creationDate, bool IsViewed=false);

        /// <summary>
        /// Добавляет уже созданный вложение
        /// </summary>
        void AddAttachment(IAttachment attach);

        /// <summary>
        /// Удаляет вложение
        /// </summary>
        void DeleteAttachment(IAttachment attachment);  
    }
}
