namespace LANBEREL.Edo.LogicLayer.ConnectionImport
{
	using Infrastructure.Interface;

	/// <summary>
	/// Импортёр файла приглашения ЭДО
	/// </summary>
	public interface IEdoConnectionImporter : IConnectionImporter<IConnectionImportActivity>
	{
	}
}
