/*
 * Reads a registry XML document, given as a stream or an already loaded XDocument, and turns the
 * numeric value of its DOC_TYPE node into a FormType. Node lookup is left to the XmlParser base
 * class.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using LANBEREL.Repository;
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
	public class RegistryInfoXmlParser : XmlParser
	{
        readonly string DOC_TYPE = "DOC_TYPE";

		public RegistryInfoXmlParser(Stream docStream)
			: base(XElement.Load(XmlReader.Create(docStream)))
		{ }

		public RegistryInfoXmlParser(XDocument doc)
			: base(doc.Root)
		{ }

		public FormType? GetFormType()
		{
			var value = TryGetNodeValue(DOC_TYPE);
			// A missing or empty DOC_TYPE gives null rather than an exception.
			if (string.IsNullOrEmpty(value))
				return null;
			// Convert.ToInt32 throws FormatException on non-integer text such as "1a". Codes 1 to
			// 8 map below, and any other number, for example 9, throws NotImplementedException.
			int typeCode = Convert.ToInt32(value);
			switch (typeCode)
			{
				case 1: return FormType.PfrToPRIBEVIO;
				case 2: return FormType.PRIBEVIOToPfr;
				case 3: return FormType.PribevioToSzv;
				case 4: return FormType.ForIif;
				case 5: return FormType.FromIif;
				case 6: return FormType.SZVToPRIBEVIO;
				case 7: return FormType.SzvToPfr;
                case 8: return FormType.PribevioToEdv;

                default:
					throw new NotImplementedException(string.Format("Неизвестный тип реестра {0}", typeCode));
			}
		}
	}
}
