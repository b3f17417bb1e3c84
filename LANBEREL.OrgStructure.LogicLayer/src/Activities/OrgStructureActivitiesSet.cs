/*
 * Builds org-structure activities from services supplied through the constructor. Only the 2-NDFL
 * worker import activity is produced here. It is assembled from the caller's stream and save
 * callback plus the search-parameter service and the importer factory. The activity is returned
 * unstarted, so nothing is read or saved until the caller runs it for a company.
 */
using LANBEREL.DictionaryRepository;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using System;
using System.IO;

namespace LANBEREL.OrgStructure.LogicLayer.Activities
{
   public class OrgStructureActivitiesSet : IOrgStructureActivitiesSet
   {
      private readonly IOrgStructureDalFacade _dalFacade;
      private readonly IWorkerPartBuilder _workerPartBuilder;
      private readonly ISerializableDictionaryService _dicService;
      private readonly ISearchParamEngineService _searchParamEngineService;
      private readonly IWorkersFrom2NdflImporterFactory _workersFrom2NdflImporterFactory;

      public OrgStructureActivitiesSet(
         IOrgStructureDalFacade dalFacade,
         IWorkerPartBuilder workerPartBuilder,
         ISerializableDictionaryService dicService,
         ISearchParamEngineService searchParamEngineService,
         IWorkersFrom2NdflImporterFactory workersFrom2NdflImporterFactory)
      {
         _dalFacade = dalFacade;
         _workerPartBuilder = workerPartBuilder;
         _dicService = dicService;
         _searchParamEngineService = searchParamEngineService;
         _workersFrom2NdflImporterFactory = workersFrom2NdflImporterFactory;
      }

      /// <summary>
      /// The stream and callback are handed on as is, so their lifetime and the saving policy stay
      /// with the caller.
      /// </summary>
      public IForCompanyActivity GetImportWorkersFrom2NdflActivity(Stream ndfl2Content, Action<IWorker> saveWorkerAction)
      {
         // A new activity instance is created on every call. Each one captures its own stream, so
         // activities never share input, while the injected services are shared by all of them.
         return new ImportWorkersFrom2NdflActivity(ndfl2Content, saveWorkerAction, _searchParamEngineService, _workersFrom2NdflImporterFactory);
      }
   }
}
