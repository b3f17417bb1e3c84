namespace LANBEREL.Utility.Services
{
    /// <summary>
    /// Сервис веб-запросов (регистрируется в контейнере приложения)
    /// </summary>
    public interface IWebRequestService
    {
    }

    /// <summary>
    /// Сервис веб-запросов
    /// </summary>
    public class WebRequestService : IWebRequestService
    {
    }
}
