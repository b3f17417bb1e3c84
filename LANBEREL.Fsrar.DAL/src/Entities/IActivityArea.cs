/*
 * Contract for an activity area: a required non-blank name of at most 50 characters, a Kpp whose
 * validator message demands exactly 9 characters, and an address managed through CreateAddress and
 * RemoveAddress.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Fsrar.DAL.Entities
{
    public interface IActivityArea : IEntity
    {
        [StringNotNullEmptyWhiteSpaceValidator]
        [StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
        String Name { get; set; }

        [StringLengthNullableValidator(9, 9, true, MessageTemplate = "Длина должна быть 9 символов")]
        String Kpp { get; set; }

        IAddress Address { get; }

        void CreateAddress();

        void RemoveAddress();
    }
}
