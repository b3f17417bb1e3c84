/*
 * Counter kinds kept per connection or company, given fixed explicit values from 0 to 10 so that
 * reordering the members does not change their numbers.
 */
namespace LANBEREL.Fsgs.LogicLayer.Enums
{
    public enum CounterType
    {
        Accepted = 0,
        Rejected = 1,
        Processing = 2,
        OutInfoRequest = 3,
        Dirty = 4,
        Error = 5,
        NotProcessed = 6,
        ProcessingOutgoingLetters = 7,
        RejectedLetters = 8,
        InComingLetters = 9,
        InComingMalings = 10
    }
}
