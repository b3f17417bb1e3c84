/*
 * Callback signature for opening a document of a connection in a given view mode; isView defaults
 * to false.
 */
namespace LANBEREL.Talrefen.LogicLayer.WorkWithDocuments
{
	using LANBEREL.Talrefen.DAL.Entities;
	using System;
	using ViewMode = LANBEREL.FormInfrastructure.ViewMode;

	public delegate void OpenDocumentDelegate(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openAction, bool isView = false);
}
