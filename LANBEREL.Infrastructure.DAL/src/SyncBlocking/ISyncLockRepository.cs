using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.SyncBlocking
{
    /// <summary>
    /// Репозиторий блокировок на запуск синхронизаций
    /// </summary>
    public interface ISyncLockRepository
    {
        /// <summary>
        /// Пытается захватить блокировку на синхронизацию
        /// Если блокировка принадлежит другой машине то блокировка захватится при условии, что уже истекло время ее действия
        /// </summary>
        /// <param name="module">Класс. модуля</param>
        /// <param name="syncAccountIdentifier">Уникальный идентификатора аккаунта</param>
        /// <param name="minutesToExpire">Через какое время (мин.) блокировка истекает, создается она с запасом , чтобы не захватили</param>
        /// <returns>SUCCESS - если удалось захватить блокировку</returns>
        bool GraspLock(ModuleType module, string syncAccountIdentifier, int minutesToExpire);

        /// <summary>
        /// Освобождает блокировку на этом компьютере
        /// Если блокировка принадлежит другому компьютеру - ничего не произойдет
        /// </summary>
        /// <param name="module">Класс. модуля</param>
        /// <param name="syncAccountIdentifier">Уникальный идентификатора аккаунта</param>
        void ReleaseLock(ModuleType module, string syncAccountIdentifier);
    }
}
