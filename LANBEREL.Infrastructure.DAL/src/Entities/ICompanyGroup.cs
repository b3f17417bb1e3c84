/*
 * Declares a company group whose name is length-validated from 1 to 50 characters.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface ICompanyGroup : IEntity
    {
        [StringLengthNullableValidator(1, 50, Tag = "Группа")]
        string GroupName { get; set; }
    }
}
