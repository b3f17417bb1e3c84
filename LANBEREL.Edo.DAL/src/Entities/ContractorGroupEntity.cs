using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Группа контрагентов
    /// </summary>
    public class ContractorGroupEntity : BaseEntity, IContractorGroup
    {
        /// <summary>
        /// Название группы
        /// </summary>
        public string GroupName { get; set; }
    }
}
