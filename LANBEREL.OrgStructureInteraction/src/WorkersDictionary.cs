/*
 * Connects callers to the org-structure worker repository: it reads workers by company INN or by a
 * query, and it writes new or changed workers. Each public operation opens a unit-of-work scope
 * from _uowService. A full read runs the repository query, then, outside demo mode, fills missing
 * KladrCode values via the FIAS repository and saves every fetched worker back in a nested scope.
 * Only then does it convert the workers with _infoBuilder, using keys looked up in two XML
 * dictionaries. Writes go through FillWorkerInfo, which copies an IWorkerInfo onto an IWorker,
 * followed by Save and Commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LANBEREL.DictionaryRepository;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using IAddress = LANBEREL.OrgStructure.DAL.Entities.IAddress;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.OrgStructureInteraction.Builders;
using FiasProxy;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.OrgStructureInteraction
{
    /// <summary>
    /// Параметры поиска сотрудников
    /// </summary>
    public struct WorkersDictionaryQueryParam
    {
        /// <summary>
        /// Идентификаторы сотрудников
        /// </summary>
        public IList<string> WorkerIdentifiers { get; set; }

        /// <summary>
        /// СНИЛС
        /// </summary>
        public string Snils { get; set; }

        /// <summary>
        /// Фамилия
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        public string Patronymic { get; set; }

        /// <summary>
        /// ИНН компаний для выборки сотрудников.
        /// </summary>
        public IEnumerable<string> ForCompanyInns { get; set; }
    }

    /// <summary>
    /// Информация о сотрудниках
    /// </summary>
    public class WorkersDictionary : IWorkersDictionary
    {
        /// <summary>
        /// No field is reassigned after the constructor, although only two are marked readonly.
        /// </summary>
        private IOrgStructureDalFacade _dalFacade;
        private IOrgStructureUoWService _uowService;
        private IWorkerInfoBuilder _infoBuilder;
        private IEventAggregator _eventAggregator;
        private readonly ISerializableDictionaryService _dicService;
        /// <summary>
        /// Supplies the region, district, planning-structure, city, locality and street lists that
        /// FillKladrCode walks through to find a KladrCode.
        /// </summary>
        private IFiasRepository _repository;
        private IVariableResources _variableResource;
        private readonly IWorkerPartBuilder _workerPartBuilder;

        /// <summary>
        /// Stores each dependency as given, without null checks, so a missing dependency only fails
        /// when a method first uses it.
        /// </summary>
        public WorkersDictionary(IOrgStructureDalFacade dalFacade, IOrgStructureUoWService uowService, IWorkerInfoBuilder infoBuilder, IEventAggregator eventAggregator, 
            ISerializableDictionaryService dicService, IFiasRepository repository, IVariableResources varResource, IWorkerPartBuilder workerPartBuilder)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _infoBuilder = infoBuilder;
            _eventAggregator = eventAggregator;
            _dicService = dicService;
            _repository = repository;
            _variableResource = varResource;
            _workerPartBuilder = workerPartBuilder;
        }

        #region IWorkerDictionary Members

        /// <summary>
        /// Получить краткую информацию о сотрудниках компании.
        /// </summary>
        /// <param name="companyInn">ИНН компании сотрудников.</param>
        /// <returns>Краткая информация о сотрудниках компании.</returns>
        public IEnumerable<IShortWorkerInfo> GetWorkersShortInfo(string companyInn)
        {
            // Only null is rejected, with a plain Exception. An empty string passes and becomes a
            // one-item INN filter.
            if (companyInn == null)
            {
                throw new Exception("Не указан ИНН компании. Невозможно провести выборку сотрудников.");
            }
            // Wraps the single INN into a list because the repository filter ForCompanyInns takes
            // a collection.
            var listInn = new List<string> { companyInn };
            return GetWorkersForCompany(listInn);
        }

        /// <summary>
        /// Получить информацию о сотрудниках.
        /// </summary>
        /// <param name="queryParam">Параметры выборки сотрудников.</param>
        public IEnumerable<IWorkerInfo> GetWorkersInfo(WorkersDictionaryQueryParam queryParam)
        {
            // Copies the six filters one to one into the DAL query type, so a filter added to
            // WorkersDictionaryQueryParam must also be added here or it is silently dropped.
            var workerQueryParam = new WorkerQueryParam()
            {
                WorkerIdentifiers = queryParam.WorkerIdentifiers,
                Snils = queryParam.Snils,
                LastName = queryParam.LastName,
                FirstName = queryParam.FirstName,
                Patronymic = queryParam.Patronymic,
                ForCompanyInns = queryParam.ForCompanyInns
            };

            // Returns a fully built list. Because GetWorkers also updates addresses, this read can
            // save workers with changed KladrCode values.
            return GetWorkers(workerQueryParam);
        }

        /// <summary>
        /// Обновить объект сотрудника.
        /// </summary>
        /// <param name="workerInfo">Информация о сотруднике.</param>
        public void UpdateWorker(IWorkerInfo workerInfo)
        {
            // The lookup and the save run inside the same scope and are committed together at the
            // end.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                // Filters by the identifier text alone and takes the first worker returned.
                var worker = _dalFacade.Repositories.WorkerRepository.Query(new WorkerQueryParam
                {
                    WorkerIdentifiers = new List<string>{ workerInfo.Identifier.ToString() }
                }).FirstOrDefault();

                // FillWorkerInfo changes the given worker in place and returns that same instance.
                worker = FillWorkerInfo(worker, workerInfo);

                _dalFacade.Repositories.WorkerRepository.Save(worker);

                scope.Commit();
            }
        }

        /// <summary>
        /// Добавление нового сотрудника.
        /// </summary>
        /// <param name="workerInfo">Информация о сотруднике.</param>
        /// <param name="company">Компания в которую добавляется сотрудник.</param>
        public Guid AddNewWorker(IWorkerInfo workerInfo, ICompany company)
        {
            // The new worker is created and bound to the company before any scope is opened; only
            // the Save below runs inside a scope.
            var worker = _dalFacade.Repositories.WorkerRepository.CreateNew().ForCompany(company).Done();
            
            worker = FillWorkerInfo(worker, workerInfo);

            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                _dalFacade.Repositories.WorkerRepository.Save(worker);

                scope.Commit();
            }

            // Returns the Guid identifier of the worker that was just saved, read after the
            // commit.
            return worker.Identifier;
        }



        /// <summary>
        /// Overwrites the scalar fields unconditionally, so nulls in workerInfo clear the stored
        /// values. The identity document and the registration address are replaced by fresh
        /// entities only when their gate field is non-null; otherwise the worker's existing parts
        /// stay untouched.
        /// </summary>
        private IWorker FillWorkerInfo(IWorker worker, IWorkerInfo workerInfo)
        {
            // Общие данные
            worker.LastName = workerInfo.LastName;
            worker.FirstName = workerInfo.FirstName;
            worker.Patronymic = workerInfo.Patronymic;
            worker.INN = workerInfo.INN;
            worker.Status = workerInfo.Status;
            worker.Citizenship = workerInfo.Citizenship;
            // An 11-character SNILS is grouped as "XXX-XXX-XXX YY", e.g. 12345678901 becomes
            // 123-456-789 01. Any other length, or a null SNILS, is stored as given.
            worker.SNILS = workerInfo.SNILS?.Length == 11 ? Regex.Replace(workerInfo.SNILS, @"(\d{3})(\d{3})(\d{3})(\d{2})", "$1-$2-$3 $4") : workerInfo.SNILS;
            worker.Birthday = workerInfo.Birthday;
            worker.Gender = workerInfo.Gender;

            // ПД
            if (workerInfo.IdDoc_DocumentType != null)
            {
                // A new entity is built each time, so document fields not set below hold the
                // builder's defaults rather than the previous document's values.
                worker.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                worker.IdentityDocument.DocumentType = workerInfo.IdDoc_DocumentType;
                worker.IdentityDocument.SerialNumber = workerInfo.IdDoc_SerialNumber;
                worker.IdentityDocument.SeriesPart1 = workerInfo.IdDoc_SeriesPart1;
                worker.IdentityDocument.SeriesPart2 = workerInfo.IdDoc_SeriesPart2;
                worker.IdentityDocument.GivenOutDepartmentName = workerInfo.IdDoc_GivenOutDepartmentName;
                worker.IdentityDocument.ReceiptDate = workerInfo.IdDoc_ReceiptDate;
            }

            // Адрес регистрации
            if (workerInfo.RegAdr_Postcode != null)
            {
                worker.RegistrationAddress = _workerPartBuilder.GetAddressEntity(AddressType.RU);
                worker.RegistrationAddress.Country = workerInfo.RegAdr_Country;
                worker.RegistrationAddress.District = workerInfo.RegAdr_District;
                worker.RegistrationAddress.City = workerInfo.RegAdr_City;
                worker.RegistrationAddress.Apartment = workerInfo.RegAdr_Apartment;
                worker.RegistrationAddress.House = workerInfo.RegAdr_House;
                worker.RegistrationAddress.Housing = workerInfo.RegAdr_Housing;
                worker.RegistrationAddress.Postcode = workerInfo.RegAdr_Postcode;
                worker.RegistrationAddress.Region = workerInfo.RegAdr_Region;
                worker.RegistrationAddress.Street = workerInfo.RegAdr_Street;
                worker.RegistrationAddress.InhabitedLocality = workerInfo.RegAdr_InhabitedLocality;
            }

            return worker;
        }

        /// <summary>
        /// Queries the workers, refreshes their addresses, then converts each worker with the two
        /// dictionary keys it needs. All of this happens inside one scope; the list is built inside
        /// the scope and returned after the scope is disposed.
        /// </summary>
        private IList<IWorkerInfo> GetWorkers(WorkerQueryParam workerQuery)
        {
            IList<IWorkerInfo> list = new List<IWorkerInfo>();

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                // ToList materializes the result so the same list can first be saved by
                // UpdateAddressWorkers and then iterated for conversion.
                var workers = _dalFacade.Repositories.WorkerRepository.Query(workerQuery).ToList();
                // Обновление адресов сотрудников для заполнения кода КЛАДР
                    UpdateAddressWorkers(workers);

                // Both dictionaries are loaded once per call, before the loop, and then reused for
                // every worker.
                IXmlDictionary identyDocCode = _dicService.GetDictionaryByName("IdentyDocCode.xml");
                IXmlDictionary okcm = _dicService.GetDictionaryByName("OKCM.xml");

                var workerInfoList = new List<IWorkerInfo>();
                foreach (var worker in workers)
                {
                    // Matches the entry whose Label equals the worker's document type and takes
                    // its Key via With. When the worker has no identity document, the compared
                    // value is null.
                    string documentTypeCode = identyDocCode.EntriesCollection.FirstOrDefault(e => e.Label == worker.IdentityDocument?.DocumentType).With(c => c.Key);
                    // Looks up the citizenship label in the same way to get its key.
                    string citizenshipCode = okcm.EntriesCollection.FirstOrDefault(e => e.Label == worker?.Citizenship).With(c => c.Key);
                    workerInfoList.Add(_infoBuilder.BuildInfoFrom(worker, documentTypeCode, citizenshipCode));
                }
                list = workerInfoList;
            }

            return list;
        }

        /// <summary>
        /// Does nothing in demo mode. Otherwise it fills codes and saves each worker in its own
        /// nested scope, committing once after the last save.
        /// </summary>
        private void UpdateAddressWorkers(IList<IWorker> workers)
        {
            if(!_variableResource.IsDemoMode)
            {
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    foreach (var item in workers)
                    {
                        CheckAdress(item);
                        _dalFacade.Repositories.WorkerRepository.Save(item);
                    }
                    scope.Commit();
                }
            }         
        }

        #endregion

        /// <summary>
        /// Unlike GetWorkers, this path does no address update and no dictionary lookup; each
        /// worker becomes short info only.
        /// </summary>
        private IList<IShortWorkerInfo> GetWorkersForCompany(List<string> listInn)
        {
            IList<IShortWorkerInfo> list = new List<IShortWorkerInfo>();

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                var query = new WorkerQueryParam
                {
                    ForCompanyInns = listInn
                };

                var workers = _dalFacade.Repositories.WorkerRepository.Query(query).ToList();

                var workerShortInfoList = new List<IShortWorkerInfo>();
                foreach (var worker in workers)
                {
                    workerShortInfoList.Add(_infoBuilder.BuildShortInfoFrom(worker));
                }
                list = workerShortInfoList;
            }

            return list;
        }

        /// <summary>
        /// Works only when both addresses exist. The real address is filled first. If the
        /// registration address matches it on region, district, city and street, the registration
        /// address takes the real address's code instead of being looked up again, even when that
        /// code is null.
        /// </summary>
        private void CheckAdress(IWorker item)
        {
            if (item.RegistrationAddress != null && item.RealAddress != null)
            {
                FillKladrCode(item.RealAddress);

                if (!EqualsAddress(item.RegistrationAddress, item.RealAddress))
                {
                    FillKladrCode(item.RegistrationAddress);
                }
                else
                {
                    item.RegistrationAddress.KladrCode = item.RealAddress.KladrCode;
                }
            }
        }

        /// <summary>
        /// Runs only when KladrCode is empty and Country is exactly "Россия". It descends the
        /// hierarchy: region by code, then district, planning structure, city, locality and street,
        /// each searched within the previous match. A blank level is skipped and keeps the previous
        /// match. A name that is not found sets region to null, which stops the descent. For
        /// example, if the region and city are found but the street is not, KladrCode ends up null
        /// rather than the city's code.
        /// </summary>
        private void FillKladrCode(IAddress address)
        {
            if (address != null)
            {
                if (address.KladrCode.IsNullEmpty() && address.Country == "Россия")
                {
                    // The region is matched by RegionCode, not by name; every lower level is
                    // matched by Name.
                    var region = _repository.GetRegions().FirstOrDefault(r => address.Region == r.RegionCode);
                    if (!address.District.IsNullEmpty() && region != null)
                    {
                        region = _repository.GetDistricts(region.Identifier).FirstOrDefault(x => address.District == x.Name);
                    }
                    if (!address.PlanningStructure.IsNullEmpty() && region != null)
                    {
                        region = _repository.GetPlanningStructure(region.Identifier).FirstOrDefault(x => address.PlanningStructure == x.Name);
                    }
                    if (!address.City.IsNullEmpty() && region != null)
                    {
                        region = _repository.GetCities(region.Identifier).FirstOrDefault(x => address.City == x.Name);
                    }
                    if (!address.InhabitedLocality.IsNullEmpty() && region != null)
                    {
                        region = _repository.GetLocalities(region.Identifier).FirstOrDefault(x => address.InhabitedLocality == x.Name);
                    }
                    if (!address.Street.IsNullEmpty() && region != null)
                    {
                        region = _repository.GetStreets(region.Identifier).FirstOrDefault(x => address.Street == x.Name);
                    }
                    // Writes the deepest match's code, or null when any step failed or no region
                    // matched.
                    address.KladrCode = region?.KladrCode;
                }
            }
        }

        private bool EqualsAddress(IAddress registrationAddress, IAddress realAddress)
        {
            // Compares four fields with plain string equality. House, apartment, postcode,
            // locality and planning structure are ignored, so two addresses that differ only in
            // house number count as equal and share one code.
            return registrationAddress.Region == realAddress.Region && registrationAddress.District == realAddress.District && registrationAddress.City == realAddress.City && registrationAddress.Street == realAddress.Street;
        }

    }
}
