using System;
using LANBEREL.Repository.Enums;

namespace LANBEREL.OrgStructureInteraction.Entities
{
    /// <summary>
    /// полная информация о работнике
    /// </summary>
    public interface IWorkerInfo
    {
        /// <summary>
        /// String form of the worker's identifier; the builder fills it from the worker's
        /// Identifier.
        /// </summary>
        string Identifier { get; set; }
        /// <summary>
        /// Дата рождения
        /// </summary>
        DateTime? Birthday { get; set; }
        /// <summary>
        /// Город рождения
        /// </summary>
        string BP_City { get; set; }
        /// <summary>
        /// Страна рождения
        /// </summary>
        string BP_Country { get; set; }
        /// <summary>
        /// Район рождения
        /// </summary>
        string BP_District { get; set; }
        /// <summary>
        /// Регион рождения
        /// </summary>
        string BP_Region { get; set; }

        /// <summary>
        /// Гражданство работника
        /// </summary>
        string Citizenship { get; set; }
        /// <summary>
        /// Code for the citizenship, supplied separately from the Citizenship text and set even
        /// when that text is empty.
        /// </summary>
        string CitizenshipCode { get; set; }

        /// <summary>
        /// Дата договора
        /// </summary>
        DateTime? ContractDate { get; set; }
        /// <summary>
        /// Номер трудового договора
        /// </summary>
        string ContractNumber { get; set; }

