using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.LogicLayer.Enums
{
    /// <summary>
    /// Типы ограничений
    /// </summary>
    public enum RestrictionType
    {
        /// <summary>
        /// Запрет создания пользователей
        /// </summary>
        [StringValue("BanOnUserCreation", 0)]
        BanOnUserCreation = 0
    }
}
