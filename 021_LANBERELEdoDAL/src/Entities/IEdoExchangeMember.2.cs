using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Член документооборота
    /// </summary>
    public interface IEdoExchangeMember : IContentEntity
    {
        /// <summary>
        /// Имя
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Оригинальное имя
        /// </summary>
        string OriginalName { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        DateTime CreationDate { get; set; }

        /// <summary>
        /// Просмотрен
        /// </summary>
        bool IsViewed { get; set; }

        /// <summary>
        /// Тип
        /// </summary>
        DocumentType Type { get; set; }

        /// <summary>
        /// Маркируемый ли документ
        /// </summary>
        bool IsMarking { get; set; }

        /// <summary>
        /// Поддерживает Отслеживание или нет
        /// </summary>
        bool IsTraceable { get; set; }

        /// <summary>
        /// Очищает содержимое объекта
        /// </summary>
        void ClearContent();

        /// <summary>
        /// Статус аннулирования
        /// </summary>
        CancellationState CancellationState { get; set; }

        /// <summary>
        /// Идентификатор пакета в который входит данный документ
        /// </summary>
        Guid? InPackageId { get; set; }

        /// <summary>
        /// Номер документа
        /// </summary>
        string DocNumber { get; set; }

        /// <summary>
        /// Дата документа
        /// </summary>
        DateTime? DocDate { get; set; }

        /// <summary>
        /// Были ли изменения подписей
        /// </summary>
        bool IsSignaturesChanged { get; }
        
        /// <summary>
        /// Подписи 
        /// </summary>
        IEnumerable<ISignature> DocumentSignatures { get; set; }
        
        /// <summary>
        /// Заполняет и добавляет <seealso cref="ISignature"/> и добавляет в коллекцию <seealso cref="DocumentSignatures"/>.
        /// Сразу устанавливает <seealso cref="IsCorrect"/>
        /// </summary>
        /// <param name="signedContent">Сдержимое документа подписи</param>
        /// <param name="certificateThumbprint">Отпечаток сертификата</param>
        ISignature AddSignature(System.IO.Stream signedContent, string certificateThumbprint);
    }
}
