using LANBEREL.Utility.Reflection;
using LANBEREL.Resources.Analysis;

namespace FinancialAnalysis.LogicLayer.Shared
{
    /// <summary>
    /// Метод ФС / ИБД
    /// Класс по финансовой стабильности
    /// </summary>
    [FriendlyNameAttribute(typeof(Text))] //перевод
    public enum КлассФС
    {
        /// <summary>
        /// StringValue supplies the display text for this member.
        /// </summary>
        [StringValue("I класс", 0)]
        I,

        /// <summary>
        /// The order of declaration fixes the numeric value, starting at 0 for I.
        /// </summary>
        [StringValue("II класс", 0)]
        II,

        [StringValue("III класс", 0)]
        III,

        [StringValue("IV класс", 0)]
        IV,

        [StringValue("V класс", 0)]
        V,

        [StringValue("VI класс", 0)]
        VI
    }

	/// <summary>
	/// Класс по СКС / Сбербанк
	/// </summary>
	[FriendlyNameAttribute(typeof(Text))] //перевод
	public enum КлассСКС
	{
		/// <summary>
		/// The credit-standing scale has only three classes, fewer than the six used for financial
		/// stability.
		/// </summary>
		[StringValue("I класс", 0)]
		I,

		[StringValue("II класс", 0)]
		II,

		[StringValue("III класс", 0)]
		III
	}
}
