/*
 * Gives JavaScript access to the FIAS address directory. Each lookup parses its identifier
 * argument as a Guid and asks the repository for the child address objects of that parent. It
 * projects them into info objects with string identifiers and a "Name TypeName" display name,
 * sorts them (regions are not sorted) and returns them as a JSON string. Regions are the
 * exception: they are fetched on a background task, and the result reaches the page only through
 * the JavaScript call passed to the callback supplied at construction.
 */
using FiasProxy;
using FiasProxy.Entities;
using LANBEREL.HtmlFormRenderingCore.JsProxy.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    /// <summary>
    /// Делегат для работы с адресным справочником.
    /// </summary>
    internal class AddressDictionaryJsProxy : IAddressDictionaryJsProxy
    {
        #region Data

        /// <summary>
        /// May be null. CanUseAddressDictionary reports exactly that, and the lookup methods call
        /// it without a check, so with a null repository they throw NullReferenceException.
        /// </summary>
        private readonly IFiasRepository _fiasRepository;

        /// <summary>
        /// Receives ready JavaScript source text. Only GetRegionsAsync uses it, from inside the
        /// task it starts, so it can run on a thread other than the caller's.
        /// </summary>
        private readonly Action<string> _executeJsCallback;

        #endregion

        #region Constructors

        public AddressDictionaryJsProxy(IFiasRepository fiasRepository, Action<string> executeJsCallback)
        {
            _fiasRepository = fiasRepository;
            _executeJsCallback = executeJsCallback;
        }

        #endregion

        #region IAddressDictionaryJsProxy Members

        /// <summary>
        /// Доступен ли адресный справочник.
        /// </summary>
        public bool CanUseAddressDictionary()
        {
            // Availability here means only that a repository was injected; it does not probe
            // whether the repository can answer.
            return _fiasRepository != null;
        }

        /// <summary>
        /// Получить регионы и, выполнить как аргументы JS-функцию, имя которой задано в параметре <param name="callBackFunc"></param>.
        /// </summary>
        /// <param name="callBackFunc">JS-функция, которую нужно выполнить в аргументах которой будет список регионов.</param>
        public void GetRegionsAsync(string callBackFunc)
        {
            // Returns as soon as the task is queued. The caller gets no handle on it, so if the
            // repository throws, the exception stays inside the task and the callback is never
            // invoked.
            Task.Factory.StartNew(() =>
                {
                    // Regions keep the repository's order. Display names join name and type with a
                    // space: Name "Tverskaya" and TypeName "obl" give "Tverskaya obl".
                    var regions = _fiasRepository.GetRegions().Select(r => new RegionInfo
                    {
                        RegionCode = r.RegionCode,
                        RegionName = GetAddressObjectFullName(r),
                        PostCode = r.PostalCode,
                        Identifier = r.Identifier.ToString()
                    }).ToList();

                    // Для того, чтобы не мешать в коде декоратора JS-вой и С#-кода приводим регионы к формату JSON (строка) и аргументом отправляем строку.
                    var jsonListOfRegions = GetJson(regions);

                    // Выполняем JS-функцию callBackFunc, в которою аргументом передаем JSON (строку).
                    string jsFunction = string.Format("{0}('{1}');", callBackFunc, jsonListOfRegions.Replace("\\", "\\\\").Replace("'", "\\'"));
                    // The escaping above puts the JSON inside a single-quoted JS string literal.
                    // Backslashes are doubled before quotes are escaped; in the reverse order the
                    // backslash added before a quote would be doubled too, and the quote would
                    // close the literal. A name O'Neil becomes O\'Neil.
                    _executeJsCallback(jsFunction);
                });
        }

        /// <summary>
        /// parentObjectIdentifier must be in Guid format: new Guid throws FormatException on bad
        /// text and ArgumentNullException on null. Sorting uses the combined "Name TypeName"
        /// string, so objects with the same name are ordered by their type name.
        /// </summary>
        public string GetDistricts(string parentObjectIdentifier)
        {
            var districtInfos = _fiasRepository.GetDistricts(new Guid(parentObjectIdentifier)).Select(d => new DistrictInfo
            {
                Identifier = d.Identifier.ToString(),
                Name = GetAddressObjectFullName(d),
                PostCode = d.PostalCode,
                TypeName = d.TypeName
            }).OrderBy(d => d.Name).ToList();
            return GetJson(districtInfos);
        }

        public string GetCities(string parentObjectIdentifier)
        {
            var cityInfos = _fiasRepository.GetCities(new Guid(parentObjectIdentifier)).Select(d => new CityInfo
            {
                Identifier = d.Identifier.ToString(),
                Name = GetAddressObjectFullName(d),
                PostCode = d.PostalCode,
                TypeName = d.TypeName
            }).OrderBy(d => d.Name).ToList();
            return GetJson(cityInfos);
        }

        public string GetLocalities(string parentObjectIdentifier)
        {
            var localityInfos = _fiasRepository.GetLocalities(new Guid(parentObjectIdentifier)).Select(d => new LocalityInfo
            {
                Identifier = d.Identifier.ToString(),
                Name = GetAddressObjectFullName(d),
                PostCode = d.PostalCode,
                TypeName = d.TypeName
            }).OrderBy(d => d.Name).ToList();
            return GetJson(localityInfos);
        }

        public string GetPlanningStructures(string parentObjectIdentifier)
        {
            var planningStructureInfos = _fiasRepository.GetPlanningStructure(new Guid(parentObjectIdentifier)).Select(d => new PlanningStructureInfo
            {
                Identifier = d.Identifier.ToString(),
                Name = GetAddressObjectFullName(d),
                PostCode = d.PostalCode,
                TypeName = d.TypeName
            }).OrderBy(d => d.Name).ToList();
            return GetJson(planningStructureInfos);
        }

        /// <summary>
        /// Steads carry a number instead of a name and type, so they are sorted by Number and have
        /// no TypeName.
        /// </summary>
        public string GetSteads(string parentObjectIdentifier)
        {
            var steadInfos = _fiasRepository.GetSteads(new Guid(parentObjectIdentifier)).Select(d => new SteadInfo
            {
                Identifier = d.Identifier.ToString(),
                Number = d.Number,
                PostCode = d.PostalCode
            }).OrderBy(d => d.Number).ToList();
            return GetJson(steadInfos);
        }

        public string GetStreets(string parentObjectIdentifier)
        {
            var streetInfos = _fiasRepository.GetStreets(new Guid(parentObjectIdentifier)).Select(d => new StreetInfo
            {
                Identifier = d.Identifier.ToString(),
                Name = GetAddressObjectFullName(d),
                PostCode = d.PostalCode,
                TypeName = d.TypeName
            }).OrderBy(d => d.Name).ToList();
            return GetJson(streetInfos);
        }
        
        /// <summary>
        /// Intracity areas are projected into StreetInfo but TypeName is not set, unlike
        /// GetStreets, so that field keeps its default in the JSON.
        /// </summary>
        public string GetIntracityArea(string parentObjectIdentifier)
        {
            var streetInfos = _fiasRepository.GetIntracityArea(new Guid(parentObjectIdentifier)).Select(d => new StreetInfo
            {
                Identifier = d.Identifier.ToString(),
                Name = GetAddressObjectFullName(d),
                PostCode = d.PostalCode
            }).OrderBy(d => d.Name).ToList();
            return GetJson(streetInfos);
        }

        /// <summary>
        /// Houses take their identifier from FiasIdentifier rather than Identifier, through
        /// GetHouseInfo.
        /// </summary>
        public string GetHouses(string streetIdentifier)
        {
            IList<HouseInfo> houseInfos = _fiasRepository.GetHouses(new Guid(streetIdentifier)).Select(GetHouseInfo).OrderBy(h => h.Number).ToList();
            return GetJson(houseInfos);
        }

        /// <summary>
        /// Runs the same repository query as GetHouses; only the parameter name differs, so a
        /// locality's Guid is passed to GetHouses as is.
        /// </summary>
        public string GetHousesForLocality(string localityIdentifier)
        {
            IList<HouseInfo> houseInfos = _fiasRepository.GetHouses(new Guid(localityIdentifier)).Select(GetHouseInfo).OrderBy(h => h.Number).ToList();
            return GetJson(houseInfos);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Uses Newtonsoft default settings, so property names keep their C# casing in the JSON.
        /// </summary>
        private string GetJson(object objectToSerialize)
        {
            return JsonConvert.SerializeObject(objectToSerialize);
        }

        private string GetAddressObjectFullName(AddressObject addressObject)
        {
            // string.Format renders null as empty, so a missing TypeName yields the name followed
            // by a trailing space.
            return string.Format("{0} {1}", addressObject.Name, addressObject.TypeName);
        }

        private HouseInfo GetHouseInfo(House house)
        {
            return new HouseInfo
            {
                Identifier = house.FiasIdentifier.ToString(),
                Number = house.Number,
                PostCode = house.PostalCode
            };
        }

        #endregion
    }
}
