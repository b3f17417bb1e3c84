using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// Интерфейс репозитория столбцов таблицы окна "Контроль успешности передачи отчетности".
    /// </summary>
    public interface IReportingDisabledColumnsRepository
    {
        /// <summary>
        /// Определяет, отключен ли переданный столбец.
        /// </summary>
        /// <param name="column">Столбец.</param>
        /// <returns>
        /// <c>true</c> столбец отключен.
        /// <c>false</c> столбец включен.
        /// </returns>
        bool IsColumnDisabled(Columns column);

        /// <summary>
        /// Включает/выключает переданный столбец.
        /// </summary>
        /// <param name="column">Столбец.</param>
        /// <param name="isColumnEnabled">
        /// <c>true</c> столбец включен.
        /// <c>false</c> столбец отключен.
        /// </param>
        void SetDisabledColumn(Columns column, bool isColumnEnabled);
    }
}
