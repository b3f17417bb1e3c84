using System;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    ///     Сообщение о состоянии/статусе в контексте некоторой логики
    /// </summary>
    public interface IStatusMessage<out T>
    {
        /// <summary>
        ///     Статус
        /// </summary>
        T Status { get; }

        /// <summary>
        ///     Время получения
        /// </summary>
        DateTime ReceiveTime { get; }

        /// <summary>
        ///     Текстовое сообщение
        /// </summary>
        String Message { get; }
    }
}
