namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
	/// <summary>
	/// Проверяющий объект
	/// </summary>
	public interface IPFRCheckable : System.IDisposable
	{
		/// <summary>
		/// Путь к файлу для проверки
		/// </summary>
		string FilePath { get; }
		/// <summary>
		/// Ошибки СПС
		/// </summary>
		long CheckErrorNumber { get; set; }
		/// <summary>
		/// Предупреждения СПС
		/// </summary>
		long CheckWarningNumber { get; set; }
		/// <summary>
		/// Текст предупреждений и ошибок СПС
		/// </summary>
		string CheckLogPath { get; set; }

		/// <summary>
		/// Ошибки ПФРФ
		/// </summary>
		long PFRErrorNumber { get; set; }
		/// <summary>
		/// Предупреждения ПФРФ
		/// </summary>
		long PFRWarningNumber { get; set; }
		/// <summary>
		/// Текст предупреждений и ошибок ПФРФ
		/// </summary>
		string PFRLogPath { get; set; }

		/// <summary>
		/// Результаты сверки по поручению Банка
		/// </summary>
		POPDTalmetraResult POPDResult { get; set; }
	}

	/// <summary>
	/// Implementations store results on the passed object rather than returning them.
	/// </summary>
	public interface IChecker
	{
		/// <summary>
		/// CheckXmlPfr fills PFRErrorNumber, PFRWarningNumber and PFRLogPath here and leaves the
		/// other properties of the document unchanged.
		/// </summary>
		void Check(IPFRCheckable document);
	}
}
