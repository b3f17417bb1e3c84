namespace LANBEREL.WpfFormEngine.ExecutionForms {
	/// <summary>
	/// В динамической таблице при отображении можем  добавить первую строку с default айтемом в zero режиме
	/// </summary>
	public enum DynamicGridInitMode{ 
		/// <summary>
		/// Добавить первую строку в 
		/// </summary>
		AddFirstRow,

		/// <summary>
		/// Игнорировать первую строку
		/// </summary>
		IgnorFirstRow,

		/// <summary>
		/// Оставить только для чтения
		/// </summary>
		ReadOnly
	}
}
