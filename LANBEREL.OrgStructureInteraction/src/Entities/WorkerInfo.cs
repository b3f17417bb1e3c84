/*
 * Holds the full record of one worker as a mutable set of properties: names, tax and insurance
 * numbers, employment dates and orders, an identity document, three address blocks and contract
 * terms. WorkersDictionary accepts these objects in UpdateWorker and AddNewWorker, where
 * FillWorkerInfo copies selected properties onto the stored worker. On reads, WorkersDictionary
 * hands out IWorkerInfo objects made by the info builder. IsFired is the only derived member.
 * Every other property is a plain auto-property with no checks, so any value, including null, is
 * accepted and kept as given.
 */
using System;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.OrgStructureInteraction.Entities
{
    /// <summary>
    /// Информация о сотруднике
    /// </summary>
    public class WorkerInfo : IWorkerInfo
    {
        #region Constructors

        /// <summary>
        /// Конструктор
        /// </summary>
        public WorkerInfo()
        {

        }

        /// <summary>
        /// Sets only the three name parts. Every other property keeps its default: null for strings
        /// and nullable dates, and the type's default for the other members.
        /// </summary>
        public WorkerInfo(string firstName, string lastName, string patronymic)
            : this()
        {
            FirstName = firstName;
            LastName = lastName;
            Patronymic = patronymic;
        }

        #endregion

        #region IWorkerInfo Members

        /// <summary>
        /// Kept as a string. UpdateWorker passes its text as the single WorkerIdentifiers filter to
        /// find the stored worker and then takes the first match, so the text must match the stored
        /// identifier.
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// FirstName, LastName and Patronymic are copied unconditionally by FillWorkerInfo, so a
        /// null here overwrites the stored name with null on update.
        /// </summary>
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Patronymic { get; set; }

        /// <summary>
        /// FillWorkerInfo writes this to the stored worker as is, unless it is exactly 11
        /// characters long; in that case it is regrouped with dashes and a space first.
        /// </summary>
        public string SNILS { get; set; }

        /// <summary>
        /// Copied unconditionally to the stored worker on add and update, like Status, Citizenship,
        /// Birthday and Gender.
        /// </summary>
        public string INN { get; set; }

        public string OfficePhoneNumber { get; set; }

        public string PersonalPhoneNumber { get; set; }

        /// <summary>
        /// Nullable, so an unknown birth date is stored as null rather than as a default date.
        /// </summary>
        public DateTime? Birthday { get; set; }

        public string RegNumberForForeignPerson { get; set; }

        public string ReqiusiteOfDocumentForStatusConfirm { get; set; }

        public string PersonnelNumber { get; set; }

        public DateTime? RecruitmentDate { get; set; }

        public string NumberOfRecruitmentOrder { get; set; }

        /// <summary>
        /// TerminationDate plays no part in IsFired. Only the order number and the order date below
        /// decide whether the worker counts as fired.
        /// </summary>
        public DateTime? TerminationDate { get; set; }

        /// <summary>
        /// A non-blank value here alone is enough to make IsFired true, even when no order date is
        /// set.
        /// </summary>
        public string NumberOfTerminationOrder { get; set; }

        /// <summary>
        /// Any value here, including a date in the future, makes IsFired true.
        /// </summary>
        public DateTime? TerminationOrderDate { get; set; }

        /// <summary>
        /// Plain text saved to the stored worker. When reading, WorkersDictionary looks this label
        /// up in the OKCM.xml dictionary and passes the matching key to the info builder.
        /// </summary>
        public string Citizenship { get; set; }

        public string CitizenshipCode { get; set; }

        public WorkingConditions WorkingConditions { get; set; }

        /// <summary>
        /// Copied to the stored worker on every add and update together with the name fields.
        /// </summary>
        public Status Status { get; set; }

        public Gender Gender { get; set; }

        public WorkType WorkType { get; set; }

        /// <summary>
        /// AddNewWorker links the new worker to the ICompany argument it is given, not to this
        /// value.
        /// </summary>
        public string RelatedCompanyIdentifier { get; set; }

        /// <summary>
        /// Computed on every read, not stored. It is true when TerminationOrderDate has a value or
        /// when NumberOfTerminationOrder is not blank by IsNullEmptyOrWhiteSpace. For example, with
        /// no order date and an order number of "15", it is true; with both unset, it is false. The
        /// expression is a plain bool, so the result is never null even though the type is bool?.
        /// </summary>
        public bool? IsFired => TerminationOrderDate.HasValue || !NumberOfTerminationOrder.IsNullEmptyOrWhiteSpace();

        /// <summary>
        /// Four independent strings. Nothing in this class combines them or checks them against
        /// each other.
        /// </summary>
        public string BP_City { get; set; }
        public string BP_District { get; set; }
        public string BP_Region { get; set; }
        public string BP_Country { get; set; }

        #region ПД_Регистрация
        /// <summary>Определяет вид документа</summary> 
        public string IdDoc_DocumentType { get; set; }
        /// <summary>Код вида документа, удостоверяющего личность Форма документа: Классификатор Документов Классификатор документов, удостоверяющих личность (НПА)</summary> 
        public string IdDoc_DocumentTypeCode { get; set; }
        /// <summary>Серия (Левая часть) Первые четыре цифры серии паспорта</summary> 
        public string IdDoc_SeriesPart1 { get; set; }
        /// <summary>Серия (Правая часть) Последние две цифры серии паспорта</summary> 
        public string IdDoc_SeriesPart2 { get; set; }
        /// <summary>Определяет серию и номер документа</summary> 
        public string IdDoc_SerialNumber { get; set; }
        /// <summary>Дата выдачи документа</summary> 
        public DateTime? IdDoc_ReceiptDate { get; set; }
        /// <summary>Код подразделения, выдавщего документ</summary> 
        public string IdDoc_GivenOutCode { get; set; }
        /// <summary>кем выдан документ</summary> 
        public string IdDoc_GivenOutDepartmentName { get; set; }
        #endregion

        #region Регистрация_Адрес
        /// <summary>Страна (Регистрация)</summary> 
        public string RegAdr_Country { get; set; }
        /// <summary>Регион (Регистрация)</summary> 
        public string RegAdr_Region { get; set; }
        /// <summary>Район</summary> 
        public string RegAdr_District { get; set; }
        /// <summary>Город</summary> 
        public string RegAdr_City { get; set; }
        /// <summary>Населенный пункт</summary> 
        public string RegAdr_InhabitedLocality { get; set; }
        /// <summary>Улица</summary> 
        public string RegAdr_Street { get; set; }
        /// <summary>Индекс</summary> 
        public string RegAdr_Postcode { get; set; }
        /// <summary>Дом</summary> 
        public string RegAdr_House { get; set; }
        /// <summary>Корпус</summary> 
        public string RegAdr_Housing { get; set; }
        /// <summary>Квартира</summary> 
        public string RegAdr_Apartment { get; set; }
        /// <summary>Код КЛАДР</summary> 
        public string RegAdr_KladrCode { get; set; }
        /// <summary>ГУИД</summary> 
        public Guid? RegAdr_GUID { get; set; }
        /// <summary>Тип адреса</summary> 
        public AddressType RegAdr_AddressType { get; set; }
        /// <summary>Доп. информация об иммиграции</summary> 
        public string RegAdr_ForeignAddress { get; set; }
        #endregion

        #region Фактический_Адрес
        /// <summary>Страна (Фактический)</summary> 
        public string RealAdr_Country { get; set; }
        /// <summary>Регион (Фактический)</summary> 
        public string RealAdr_Region { get; set; }
        /// <summary>Район</summary> 
        public string RealAdr_District { get; set; }
        /// <summary>Город</summary> 
        public string RealAdr_City { get; set; }
        /// <summary>Населенный пункт</summary> 
        public string RealAdr_InhabitedLocality { get; set; }
        /// <summary>Улица</summary> 
        public string RealAdr_Street { get; set; }
        /// <summary>Индекс</summary> 
        public string RealAdr_Postcode { get; set; }
        /// <summary>Дом</summary> 
        public string RealAdr_House { get; set; }
        /// <summary>Корпус</summary> 
        public string RealAdr_Housing { get; set; }
        /// <summary>Квартира</summary> 
        public string RealAdr_Apartment { get; set; }
        /// <summary>Код КЛАДР</summary> 
        public string RealAdr_KladrCode { get; set; }
        /// <summary>ГУИД</summary> 
        public Guid? RealAdr_GUID { get; set; }
        /// <summary>Тип адреса</summary> 
        public AddressType RealAdr_AddressType { get; set; }
        /// <summary>Доп. информация об иммиграции</summary> 
        public string RealAdr_ForeignAddress { get; set; }
        #endregion

        #region Иностранный_Адрес
        /// <summary>Страна (Иностранный)</summary> 
        public string ForeignAdr_Country { get; set; }
        /// <summary>Регион (Иностранный)</summary> 
        public string ForeignAdr_Region { get; set; }
        /// <summary>Район</summary> 
        public string ForeignAdr_District { get; set; }
        /// <summary>Город</summary> 
        public string ForeignAdr_City { get; set; }
        /// <summary>Населенный пункт</summary> 
        public string ForeignAdr_InhabitedLocality { get; set; }
        /// <summary>Улица</summary> 
        public string ForeignAdr_Street { get; set; }
        /// <summary>Индекс</summary> 
        public string ForeignAdr_Postcode { get; set; }
        /// <summary>Дом</summary> 
        public string ForeignAdr_House { get; set; }
        /// <summary>Корпус</summary> 
        public string ForeignAdr_Housing { get; set; }
        /// <summary>Квартира</summary> 
        public string ForeignAdr_Apartment { get; set; }
        /// <summary>Тип адреса</summary> 
        public AddressType ForeignAdr_AddressType { get; set; }
        /// <summary>Доп. информация об иммиграции</summary> 
        public string ForeignAdr_ForeignAddress { get; set; }
        #endregion

        #region Трудовой_Договор
        /// <summary>Срок испытательного срока</summary>
        public ProbationPeriod ProbationPeriod { get; set; }
        /// <summary>Номер трудового договора</summary>
        public string ContractNumber { get; set; }
        /// <summary>Дата трудового договора</summary>
        public DateTime? ContractDate { get; set; }
        /// <summary>Длительность трудового договора</summary>
        public ContractType ContractType { get; set; }
        /// <summary>Должность</summary>
        public string PostTitle { get; set; }
        #endregion

        #endregion
    }
}
