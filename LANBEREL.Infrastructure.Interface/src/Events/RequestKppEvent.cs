using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос КПП компании: обработчик заполняет Kpp аргумента во время публикации.
    /// </summary>
    public class RequestKppEvent : CompositePresentationEvent<RequestKppEventArg>
    {
    }
}
