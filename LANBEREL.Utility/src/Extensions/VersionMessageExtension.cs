using System;

namespace LANBEREL.Utility.Extensions
{
    public static class VersionMessageExtension
    {
        /// <summary>
        /// Сообщение о том, что для работы нужна версия программы не ниже указанной.
        /// </summary>
        public static string ToCriticalVersionMessage(this Version version)
        {
            return string.Format("Для корректной работы требуется версия программы не ниже {0}. Обновите программу.", version);
        }
    }
}
