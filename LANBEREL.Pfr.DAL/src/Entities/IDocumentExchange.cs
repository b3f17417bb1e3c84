using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pfr.DAL.Entities
{
  /// <summary>
  /// Обменный документ ПФР
  /// </summary>
  public interface IDocumentExchange : IEntity
  {
    /// <summary>
    /// Входящий или исходящий
    /// </summary>
    Direction Direction { get; set; }

    /// <summary>
    /// Идентификатор передачи
    /// </summary>
    string ExchangeID { get; set; }

    /// <summary>
    /// Версия пакета
    /// </summary>
    PackageVersion PackageVersion { get; set; }

    /// <summary>
    /// Категории письма
    /// </summary>
    DocumentExchangeCategories Categories { get; set; }

    /// <summary>
    /// Поддерживаемые версией документа функции
    /// </summary>
    PFRVersionFeature FeatureEnum { get; set; }

    /// <summary>
    /// Письмо - архив
    /// </summary>
    bool IsArchive { get; set; }

    /// <summary>
    /// Письмо - назначение пенсии
    /// </summary>
    bool IsPensionAssignment { get; set; }

    /// <summary>
    /// Письмо - ЕВД
    /// </summary>
    bool IsEVDLayout { get; set; }

    /// <summary>
    /// Письмо - письмо с документом описи (в ПФР) «Сведения о застрахованных лицах для назначения досрочной страховой пенсии по старости в связи с тяжелыми работами»
    /// </summary>
    bool IsConcessionalProfessions { get; set; }

    /// <summary>
    /// Письмо - Документ "Запрос Страхователю, производящему выплаты и иные вознаграждения физическим лицам, на предоставление документов о состоянии индивидуального лицевого счета застрахованного лица"
    /// </summary>
    bool IsWorkerStateRequest { get; set; }

    /// <summary>
    /// Письмо - Опись документов, учет которых может осуществляться в форме обобщенной информации
    /// </summary>
    bool IsInformationCollectionForm { get; set; }

    /// <summary>
    /// Идентификатор связанного соединения в СЭД Пенсионного фонда России
    /// </summary>
    Guid RelatedConnectionIdentifier { get; set; }

    /// <summary>
    /// Тип обмена
    /// </summary>
    ExchangeType Type { get; set; }

    /// <summary>
    /// Статус передачи
    /// </summary>
    DocumentExchangeStatus Status { get; set; }

    /// <summary>
    /// Транзакции
    /// </summary>
    IEnumerable<ITransaction> Transactions { get; set; }

    /// <summary>
    /// Сообщения для отправки
    /// </summary>
    IEnumerable<ITransaction> ReadyToSendTransactions { get; }

    /// <summary>
    /// Если отвечаем на письмо, то здесь указываем его ExchangeID
    /// </summary>
    string ResponseTo { get; set; }

    /// <summary>
    /// Есть ли протокол для этого обмена (передачи)
    /// </summary>
    bool HasProtocol { get; }

    /// <summary>
    /// Просмотрено пользователем
    /// </summary>
    bool Viewed { get; set; }

    /// <summary>
    /// Состояние проверки полученного файла сертификатами
    /// </summary>
    CheckDocumentState CheckState { get; set; }

    /// <summary>
    /// Синхронизирован
    /// </summary>
    bool IsSynchronized { get; set; }

    /// <summary>
    /// Возвращает документ, основываясь на котором можно судить о письме
    /// </summary>
    IDocument MainDocument { get; }

    /// <summary>
    /// Признак того что эта передача была перенесена из внешней системы
    /// </summary>
    bool IsExternalMigrated { get; }

    /// <summary>
    /// Логин пользователя, создавшего письмо
    /// </summary>
    string UserLogin { get; set; }

    /// <summary>
    /// Идентификатор сессии пользователя
    /// </summary>
    string SessionIdentifier { get; set; }

    /// <summary>
    /// Комментарий, выдача предупреждений
    /// </summary>
    string Warning { get; set; }

    void TryAddWarning(string warning);

    /// <summary>
    /// Shares its name with ITransaction.AddWarning, which AbstractTransaction implements by
    /// joining non-empty entries with a new line.
    /// </summary>
    void AddWarning(string extraWarning);

    /// <summary>
    /// Обертка для ExchangeID - получает код департмента, для которого предназначено письмо
    /// </summary>
    string ForDepartmentCode { get; }

    /// <summary>
    /// Содержимое
    /// </summary>
    string Content { get; set; }

    /// <summary>
    /// Try form of setting Content. The Content property can also be assigned directly.
    /// </summary>
    void TrySetContent(string content);

    /// <summary>
    /// Дата создания
    /// </summary>
    DateTime CreateDate { get; set; }

    /// <summary>
    /// Дата создания, приведенная к локальному поясу
    /// </summary>
    DateTime CreateDateLocal { get; }

    /// <summary>
    /// Дата начала документооборота
    /// </summary>
    DateTime? StartDate { get; set; }

    /// <summary>
    /// Дата начала документооборота, приведенная к локальному поясу
    /// </summary>
    DateTime? StartDateLocal { get; }

    /// <summary>
    /// Дата окончания документооборота
    /// </summary>
    DateTime? FinishDate { get; set; }

    /// <summary>
    /// Дата окончания документооборота, приведенная к локальному поясу
    /// </summary>
    DateTime? FinishDateLocal { get; }

    /// <summary>
    /// Год передачи
    /// </summary>
    int? Year { get; set; }

    /// <summary>
    /// Код периода передачи
    /// </summary>
    string PeriodCode { get; set; }

    /// <summary>
    /// Номер корректировки передачи
    /// </summary>
    int? CorrectionNumber { get; set; }

    #region History records

    /// <summary>
    /// History of actions on this exchange. AddPfrHistoryRecord adds entries with an action, a date
    /// and details.
    /// </summary>
    IEnumerable<IPfrHistoryRecord> HistoryRecords { get; set; }
    /// <summary>
    /// Change flag for HistoryRecords, like IsSignaturesChanged on documents.
    /// </summary>
    bool IsHistoryRecordsChanged { get; }

    /// <summary>
    /// Добавляет запись в историю передачи
    /// </summary>
    /// <param name="action">Действие с документом</param>
    /// <param name="date">Дата, на которую производится запись</param>
    /// <param name="details">Доп. информация</param>
    IPfrHistoryRecord AddPfrHistoryRecord(DocumentExchangeHistoryAction action, DateTime date, string details);

    /// <summary>
    /// Заменяет записку
    /// </summary>
    void RenewNote(string newContent);

    #endregion

    #region Working with transactions

    /// <summary>
    /// Creates a transaction of the given type within this exchange and returns it.
    /// </summary>
    ITransaction AddTransaction(TransactionType transactionType);

    /// <summary>
    /// The letter category is a PFRLetterKind, read and written through this pair of methods rather
    /// than a property.
    /// </summary>
    PFRLetterKind GetLetterCategory();

    void SetLetterCategory(PFRLetterKind category);

    /// <summary>
    /// Returns the last transaction of the type, unlike GetTransactionOfType, which returns the
    /// first. throwOnError decides whether a missing transaction raises an error.
    /// </summary>
    ITransaction GetLastTransactionOfType(TransactionType transactionType, bool throwOnError);

    /// <summary>
    /// Возвращает первую найденную транзакцию нужного типа
    /// </summary>
    ITransaction GetTransactionOfType(TransactionType transactionType, bool throwOnError);

    #endregion
  }
}
