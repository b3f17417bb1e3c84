using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
	/// <summary>
	/// Разобранные данные документа ПФР
	/// </summary>
	public interface IPFRDocParsingData
	{
		/// <summary>
		/// Name of the parsed file.
		/// </summary>
		string FileName { get; }

		/// <summary>
		/// Document type detected while parsing.
		/// </summary>
		PFRDocumentType Type { get; }

		/// <summary>
		/// Null when the value is not determined for this document.
		/// </summary>
		bool? RsvZeroCalculated { get; }

		/// <summary>
		/// Год
		/// </summary>
		string Year { get; }

		/// <summary>
		/// Регистрационный номер
		/// </summary>
		string RegNumber { get; }

		/// <summary>
		/// Флаг корректировки
		/// </summary>
		bool Correction { get; }

		/// <summary>
		/// Номер корректировки
		/// </summary>
		string CorrectionNumber { get; }

		/// <summary>
		/// Версия формата
		/// </summary>
		decimal FormatVersion { get; }

		/// <summary>
		/// Kept as text, as read from the document; compare
		/// IReportingPeriodSet.GetPeriodFrom(string).
		/// </summary>
		string PeriodCode { get; }
	}
}
