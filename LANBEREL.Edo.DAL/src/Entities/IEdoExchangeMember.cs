using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Edo.DAL.Utility;
using LANBEREL.Utility.Extensions;
using TORDALOR.Crypto;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Элемент СЭДО
    /// </summary>
    public interface IEdoExchangeMember : IContentEntity
    {
        /// <summary>
        /// Имя документа/вложения
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Оригинальное имя документа/вложения (как файл на диске)
        /// </summary>
        string OriginalName { get; set; }

        /// <summary>
        /// Комментарии(Описание)
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Дата создания представления
        /// </summary>
        DateTime CreationDate { get; set; }

        /// <summary>
        /// Просмотрен ли документ/вложение
        /// </summary>
        bool IsViewed { get; set; }

        /// <summary>
        /// Тип документа/вложения
        /// </summary>
        DocumentType Type { get; set; }

        /// <summary>
        /// Информация о статусе аннулирования документа/приглашения
        /// </summary>
        CancellationState CancellationState { get; set; }

        /// <summary>
        /// ID упаковки, в которую входит документ
        /// </summary>
        Guid? InPackageId { get; set; }

        /// <summary>
        /// Номер документа/приглашения
        /// </summary>
        string DocNumber { get; set; }

        /// <summary>
        /// Дата документа/приглашения
        /// </summary>
        DateTime? DocDate { get; set; }

        /// <summary>
        /// подписи, вложенные в документ
        /// </summary>
        IEnumerable<ISignature> DocumentSignatures { get; set; }

        /// <summary>
        /// Были ли изменения подписей
        /// </summary>
        bool IsSignaturesChanged { get; }

        /// <summary>
        /// маркирован ли документ/вложение
        /// 
        bool IsMarking { get; set; }

        /// <summary>
        /// трассируется ли документ/вложение
        /// </summary>
        bool IsTraceable { get; set; }

        /// <summary>
        /// Очищает содержимое
        /// </summary>
        void ClearContent();

        /// <summary>
        /// Добавление подписи к подписываемому объекту
        /// </summary>
        /// <param name="signedContent">содержимое подписи</param>
        /// <param name="сertificateThumbprint">Thumbprint сертификата</param>
        /// <returns>вложенная подпись</returns>
        ISignature AddSignature(Stream signedContent, string сertificateThumbprint);
    }
}
