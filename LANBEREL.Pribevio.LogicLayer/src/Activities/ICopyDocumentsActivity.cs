/*
 * Declares an activity contract whose run exposes the documents it produced through Result.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	public interface ICopyDocumentsActivity : IActivity
	{
		IEnumerable<IDocument> Result { get; }
	}
}
