using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Трансакция обмена документами
    /// </summary>
    public interface IDocExTransaction : ITransactionInfo
    {
        /// <summary>
        /// Связанные документы (дополнительные документы(не счета фактуры) и документы указаные в квитанции)
        /// </summary>
        IEnumerable<IDocument> RelatedDocuments { get; }

        /// <summary>
        /// Уникальный идентификатор мессаеджа
        /// </summary>
        string Identifier { get; set; }

        /// <summary>
        /// Дата отправки письма
        /// </summary>
        DateTime? SendDate { get; set; }

        /// <summary>
        /// Дата получения письма
        /// </summary>
        DateTime? ReceiveDate { get; set; }

        /// <summary>
        /// Адрес почты отправителя
        /// </summary>
        string FromEmail { get; set; }

        /// <summary>
        /// Адрес почты получателя
        /// </summary>
        string ToEmail { get; set; }

        /// <summary>
        /// Тема документа
        /// </summary>
        string Subject { get; set; }

        /// <summary>
        /// Предупреждение формируемое ЭДО
        /// </summary>
        string Warning { get; set; }

        /// <summary>
        /// Порядковый номер в обмене
        /// </summary>
        byte SerialNumber { get; set; }

        /// <summary>
        /// Синхронизирован
        /// </summary>
        bool IsSynchronized { get; set; }

        /// <summary>
        /// Добавляет новый документ в коллекцию <seealso cref="RelatedDocuments"/>
        /// </summary>
        /// <param name="document">Документ</param>
        void AddDocument(IDocument document);
    }
}
