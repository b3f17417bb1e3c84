namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{	
	/// <summary>
	/// Эекземпляр, осуществляющий поиск регистрационного номера ПФР в документе
	/// </summary>
	public interface IRegNumberSearcher
	{
		/// <summary>
		/// Returns the registration number found in the document the searcher was created for.
		/// </summary>
		string Search();
	}
}
