/*
 * Maps region codes to region names from a dictionary named RegionFsgsCode.xml. The dictionary is
 * loaded through the dictionary service on the first lookup and reused for every later lookup.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.LogicLayer.Services;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public class FsgsCountryRegionsRepository : IFsgsCountryRegionsRepository
    {
        private readonly ISerializableDictionaryService _dictionaryService;
        /// <summary>
        /// Stays null until the first GetRegionName call fills it.
        /// </summary>
        private IDictionary<string, string> _regionsNamesDictionary;

        public FsgsCountryRegionsRepository(ISerializableDictionaryService dictionaryService)
        {
            _dictionaryService = dictionaryService;
        }

        public string GetRegionName(string regionCode)
        {
            if (_regionsNamesDictionary == null)
            {
                var dictionary = _dictionaryService.GetDictionaryByName("RegionFsgsCode.xml");
                // ToDictionary throws if the source has two entries with the same Key.
                _regionsNamesDictionary = dictionary.EntriesCollection.ToDictionary(i => i.Key, i => i.Label);
            }

            // An unknown code gives null rather than an exception.
            if (!_regionsNamesDictionary.ContainsKey(regionCode))
            {
                return null;
            }

            return _regionsNamesDictionary[regionCode];
        }
    }
}
