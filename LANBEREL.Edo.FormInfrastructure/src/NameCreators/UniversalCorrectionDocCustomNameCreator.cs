namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
	/// <summary>
	/// Покупатель. Формат титула исправления универсального передаточного документа.
	/// </summary>
	public class UniversalCorrectionDocCustomNameCreator : BaseEDONameCreator
	{
		/// <summary>
		/// Префикс в имени файла.
		/// </summary>
		protected override string Prefix
		{
			// This is the buyer's title; the seller's title uses ON_KORSCHFDOPPR.
			get { return "ON_KORSCHFDOPPOK"; }
		}
	}
}
