namespace LANBEREL.Fsgs.LogicLayer.Services
{
    /// <summary>
    /// Справочник регионов ФСГС: название региона по его коду.
    /// </summary>
    public interface IFsgsCountryRegionsRepository
    {
        string GetRegionName(string regionCode);
    }
}
