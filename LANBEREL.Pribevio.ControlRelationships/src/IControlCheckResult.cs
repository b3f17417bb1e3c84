/*
 * Result types for control checks: a three-state status whose values carry display descriptions, a
 * result interface, and an extension adding an employer flag.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.ControlRelationships
{
    public enum ControlCheckStatus
    {
        /// <summary>
        /// NotChecked is the first member, so it is the enum's default value (0).
        /// </summary>
        [EnumDescription("Проверка не проводилась")] NotChecked,
        [EnumDescription("Успех")] Success,
        [EnumDescription("Ошибка")] Error
    }

    public interface IControlCheckResult
    {
        ControlCheckStatus CheckStatus { get; }
        string Description { get; }
    }

    public interface IElnControlCheckResult : IControlCheckResult
    {
        bool ForEmployer { get; }
    }
}
