using LANBEREL.Utility.Prism;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// запрос основных модулей компаний открытых для работы
    /// </summary>
    public class RequestCompaniesModulesEvent : CompositeEventWithWaitSubscribers<RequestCompaniesModulesEventArg>
    {
    }
}
