/*
 * Holds the outcome of a migration: whether it succeeded and whether it raised warnings that can
 * be accepted. Both flags default to false.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Services.Migration.Utility {
	public class MigrationResult : IMigrationResult {

		#region .ctor
		public MigrationResult() {
		}
		#endregion

		#region IMigrationResult members

		/// <summary>
		/// Признак того что миграция завершилась успешно.
		/// </summary>
		public bool IsSuccess{ get; set; }

		/// <summary>
		/// Признак того что в процессе миграции были возникли предупреждения, с которыми всё равно можно согласиться.
		/// </summary>
		public bool HasWarnings{ get; set; }
	
		#endregion
	}
}
