using System.IO;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    /// <summary>
    /// Определяет имя формы статистической отчетности по ее XML.
    /// </summary>
    public interface IFsgsFormDetectService
    {
        string GetFormName(Stream xml);
    }
}
