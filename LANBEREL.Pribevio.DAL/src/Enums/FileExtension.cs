/*
 * Ties file kinds to extension texts through EnumDescription.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.DAL.Enums
{
    /// <summary>
    /// default(FileExtension) is Bin (0), not Unknown (5).
    /// </summary>
    public enum FileExtension
    {
        [EnumDescription(".bin")]
        Bin,
        [EnumDescription(".msg")]
        Msg,
        [EnumDescription(".zip")]
        Zip,
        [EnumDescription(".ef4")]
        Ef4,
        [EnumDescription(".xml")]
        Xml,
        [EnumDescription("unknown")]
        Unknown,
        [EnumDescription(".p7m")]
        P7m,
        /// <summary>
        /// P7e is 8 and Htm is 7, so the values stay unique even though they are declared out of
        /// order.
        /// </summary>
        [EnumDescription(".p7e")]
        P7e = 8,
        [EnumDescription(".htm")]
        Htm = 7,
        [EnumDescription(".esl")]
        Esl = 9,
        [EnumDescription(".tar")]
        Tar = 10,

        [EnumDescription(".xls")]
        Xls,
        [EnumDescription(".xlsx")]
        Xlsx,

        /// <summary>
        /// These members carry no EnumDescription and continue after Xlsx (12), running from 13 to
        /// Zero at 20.
        /// </summary>
        DescriptionOpisAck,
        DescriptionOpisX,
        Electronic,
        Information,
        Packet,
        PacketList,
        RegistryInfo,
        Zero,
    }
}
