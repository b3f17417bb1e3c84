using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer;

namespace LANBEREL.Pfr.Module
{
    /// <summary>
    /// Maps PFR region codes (the first part of a PFR department code, e.g. "087" of "087-001")
    /// to region codes. The project holds no table of these codes, so the map starts empty and
    /// unknown codes give null.
    /// </summary>
    public class PfrCodesRepository : IPfrCodesRepository
    {
        private readonly ICountryRegionsRepository _regionsRepository;
        private readonly Dictionary<string, string> _pfrToRegion = new Dictionary<string, string>();

        public PfrCodesRepository(ICountryRegionsRepository regionsRepository)
        {
            _regionsRepository = regionsRepository;
        }

        public string GetRegionCode(string pfrCode)
        {
            if (string.IsNullOrEmpty(pfrCode))
            {
                return null;
            }
            string regionCode;
            return _pfrToRegion.TryGetValue(pfrCode.Split('-')[0], out regionCode) ? regionCode : null;
        }

        public string GetRegionName(string pfrCode)
        {
            var regionCode = GetRegionCode(pfrCode);
            return regionCode == null ? null : _regionsRepository.GetRegionName(regionCode);
        }

        public string GetPfrCode(string regionCode)
        {
            return _pfrToRegion.Where(p => p.Value == regionCode).Select(p => p.Key).FirstOrDefault();
        }
    }
}
