using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Validators;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    /// <summary>
    /// Most strings use StringLengthNullableValidator with a Tag naming the field for messages.
    /// CompanyFullName needs 1 to 500 characters, and FirstName and LastName 1 to 50. MiddleName,
    /// CompanyShortName, Comment and the head names give only an upper bound. INN, OGRN, SNILS,
    /// phone and email use their own validators.
    /// </summary>
    public interface ICompany : IEntity
    {
        /// <summary>
        /// No validator is attached to the group reference.
        /// </summary>
        ICompanyGroup CompanyGroup { get; set; }

        /// <summary>
        /// Полное наименование
        /// </summary>
        [StringLengthNullableValidator(1, 500, Tag = "Наименование")]
        string CompanyFullName { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        [StringLengthNullableValidator(1, 50, Tag = "Имя")]
        string FirstName { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        [StringLengthNullableValidator(50, Tag = "Отчество")]
        string MiddleName { get; set; }

        /// <summary>
        /// Фамилия
        /// </summary>
        [StringLengthNullableValidator(1, 50, Tag = "Фамилия")]
        string LastName { get; set; }

        /// <summary>
        /// Отображаемое сокращенное наименование
        /// </summary>
        [StringLengthNullableValidator(500, Tag = "Отображаемое сокращенное наименование")]
        string CompanyShortName { get; set; }

        /// <summary>
        /// Комментарий к наименованию
        /// </summary>
        [StringLengthNullableValidator(100, Tag = "Комментарий к наименованию")]
        string Comment { get; set; }

        /// <summary>
        /// ФИО ГБ
        /// </summary>
        [StringLengthNullableValidator(100, Tag = "ФИО Главного бухгалтера")]
        string HeadAccountantName { get; set; }

        /// <summary>
        /// Должность
        /// </summary>
        [StringLengthNullableValidator(50, Tag = "Должность руководителя")]
        string CeoPosition { get; set; }

        /// <summary>
        /// ФИО руководителя
        /// </summary>
        [StringLengthNullableValidator(100, Tag = "ФИО руководителя")]
        string CeoName { get; set; }

        /// <summary>
        /// Признак архивности
        /// </summary>
        bool IsArchive { get; set; }

        /// <summary>
        /// ИНН
        /// </summary>
        [Validators.InnValidator]
        string InnString { get; set; }

        /// <summary>
        /// ОГРН(ИП)
        /// </summary>
        [OgrnValidator]
        string OgrnString { get; set; }

        /// <summary>
        /// СНИЛС
        /// </summary>
        [SnilsValidator(false)]
        string Snils { get; set; }

        /// <summary>
        /// Сертификат гендиректора
        /// </summary>
        X509Certificate2 CeoCertificate { get; set; }

        /// <summary>
        /// Статус сертификата
        /// </summary>
        CertificateStatus CertificateState { get; }

        /// <summary>
        /// Отпечаток сертификата
        /// </summary>
        string CeoCertificateThumbprint { get; set; }

        /// <summary>
        /// Код системы налогообложения
        /// </summary>
        TaxpayerTypeEnum TaxpayerType { get; set; }

        /// <summary>
        /// Телефон
        /// </summary>
        [PhoneNumberValidator]
        string PhoneNumber { get; set; }

        /// <summary>
        /// Адрес юридический
        /// </summary>
        IAddress Address { get; set; }

        /// <summary>
        /// Адрес фактический
        /// </summary>
        IAddress RealAddress { get; set; }

        /// <summary>
        /// Коды, используемые в контексте компании
        /// </summary>
        ICodesCompany Codes { get; set; }

        /// <summary>
        /// Полное наименование с комментарием
        /// </summary>
        string TitleWithComment { get; }

        /// <summary>
        /// Наименование (без комментария)
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Признак необходимости проверки соответствия количества отправленных документов в периоде.
        /// </summary>
        RepresentativeModeEnum RepresentativeMode { get; set; }

        /// <summary>
        /// Можно ли автоматически запрашивать статус экспорта, проверять и получать отчетность.
        /// </summary>
        bool CanAutoExchangeMail { get; set; }

        /// <summary>
        /// Доступен ли имущественный анализ
        /// </summary>
        bool AnalysisAvaible { get; set; }

        #region members required for syncing (only SPS21)

        /// <summary>
        /// Состояние синхронизации организации (только для SPS21)
        /// </summary>
        SyncStates SyncState { get; set; }

        /// <summary>
        /// Идентификатор синхронизации организации (только для SPS21)
        /// </summary>
        string SyncIdentifier { get; set; }

        /// <summary>
        /// Дата последней синхронизации организации (только для SPS21)
        /// </summary>
        DateTime? LastSyncDate { get; set; }

        /// <summary>
        /// получение информации является ли организация сервиса Абонентского ящика
        /// относится только к SPS21
        /// </summary>
        bool IsAllowSync { get; set; }
        #endregion members required for syncing (only SPS21)

        /// <summary>
        /// Предоставитель услуг документооборота
        /// </summary>
        ICompany RepresentedBy { get; set; }

        /// <summary>
        /// Settable flag with no validator. Nothing in this interface sets it.
        /// </summary>
        bool HasErrors { get; set; }

        /// <summary>
        /// Банковские реквизиты
        /// </summary>
        IEnumerable<IBankRequisites> BankRequisites { get; set; }

        /// <summary>
        /// Two overloads: one takes a ready record, the other builds one from the four bank fields
        /// and returns it.
        /// </summary>
        void AddBankRequisites(IBankRequisites bankRequisites);
        IBankRequisites AddBankRequisites(string bik, string bankName, string account, string korrAccount);
        void RemoveBankRequisit(IBankRequisites bankRequisit);
        /// <summary>
        /// Change flag kept apart from the BankRequisites sequence.
        /// </summary>
        bool IsBankRequisitesChanged { get; set; }

        /// <summary>
        /// Почтовый адрес
        /// </summary>
        [EmailValidator(false)]
        string Email { get; set; }

        /// <summary>
        /// Read-only from outside. New records come only from AddCertificatesHistory, which takes
        /// the raw zip bytes and returns the created record.
        /// </summary>
        IEnumerable<ICompanyCertificatesHistoryRecord> CertificatesHistory { get; }
        ICompanyCertificatesHistoryRecord AddCertificatesHistory(byte[] documentsZipContent);
        /// <summary>
        /// Set by AddCertificatesHistory, or by a copy of the company into another database, so
        /// that the save writes the records the stored company lacks.
        /// </summary>
        bool IsCertificatesHistoryChanged { get; set; }
    }
}
