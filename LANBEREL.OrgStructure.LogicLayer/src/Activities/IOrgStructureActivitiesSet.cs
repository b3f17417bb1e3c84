/*
 * Declares how callers obtain an activity that imports workers from a 2-NDFL stream and hands each
 * worker to a save callback.
 */
using LANBEREL.Infrastructure.Interface;
using LANBEREL.OrgStructure.DAL.Entities;
using System;
using System.IO;

namespace LANBEREL.OrgStructure.LogicLayer.Activities
{
   public interface IOrgStructureActivitiesSet
   {
      IForCompanyActivity GetImportWorkersFrom2NdflActivity(Stream ndfl2Content, Action<IWorker> saveWorkerAction);
   }
}
