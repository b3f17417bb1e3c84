/*
 * Provides an IAllowExchange permission checker for a given region code.
 */
namespace LANBEREL.PFR.Repository
{
    public interface IForRegion
    {
        IAllowExchange ForRegion( string regionCode );
    }
}
