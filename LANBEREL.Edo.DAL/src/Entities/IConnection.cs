using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Соединение с данными об адресе
    /// </summary>
    public interface IConnection: IConnectionWithSync
    {
        /// <summary>
        /// Компания, которой принадлежит абонентский ящик
        /// </summary>
        [NotNullValidator]
        ICompany Company { get; set; }

        /// <summary>
        /// Идентификатор абонентского ящика (<see cref="abonentIdentifier"/>)
        /// </summary>
        [StringLengthValidator(10, 50, Tag = "AbonentIdentifierLength")]
        [NotNullValidator(Tag = "AbonentIdentifierNotNull")]
        string AbonentIdentifier { get; set; }

        /// <summary>
        /// Адрес владельца абонентского ящика. См. <see cref="ICompany"/>
        /// </summary>
        LANBEREL.Infrastructure.DAL.Entities.IAddress Address { get; }
        
        /// <summary>
        /// Режим работы
        /// </summary>
        ConnectionWorkMode Mode { get; set; }

        /// <summary>
        /// Почтовый адрес связанный с АЯ.
        /// </summary>
        [EmailValidator(true, Tag = "Email")]
        string Email { get; set; }

        /// <summary>
        /// Может обменивать документами по электронной почте.
        /// Легко перепутать с <seealso cref="ConnectionWorkMode.Limited"/> но смысл в разном:
        /// <seealso cref="CanExchangeMail"/> – определяет выделенную почту  (true) или безпочтовый АЯ (false)
        /// <seealso cref="ConnectionWorkMode.Limited"/> – определяет будет ли шла обработка почты имеющей специальный идентификатор
        /// См. также <seealso cref="XMessageIdPrefrix"/> на объекте <seealso cref="ISettings"/>
        /// </summary>
        bool CanExchangeMail { get; set; }

        /// <summary>
        /// Номер последней проверенной квитанции обмена      
        /// </summary>
        long LastSyncExchangeNumber { get; set; }

        /// <summary>
        /// Номер последней проверенной квитанции транзакции
        /// </summary>
        long LastSyncTransactionNumber { get; set; }

        /// <summary>
        /// Validated as exactly 4 characters and must not be null, empty or whitespace, so a blank
        /// tax office code fails validation before the length rule matters.
        /// </summary>
        [StringLengthValidator(4, 4, Tag = "КодНО", MessageTemplate = "4 символа")]
        [StringNotNullEmptyWhiteSpaceValidator(MessageTemplate = "Код НО должен быть заполнен")]
        string MainTaxCode { get; set; }

        /// <summary>
        /// Дополнительная регистрация абонента на сервере 
        /// </summary>
        bool ConnectionRegistered { get; set; }

        /// <summary>
        /// Текст ошибок, полученных от сервера при дополнительной регистрации абонента 
        /// </summary>
        string AdditionalRegistrationMessage { get; set; }
 
        /// <summary>
        /// Имя представителя абонента осуществившего подключение
        /// </summary>
        string ResponsibleFirstName { get; set; }

        /// <summary>
        /// Фамилия представителя абонента осуществившего подключение
        /// </summary>
        string ResponsibleLastName { get; set; }

        /// <summary>
        /// Отчество представителя абонента осуществившего подключение
        /// </summary>
        string ResponsiblePatronymic { get; set; }

    }
}
