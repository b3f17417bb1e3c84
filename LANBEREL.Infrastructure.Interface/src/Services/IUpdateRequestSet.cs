using System;
using System.Collections.Generic;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Представляет перечень запросов
    /// </summary>
    public interface IUpdateRequestSet
    {
        /// <summary>
        /// Перечень запросов
        /// </summary>
        IEnumerable<IUpdateRequest> UpdateRequests { get; }

        /// <summary>
        /// Добавляет запрос
        /// </summary>
        /// <param name="requestName">Наименования запроса</param>
        /// <returns>Метод вернёт результат обновления, состоящий из перечня запросов</returns>
        IGetUpdateRequestResult Request(UpdateRequestNames requestName);

        /// <summary>
        /// Добавляет запрос
        /// </summary>
        /// <param name="requestName">Наименования запроса</param>
        /// <param name="mode">Режим обновления</param>
        /// <returns>Метод вернёт результат обновления, состоящий из перечня запросов</returns>
        IGetUpdateRequestResult Request(UpdateRequestNames requestName, UpdateMode mode);

        /// <summary>
        /// Добавляет запрос
        /// </summary>
        /// <param name="requestName">Наименования запроса</param>
        /// <param name="condition">Условие добавления запроса</param>
        /// <returns>Метод вернёт результат обновления, состоящий из перечня запросов</returns>
        IGetUpdateRequestResult Request(UpdateRequestNames requestName, Func<bool> condition);
    }
}
