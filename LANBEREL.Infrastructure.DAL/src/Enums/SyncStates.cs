using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.DAL.Enums
{
    /// <summary>
    /// Состояние синхронизации аккаунта с системным сервером.
    /// </summary>
    public enum SyncStates
    {
        /// <summary>
        /// Синхронизация не проводилась
        /// </summary>
        [StringValue("синхронизация не проводилась")] 
        None = 0,

        /// <summary>
        /// Успешно
        /// </summary>
        [StringValue("синхронизировано")]
        Success = 1,


        /// <summary>
        /// Ошибка - логин или пароль неверен
        /// </summary>
        [StringValue("ошибка синхронизации")]
        Error = 2
    }
}
