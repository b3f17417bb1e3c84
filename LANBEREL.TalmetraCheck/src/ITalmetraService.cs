using System.IO;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.TalmetraCheck
{
    /// <summary>
    /// Сервис форматно-логического контроля документа.
    /// </summary>
    public interface ITalmetraService
    {
        ITalmetraResult Check(Stream data);
    }
}
