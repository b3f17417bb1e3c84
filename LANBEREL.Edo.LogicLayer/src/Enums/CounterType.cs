/*
 * Defines twelve counters with fixed values 0 to 11. ParceNoteConfirmOfDocument increments Total
 * for a company when a viewed attachment loses its viewed flag.
 */
namespace LANBEREL.Edo.LogicLayer.Enums
{
    /// <summary>
    /// Counters read through GetCounterValue after Calculate.
    /// </summary>
    public enum CounterType
    {
        Processing = 0,
        ProcessingNotViewed = 1,
        Outgoing = 2,
        OutgoingNotViewed = 3,
        Incoming = 4,
        IncomingNotViewed = 5,
        Dirty = 6,
        Error = 7,
        NotProcessed = 8,
        Total = 9,
        AllDocumentsNotViewed = 10,
        EdoMarkedViewedAll = 11
    }
}
