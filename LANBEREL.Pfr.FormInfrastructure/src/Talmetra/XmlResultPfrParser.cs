/*
 * Reads a check protocol XML from a file or stream and sums named counter elements into error and
 * warning totals.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
	/// <summary>
	/// Анализатор протоколов сверки ПФР
	/// </summary>
	public class XmlResultPfrParser
	{
		public int Errors { get; private set; }

		public int Warnings { get; private set; }

		public XmlResultPfrParser(string path)
		{
			// FileShare.ReadWrite allows reading while another process still has the file open for
			// writing.
			using (var stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				Parse(stream);
			}
		}

		public XmlResultPfrParser(Stream docStream)
		{
			Parse(docStream);
		}

		private void Parse(Stream docStream)
		{
			var doc = XElement.Load(XmlReader.Create(docStream));
			// For example, Ошибок30=2 and Ошибок50=1 give Errors 3, and Предупреждений=1 with
			// Ошибок20=4 gives Warnings 5.
			Errors = GetIntValue(doc, "Ошибок30")
						+ GetIntValue(doc, "Ошибок50");
			Warnings = GetIntValue(doc, "Предупреждений") + GetIntValue(doc, "Ошибок20");
		}

		private int GetIntValue(XElement doc, string nodeName)
		{
			// A missing element counts as 0. A duplicate makes SingleOrDefault throw, and
			// non-numeric text makes Convert.ToInt32 throw.
			var node = doc.Descendants().SingleOrDefault(n => n.Name == nodeName);

			if (node == null)
			{
				return 0;
			}

			return System.Convert.ToInt32(node.Value);
		}
	}
}
