/*
 * Check strategy choices; their numeric values follow declaration order, starting at zero.
 */
namespace LANBEREL.Edo.FormInfrastructure.Enums
{
    public enum CheckStrategyType
    {
        CombinedCheckStrategy,
        ByShemaCheckStrategy,
        GNIVCCheckStrategy,

    }
}
