using System;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Параметры навигации (необходимы для регулирования навигации)
    /// </summary>
    public interface INavigateParams
    {
        /// <summary>
        /// Метод для проверки, изменилась ли страница
        /// </summary>
        Func<bool> IsPageChangedFunc { get; }

        /// <summary>
        /// Действие после подтверждения навигации
        /// </summary>
        Action<Func<bool>> PostAction { get; }
    }
}
