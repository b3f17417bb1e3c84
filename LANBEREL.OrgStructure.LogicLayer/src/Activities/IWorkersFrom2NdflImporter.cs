/*
 * Declares a versioned importer that reads workers for one company from a stream, reports
 * progress, and passes each worker to the caller's save callback.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using System;
using System.IO;

namespace LANBEREL.OrgStructure.LogicLayer.Activities
{
   public interface IWorkersFrom2NdflImporter
   {
      void Import(IProgressReport progress, ICompany company, Stream fileStream, Action<IWorker> saveWorkerAction);
   }
}
