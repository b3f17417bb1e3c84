using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    /// <summary>
    /// Банковские реквизиты
    /// </summary>
    public interface IBankRequisites : IEntity
    {
        /// <summary>
        /// Компания (идентификатор)
        /// </summary>
        [NotNullValidator(MessageTemplate = "Компания не указана")]
        ICompany Company { get; set; }

        /// <summary>
        /// БИК
        /// </summary>
        [StringLengthNullableValidator(9, 9, isLowerNotNeed: true)]
        string BIK { get; set; }

        /// <summary>
        /// Наименование банка
        /// </summary>
        [StringLengthNullableValidator(1, 1000, isLowerNotNeed: true)]
        string BankName { get; set; }

        /// <summary>
        /// Расчетный счет
        /// </summary>
        [StringLengthNullableValidator(1, 20, isLowerNotNeed: true)]
        string Account { get; set; }

        /// <summary>
        /// Корреспондентский счет
        /// </summary>
        [StringLengthNullableValidator(1, 20, isLowerNotNeed: true)]
        string KorrAccount { get; set; }

        /// <summary>
        /// Является основной записью реквизитов для компании
        /// </summary>
        bool IsMain { get; set; }        
    }
}
