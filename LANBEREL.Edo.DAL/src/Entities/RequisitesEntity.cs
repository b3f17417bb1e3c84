using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Реквизиты компании
    /// </summary>
    public class RequisitesEntity : BaseEntity, IRequisites
    {
        /// <summary>
        /// Bank and classifier details of a company; a fresh Identifier is assigned on
        /// construction.
        /// </summary>
        public RequisitesEntity()
        {
            Identifier = System.Guid.NewGuid();
        }

        /// <summary>
        /// Код по ОКТМО
        /// </summary>
        public string OKTMO { get; set; }

        /// <summary>
        /// Код по ОКПО
        /// </summary>
        public string OKPO { get; set; }

        /// <summary>
        /// Код по ОКВЭД
        /// </summary>
        public string OKVED { get; set; }

        /// <summary>
        /// БИК
        /// </summary>
        public string BIK { get; set; }
        
        /// <summary>
        /// Наименовании банка
        /// </summary>
        public string BankName { get; set; }

        /// <summary>
        /// Номер расчетного счета
        /// </summary>
        public string Account { get; set; }
        
        /// <summary>
        /// Номер корреспондентского счета
        /// </summary>
        public string KorrAccount { get; set; }
    }
}
