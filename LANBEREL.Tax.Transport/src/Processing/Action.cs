namespace LANBEREL.Tax.Transport.Processing
{
	/// <summary>
	/// Действие как часть процесса обмена.
	/// </summary>
	internal abstract class Action
	{
		/// <summary>
		/// Выполняет действие.
		/// </summary>
		public abstract void Execute(ActionContext context);
	}
}
