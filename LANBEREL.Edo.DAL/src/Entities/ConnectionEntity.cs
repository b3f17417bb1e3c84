using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Подключение абонента к системе
    /// </summary>
    internal class ConnectionEntity : ConnectionWithSync, IConnection
    {
        /// <summary>
        /// Subscriber connection with sync counters and registration details.
        /// </summary>
        public ConnectionEntity() { }

        #region IConnection Members

        /// <summary>
        /// Данные о работодателе
        /// </summary>
        public ICompany Company { get; set; }


        /// <summary>
        /// Адрес 
        /// </summary>
        public LANBEREL.Infrastructure.DAL.Entities.IAddress Address
        {
            // Reads through Company, so it throws when Company is null.
            get { return Company.Address; }
        }

        /// <summary>
        /// Режим работы абонента
        /// </summary>
        public ConnectionWorkMode Mode { get; set; }

        /// <summary>
        /// Почта
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Идентификатор абонента
        /// </summary>
        public string AbonentIdentifier { get; set; }

        /// <summary>
        /// Указывает, предоставлять доступ к обменям по почте
        /// </summary>
        public bool CanExchangeMail { get; set; }

        /// <summary>
        /// Последний обмен
        /// </summary>
        public long LastSyncExchangeNumber { get; set; }

        /// <summary>
        /// Последняя транзакция
        /// </summary>
        public long LastSyncTransactionNumber { get; set; }
        
        /// <summary>
        /// Подключение зарегистрировано в системе "1С:ИТС"
        /// </summary>
        public bool ConnectionRegistered { get; set; }

        /// <summary>
        /// Основной код налогового учета
        /// </summary>
        public string MainTaxCode { get; set; }

        /// <summary>
        /// Примечание для отправки при регистрации в системе "1С:ИТС"
        /// </summary>
        public string AdditionalRegistrationMessage { get; set; }

        /// <summary>
        /// Имя ответственного лица, которое отправляется при регистрации в системе "1С:ИТС"
        /// </summary>
        public string ResponsibleFirstName { get; set; }

        /// <summary>
        /// Фамилия ответственного лица, которая отправляется при регистрации в системе "1С:ИТС"
        /// </summary>
        public string ResponsibleLastName { get; set; }

        /// <summary>
        /// Отчество ответственного лица, которое отправляется при регистрации в системе "1С:ИТС"
        /// </summary>
        public string ResponsiblePatronymic { get; set; }
        #endregion
    }
}
