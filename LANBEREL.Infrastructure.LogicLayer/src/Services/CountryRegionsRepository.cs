using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.DictionaryRepository;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    /// <summary>
    /// Names of the subjects of the federation by their codes, from the RegionCode dictionary.
    /// The dictionary is read once, on the first request.
    /// </summary>
    public class CountryRegionsRepository : ICountryRegionsRepository
    {
        private readonly IDictionaryRepository _dictionaryRepository;
        private readonly Lazy<Dictionary<string, string>> _regions;

        public CountryRegionsRepository(IDictionaryRepository dictionaryRepository)
        {
            _dictionaryRepository = dictionaryRepository;
            _regions = new Lazy<Dictionary<string, string>>(LoadRegions);
        }

        /// <summary>
        /// The region name, or null for a code the dictionary does not hold.
        /// </summary>
        public string GetRegionName(string regionCode)
        {
            string name;
            return regionCode != null && _regions.Value.TryGetValue(regionCode, out name) ? name : null;
        }

        private Dictionary<string, string> LoadRegions()
        {
            using (var stream = _dictionaryRepository.GetDictionary(DictionariesNames.RegionCode))
            {
                var document = XDocument.Load(stream);
                var ns = document.Root.Name.Namespace;
                return document.Root.Elements(ns + "Entry")
                    .GroupBy(e => (string)e.Attribute("Key"))
                    .ToDictionary(g => g.Key, g => (string)g.First().Element(ns + "Label"));
            }
        }
    }
}
