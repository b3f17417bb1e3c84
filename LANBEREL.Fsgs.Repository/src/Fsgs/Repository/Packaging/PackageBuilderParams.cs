using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Fsgs.Repository.Packaging
{
    /// <summary>
    /// Settings for building a package; sender and recipient swapping is off by default.
    /// </summary>
    public class PackageBuilderParams
    {
        public PackageBuilderParams()
        {
            IsInvertSenderRicepient = false;
        }


        /// <summary>
        /// Тип документооборота
        /// </summary>
        public ExchangeType ExchangeType { get; set; }

        /// <summary>
        /// Тип транзакции
        /// </summary>
        public TransactionType TransactionType { get; set; }

        /// <summary>
        /// Роль отправителя
        /// </summary>
        public ParticipantRole SenderRole { get; set; }
        /// <summary>
        /// Идентификатор отправителя
        /// </summary>
        public string SenderIdentificator { get; set; }
        /// <summary>
        /// Сертификат отправителя
        /// </summary>
        public string SenderCertThumbprint { get; set; }
        /// <summary>
        /// Роль получателя
        /// </summary>
        public ParticipantRole RecipientRole { get; set; }
        /// <summary>
        /// Идентификатор получателя
        /// </summary>
        public string RecipientIdentificator { get; set; }
        /// <summary>
        /// ID подразделения получателя
        /// </summary>
        public string RecipientDivisionIdentificator { get; set; }
        /// <summary>
        /// ID подразделения отправителя
        /// </summary>
        public string SenderDivisionIdentificator { get; set; }
        /// <summary>
        /// Сертификат получателя
        /// </summary>
        public IList<string> RecipientCertThumbprints { get; set; }

        /// <summary>
        /// Таймзона
        /// </summary>
        public short? FsgsTimeZone { get; set; }

        /// <summary>
        /// Сервис для подписи (дешифровки)
        /// </summary>
        public ICryptoService CryptoService { get; set; }

        /// <summary>
        /// Система отправителя
        /// </summary>
        public string SenderSystem { get; set; }

        /// <summary>
        /// Инвертировать ли отправителя-получателя?
        /// </summary>
        public bool IsInvertSenderRicepient { get; set; }

        /// <summary>
        /// ИД документооборота
        /// </summary>
        public string DocumentExchangeID { get; set; }
        /// <summary>
        /// Тема письма
        /// </summary>
        public string LetterSubject { get; set; }
        /// <summary>
        /// Категория письма
        /// </summary>
        public string LetterCategory { get; set; }
        /// <summary>
        /// ИД запроса, на который посылается ответ
        /// </summary>
        public string LetterResponseTo { get; set; }

        /// <summary>
        /// Доп информация отчета
        /// </summary>
        public ReportInfo ReportInfo { get; set; }

        /// <summary>
        /// Описание ошибки (специальный тип транзакции)
        /// </summary>
        public ErrorInfo ErrorInfo { get; set; }
    }
}
