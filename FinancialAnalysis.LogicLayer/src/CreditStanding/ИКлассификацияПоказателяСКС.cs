using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.CreditStanding
{
	/// <summary>
	/// Классификация показателя чтобы показать на какой класс по методике банка тянет выбранный показатель
	/// </summary>
	public interface ИКлассификацияПоказателяСКС
	{
		/// <summary>
		/// Показатель
		/// </summary>
		string Показатель { get; }

		/// <summary>
		/// Параметры класса СКС по навзанию критерия и его значению 
		/// </summary>
		IDictionary<КлассСКС, double> ПараметрыКлассаСКС { get; }
        /// <summary>
        /// Параметры класса СКС по навзанию критерия и его значению  ПАРАМЕТРЫ ДЛЯ ТОРГОВОЙ КОМПАНИИ
        /// </summary>
        IDictionary<КлассСКС, double> ПараметрыКлассаСКСТорговаяКомпания { get; }
	}
}
