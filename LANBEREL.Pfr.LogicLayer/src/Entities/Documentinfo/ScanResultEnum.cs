/*
 * Scan outcome for a document, from NonScanned to ErrorWhileScanning, with names taken from the
 * Pfr Text resources.
 */
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.LogicLayer.Entities.Documentinfo
{
    [FriendlyName(typeof(Text))]
    public enum ScanResultEnum
    {
        NonScanned,
        Clean,
        Infected,
        Suspicious,
        Failure,
        ErrorWhileScanning
    }
}
