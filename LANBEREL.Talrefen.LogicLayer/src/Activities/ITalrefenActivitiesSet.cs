/*
 * Supplies runnable activities; its one member builds an activity that removes the given documents
 * of a company.
 */
namespace LANBEREL.Talrefen.LogicLayer.Activities
{
	using LANBEREL.Infrastructure.DAL.Entities;
	using LANBEREL.Talrefen.DAL.Entities;
	using LANBEREL.Repository.Activities;
	using System.Collections.Generic;

	public interface ITalrefenActivitiesSet
	{
		IActivity GetRemoveDocumentsActivity(IEnumerable<IDocument> documents, ICompany company);
	}
}
