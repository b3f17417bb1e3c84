using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.ExecutionForms {
	/// <summary>
	/// Условие на добавление строки
	/// </summary>
	public enum AddRowRules {
		/// <summary>
		/// Реакция по умолчанию - добавить строку
		/// </summary>
		Standart,

		/// <summary>
		/// Правило для 6 раздела Рсв-1
		/// </summary>
		RSV1_SECTION6,
	}

	/// <summary>
	/// Интерфейс для правил добавления строк в таблицу
	/// </summary>
	public interface IAddRowRule {

		/// <summary>
		/// Определяет надо или не надо добавлять строку в таблицу
		/// </summary>
		/// <param name="xml">Xml со значениями</param>
		/// <param name="currentGroupPosition">Текущая позиция группы</param>
		/// <returns>True - надо, false - нет</returns>
		bool NeedAddRow(XElement xml, int currentGroupPosition);
	}

	/// <summary>
	/// Интерфейс фабрики правил добавления строк в таблицу
	/// </summary>
	public interface IAddRowRuleFactory {
		/// <summary>
		/// Chooses the add-row rule from the table's XAML definition.
		/// </summary>
		IAddRowRule GetRule(XElement xaml);
	}
}
