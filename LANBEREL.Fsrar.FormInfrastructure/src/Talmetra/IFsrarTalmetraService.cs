using LANBEREL.TalmetraCheck;

namespace LANBEREL.Fsrar.FormInfrastructure.Talmetra
{
    /// <summary>
    /// Сервис форматно-логического контроля документов ФСРАР
    /// </summary>
    public interface IFsrarTalmetraService : ITalmetraService
    {
    }
}
