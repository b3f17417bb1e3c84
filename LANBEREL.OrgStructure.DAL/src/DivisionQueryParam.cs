using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.OrgStructure.DAL
{
    /// <summary>
    /// Filter for division queries; a null member is read as no filter on that field. SkipCount and
    /// TakeCount page the result, and ForCompany limits it to one company. Being a struct, it is
    /// copied when passed, so changes made by a callee are not seen by the caller.
    /// </summary>
    public struct DivisionQueryParam
    {
        /// <summary>
        /// Начинать выборку с этого значения
        /// </summary>
        public int? SkipCount { get; set; }

        /// <summary>
        /// Получить только это количество элементов
        /// </summary>
        public int? TakeCount { get; set; }

        /// <summary>
        /// Получить подразделения только для указанной компании
        /// </summary>
        public ICompany ForCompany { get; set; }

        /// <summary>
        /// Получить подразделения с указанным названием
        /// </summary>
        public string DivisionTitle { get; set; }

        /// <summary>
        /// Получить подразделения с указанным менеджером
        /// </summary>
        public string Manager { get; set; }

        /// <summary>
        /// Получить подразделения с указанным адресом электронной почты
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Получить подразделения по указанному идентификатору
        /// </summary>
        public string Identifier { get; set; }
    }
}
