using System.Xml.Linq;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
	/// <summary>
	/// Фабрика для создания объектов поиска регистрационного номера ПФР в документе
	/// </summary>
	public interface IRegNumberSearcherFactory
	{
		/// <summary>
		/// Picks a searcher by document type; the searcher works on the already loaded XML and the
		/// file name.
		/// </summary>
		IRegNumberSearcher GetSearcher(PFRDocumentType docType, XElement documentXml, string fileName);
	}
}
