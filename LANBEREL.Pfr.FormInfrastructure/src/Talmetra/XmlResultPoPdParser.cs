/*
 * Counts result-code elements in a reconciliation protocol XML. Codes 30, 40 and 50 are counted as
 * errors, and codes 10 and 20 as warnings.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
	/// <summary>
	/// Анализатор протоколов по поручению Банка ПОПД
	/// </summary>
	public class XmlResultPoPdParser
	{
		public int Errors { get; private set; }

		public int Warnings { get; private set; }

		public XmlResultPoPdParser(string path)
		{
			using (var stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				Parse(stream);
			}
		}

		public XmlResultPoPdParser(Stream docStream)
		{
			Parse(docStream);
		}

		private void Parse(Stream docStream)
		{
			var doc = XElement.Load(XmlReader.Create(docStream));
			// For example, elements with the values 30, 40 and 10 give Errors 2 and Warnings 1.
			Errors = GetIntValue(doc, "КодРезультата", "30") + GetIntValue(doc, "КодРезультата", "40")
					 + GetIntValue(doc, "КодРезультата", "50");
			Warnings = GetIntValue(doc, "КодРезультата", "10") + GetIntValue(doc, "КодРезультата", "20");
		}

		private int GetIntValue(XElement doc, string nodeName, string nodeValue)
		{
			// The name test is a substring match on the full name, so prefixed or longer names
			// also match. The value must equal the code exactly, so text with surrounding
			// whitespace is not counted.
			return doc.Descendants()
				.Where(n => n.Name.ToString().Contains(nodeName) && n.Value == nodeValue)
				.Count();
		}
	}
}
