using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using DocumentType = LANBEREL.Pfr.Repository.Enums.DocumentType;

namespace LANBEREL.Pfr.DAL.Entities
{
  /// <summary>
  /// Документ
  /// </summary>
  public interface IDocument : IContentEntity
  {
    /// <summary>
    /// Тип приложенного файла
    /// </summary>
    ContentType ContentType { get; set; }

    /// <summary>
    /// Тип Документа
    /// </summary>
    PFRDocumentType DocumentType { get; set; }

    /// <summary>
    /// Тип Документа (по модулю обмена) используется в транзакции
    /// </summary>
    DocumentType ExchangeDocType { get; set; }

    /// <summary>
    /// Версия документа
    /// </summary>
    decimal Version { get; set; }

    /// <summary>
    /// Дата создания документа (дата записи)
    /// </summary>
    DateTime CreationDate { get; set; }

    /// <summary>
    /// Идентификатор родительской транзакции - входящая или исходящая
    /// </summary>
    Guid? RelatedTransactionIdentifier { get; set; }

    /// <summary>
    /// Имя документа
    /// </summary>
    string FileName { get; set; }

    /// <summary>
    /// Идентификатор в пакете
    /// </summary>
    string InPackageID { get; set; }

    /// <summary>
    /// Просмотрен пользователем
    /// </summary>
    bool Viewed { get; set; }

    /// <summary>
    /// Тема
    /// </summary>
    string Theme { get; set; }

    /// <summary>
    /// Удаляет из памяти контент
    /// </summary>
    void ClearContent();
    #region Signatures

    /// <summary>
    /// ЭЦП документа
    /// </summary>
    IEnumerable<ISignature> Signatures { get; set; }

    /// <summary>
    /// Добавляет подпись
    /// </summary>
    /// <param name="signedContent">Подпись</param>
    /// <param name="certificateThumbprint">Сертификат</param>
    /// <param name="signatureName">Имя подписи</param>
    ISignature AddSignature(Stream signedContent, string certificateThumbprint, string signatureName);

    /// <summary>
    /// Adds a signature that already exists, while the other overload builds one from signed
    /// content, a thumbprint and a name. Both change the signature set that IsSignaturesChanged
    /// reports on. ExchangeDocType, not DocumentType, is what transactions use to pick attachments
    /// and the main document.
    /// </summary>
    void AddSignature(ISignature signature);

    /// <summary>
    /// Подписи изменились - добавлена или удалена подпись
    /// </summary>
    bool IsSignaturesChanged { get; }

    #endregion


    /// <summary>
    /// Идентификатор соединения
    /// </summary>
    Guid RelatedConnectionIdentifier { get; set; }

    /// <summary>
    /// Соединение изменилось
    /// </summary>
    bool IsConnectionChanged { get; }
  }
}