        /// <summary>
        /// Тип контракта
        /// </summary>
        ContractType ContractType { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        string FirstName { get; set; }


        // FOREIGN ADDRESS
        /// <summary>
        /// Тип адреса
        /// </summary>
        AddressType ForeignAdr_AddressType { get; set; }
        /// <summary>
        /// Квартира на Иностранный адрес
        /// </summary>
        string ForeignAdr_Apartment { get; set; }
        /// <summary>
        /// Город проживания на Иностранный адрес
        /// </summary>
        string ForeignAdr_City { get; set; }
        /// <summary>
        /// Страна проживания на Иностранный адрес
        /// </summary>
        string ForeignAdr_Country { get; set; }
        /// <summary>
        /// Район проживания на Иностранный адрес
        /// </summary>
        string ForeignAdr_District { get; set; }
        /// <summary>
        /// Иностранный адрес
        /// </summary>
        string ForeignAdr_ForeignAddress { get; set; }
        /// <summary>
        /// Дом на иностранный адрес
        /// </summary>
        string ForeignAdr_House { get; set; }
        /// <summary>
        /// Корпус на иностранный адрес
        /// </summary>
        string ForeignAdr_Housing { get; set; }
        /// <summary>
        /// Город (или иной населенный пункт)
        /// </summary>
        string ForeignAdr_InhabitedLocality { get; set; }
        /// <summary>
        /// Почтовый индекс иностранного адреса
        /// </summary>
        string ForeignAdr_Postcode { get; set; }
        /// <summary>
        /// Регион проживания на иностранный адрес
        /// </summary>
        string ForeignAdr_Region { get; set; }
        /// <summary>
        /// Улица проживания на иностранный адрес
        /// </summary>
        string ForeignAdr_Street { get; set; }
        /// <summary>
        /// Пол
        /// </summary>
        Gender Gender { get; set; }

        /// <summary>
        /// Identity document type as text; filled only when the worker has an identity document.
        /// </summary>
        string IdDoc_DocumentType { get; set; }
        /// <summary>
        /// Код удостоверения личности (в удостоверение личности). 
        /// При выгрузке инфорации из другой системы в случае, если код в справочнике не был найден, будет внесена информация только в это поле.
        /// </summary>
        string IdDoc_DocumentTypeCode { get; set; }
        /// <summary>
        /// Код подразделения выдачи удостоверения личности
        /// </summary>
        string IdDoc_GivenOutCode { get; set; }
        /// <summary>
        /// Имя подразделения выдачи удостоверения личности
        /// </summary>
        string IdDoc_GivenOutDepartmentName { get; set; }
        /// <summary>
        /// Дата выдачи удостоверения личности
        /// </summary>
        DateTime? IdDoc_ReceiptDate { get; set; }
        /// <summary>
        /// Series of the identity document, kept in two parts as stored on the worker.
        /// </summary>
        string IdDoc_SeriesPart1 { get; set; }
        string IdDoc_SeriesPart2 { get; set; }
        /// <summary>
        /// Number of the identity document, kept apart from the series parts.
        /// </summary>
        string IdDoc_SerialNumber { get; set; }

        /// <summary>
        /// ИНН
        /// </summary>
        string INN { get; set; }
        /// <summary>
        /// Происходит ли фильтрация по уволенным?
        /// </summary>
        bool? IsFired { get; }

        /// <summary>
        /// Фамилия
        /// </summary>
        string LastName { get; set; }

        /// <summary>
        /// Номер приказа о приеме на работу
        /// </summary>
        string NumberOfRecruitmentOrder { get; set; }

        /// <summary>
        /// Номер приказа об увольнении
        /// </summary>
        string NumberOfTerminationOrder { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        string Patronymic { get; set; }

        /// <summary>
        /// Рабочий номер телефона
        /// </summary>
        string OfficePhoneNumber { get; set; }
        /// <summary>
        /// Профессия
        /// </summary>
        string PostTitle { get; set; }

        /// <summary>
        /// Личный номер телефона
        /// </summary>
        string PersonalPhoneNumber { get; set; }

        /// <summary>
        /// Personnel number, copied as text without any check.
        /// </summary>
        string PersonnelNumber { get; set; }

        /// <summary>
        /// Срок испытания
        /// </summary>
        ProbationPeriod ProbationPeriod { get; set; }
        /// <summary>
        /// Настоящий адрес работника - тип адреса
        /// </summary>
        AddressType RealAdr_AddressType { get; set; }

        /// <summary>
        /// Настоящий адрес работника - квартира
        /// </summary>
        string RealAdr_Apartment { get; set; }
        /// <summary>
        /// Настоящий адрес работника - город (или иной населенный пункт)
        /// </summary>
        string RealAdr_City { get; set; }
        /// <summary>
        /// Настоящий адрес работника - страна проживания
        /// </summary>
        string RealAdr_Country { get; set; }
        /// <summary>
        /// Настоящий адрес работника - район проживания
        /// </summary>
        string RealAdr_District { get; set; }
        /// <summary>
        /// Настоящий адрес работника - иностранный адрес
        /// </summary>
        string RealAdr_ForeignAddress { get; set; }
        /// <summary>
        /// Настоящий адрес работника - дом проживания
        /// </summary>
        string RealAdr_House { get; set; }
        /// <summary>
        /// Настоящий адрес работника - корпус дома 
        /// </summary>
        string RealAdr_Housing { get; set; }
        /// <summary>
        /// Настоящий адрес работника - город (или иной населенный пункт)
        /// </summary>
        string RealAdr_InhabitedLocality { get; set; }
        /// <summary>
        /// Настоящий адрес работника - почтовый индекс
        /// </summary>
        string RealAdr_Postcode { get; set; }
        /// <summary>
        /// Настоящий адрес работника - регион проживания
        /// </summary>
        string RealAdr_Region { get; set; }
        /// <summary>
        /// Настоящий адрес работника - улица
        /// </summary>
        string RealAdr_Street { get; set; }
        /// <summary>
        /// Настоящий адрес работника - код по классификатору адресов РФ
        /// </summary>
        string RealAdr_KladrCode { get; set; }

        /// <summary>
        /// ФИАС
        /// </summary>
        Guid? RealAdr_GUID { get; set; }
        /// <summary>
        /// Дата приема на работу
        /// </summary>
        DateTime? RecruitmentDate { get; set; }
        /// <summary>
        /// Адрес регистрации работника - тип адреса
        /// </summary>
        AddressType RegAdr_AddressType { get; set; }

        /// <summary>
        /// Адрес регистрации работника - квартира
        /// </summary>
        string RegAdr_Apartment { get; set; }
        /// <summary>
        /// Адрес регистрации работника - город (или иной населенный пункт)
        /// </summary>
        string RegAdr_City { get; set; }

        /// <summary>
        /// Адрес регистрации работника - страна проживания
        /// </summary>
        string RegAdr_Country { get; set; }

        /// <summary>
        /// Адрес регистрации работника - район проживания
        /// </summary>
        string RegAdr_District { get; set; }


        /// <summary>
        /// Адрес регистрации работника - иностранный адрес
        /// </summary>
        string RegAdr_ForeignAddress { get; set; }
        /// <summary>
        /// Адрес регистрации работника - дом проживания
        /// </summary>
        string RegAdr_House { get; set; }
        /// <summary>
        /// Адрес регистрации работника - корпус дома 
        /// </summary>
        string RegAdr_Housing { get; set; }
        /// <summary>
        /// Адрес регистрации работника - город (или иной населенный пункт)
        /// </summary>
        string RegAdr_InhabitedLocality { get; set; }
        /// <summary>
        /// Адрес регистрации работника - почтовый индекс
        /// </summary>
        string RegAdr_Postcode { get; set; }
        /// <summary>
        /// Адрес регистрации работника - регион проживания
        /// </summary>
        string RegAdr_Region { get; set; }
        /// <summary>
        ///Адрес регистрации работника - улица
        /// </summary>
        string RegAdr_Street { get; set; }
        /// <summary>
        /// Адрес регистрации работника - код по классификатору адресов РФ
        /// </summary>
        string RegAdr_KladrCode { get; set; }
        /// <summary>
        /// ФИАС
        /// </summary>
        Guid? RegAdr_GUID { get; set; }

        /// <summary>
        /// Номер регистрации работника-иностранца
        /// </summary>
        string RegNumberForForeignPerson { get; set; }

        /// <summary>
        /// Идентификатор связанной компании
        /// </summary>
        string RelatedCompanyIdentifier { get; set; }

        /// <summary>
        /// Реквизиты документа или группа документов, подтверждающих статус инвалида
        /// </summary>
        string ReqiusiteOfDocumentForStatusConfirm { get; set; }
        /// <summary>
        /// СНИЛС
        /// </summary>
        string SNILS { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        Status Status { get; set; }

        

        /// <summary>
        /// Дата увольнения
        /// </summary>
        DateTime? TerminationDate { get; set; }

        /// <summary>
        /// Дата приказа об увольнении работника
        /// </summary>
        DateTime? TerminationOrderDate { get; set; }
        
        /// <summary>
        /// Условия труда работника
        /// </summary>
        WorkingConditions WorkingConditions { get; set; }
        /// <summary>
        /// Условие труда работника
        /// </summary>
        WorkType WorkType { get; set; }
    }
}
