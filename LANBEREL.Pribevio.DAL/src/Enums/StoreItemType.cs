/*
 * Byte-backed stored-item kinds numbered 0 to 5 in declaration order, so Document (0) is the
 * default.
 */
namespace LANBEREL.Pribevio.DAL.Enums
{
    public enum StoreItemType : byte
    {
        /// <summary>
        /// Models.Document
        /// </summary>
        Document,
        Mime,
        Packet,

        LinkedPackage,
        OutDirectory,
        PackagesDirectory,
    }
}
