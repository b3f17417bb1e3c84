/*
 * Implements ICodesCompany as a plain property bag: eight code strings and five registration
 * fields, each an auto-property that defaults to null and applies no checks or conversions on set.
 */
namespace LANBEREL.Infrastructure.DAL.Entities.Company
{
    public class CodesCompany : ICodesCompany
    {
        public string OKVED { get; set; }
        public string OKTMO { get; set; }
        public string OKATO { get; set; }
        public string OKOPF2 { get; set; }
        public string OKOPF5 { get; set; }
        public string OKFS { get; set; }
        public string OKOGU { get; set; }
        public string OKDP { get; set; }

        #region FFOM info

        public string SubordinationCode { get; set; }
        public string HeadOrgRegNumber { get; set; }
        public string PribevioRegionName { get; set; }
        public string PfrRegNumber { get; set; }
        public string MainKpp { get; set; }

        #endregion
    }
}
