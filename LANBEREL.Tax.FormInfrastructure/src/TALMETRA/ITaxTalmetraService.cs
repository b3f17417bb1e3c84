/*
 * Extends the general check service with a check for procuration documents that returns the same
 * kind of result as Check.
 */
using System.IO;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.Tax.FormInfrastructure.Talmetra
{
    public interface ITaxTalmetraService : ITalmetraService
    {
        ITalmetraResult CheckProcuration(Stream data);
    }
}
