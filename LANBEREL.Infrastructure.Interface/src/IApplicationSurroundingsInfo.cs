namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Информация об окружении приложения. При использовании данного объекта, следует
    /// учитывать, что он может быть переписан и данные в нем после переписывания могут
    /// оказаться неактуальны. Реализация объекта в процессе доработок может быть изменена
    /// </summary>
    public interface IApplicationSurroundingsInfo
    {
        /// <summary>
        /// Признак полного старта программы
        /// </summary>
        bool IsStartedFullApplication { get; }
    }
}
