using System.Collections.Generic;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Представляет результат обращения к серверу
    /// </summary>
    public interface IGetUpdateRequestResult : IUpdateRequestSet
    {
        /// <summary>
        /// Зафиксировать результат операции
        /// </summary>
        IEnumerable<IUpdateActivity> Done();
    }
}
