using System;
using System.Collections.Generic;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Представитель
    /// </summary>
    public class RepresentativeEntity : BaseEntity, IRepresentative
    {
        /// <summary>
        /// The phone list starts empty rather than null, and each instance gets a fresh Identifier.
        /// </summary>
        public RepresentativeEntity()
        {
            PhoneNumbers = new List<IPhoneNumberWithNote>();
            Identifier = Guid.NewGuid();
        }

        /// <summary>
        /// Имя
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Фамилия представителя
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Отчество представителя
        /// </summary>
        public string Patronymic { get; set; }

        /// <summary>
        /// Функция
        /// </summary>
        public string Post { get; set; }

        /// <summary>
        /// Список телефонов представителя
        /// </summary>
        public IList<IPhoneNumberWithNote> PhoneNumbers { get; set; }

        /// <summary>
        /// Адрес электронной почты представителя
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Примечание
        /// </summary>
        public string Note { get; set; }
    }
}
