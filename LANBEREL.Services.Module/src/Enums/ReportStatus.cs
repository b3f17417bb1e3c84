/*
 * Byte-backed report status; members carry EnumDescription text rather than StringValue.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Services.Module.Enums
{
    public enum ReportStatus : byte
    {        
        [EnumDescription("В процессе")]
        InProcess = 0x00,

        [EnumDescription("Получено")]
        Completed = 0x01,

        [EnumDescription("Ошибка")]
        Error = 0x02
    }
}
