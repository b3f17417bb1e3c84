using LANBEREL.DictionaryRepository;
using LANBEREL.WpfFormEngine.Services;
using LANBEREL.WpfFormEngine.VOC.Repository;
using LANBEREL.WpfFormEngine.VOC.Templates;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.VOC
{
  public static class DictionaryHelper
  {
    /// <summary>
    ///  Признак элемента справочника
    /// </summary>
    public static readonly string DICTIONARY_ATTRIBUTE_KEY = "Key";

    /// <summary>
    /// NAME SPACE элемента справочника
    /// </summary>
    public static readonly XNamespace DICTIONARY_NAMESPACE = "http://www.quavomex.ru/Schema/dictionary";

    public static readonly string DICTIONARY_NAME_DICTIONARY = "Dictionary";
    public static readonly XName DICTIONARY = DICTIONARY_NAMESPACE + DICTIONARY_NAME_DICTIONARY;

    public static readonly string DICTIONARY_NAME_LABEL = "Label";
    public static readonly XName DICTIONARY_LABEL = DICTIONARY_NAMESPACE + DICTIONARY_NAME_LABEL;

    public static readonly string DICTIONARY_NAME_ENTRY = "Entry";
    public static readonly XName DICTIONARY_ENTRY = DICTIONARY_NAMESPACE + DICTIONARY_NAME_ENTRY;

    public static readonly string DICTIONARY_NAME_EXTERNALENTRY = "ExternalEntry";
    public static readonly XName DICTIONARY_EXTERNALENTRY = DICTIONARY_NAMESPACE + DICTIONARY_NAME_EXTERNALENTRY;
    public static readonly XName DICTIONARY_ATTRIBUTE_INNERENTRIESPATH = "InnerEntriesPath";

    /// элемент-комментарий
    public static readonly string DICTIONARY_NAME_NOTE = "Note";
    public static readonly XName DICTIONARY_NOTE = DICTIONARY_NAMESPACE + DICTIONARY_NAME_NOTE;

    public static readonly string DICTIONARY_NAME_GROUP = "Group";
    public static readonly XName DICTIONARY_GROUP = DICTIONARY_NAMESPACE + DICTIONARY_NAME_GROUP;

    public static readonly string DICTIONARY_DEFAULT_HEADER = "Справочник";

    #region fields

    //Фабрика создания справочников
    private static IDictionaryFabric fabric = new DicFabric();

    #endregion

    #region DictionaryHelper

    /// <summary>
    /// Создание справочника
    /// </summary>
    /// <param name="Tag"></param>
    /// <param name="xsdEqual"></param>
    /// <returns></returns>
    public static IDictionary GetDictionary(string Tag, string xsdEqual)
    {
      return fabric.GetDictionary(Tag, xsdEqual);
    }

    /// <summary>
    /// Создание справочника.
    /// </summary>
    /// <param name="dicItem"></param>
    /// <returns></returns>
    public static IDictionary GetDictionary(ItemDictionary dicItem)
    {
      return fabric.GetDictionary(dicItem);
    }

    /// <summary>
    /// Получение части справочника из файла.
    /// </summary>
    /// <param name="relatedPath"></param>
    /// <returns></returns>
    public static Stream GetDictionarySlice(string relatedPath)
    {
      return fabric.GetDictionarySlice(relatedPath);
    }


    #endregion

    #region Document helper

    /// <summary>
    /// Получение заголовка справочника
    /// </summary>
    /// <param name="dicRoot"></param>
    /// <returns></returns>
    public static string GetDefaultHeader(XElement dicRoot)
    {
      var roots = dicRoot.Elements(DICTIONARY_LABEL);
      if (roots.Count() != 1) return null;
      return roots.First().Value;
    }

    /// <summary>
    /// Получение ключей из тэга
    /// </summary>
    /// <param name="Tag"></param>
    /// <returns></returns>
    public static List<string> ParceTag(string Tag)
    {
      var keyArr = new List<string>();

      // "Name[01,05..07]" splits into "Name", "01,05..07" and "". With no brackets there is a
      // single part, so null is returned.
      var arrs = Tag.Split('[', ']');    //Разбиваем тэг по символам
      if (arrs.Count() == 1)   //Проверяем есть ли внутри скобок какие-то значения 
        return null;

      var keys = GetKeyNodes(arrs[1]);
      foreach (var key in keys)
      {
        if (key.Contains(".."))    //Проверяем значение ключа на наличие "спецсимвола" ..
        {
          var range = GetRange(key);
          keyArr.AddRange(range);
        }
        else keyArr.Add(key);
      }

      return keyArr;
    }

    /// <summary>
    /// Получение параметров справочника из тэга
    /// </summary>
    /// <param name="Tag"></param>
    /// <returns></returns>
    public static string[] GetTagParams(string Tag)
    {
      return Tag.Split('[', ']');
    }

    /// <summary>
    /// Получение ключей
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static string[] GetKeyNodes(string value)
    {
      return value.Split(',');
    }

    /// <summary>
    /// Получение ключей справочника из диапазона
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static List<string> GetRange(string value)
    {
      var keys = new List<string>();

      // "08..11" becomes the nodes "08" and "11". The format is as many zeros as the start text
      // has characters ("00" here). Numbers shorter than the format are formatted
      // with it; the others are written as they are.
      var nodes = GetKeyNodes(value.Replace("..", ","));

      var count = nodes[0].Length;
      var format = "";
      for (int i = 0; i < count; i++)
        format += "0";

      for (var i = Int32.Parse(nodes[0]); i <= Int32.Parse(nodes[1]); i++)
      {
        if (i.ToString().Length >= format.Length)
          keys.Add(i.ToString());
        else keys.Add(i.ToString(format));
      }

      return keys;
    }

    #endregion

    public static XDocument GetDictionaryParamsKey(IList<string> keys, XDocument dic)
    {
      // The document is filtered on a copy, so the source document, which may be cached, stays
      // unchanged.
      var document = new XDocument(dic);

      Filtration(document.Root, keys);

      // Filtration can remove the root itself when nothing matches. Null then means an empty
      // result.
      if (document.Root == null) return null;
      RebuildDic(document.Root);

      return document;
    }

    public static void RebuildDic(XElement elem)
    {
      var label = elem.Element(DICTIONARY_LABEL);
      var items = elem.Descendants()
        .Where(e => (e.Name == DICTIONARY_ENTRY || e.Name == DICTIONARY_GROUP))
        .ToList();

      elem.Elements().Remove();
      elem.Add(label);
      // Only the outermost entries and groups are kept after flattening, because nested ones come
      // along with their ancestors.
      items = items.Where(e => (items.Any(i => i.Descendants().Contains(e)) == false)).ToList();
      elem.Add(items);
    }


    private static void Filtration(XElement element, IList<string> keys)
    {
      // Labels and elements whose Key is in the list are kept whole, together with their subtree.
      if (element.Name == DICTIONARY_LABEL
          || (element.Attribute(DICTIONARY_ATTRIBUTE_KEY) != null)
          && keys.Contains(element.Attribute(DICTIONARY_ATTRIBUTE_KEY).Value))
        return;

      foreach (var child in element.Elements().ToArray())
        Filtration(child, keys);

      // An entry whose key is not selected is removed, but its surviving non-label children move
      // up in its place.
      if (element.Name == DICTIONARY_ENTRY)
      {
        //Добавляем в справочник внутренние подзаписи.
        foreach (var innerElement in element.Elements().Where(e => (e.Name != DICTIONARY_LABEL)).ToArray())
        {
          innerElement.Remove();
          element.AddBeforeSelf(innerElement);
        }
        element.Remove();
        return;
      }

      // A container left with no children, or with only its label, is removed.
      if ((element.Elements().Count() == 0)
          || (element.Elements().Count() == 1) && (element.Element(DICTIONARY_LABEL) != null))
        element.Remove();
    }

    /// <summary>
    /// Получение справочника на основе ключей
    /// </summary>
    /// <param name="filteredKeys"></param>
    /// <param name="dic"></param>
    /// <returns></returns>
    public static XDocument GetDictionaryFromKeys(IList<string> filteredKeys, XDocument dic)
    {
      var document = new XDocument(dic);
      XDocument doc = null;
      if (filteredKeys.Count > 0)
      {
        doc = GetDictionaryParamsKey(filteredKeys, document);
      }
      else doc = document;
      return doc;
    }

    /// <summary>
    /// Получение restrictions?
    /// </summary>
    /// <param name="xsdEqual"></param>
    /// <returns></returns>
    public static XElement GetRestriction(string xsdEqual)
    {
      return GetParams.GetRestriction(XElement.Parse(xsdEqual));
    }

    public static string FillValue(string value, int length)
    {
      if (value.Length >= length)
        return value;

      var newVal = value;

      // The value is padded with trailing zeros up to the length. A longer value is returned
      // unchanged.
      for (int i = value.Length + 1; i <= length; i++)
        newVal += "0";

      return newVal;
    }

    public static string ConvertToDicKey(string key, int length)
    {
      // Only a key of exactly the mask length is trimmed. For example, "12000" with length 5 gives
      // "12", and "00000" gives an empty string.
      if (key != null && key.Length == length)
        return key.TrimEnd('0');
      return key;
    }
  }
}
