using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.MailLock
{
    /// <summary>Интерфейс репозитория блокировок обменов почтового модуля</summary>
    public interface IMailExchangeLockRepository
    {
        /// <summary>Захватить блокировку</summary>
        /// <param name="moduleType">Класс модуля</param>
        /// <param name="lockKey">Ключ БЛОКИРОВКИ (НЕ ПАКЕТА)</param>
        /// <param name="secoundsToExpire">Секунд до истечения времени блокировки</param>
        /// <returns>SUCCESS - если удалось захватить блокировку</returns>
        bool GraspLock(ModuleType moduleType, IMailExchangeLockKey lockKey, int secoundsToExpire);

        /// <summary>Освободить блокировку<br/>Можно использовать напрямую, но не стоит - ждите когда механизм освободит ее</summary>
        /// <param name="moduleType">Класс модуля</param>
        /// <param name="lockKey">Ключ БЛОКИРОВКИ (НЕ ПАКЕТА)</param>
        void ReleaseLock(ModuleType moduleType, IMailExchangeLockKey lockKey);

        /// <summary>Продлить блокировку. Механизм сам вызывает</summary>
        /// <param name="moduleType">Класс модуля</param>
        /// <param name="lockKey">Ключ БЛОКИРОВКИ (НЕ ПАКЕТА)</param>
        /// <param name="secoundsToExpire"/>
        void ProlongLock(ModuleType moduleType, IMailExchangeLockKey lockKey, int secoundsToExpire);
    }
}
