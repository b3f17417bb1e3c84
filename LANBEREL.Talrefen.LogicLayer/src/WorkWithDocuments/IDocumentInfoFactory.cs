/*
 * Builds document info objects for a document, either with a default or a supplied open callback,
 * and produces an open action for reporting information.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Talrefen.DAL.Entities;
using System;

namespace LANBEREL.Talrefen.LogicLayer.WorkWithDocuments
{
	public interface IDocumentInfoFactory
	{
		IDocumentInfo GetInfoAbout(IDocument document);

		IDocumentInfo GetInfoAbout(IDocument document, OpenDocumentDelegate openDocumentAction);

		Action<Action<string>> GetOpenAction(IReportingInformation repInfo, bool isView = false);
	}
}
