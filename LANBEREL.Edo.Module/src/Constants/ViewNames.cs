/*
 * Gives each EDO module view a string name made of the LANBEREL.Edo.Module.Views namespace
 * followed by a class name, extending the shared CommonViewNames with this module's own views.
 */
using LANBEREL.Repository.Constants;

namespace LANBEREL.Edo.Module.Constants
{
	/// <summary>
	/// Because it inherits the common names, static members of both the shared and the EDO views
	/// can be reached through the ViewNames type.
	/// </summary>
	public class ViewNames : CommonViewNames
	{
		/// <summary>
		/// The public parameterless constructor lets the class be instantiated even though all of
		/// its names are static.
		/// </summary>
		public ViewNames()
		{ }
		/// <summary>
		/// Each value has the form of a full type name, but the class part of the string need not
		/// match the field name, so compare values rather than field names.
		/// </summary>
		public static readonly string EdoExchangesListView = "LANBEREL.Edo.Module.Views.EdoExchangesListView";
		public static readonly string EdoTreeView = "LANBEREL.Edo.Module.Views.EdoTreeView";
		public static readonly string MainContentView = "LANBEREL.Edo.Module.Views.MainContentView";
		public static readonly string EdoReportingManagementView = "LANBEREL.Edo.Module.Views.EdoReportingManagementView";
		public static readonly string SendMessageView = "LANBEREL.Edo.Module.Views.SendMessageView";
		public static readonly string AgentMainView = "LANBEREL.Edo.Module.Views.AgentMainView";
		public static readonly string ChooseAgentDialogView = "LANBEREL.Edo.Module.Views.ChooseAgentDialogView";
		
		public static readonly string DocumentsFilterView = "LANBEREL.Edo.Module.Views.DocumentsFilterView";
		public static readonly string MainMessageView = "LANBEREL.Edo.Module.Views.MainMessageView";
		public static readonly string MessageFilterView = "LANBEREL.Edo.Module.Views.MessageFilterView";
		public static readonly string AgentInviteDialogView = "LANBEREL.Edo.Module.Views.AgentInviteDialogView";
		public static readonly string EdoSettingsView = "LANBEREL.Edo.Module.Views.EdoSettingsView";
		public static readonly string EdoCompanyEditView = "LANBEREL.Edo.Module.Views.EdoCompanyEditView";
		//Представление Навигационного дерева
		public static readonly string EdoNavigationTreeView = "LANBEREL.Edo.Module.Views.NavigationTreeView";
		
		//Представление страницы соглашений
		public static readonly string EdoContractorRoutesView = "LANBEREL.Edo.Module.Views.EdoContractorRoutesView";
		//Представление страницы содержимого документа
		public static readonly string EdoDocumentView = "LANBEREL.Edo.Module.Views.EdoDocumentView";
		//Представление грязного документа
		public static readonly string EdoDirtyDocumentsView = "LANBEREL.Edo.Module.Views.EdoDirtyDocumentsView";
		// Представление для регламента
		public static readonly string EdoJoinReglamentView = "LANBEREL.Edo.Module.Views.ReglamentJoinView";
		// Представление для информации отправки\получения
		public static readonly string EdoExchangeDetailsView = "LANBEREL.Edo.Module.Views.EdoExchangeDetailsView";
		// Представление для информации связанного с обменом документа
		public static readonly string EdoExchangeDocumentView = "LANBEREL.Edo.Module.Views.EdoExchangeDocumentView";
	    /// <summary>
	    /// Above, EdoNavigationTreeView and EdoJoinReglamentView are the cases where the class part
	    /// of the string (NavigationTreeView, ReglamentJoinView) differs from the field name, while
	    /// these entries match their field names.
	    /// </summary>
	    public static readonly string MainEdoView = "LANBEREL.Edo.Module.Views.MainEdoView";
	    public static readonly string ReceivedMessageView = "LANBEREL.Edo.Module.Views.ReceivedMessageView";
		public static readonly string DirtyDocumentsListFilterView = "LANBEREL.Edo.Module.Views.DirtyDocumentsListFilterView";
		public static readonly string EdoCompanyMailSettingsView = "LANBEREL.Edo.Module.Views.EdoCompanyMailSettingsView";
		public static readonly string EdoSignInfoView = "LANBEREL.Edo.Module.Views.EdoSignInfoView";
		public static readonly string EdoXmlDocumentView = "LANBEREL.Edo.Module.Views.EdoXmlDocumentView";
		public static readonly string EdoDirtyDetailsView = "LANBEREL.Edo.Module.Views.EdoDirtyDetailsView";
		/// <summary>
		/// ContractorsListView and UpdChooseView are static but not readonly, so unlike the other
		/// names their values can be reassigned at run time.
		/// </summary>
		public static string ContractorsListView = "LANBEREL.Edo.Module.Views.ContractorsListView";
		public static string UpdChooseView = "LANBEREL.Edo.Module.Views.UpdChooseView";
		public static readonly string EdoNoteConfirmOfDocumentView = "LANBEREL.Edo.Module.Views.EdoNoteConfirmOfDocumentView";
		public static readonly string EdoCompanyFillParamsView = "LANBEREL.Edo.Module.Views.EdoCompanyFillParamsView";
		public static readonly string EdoCompanySelectImportView = "LANBEREL.Edo.Module.Views.EdoCompanySelectImportView";
	}
}
