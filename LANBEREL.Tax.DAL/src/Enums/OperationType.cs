namespace LANBEREL.Tax.DAL.Enums
{
	using System.ServiceModel;

	/// <summary>
	/// Типы операции сравнения
	/// </summary>
	public enum OperationType {

		/// <summary>
		/// Matches when the compared values are equal; value 1, so zero means no operation.
		/// </summary>
		Equal = 1,

		NotEqual = 2,
	}
}
