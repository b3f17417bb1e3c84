/*
 * Holds the Prism region names used by the EDO module, along with module-wide constants: a
 * background work name, row heights for list views and the key of the connection settings update
 * work.
 */
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Edo.Module.Constants
{
	/// <summary>
	/// Adds the module's own regions to the shared RegionsNames, and each value carries the edo:
	/// prefix.
	/// </summary>
	internal class EdoRegionsNames : RegionsNames
	{
		public const string EDO_MANAGEMENT_REGION = "edo:ManagementRegion";
		public const string EDO_CONNECTIONS_NAVIGATION_REGION = "edo:ConnectionsNavigations";
		public const string EDO_CONTENT_PANEL_REGION = "edo:ContentPanelRegion";
		public const string EDO_ORDERED_DOCUMENTS_FILTER = "edo:OrderedDocumentsFilter";
		public const string EDO_ORDERED_MESSAGE_FILTER = "edo:OrderedMessageFilter";
		public const string EDO_ORDERED_MESSAGE_LIST = "edo:OrderedMessageList";
		public const string EDO_TREE_REGION = "edo:TreeRegion";
		public const string EDO_EXCHANGE_DETAILS_REGION = "edo:ExchangeDetailsRegion";
		public const string EDO_DIRTY_DOCUMENTS_FILTER_REGION = "edo:DirtyDocumentFilterRegion";
	    public const string ROUTES_PARAMETERS_REGION = "edo:RoutesParametersRegion";
        public const string ATTACH_DETAILS_REGION = "edo:AttachDetailsRegion";

	}

	public static class ModuleConstants
	{
		public const string EdoConnectionsSettingsUpdateWorkName = "edo:EdoConnectionsSettingsUpdateWorkName";

		public const double ExchangeInListHeight = 30.0; // высота обменов в списке документов.
		public const double DocumentInListHeight = 25.0; // высота документа в расширенном списке обменов.
		/// <summary>
		/// Row height for a dirty document entry in a list.
		/// </summary>
		public const double DirtyInListHeight = 70.0;
		public const double AttachmentInListHeight = 70.0; // высота вложения в расширенном списке обменов.
		/// <summary>
		/// Unlike the other members this one is static but not const. ShellLoadedEventHandler uses
		/// it as the name of the scheduled mail work.
		/// </summary>
		public static string MailBackgroundWorkName = "edo:MailBackgroundWorkName";
	}
}
