namespace LANBEREL.Edo.LogicLayer.Constants
{
	/// <summary>
	/// Параметры для отложенных действий приложения edoclient.exe
	/// </summary>
	public class EdoPendingActionParams
	{
		/// <summary>
		/// Группа параметров, переобработка неверных вложений
		/// </summary>
		public const string EdoReprocessErrorsWithWrongAttachementType = "EdoReprocessErrorsWithWrongAttachementType";
	}
}
