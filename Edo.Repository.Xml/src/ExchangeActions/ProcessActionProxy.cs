using System.Xml.Serialization;

namespace Edo.Repository.Xml.ExchangeActions
{
	/// <summary>
	/// Класс для работы с конфигурационными файлами действий потоков
	/// </summary>
	[XmlRoot("Action", Namespace = "urn:flow")]
	public class ProcessActionProxy
	{
		/// <summary>
		/// Holds the type name that the logic proxy loads at run time.
		/// </summary>
		private string actionType;

		[XmlAttribute("type")]
		public string ActionType
		{
			get { return actionType; }
			set
			{
				if (actionType != value)
					actionType = value;
			}
		}
	}
}
