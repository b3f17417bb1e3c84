using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Заполнение информации о подключениях (ПФР, ФСС, ФСГС)
    /// </summary>
    public class FillEgrulConnectionsDataEvent : CompositePresentationEvent<CompanyData>
    {
    }
}
