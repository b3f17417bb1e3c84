namespace LANBEREL.Pfr.LogicLayer
{
    /// <summary>
    /// Maps between PFR codes and regional codes or names, in both directions.
    /// </summary>
    public interface IPfrCodesRepository
    {
        /// <summary>
        /// Возвращает регеональый код по коду ПФР
        /// </summary>
        /// <param name="pfrCode"></param>
        /// <returns></returns>
        string GetRegionCode(string pfrCode);

        /// <summary>
        /// Возвращает региональное отделение ПФР по коду ПФР
        /// </summary>
        /// <param name="pfrCode"></param>
        /// <returns></returns>
        string GetRegionName(string pfrCode);

        /// <summary>
        /// Возвращает код ПФР по региональному коду
        /// </summary>
        /// <param name="regionCode"></param>
        /// <returns></returns>
        string GetPfrCode(string regionCode);           
    }
}
