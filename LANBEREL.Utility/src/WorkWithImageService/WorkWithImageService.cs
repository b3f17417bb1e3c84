namespace LANBEREL.Utility.WorkWithImageService
{
    /// <summary>
    /// Сервис работы с изображениями (регистрируется в контейнере приложения и передаётся в сервисы вложений)
    /// </summary>
    public interface IWorkWithImageService
    {
    }

    /// <summary>
    /// Сервис работы с изображениями
    /// </summary>
    public class WorkWithImageService : IWorkWithImageService
    {
    }
}
