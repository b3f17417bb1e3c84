namespace LANBEREL.Tax.DAL.Enums
{
	using System.ServiceModel;

	using LANBEREL.Utility.Reflection;
	using LANBEREL.Resources.Tax;

	/// <summary>
	/// IonOnline формат отчётов
	/// </summary>
	public enum IonOnlineReportFormat {
		
		/// <summary>
		/// Формат неопределён
		/// </summary>
		[StringValue("0")]
		Unknown = 0,

		/// <summary>
		/// Формат doc
		/// </summary>
		[StringValue("1")]
		Doc = 1,

		/// <summary>
		/// Формат rtf
		/// </summary>
		[StringValue("2")]
		Rtf = 2,

		/// <summary>
		/// Формат pdf
		/// </summary>
		[StringValue("3")]
		Pdf = 3,

		/// <summary>
		/// Формат html
		/// </summary>
		[StringValue("4")]
		Html = 4
	}
}
