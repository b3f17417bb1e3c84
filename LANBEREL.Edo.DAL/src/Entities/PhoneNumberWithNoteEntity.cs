using System;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Комментармй к телефонам
    /// </summary>
    public class PhoneNumberWithNoteEntity : BaseEntity, IPhoneNumberWithNote
    {
        /// <summary>
        /// A new Identifier is assigned on construction, so each instance starts with a unique key.
        /// </summary>
        public PhoneNumberWithNoteEntity()
        {
            Identifier = Guid.NewGuid();
        }

        /// <summary>
        /// Телефонный номер
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Note { get; set; }
    }
}
