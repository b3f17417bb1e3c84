/*
 * Outcome of a migration run, with settable success and warnings flags.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Services.Migration.Utility
{
	public interface IMigrationResult
	{
		bool IsSuccess { get; set; }
		bool HasWarnings { get; set; }
	}
}
