/*
 * Builds IDictionary objects from XML dictionary documents described in a catalog. The static
 * constructor loads the catalog embedded in the repository assembly, and each catalog element
 * gives a dictionary's Name, optional StoreType and IsMask. Both GetDictionary overloads find or
 * load a DicInfo (document, header, mask), keep it in a static cache, narrow the document by an
 * XSD restriction's enumeration or by an explicit key list, and wrap the result in a
 * DefaultDictionary. The repository, catalog and cache are static, so every instance shares them.
 */
using Microsoft.Practices.Unity;
using LANBEREL.DictionaryRepository;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.WpfFormEngine.Services;
using LANBEREL.WpfFormEngine.VOC.Repository;
using LANBEREL.WpfFormEngine.XAML;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.VOC
{
  /// <summary>
  /// Фабрика создания справочников
  /// </summary>
  public class DicFabric : IDictionaryFabric
  {
    #region fields static

    private static readonly string _configPath;
    private static IDRepository _DRep;
    /// <summary>
    /// Cache of loaded dictionaries. The Tag overload keys it by the tag text before '['. The
    /// ItemDictionary overload keys it by DictionaryName and finds hits by DicInfo.Name.
    /// </summary>
    private static Dictionary<string, DicInfo> _dics;
        private static XDocument _schema;
        /// <summary>
        /// File extension taken from the catalog root, appended to every dictionary name before it
        /// is loaded.
        /// </summary>
        private static string _ext;

    static DicFabric()
    {
      _configPath = "DictionariesCatalog.xml";
      _DRep = new DRepository(null, null, null);
      _dics = new Dictionary<string, DicInfo>();
      // Uses the first manifest resource whose name contains the catalog file name.
      _schema = LoadResourcesService.GetDocumentFromStream(GetConfigStream(_configPath));
      _ext = _schema.Root.Attribute("Expansion").Value; ;
    }
    #endregion

    #region .ctor

    [InjectionConstructor]
    public DicFabric()
    {
    }

    /// <summary>
    /// Overwrites the static repository and catalog for all instances. _ext keeps the value read
    /// from the embedded catalog.
    /// </summary>
    public DicFabric(IDRepository repository, Stream configStream)
    {
      _DRep = repository;
      _schema = LoadResourcesService.GetDocumentFromStream(configStream);
    }

    #endregion

    #region IDictionaryFabric

    /// <summary>
    /// Реализация интерфейса IDictionaryFabric. Создание справочника.
    /// </summary>
    /// <param name="Tag"></param>
    /// <param name="xsdEqual"></param>
    /// <returns></returns>
    public IDictionary GetDictionary(string Tag, string xsdEqual)
    {
      // For a tag such as "Regions[01..03,05]", splitting on the brackets gives "Regions" as the
      // dictionary name.
      var dicName = DictionaryHelper.GetTagParams(Tag)[0];
      DicInfo info;
      if (_dics.ContainsKey(dicName)) info = _dics[dicName];
      else
      {
        info = GetDicOptions(dicName);
        _dics[dicName] = info;
      }

      if (info.doc == null) return null;

      // xsdEqual is parsed as an XML element. If the restriction has an enumeration, that
      // enumeration replaces any keys listed in the tag.
      var restriction = DictionaryHelper.GetRestriction(xsdEqual);
      var enumeration = GetParams.GetEnumeration(restriction);
      info = FillMask(info, restriction);

      // Cached dictionaries are returned without key or enumeration filtering. A tag with no
      // brackets yields an empty key list, which leaves the document unfiltered.
      if (!info.IsCached)
      {
        var result = UpdateDocument(DictionaryHelper.ParceTag(Tag) ?? new List<string>(), enumeration, info.doc);
        if (result == null) return null;
        var dicInfo = info;
        dicInfo.doc = result;
        return new DefaultDictionary(dicInfo);
      }
      else return new DefaultDictionary(info);
    }

    /// <summary>
    /// Реализация интерфейса IDictionaryFabric. Получение части справочника из файла.
    /// </summary>
    /// <param name="relatedPath"></param>
    /// <returns></returns>
    public Stream GetDictionarySlice(string relatedPath)
    {
            // The first backslash-separated segment names the dictionary. "Regions\part1.xml"
            // resolves the catalog entry "Regions".
            var dictionaryName = relatedPath.Split('\\').First();
            var storeType = GetDictionaryStoreType(dictionaryName);
            return _DRep.GetDictionaryFromFile(relatedPath, storeType);
    }

        private DictionaryStoreType GetDictionaryStoreType(string dictionaryName)
        {
            // Matches by name with the extension stripped. Exactly one catalog element must match,
            // otherwise an exception is thrown.
            var elements = _schema.Root.Elements()
                .Where(e => e.Attribute("Name").Value == Path.GetFileNameWithoutExtension(dictionaryName));
            if (!elements.Any())
                throw new Exception(string.Format("Не найдена конфигурация справочника {0}", dictionaryName));
            if (elements.Count() > 1)
                throw new Exception(string.Format("Найдено несколько конфигураций справочника {0}", dictionaryName));
            var element = elements.First();
            return GetStoreTypeByElement(element);
        }

        private DictionaryStoreType GetStoreTypeByElement(XElement element)
        {
            var attribute = element.Attribute("StoreType");
            // A missing StoreType means the dictionary is an embedded resource. Otherwise the text
            // is mapped to the enum by description, ignoring case.
            if (attribute == null) return DictionaryStoreType.Resource;
            return attribute.Value.FromDescription<DictionaryStoreType>(StringComparison.CurrentCultureIgnoreCase);
        }

        #endregion

        #region Заполнение

        public IDictionary GetDictionary(ItemDictionary dicItem)
        {
            DicInfo info;
            if (_dics.Any(e => e.Value.Name == dicItem.DictionaryName))
            {
                info = _dics.Where(e => e.Value.Name == dicItem.DictionaryName).Select(a => a.Value).FirstOrDefault();
            }
            else
            {
                var store = GetDictionaryStoreType(dicItem.DictionaryName);
                info = GetDocInfoByDicName(dicItem.DictionaryName, store);
                // Mask length is set here only when IsMask is true and MaskLenght has a value. An
                // XsdInfo restriction below can set the length again.
                info.SetMask(dicItem.IsMask);
                if (dicItem.IsMask)
                {
                    if (dicItem.MaskLenght.HasValue)
                        info.SetLength(dicItem.MaskLenght);
                }
                _dics[dicItem.DictionaryName] = info;
            }
            DicInfo dicInfo = info;
            // KeyFilter is applied only together with XsdInfo. Without XsdInfo the loaded
            // dictionary is returned unfiltered.
            if (!string.IsNullOrEmpty(dicItem.XsdInfo))
            {
                var restriction = DictionaryHelper.GetRestriction(dicItem.XsdInfo);
                var enumeration = GetParams.GetEnumeration(restriction);
                dicInfo = FillMask(dicInfo, restriction);

                var filteredKeys = new List<string>();
                if (!dicItem.KeyFilter.IsNullEmptyOrWhiteSpace())
                {
                    // " 01, 02" becomes the keys "01" and "02".
                    filteredKeys = dicItem.KeyFilter.Split(',').ToList();
                    filteredKeys = filteredKeys.Select(e => e.Trim()).ToList();
                }

                var result = UpdateDocument(filteredKeys, enumeration, dicInfo.doc);
                if (result == null) return null;
                dicInfo.doc = result;
                return new DefaultDictionary(dicInfo);
            }
            else
                return new DefaultDictionary(info);


        }

        #endregion

        #region Работа с конфигом

        
        private DicInfo GetDicOptions(string tag)
        {
            // Drops any prefix up to the first colon, so "x:Regions" becomes "Regions". The last
            // name returned by ParseStringTag is used.
            if (tag.Contains(':')) tag = tag.Remove(0, tag.IndexOf(':') + 1);
            var names = XamlParsing.ParseStringTag(tag, true);
            tag = names.LastOrDefault();

            // Looks for catalog elements named Tag whose Value equals the tag, and treats each
            // one's parent as the dictionary's configuration.
            var elements = _schema.Root.DescendantsAndSelf()
                    .Where(e => e.Name.LocalName == "Tag" && e.Attribute("Value").Value == tag)
                    .Select(p => p.Parent);
            if (elements.Count() == 0)
                throw new Exception(string.Format("Для заданного тэга {0} не найдена конфигурация справочника", tag));
            if (elements.Count() > 1)
                throw new Exception(string.Format("Для заданного тэга {0} найдено несколько конфигураций справочника", tag));
            var element = elements.First();
            var dictionaryName = element.Attribute("Name").Value;

            var dicInfo = GetDocInfoByDicName(dictionaryName, GetStoreTypeByElement(element));
            var mask = element.Attribute("IsMask");
            // Convert.ToBoolean accepts only "true" or "false" in any case.
            if (mask != null && Convert.ToBoolean(mask.Value))
                dicInfo.SetMask(true);
            return dicInfo;
        }

        private XDocument UpdateDocument(IList<string> filteredKeys, List<string> enumeration, XDocument doc)
        {
            var result = doc;

            // The enumeration filter wins over the key list. With neither, the original document
            // is returned unchanged. A null result means filtering left no root.
            if (enumeration != null)
            {
                result = DictionaryHelper.GetDictionaryParamsKey(enumeration, doc);
            }
            else if (filteredKeys.Count > 0)
            {
                result = DictionaryHelper.GetDictionaryFromKeys(filteredKeys, doc);
            }

            return result;
        }

        private DicInfo FillMask(DicInfo dic, XElement restriction)
        {
            if (dic.IsMask)
            {
                // For masked dictionaries only, the key length comes from the restriction's length
                // or minLength.
                var lenght = GetParams.GetLengthOrMinLength(restriction);
                dic.SetLength(lenght);
            }

            return dic;
        }

        private DicInfo GetDocInfoByDicName(string dicName, DictionaryStoreType storeType)
        {
            DicInfo dicInfo = new DicInfo();
            dicInfo.Name = dicName;
            var realName = dicName + _ext;
            // Resource dictionaries are read with GetDictionary, and the other store types with
            // GetDictionaryFromFile. The stream is disposed once parsed. Header is the single
            // Label child, or null when there is not exactly one.
            using (var stream = storeType != DictionaryStoreType.Resource
                ? _DRep.GetDictionaryFromFile(realName, storeType)
                : _DRep.GetDictionary(realName))
            {
                var doc = LoadResourcesService.GetDocumentFromStream(stream);
                dicInfo.doc = doc;
                dicInfo.Header = DictionaryHelper.GetDefaultHeader(dicInfo.doc.Root);
            }
            return dicInfo;
        }
        
        private static Stream GetConfigStream(string path)
        {
            var assembly = typeof(IDictionaryRepository).Assembly;
            // First throws if no resource name contains the path.
            var resourceName = assembly.GetManifestResourceNames().Where(n => n.Contains(path)).First();
            var stream = assembly.GetManifestResourceStream(resourceName);

            return stream;
        }
        #endregion
    }
}
