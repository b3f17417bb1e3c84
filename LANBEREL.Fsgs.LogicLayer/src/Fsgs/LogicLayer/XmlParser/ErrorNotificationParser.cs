/*
 * Reads a notification XML from a stream and returns the text of its description node through the
 * base XmlParser lookup.
 */
namespace LANBEREL.Fsgs.LogicLayer.XmlParser
{
	using System.IO;
	using System.Xml;
	using System.Xml.Linq;
	using LANBEREL.Repository;

	public class ErrorNotificationParser : XmlParser
	{
		private static string ERROR_DESCRIPTION = "описание";

		public ErrorNotificationParser(Stream docStream)
			: base(XElement.Load(XmlReader.Create(docStream)))
		{
		}

		public string GetErrorDescription()
		{
			return GetNodeValue(ERROR_DESCRIPTION);
		}
	}
}
