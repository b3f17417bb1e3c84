using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Prism event whose payload type is the event class itself, so one instance carries the edit
    /// state, the data and the callbacks for a single company-edit load.
    /// </summary>
    public class CompanyForEditLoadedEvent : CompositePresentationEvent<CompanyForEditLoadedEvent>
    {
        /// <summary>
        /// Предприятие
        /// </summary>
        public ICompany Company { get; set; }

        /// <summary>
        /// Режим работы
        /// </summary>
        public WorkMode WorkMode { get; set; }

        ///<summary>
        /// Признак организации создаваемой переводчиком             
        ///</summary>
        public bool IsSelfRegistrationCompany { get; set; }

        ///<summary>
        /// Признак того, что только на чтение             
        ///</summary>
        public bool IsReadOnly { get; set; }

        ///<summary>
        /// Признак, что организация импортируется             
        ///</summary>
        public bool IsImport { get; set; }

        /// <summary>
        /// Реквизиты организации
        /// </summary>
        public PropertyChangeObserver ChangeObserver { get; set; }

        /// <summary>
        /// Данные от сервиса по организации.
        /// </summary>
        public CompanyData CompanyData { get; set; }

        /// <summary>
        /// Разрешено ли редактирование сгенерированных данных
        /// </summary>
        public bool IsAllowEditGeneratedData { get; set; }

        /// <summary>
        /// Событие которое генерится при определении наличия КПП.
        /// В качестве аргумента пердаётся результат операции, где true - операция успешна.
        /// </summary>
        public Action<bool> OnKppAvailabilityChanged { get; set; }

        /// <summary>
        /// Событие которое генерится при определении основного КПП организации (для рег. организаций с филиалами).
        /// В качестве аргумента передастся основной КПП.
        /// </summary>
        public Action<string> OnMainKppChanged { get; set; }

        /// <summary>
        /// Можно ли регистрировать организацию на сервере ФСС?
        /// </summary>
        public bool CanRegistrateOnServer { get; set; }

        /// <summary>
        /// Активность ФСС. Если пустой параметр, то не прихдит сообщение
        /// </summary>
        public Action<bool> OnActivePribevio { get; set; }
    }
}
