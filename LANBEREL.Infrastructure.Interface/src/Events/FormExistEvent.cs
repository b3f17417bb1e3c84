using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Сообщение о необходимоси отображения формы
    /// </summary>
    public class FormExistEvent : CompositePresentationEvent<FormExistEventArg>
    {
    }
}
