using LANBEREL.WpfFormEngine.VOC.Templates;
using System;

namespace LANBEREL.WpfFormEngine.VOC
{
  /// <summary>
  /// Класс для получения параметра в справочнике (служит для реализации интерфейса ИDictionary)
  /// </summary>
  public class DictionaryGetValue:IDictionaryGetValue
  {

    /// <summary>
    /// Получить параметр по его имени (используется для реализации интерфейса IDictiononary)
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public object GetValue(IDictionaryValue item, string name)
    {
      // Any failure in looking up the value by name is reported as null, so callers cannot tell a
      // missing value from an error.
      try
      {
        return item.GetValueByName(name);
      }
      catch (Exception)
      {
        return null;
      }
    }
  }
}
