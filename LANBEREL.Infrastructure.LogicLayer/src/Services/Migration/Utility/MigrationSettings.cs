namespace LANBEREL.Infrastructure.LogicLayer.Services.Migration.Utility {
	/// <summary>
	/// Настройки для миграции.
	/// </summary>
	public class MigrationSettings {
		/// <summary>
		/// Достаточно ли прав для переноса аннулированных соединен.
		/// </summary>
		public bool CanMigrateArchivedConnections{ get; set; }
		/// <summary>
		/// Проверяем достаточно ли прав для переноса документов.
		/// </summary>
		public bool CanMigrateDocuments{ get; set; }		
		/// <summary>
		///	Достаточно ли прав для переноса входящих документов.
		/// </summary>
		public bool CanMigrateZendatraDistributions{ get; set; }
	}
}
