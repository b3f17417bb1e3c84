using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос на обновление списка действий\активностей
    /// </summary>
    public class UpdateActivityReqeustEvent : CompositePresentationEvent<UpdateActivityReqeustEventArgs>
    {
    }
}
