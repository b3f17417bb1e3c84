using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.WpfFormEngine.VOC.Templates;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.VOC
{
  /// <summary>
  /// Класс поиска ключа в справочнике
  /// </summary>
  public class DictionaryFindItem:IDictionaryFindItem
  {
    #region fields

    /// <summary>
    /// Справочник
    /// </summary>
    private IDictionary _dic;
    /// <summary>
    /// Многоуровневый справочник
    /// </summary>
    private IMultiLevelWithContent<XElement> _mDic;
    /// <summary>
    /// пуэть к ключу
    /// </summary>
    private List<IMultiLevelDictionary> _path; 

    #endregion

    /// <summary>
    /// конструктор
    /// </summary>
    /// <param name="mDic"></param>
    public DictionaryFindItem(IMultiLevelWithContent<XElement> mDic)
    {
      _mDic = mDic;
    }

    /// <summary>
    /// конструктор
    /// </summary>
    /// <param name="dic"></param>
    public DictionaryFindItem(IDictionary dic)
    {
      _dic = dic;
    }

    
    public IDictionaryValue Find(string Key)
    {
      _path = new List<IMultiLevelDictionary>();
      // A flat dictionary converts the key to its internal form first. A multi-level one searches
      // with the key as given.
      if (_dic != null)
        return Find(_dic.ConvertKeyToDicKey(Key),
          _dic.Dictionary != null ? _dic.Dictionary.Root : null, _dic.GetItems());
      else return Find(Key, _mDic.GetContent(), _mDic.LoadedContent);
    }

    /// <summary>
    /// Ищем ключ
    /// </summary>
    /// <param name="Key"></param>
    /// <param name="doc"></param>
    /// <param name="collection"></param>
    /// <returns></returns>
    private IDictionaryValue Find(string Key, XElement doc, IEnumerable<IDictionaryValue> collection)
    {
      // A subtree that does not contain the key is skipped, which keeps the descent to a single
      // branch.
      if (!ConteinsKey(Key))
        return null;

      var multyCollection = collection.OfType<IMultiLevelWithContent<XElement>>();
      // Plain items are checked before nested dictionaries, so a direct match wins.
      var findItems = collection.Except(multyCollection.OfType<IDictionaryValue>());
      foreach (var item in findItems)
      {
        if (item.KeyValue == Key)
          return item;
      }

      foreach (var item in multyCollection)
      {
        if (item.ConteinsKey(Key))
        {
          if (item.KeyValue == Key)
            return item;
          // Each nested level that is entered is recorded in FindPath. The path is reset on every
          // public Find call.
          _path.Add(item);
          return Find(Key, item.GetContent(), item.LoadedContent);
        }
      }

      return null;
    }

    /// <summary>
    /// Содержит ключ?
    /// </summary>
    /// <param name="Key"></param>
    /// <returns></returns>
    public bool ConteinsKey(string Key)
    {
      if (_dic != null)
        return ConteinsKey(Key, _dic.Dictionary != null ? _dic.Dictionary.Root : null);
      else return ConteinsKey(Key, _mDic.GetContent());
    }

    /// <summary>
    /// Путь элементов, по которым добавлялся этот элемент
    /// </summary>
    public IEnumerable<IMultiLevelDictionary> FindPath { get { return _path; } }

    /// <summary>
    /// Содержит ключ?
    /// </summary>
    /// <param name="Key"></param>
    /// <param name="doc"></param>
    /// <returns></returns>
    private bool ConteinsKey(string Key, XElement doc)
    {
      // With no document there is nothing to check against, so the key is assumed to be present
      // and the item search decides.
      if (doc == null)
        return true;

      var items = doc.DescendantsAndSelf().Where(
        p => (p.Attribute(DictionaryHelper.DICTIONARY_ATTRIBUTE_KEY)) != null
          &&(p.Attribute(DictionaryHelper.DICTIONARY_ATTRIBUTE_KEY).Value == Key));
      // Duplicate keys in the document are an error rather than a miss.
      if (items.Count() > 1)
        throw new Exception("Найдено несколько записей с параметром ключа " + Key);
      if (items.Count() == 0)
        return false;
      return true;
    }
  }
}
