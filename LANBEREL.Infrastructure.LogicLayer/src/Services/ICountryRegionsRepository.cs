/*
 * Looks up the name of a region from its region code.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    public interface ICountryRegionsRepository
    {
        string GetRegionName(string regionCode);
    }
}
