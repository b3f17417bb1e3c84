namespace LANBEREL.Utility.Statistic
{
    /// <summary>
    /// Сервис статистики приложения, регистрируемый в контейнере оболочки.
    /// </summary>
    public interface IStatisticService
    {
    }

    public class StatisticService : IStatisticService
    {
    }
}
