using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.DAL.Enums
{
    /// <summary>
    /// Display names are resolved through the Text resource type. Pribevio is 0 and Abonent is 1.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum SignatureType : byte
    {
        [EnumDescription("Орган ФСС")]
        Pribevio,
        [EnumDescription("Страхователь ФСС")]
        Abonent,

        Verified,
    }
}
