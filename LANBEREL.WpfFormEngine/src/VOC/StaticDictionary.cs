/*
 * WPF ItemsControl that serves as an IDictionary whose entries are IDictionaryValue objects placed
 * in Items, not an XML document. Keys are kept short and padded with trailing zeros to Info.Length
 * when read, and SetParams removes items whose padded key is not in an XSD enumeration. GetItems
 * moves the items out of Items into a private list on its first call, so SetParams only filters
 * when it runs before that call.
 */
using LANBEREL.DictionaryRepository;
using LANBEREL.WpfFormEngine.Services;
using LANBEREL.WpfFormEngine.VOC.Repository;
using LANBEREL.WpfFormEngine.VOC.Templates;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.VOC
{
  /// <summary>
  /// Статический справочник
  /// </summary>
  public class StaticDictionary : ItemsControl, IDictionary
  {
    #region fields

    private DicInfo _info;

    private IDictionaryGetValue _getValue;
    /// <summary>
    /// Holds the entries after GetItems has taken them out of Items.
    /// </summary>
    private List<IDictionaryValue> _contentItems;

    #endregion

    #region dependency property

    /// <summary>
    /// Заголовок
    /// </summary>
    public static readonly DependencyProperty HeaderProperty =
        DependencyProperty.Register("Header", typeof(String), typeof(StaticDictionary), new PropertyMetadata(null));

    public static readonly DependencyProperty IsMaskProperty =
        DependencyProperty.Register("IsMask", typeof(Boolean), typeof(StaticDictionary), new PropertyMetadata(false));

    #endregion

    static StaticDictionary()
    {
    }

    public StaticDictionary()
    {
      _getValue = new DictionaryGetValue();
    }

    public DicInfo Info
    {
      get
      {
        return _info;
      }
    }

    public String Header
    {
      get
      {
        return (String)GetValue(HeaderProperty);
      }
      set
      {
        SetValue(HeaderProperty,value);
      }
    }

    public Boolean IsMask
    {
      get
      {
        return (Boolean)GetValue(IsMaskProperty);
      }
      set
      {
        _info.SetMask(value);
        SetValue(IsMaskProperty, value);
      }
    }

    public XDocument Dictionary
    {
      get
      {
        // Always null. DictionaryFindItem then gets a null root, so ConteinsKey is true and the
        // lookup scans GetItems.
        return null;
      }
    }


    /// <summary>
    /// Получение списка элементов справочника
    /// </summary>
    /// <remarks>Костыль</remarks>
    /// <returns></returns>
    public IEnumerable<IDictionaryValue> GetItems()
    {
      if (_contentItems == null)
      {
        _contentItems = new List<IDictionaryValue>();
        // Copies to an array first so that removing items does not change the collection being
        // iterated. Afterwards Items is empty.
        var items = new IDictionaryValue[Items.Count];
        Items.CopyTo(items, 0);
        foreach (var item in items)
        {
          _contentItems.Add(item);
          Items.Remove(item);
        }
      }

      List<IDictionaryValue> list = new List<IDictionaryValue>();
      foreach (IDictionaryValue item in _contentItems)
      {
        list.Add(item);
      }
      // Each call returns a new list, so callers cannot change _contentItems.
      return list;        
    }

    public String GetHeader { get { return Header; } }

    public string GetValue(IDictionaryValue item)
    {
      // DictionaryGetValue returns null when the item throws while reading "Value".
      if (_getValue.GetValue(item, "Value") == null) return null;
      return _getValue.GetValue(item, "Value").ToString();
    }

    public string GetKey(IDictionaryValue item)
    {
      var key = item.KeyValue;
      // Pads with trailing zeros: key "12" with Length 4 becomes "1200".
      if (_info.Length != null)
      {
        key = DictionaryHelper.FillValue(key, (int)_info.Length);
      }
      return key;
    }


        /// <summary>
        /// Преобразование ключа во внутренний формат справочника
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string ConvertKeyToDicKey(string key)
        {
            if (Info.Length != null)
            {
                // Reverses the padding only for keys of exactly Length characters: "1200" becomes
                // "12", while "120" is returned as is.
                return DictionaryHelper.ConvertToDicKey(key, (int)Info.Length);
            }
            return key;
        }
    /// <summary>
    /// Фильтрация справочника
    /// </summary>
    public void SetParams(string xsdInfo)
    {
      var restriction = DictionaryHelper.GetRestriction(xsdInfo);
      var enumeration = GetParams.GetEnumeration(restriction);
      // The mask length must be set before filtering, because GetKey pads each key to compare it
      // with the enumeration.
      if (Info.IsMask)
      {
        var lenght = GetParams.GetLengthOrMinLength(restriction);
        Info.SetLength(lenght);
      }
      if (enumeration != null)
      {
                // Copies first because items are removed inside the loop. Only IDictionaryValue
                // entries are checked.
                var items = new object[Items.Count];
                Items.CopyTo(items,0);
                foreach (IDictionaryValue item in items.OfType<IDictionaryValue>())
        {
          var key = GetKey(item);
          if (!enumeration.Contains(key))
            Items.Remove(item);
        }
      }
    }
  }
}
