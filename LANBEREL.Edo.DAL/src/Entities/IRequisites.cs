using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Реквизиты для платерекв
    /// </summary>
    public interface IRequisites : IEntity
    {
        /// <summary>
        /// Код по ОКТМО
        /// </summary>
        [StringLengthNullableValidator(8, 11, true)]
        string OKTMO { get; set; }
        /// <summary>
        /// Код по ОКПО
        /// </summary>
        [StringLengthNullableValidator(8, 10, true)]
        string OKPO { get; set; }
        /// <summary>
        /// Код по ОКВЭД
        /// </summary>
        [StringLengthNullableValidator(2, 8, true)]
        string OKVED { get; set; }
        /// <summary>
        /// БИК
        /// </summary>
        [StringLengthNullableValidator(9, 9, true)]
        string BIK { get; set; }
        /// <summary>
        /// Наименование банка
        /// </summary>
        [StringLengthNullableValidator(1, 75, true)]
        string BankName { get; set; }
        /// <summary>
        /// Расчетный счет
        /// </summary>
        [StringLengthNullableValidator(20, 50, true)]
        string Account { get; set; }
        /// <summary>
        /// Корреспондентский счет
        /// </summary>
        [StringLengthNullableValidator(20, 50, true)]
        string KorrAccount { get; set; }
    }
}
