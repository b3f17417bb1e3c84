/*
 * Cancellation states numbered 0 to 6; the last member has a Cyrillic identifier, and none carry
 * attributes.
 */
using LANBEREL.Resources.Edo;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.DAL.Enums
{
    /// <summary>
    /// Статусы аннулирования
    /// </summary>
    public enum CancellationState
    {
        None = 0,
        Waiting = 1,
        Accepted = 2,
        Rejected = 3,

        Cancelled = 4,

        NoticePlacedInPackage = 5,

        Получен = 6
    }
}
