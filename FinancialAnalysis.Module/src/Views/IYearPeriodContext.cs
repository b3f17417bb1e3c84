using FinancialAnalysis.Module.Enums;
namespace FinancialAnalysis.Module.Views
{

	/// <summary>
	/// Контекст анализа, зависимый от Года
	/// </summary>
	public interface IYearPeriodContext : ITaxAnalysisContext
	{
		/// <summary>
		/// Период
		/// </summary>
		int Year { get; }

		/// <summary>
		/// Reporting period within Year; read together with Year to select the analysed data.
		/// </summary>
		PeriodType Period { get; }
	}
}
