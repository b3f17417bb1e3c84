using System;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запись ошибок в Эвент-Вьювер
    /// </summary>
    public class ApplicationErrorEvent : CompositePresentationEvent<Exception>
    {
    }
}
