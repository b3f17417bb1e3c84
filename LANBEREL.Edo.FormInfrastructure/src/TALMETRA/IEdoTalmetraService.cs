using LANBEREL.TalmetraCheck;

namespace LANBEREL.Edo.FormInfrastructure.TALMETRA
{
    /// <summary>
    /// Cервис проверки ФЛК документов ЭОК.
    /// </summary>
    public interface IEdoTalmetraService : ITalmetraService
    {
    }
}
