using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.DAL.Entities {
    /// <summary>
    /// Информация о документообмене
    /// </summary>
    public class DocumentExchangeEntity : BaseEntity, IDocumentExchange {
        /// <summary>
        /// Уникальный идентификатор обмена
        /// </summary>
        protected string _exchangeID;

        /// <summary>
        /// Транзакции
        /// </summary>
        protected List<ITransaction> _transactions;

        /// <summary>
        /// Записи истории документа
        /// </summary>
        private List<IHistoryRecord> _historyRecords;

        /// <summary>
        /// Статус обработки документооборота
        /// </summary>
        protected DocumentExchangeStatus _status;

        /// <summary>
        /// Both lists start empty, so AddTransaction, AddHistoryRecord and Viewed never meet a null
        /// list. IsExternalMigrated is set only here or in derived classes.
        /// </summary>
        public DocumentExchangeEntity(bool isExternalMigrated) {
            _transactions = new List<ITransaction>();
            _historyRecords = new List<IHistoryRecord>();
            IsExternalMigrated = isExternalMigrated;
        }

        ~DocumentExchangeEntity() { }

        /// <summary>
        /// Подключение
        /// </summary>
        public IConnection Connection { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Дата отправки
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Дата обработки
        /// </summary>
        public DateTime? FinishDate { get; set; }

        /// <summary>
        /// Статус обработки документооборота
        /// </summary>
        public DocumentExchangeStatus Status {
            get { return _status; }
            set {
                // Only a real change of status clears IsSynchronized; assigning the current status
                // again leaves the flag as it was.
                if (_status != value)
                    IsSynchronized = false;
                _status = value;
            }
        }

        /// <summary>
        /// Подписи корректны
        /// </summary>
        public bool IsSignaturesOk { get; set; }

        /// <summary>
        /// Резолюция пользователя
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Документ-архив 
        /// </summary>
        public bool IsArchive { get; set; }

        /// <summary>
        /// Флаг, отмечающий набор документов как удалённый
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// PRIBEVIO_Дата_создания_документа_Год
        /// </summary>
        public int? Year { get; set; }

        /// <summary>
        /// PRIBEVIO_Дата_создания_документа_Квартал
        /// </summary>
        public PribevioReportingPeriodType? Quart { get; set; }

        /// <summary>
        /// Уникальный идентификатор обмена
        /// </summary>
        public string ExchangeID {
            get { return _exchangeID; }
            set { _exchangeID = value; }
        }

        /// <summary>
        /// Дата создания в строковой интерпретации для местного часового пояса
        /// </summary>
        public string CreateDateLocal {
            get { return CreateDate.ToStringLocal(); }
        }

        /// <summary>
        /// Дата отправки в строковой интерпретации для местного часового пояса
        /// </summary>
        public string StartDateLocal {
            // A missing send date gives an empty string instead of a formatted date.
            get { return StartDate.HasValue ? StartDate.Value.ToStringLocal() : string.Empty; }
        }

        /// <summary>
        /// Дата обработки в строковой интерпретации для местного часового пояса
        /// </summary>
        public string FinishDateLocal {
            // A missing processing date gives an empty string.
            get { return FinishDate.HasValue ? FinishDate.Value.ToStringLocal() : string.Empty; }
        }

        /// <summary>
        /// Текст для представления результата проверки подписей для UI
        /// </summary>
        public string IsSignaturesOkUI {
            // Any false value, including one never set, shows the error text.
            get { return !IsSignaturesOk ? Resources.Pribevio.Text.SignatureCheckResultError : Resources.Pribevio.Text.SignatureCheckResultValid; }
        }

        /// <summary>
        /// Текст для представления cтатуса для UI
        /// </summary>
        public string StatusUI {
            get {
                // The enum is passed as its type and integer value, so the friendly name is looked
                // up for the current status.
                return FriendlyNameAttribute.EnumFriendlyName(Status.GetType(), Convert.ToInt32(Status));
            }
        }

        /// <summary>
        /// PRIBEVIO_Дата_создания_документа_Год
        /// </summary>
        public string YearUI { get { return Year.HasValue ? Year.Value.ToString() : string.Empty; } }

        /// <summary>
        /// PRIBEVIO_Дата_создания_документа_Квартал
        /// </summary>
        public string QuartUI { get { return Quart.HasValue ? FriendlyNameAttribute.EnumFriendlyName(Quart.Value.GetType(), Convert.ToInt32(Quart)) : string.Empty; } }


        public bool Viewed {
            // All returns true for an empty list, so an exchange without transactions counts as
            // viewed.
            get { return Transactions.All(t => t.Viewed); }
            set {
                // Setting true marks every transaction viewed. Setting false clears only the first
                // one, which is enough because the getter needs all of them viewed. With no
                // transactions, false changes nothing and the getter still returns true.
                if (value)
                    foreach (var t in _transactions)
                        t.Viewed = value;
                else if (_transactions.Any())
                    _transactions.First().Viewed = value;
            }
        }

        /// <summary>
        /// Состояние набора документов синхронизировано со сводными данными
        /// </summary>
        public bool IsSynchronized { get; set; }

        /// <summary>
        /// Признак миграции из eGisso
        /// </summary>
        public bool IsExternalMigrated { get; protected set; }

        /// <summary>
        /// Транзакции, подписанные пользователем 
        /// </summary>
        public IEnumerable<ITransaction> PackedTransactions {
            get {
                // This query is lazy and runs again on each enumeration, so it reflects the
                // current list. Only outgoing transactions in Packed status pass.
                return Transactions.Where(t => t.Status == TransactionStatus.Packed && t.Direction == TransactionDirection.Out);
            }
        }

        /// <summary>
        /// Транзакции, подписанные администратором местного ФСС или самим пользователем
        /// </summary>
        public IEnumerable<ITransaction> ReadyToSendTransactions {
            get {
                // Lazy like PackedTransactions; only outgoing transactions in Ready status pass.
                return Transactions.Where(t => t.Status == TransactionStatus.Ready && t.Direction == TransactionDirection.Out);
            }
        }

        #region Реализация интерфейса IDocumentExchange

        /// <summary>
        /// Транзакции
        /// </summary>
        public IEnumerable<ITransaction> Transactions {
            get { return _transactions; }
            // ToList stores a separate list, so later changes to the passed sequence do not reach
            // this entity. A null value throws here.
            set { _transactions = value.ToList(); }
        }

        /// <summary>
        /// Добавление новой транзакции в свойства документа <see cref="ITransaction"/>
        /// </summary>
        /// <param name="type">Тип добавляемой транзакции</param>
        /// <returns>Объект новой транзакции</returns>
        public ITransaction AddTransaction(TransactionType type) {
            var result = new TransactionEntity {
                Identifier = Guid.NewGuid(),
                Type = type,
                CreateDate = DateTime.Now
            };
            // Links the new transaction to this exchange through its Identifier before adding it
            // to the list.
            result.DocumentExchangeIdentifier = Identifier;
            _transactions.Add(result);
            return result;
        }

        #endregion

        #region Реализация интерфейса IHistoryRecords

        /// <summary>
        /// Записи истории набора документа.
        /// </summary>
        public IEnumerable<IHistoryRecord> HistoryRecords {
            get { return _historyRecords; }
            // Copies into a separate list, just as the Transactions setter does; a null value
            // throws.
            set { _historyRecords = value.ToList(); }
        }

        /// <summary>
        /// Проверяет, менялись ли записи истории набора документов с момента последней синхронизации
        /// </summary>
        public bool IsHistoryRecordsChanged {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Добавить запись истории к набору документов. 
        /// </summary>
        /// <param name="action">Действие</param>
        /// <param name="date">Дата совершения действия</param>
        /// <param name="details">Подробности (например, причина отклонения)</param>
        public IHistoryRecord AddHistoryRecord(DocumentHistoryAction action, DateTime date, string details) {
            var result = new HistoryRecordEntity {
                Action = action,
                Date = date,
                Details = details,
                Identifier = Guid.NewGuid()
            };

            // A new history record means the summary data no longer matches, so the set is marked
            // unsynchronized before the record is stored.
            IsSynchronized = false;
            _historyRecords.Add(result);
            return result;
        }
        #endregion
    }
}
