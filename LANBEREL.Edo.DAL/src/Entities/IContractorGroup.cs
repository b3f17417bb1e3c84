/*
 * Entity for a named contractor group; GroupName, when set, is validated to 1–50 characters.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Edo.DAL.Entities
{
    public interface IContractorGroup : IEntity
    {
        /// <summary>
        /// наименование группы
        /// </summary>
        [StringLengthNullableValidator(1, 50, Tag = "Группа")]
        string GroupName { get; set; }
    }
}
