using System;
using System.Collections.Generic;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Запрос обновлений (может быть добавлен пользователем програмно, для произвольного короткого запроса, чтобы  не дожидаться обновления или получить обновленный результат).
    /// </summary>
    public interface IUpdateRequest
    {
        /// <summary>
        /// Имя запроса
        /// </summary>
        UpdateRequestNames Name { get; }

        /// <summary>
        /// Выполнить данный запрос
        /// </summary>
        /// <param name="UpdateActivityReqeust">Обработчик события запуска нового процесса обновления</param>
        /// <returns></returns>
        IEnumerable<IUpdateActivity> Execute(Action<UpdateActivityReqeustEventArgs> UpdateActivityReqeust);
    }
}
