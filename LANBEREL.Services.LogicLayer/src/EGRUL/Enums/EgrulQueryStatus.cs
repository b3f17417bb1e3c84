/*
 * Query states with explicit values 0 to 3, keeping integer conversions stable if members move.
 */
namespace LANBEREL.Services.LogicLayer.EGRUL.Enums
{
    public enum EgrulQueryStatus
    {
        InProcess = 0,
        
        Success = 1,

        Error = 2,

        Deleted = 3
    }
}
