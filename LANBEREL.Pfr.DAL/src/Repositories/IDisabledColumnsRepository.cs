using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.DAL.Repositories
{
    /// <summary>
    /// Репозиторий отключенных колонок
    /// </summary>
    public interface IDisabledColumnsRepository
    {
        /// <summary>
        /// Установка отключённых для данного пользователя колонок
        /// </summary>
        /// <param name="node">узел</param>
        /// <param name="column">колонка</param>
        /// <param name="value">значение</param>
        void SetDisabledColumn(NavigationTreeNodes node, PfrColumns column, bool value);

        /// <summary>
        /// Проверка является ли колонка отключённой
        /// </summary>
        /// <param name="node">узел</param>
        /// <param name="column">колонка</param>
        /// <returns>Флаг, отображается колонка или нет</returns>
        bool IsColumnDisabled(NavigationTreeNodes node, PfrColumns column);
    }
}
