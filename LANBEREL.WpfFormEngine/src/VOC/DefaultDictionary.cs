using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Windows;
using LANBEREL.WpfFormEngine.VOC.Templates;

namespace LANBEREL.WpfFormEngine.VOC
{
	/// <summary>
	/// Реализация словаря как определения коллекции внутренних элементов xml файла
	/// </summary>
	public class DefaultDictionary: IDictionary
	{
        /// <summary>
        /// Info is a struct copied in at construction, so later SetMask or SetLength calls on the
        /// caller's copy do not affect this dictionary.
        /// </summary>
        private readonly DicInfo _info;
        private readonly IDictionaryGetValue _getValue;
        private readonly IDictionaryContentManager<XElement> _contentMng;
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="info"></param>
        public DefaultDictionary(DicInfo info)
        {
            _contentMng = new DictionaryContentManager();
            _info = info;
            _getValue = new DictionaryGetValue();
        }

        /// <summary>
        /// Возвращает XDocument, соответствующий данному словарю
        /// </summary>
        /// <returns></returns>
        public XDocument Dictionary 
        {
            get { return _info.doc;}
        }
        /// <summary>
        /// Возвращает элементы словаря
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IDictionaryValue> GetItems()
        {
            // Items are loaded lazily from the document root on first request and then reused.
            // This relies on the content manager leaving IncludedItems null until it has loaded.
            if(_contentMng.IncludedItems == null)
            {
                _contentMng.LoadItems(_info.doc.Root, 0);
            }
            return _contentMng.IncludedItems;
        }
        /// <summary>
        /// Возвращает значение заголовка
        /// </summary>
        public string GetHeader
        {
            get { return _info.Header;}
        }
        /// <summary>
        /// Преобразует элемент в значение
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public string GetValue(IDictionaryValue item)
        {
            // The value is looked up twice: once for the null check and once to convert it. A null
            // value gives null rather than an empty string.
            if (_getValue.GetValue(item, "Value") == null)
            {
                return null;
            }
            return _getValue.GetValue(item, "Value").ToString();
        }
        /// <summary>
        /// Возвращает ключ элемента
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public string GetKey(IDictionaryValue item)
        {
        	try
        	{
				// Any exception while reading or padding the key results in null, so callers must
				// handle a null key.
				string key = item.KeyValue;
                // Keys are padded only when the dictionary has a fixed length. Without one the raw
                // KeyValue is returned.
                if(_info.Length.HasValue)
                    key = DictionaryHelper.FillValue(key, _info.Length.Value);
				return key;
        	}
        	catch (Exception)
        	{
				return null;
        	}
        }
        /// <summary>
        /// Возвращает соответствующий элемент
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string ConvertKeyToDicKey(string key)
        {
            // Converts an outside key into the padded dictionary form so that it compares equal to
            // keys from GetKey. Without a length the key passes through unchanged.
            if (_info.Length.HasValue)
            {
                return DictionaryHelper.ConvertToDicKey(key, _info.Length.Value);
            }
            return key;
        }
    }
}
