using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace LANBEREL.Tax.Transport.Processing
{
	/// <summary>
	/// Окружение, в котором работает действие из процесса обмена.
	/// Содержит информацию об установленных свойствах, параметрах сообщений(транзакций)...
	/// </summary>
	internal class FlowContext
	{
		private Dictionary<string, object> dataStore = new Dictionary<string, object>();

		/// <summary>
		/// Описание обмена.
		/// </summary>
		public Exchange Exchange { get; set; }

		/// <summary>
		/// Описание обрабатываемой транзакции.
		/// </summary>
		public TransactionRule TransactionRule { get; set; }

		/// <summary>
		/// Описание обрабатываемого пакета.
		/// </summary>
		public PackageRule PackageRule { get; set; }

		/// <summary>
		/// Метод используется для получения данных, сохранённых по определённому ключу.
		/// </summary>
		/// <typeparam name="T">Тип данных.</typeparam>
		/// <param name="key">Ключ данных.</param>
		/// <returns>
		/// Данные в случае наличия, инициализированные значения по умолчанию, если данные не были сохранены для данного ключа.
		/// </returns>
		public T GetData<T>(string key)
		{
			if (dataStore.ContainsKey(key))
			{
				// A stored value of another type makes the cast throw instead of returning the
				// default.
				return (T)dataStore[key];
			}

			// Missing keys return default(T), so a stored null or zero looks the same as an absent
			// key.
			return default(T);
		}

		/// <summary>
		/// Метод используется для сохранения данных под определённым ключом.
		/// </summary>
		/// <typeparam name="T">Тип данных.</typeparam>
		/// <param name="key">Ключ данных.</param>
		/// <param name="value">Значение.</param>
		public void PutData<T>(string key, T value)
		{
			dataStore[key] = value;
		}
	}
}
