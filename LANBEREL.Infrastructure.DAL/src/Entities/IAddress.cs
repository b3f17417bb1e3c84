using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    /// <summary>
    /// Limits apply only when the Validation Application Block runs; assignment never rejects a
    /// value. Postcode must be exactly 6 characters and RegionCode exactly 2. Name parts allow up
    /// to 50 characters, and House, Housing and Office up to 8.
    /// </summary>
    public interface IAddress : IEntity
    {
        /// <summary>
        /// Почтовый индекс
        /// </summary>
        [StringLengthValidator(6, 6)]
        string Postcode { get; set; }

        /// <summary>
        /// Код региона
        /// </summary>
        [StringLengthValidator(2, 2)]
        string RegionCode { get; set; }

        /// <summary>
        /// Регион
        /// </summary>
        [StringLengthValidator(50)]
        string Region { get; set; }

        /// <summary>
        /// Город
        /// </summary>
        [StringLengthValidator(50)]
        string City { get; set; }

        /// <summary>
        /// Населенный пункт
        /// </summary>
        [StringLengthValidator(50)]
        string Locality { get; set; }

        /// <summary>
        /// Планировочная структура
        /// </summary>
        [StringLengthValidator(50)]
        string PlanningStructure { get; set; }

        /// <summary>
        /// Элемент планировочной структуры
        /// </summary>
        [StringLengthValidator(50)]
        string IntracityArea { get; set; }

        /// <summary>
        /// Улица
        /// </summary>
        [StringLengthValidator(50)]
        string Street { get; set; }

        /// <summary>
        /// Дом
        /// </summary>
        [StringLengthValidator(8)]
        string House { get; set; }

        /// <summary>
        /// Корпус
        /// </summary>
        [StringLengthValidator(8)]
        string Housing { get; set; }

        /// <summary>
        /// Квартира
        /// </summary>
        [StringLengthValidator(8)]
        string Office { get; set; }
    }
}
