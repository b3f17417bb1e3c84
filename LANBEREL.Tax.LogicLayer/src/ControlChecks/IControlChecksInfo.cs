using System.Collections.Generic;
using LANBEREL.Tax.LogicLayer.ControlChecks;

namespace LANBEREL.CameralCheckModel.Entities
{
    /// <summary>
    /// Сведения о камеральных проверках, зарегистрированных для форматов (КНД и версия формата)
    /// </summary>
    public interface IControlChecksInfo
    {
        /// <summary>
        /// Есть ли проверки для формата
        /// </summary>
        bool HasCheckFor(string knd, string version);

        /// <summary>
        /// Проверки формата
        /// </summary>
        IEnumerable<IDeclarationCheck> GetDeclarationChecks(string knd, string version);
    }
}
