using System;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums
{
    /// <summary>
    /// Опции проверки пакета
    /// </summary>
    [Flags]
    public enum CheckerMode
    {
        /// <summary>
        /// Flags can be combined, so Test and RsvAdvSeparately may be set together.
        /// </summary>
        None = 0,
        /// <summary>
        /// Тестовое обращение
        /// </summary>
        Test = 1,
        
        /// <summary>
        /// Раздельная отправка резервного реестра и уведомления
        /// </summary>
        RsvAdvSeparately = 2
    }
}
