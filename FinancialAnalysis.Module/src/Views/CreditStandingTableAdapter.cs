/*
 * Holds a ИТаблицаПоказателейСКС table and a class description, both set once in the constructor,
 * and exposes them through ICreditStandingTableAdapter.
 */
using FinancialAnalysis.LogicLayer.CreditStanding;

namespace FinancialAnalysis.Module.Views
{
	/// <summary>
	/// Адаптер для таблиц по скорингу
	/// </summary>
	internal class CreditStandingTableAdapter : ICreditStandingTableAdapter
	{
		#region Конструктор

		public CreditStandingTableAdapter(ИТаблицаПоказателейСКС table, string description)
		{
			Table = table;
			ClassDescription = description;
		}

		#endregion 

		#region ICreditStandingTableAdapter

		public ИТаблицаПоказателейСКС Table { get; private set; }

		public string ClassDescription { get; private set; }

		#endregion
	}
}
