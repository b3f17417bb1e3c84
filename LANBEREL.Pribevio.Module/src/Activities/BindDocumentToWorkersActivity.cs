/*
 * Binds stored documents to the workers of one company and keeps that company's worker dictionary
 * in step with the people named in them. InnerRun loads the company's short worker list once into
 * a shared cache, then sends each document to a handler chosen by the document's type or registry
 * version. Each handler reloads its document in a new unit-of-work scope and deserializes the
 * content. It then matches every person against the cache by SNILS and INN, links matched or newly
 * created workers to the document, updates partly matched workers, saves the document and commits.
 * The Fill methods copy person fields from the parsed file onto a worker record, both for creation
 * and for update. A failure in one document is reported, that document's cache additions are
 * undone, and the loop goes on to the next document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TORDALOR.Utility.Helpers;
using LANBEREL.DictionaryRepository;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6;
using LANBEREL.Pribevio.DocumentObjectModel.Sedo;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pribevio.Module.Activities
{
    /// <summary>
    /// Runs through InnerRun. The cache in _workersInCompany lives for one run and is shared by all
    /// document handlers, so a worker created for one document is found by later documents without
    /// another dictionary query.
    /// </summary>
    public sealed class BindDocumentToWorkersActivity : Activity
    {
        /// <summary>
        /// Supplies the INN string used to load the cache and is passed to AddNewWorker for every
        /// worker created here.
        /// </summary>
        private readonly ICompany _company;

        /// <summary>
        /// Enumerated twice in InnerRun, once by Count and once by the loop, so a lazy sequence is
        /// evaluated twice.
        /// </summary>
        private IEnumerable<IDocument> _documents;

        private readonly IWorkersDictionary _workersDictionary;

        private readonly IPribevioUoWService _uowService;

        private readonly IPribevioDalFacade _dalFacade;

        private readonly ISerializableDictionaryService _dicService;

        /// <summary>
        /// Receives the workers that matched a registry row by only one of SNILS or INN and returns
        /// those whose dictionary record should be overwritten. Only the two registry handlers call
        /// it; the insured-person handler updates without asking.
        /// </summary>
        private readonly Func<IEnumerable<IShortWorkerInfo>, IEnumerable<IShortWorkerInfo>> _chooseWorkerFunc;

        /// <summary>
        /// Filled at the start of InnerRun and appended to as workers are created. Every handler
        /// reads it, so it must be loaded before any handler runs.
        /// </summary>
        private IList<IShortWorkerInfo> _workersInCompany;

        /// <summary>
        /// Only stores the dependencies; no lookups happen until InnerRun.
        /// </summary>
        public BindDocumentToWorkersActivity(
                ICompany company,
                IEnumerable<IDocument> documents,
                IWorkersDictionary workersDictionary,
                IPribevioUoWService uowService,
                IPribevioDalFacade dalFacade,
                ISerializableDictionaryService dicService,
                Func<IEnumerable<IShortWorkerInfo>, IEnumerable<IShortWorkerInfo>> chooseWorkerFunc)
        {
            this._company = company;
            this._documents = documents;
            this._workersDictionary = workersDictionary;
            this._uowService = uowService;
            this._dalFacade = dalFacade;
            this._dicService = dicService;
            _chooseWorkerFunc = chooseWorkerFunc;
        }


        /// <summary>
        /// Processes the documents in the order given and passes each handler its 1-based position
        /// j and the total count for progress text; with three documents the handlers see 1, 2 and
        /// 3 of 3.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            var count = this._documents.Count();
            progress.ReportProgress(string.Format("Документов для обработки {0}", count));
            var j = 1;
            // Loaded once per run, before the loop, keyed by the company's INN string, because
            // every handler searches this list.
            _workersInCompany = _workersDictionary.GetWorkersShortInfo(_company.InnString).ToList();

            foreach (var doc in _documents)
            {

                // Insured-person files are routed by type before the version is looked at, so
                // their version string does not matter.
                if (doc.Type == DocumentType.OutsouceEmploeeCsvFile)
                {
                    ProcessingInsuredPerson(progress, j, count, doc);
                }
                else
                {
                    // Registry versions are matched as exact strings. Any other value lands in
                    // default, and that document is skipped with an error without a scope being
                    // opened.
                    switch (doc.Version)
                    {
                        case "1.7.6":
                        {
                            Processing1_7_6Registers(progress, j, count, doc);
                            break;
                        }
                        case "1.7.7":
                        {
                            Processing1_7_7Registers(progress, j, count, doc);
                            break;
                        }
                        default: 
                            progress.ReportError(string.Format("обработка реестра с версией {0} не поддерживается", doc.Version));
                            break;

                    }


                }
                // Incremented for every document, including skipped ones, so the numbering follows
                // the position in the input.
                j++;
            }
        }

        /// <summary>
        /// Handles one insured-person file, which names a single person. The person is linked to
        /// the document if found in the cache, created in the dictionary if not found, and also
        /// updated if found by only one of SNILS and INN. All work runs in a new scope that is
        /// committed only if no exception is thrown.
        /// </summary>
        private void ProcessingInsuredPerson(IProgressReport progress, int j, int count, IDocument doc)
        {
            // Workers created for this document, kept so the catch block can take them back out of
            // the shared cache.
            var addedWorkers = new List<IShortWorkerInfo>();
            try
            {  
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
                {
                    // Reloads the document inside the new scope, so the links added below and the
                    // final Save belong to this scope.
                    doc = _dalFacade.Repositories.DocumentRepository.Reload(doc);

                    // Stays null unless the person was found by only one of the two keys; it is
                    // checked after the matching to decide whether to update.
                    IShortWorkerInfo workerToUpdate = null;

                    progress.ReportProgress(string.Format("Обработка сведения о застрахованном лице {0} из {1}", j, count));

                    // Rewinds the content stream, which may have been read before, so
                    // deserialization starts from the beginning.
                    doc.Content.Position = 0;

                    // Deserializes the content as an insured-person object; the registry handlers
                    // load ROWSET types instead.
                    var fileObj = SerializationHelper.Load<InsuredPersonType>(doc.Content);

                    // When Load gives null, nothing is linked or saved, but the scope is still
                    // committed.
                    if (fileObj.IsNotNull())
                    {
                        // The INN is the first element of Items that is a string. If no element is
                        // a string, inn is null and the error branch below is taken.
                        var innNode = fileObj.Items.FirstOrDefault(e => e is string);

                        var inn = innNode as string;

                        if (inn.IsNotNull() && fileObj.snils.IsNotNull())
                        {
                            // An exact match needs both keys. The cached SNILS, with dashes and
                            // spaces removed, must equal the file's SNILS, and the INN must also
                            // be equal. For example, a cached "123-456-789 01" becomes
                            // "12345678901" and matches a file value of "12345678901" but not
                            // "123-456-789 01", because only the cached side is normalized.
                            var searchWorker =
                            _workersInCompany.FirstOrDefault(x => x.Snils != null
                                                                  && x.Snils.Replace("-", "").Replace(" ", "") == fileObj.snils
                                                                  && x.Inn != null
                                                                  && x.Inn == inn);
                            // With no exact match, the first worker matching on either key is
                            // taken. && binds tighter than ||, so the condition reads as "SNILS
                            // matches" or "INN matches".
                            if (searchWorker.IsNull())
                            {
                                workerToUpdate = _workersInCompany.FirstOrDefault(x => x.Snils != null
                                                                                       && x.Snils.Replace("-", "").Replace(" ", "") == fileObj.snils
                                                                                       || x.Inn != null
                                                                                       && x.Inn == inn);
                                if (workerToUpdate.IsNotNull())
                                {
                                    // The Any check keeps a worker from being linked to the same
                                    // document twice when the file is processed again.
                                    if (!doc.EmploeeDocuments.Any(x => x.WorkerIdentifier == workerToUpdate.Identifier))
                                    {
                                        doc.AddEmploeeDocument(workerToUpdate.Identifier);
                                    }
                                }
                                else
                                {
                                    // No worker matches either key, so a new one is built from the
                                    // file and added to the dictionary under this company; the
                                    // returned Guid, as a string, is its identifier.
                                    IWorkerInfo workerInfoNew = new WorkerInfo();
                                    workerInfoNew = FillWorkerFromInsuredPerson(fileObj, workerInfoNew);
                                    var guidNewWorker = _workersDictionary.AddNewWorker(workerInfoNew, _company);
                                    progress.ReportProgress(string.Format("Добавлен сотрудник: СНИЛС {0}",
                                                fileObj.snils));
                                    if (!doc.EmploeeDocuments.Any(x => x.WorkerIdentifier == guidNewWorker.ToString()))
                                    {
                                        doc.AddEmploeeDocument(guidNewWorker.ToString());
                                    }
                                    // The new worker enters the cache with the file's raw SNILS
                                    // and INN, so later documents in this run find it by exact
                                    // match instead of creating it again.
                                    var newWorker = new ShortWorkerInfo { Snils = fileObj.snils, Inn = inn, Identifier = guidNewWorker.ToString()};
                                    _workersInCompany.Add(newWorker);
                                    addedWorkers.Add(newWorker);
                                }
                                
                            }
                            else
                            {
                                if (!doc.EmploeeDocuments.Any(x => x.WorkerIdentifier == searchWorker.Identifier))
                                {
                                    doc.AddEmploeeDocument(searchWorker.Identifier);
                                }
                            }
                        }
                        else
                        {
                            // A missing INN or SNILS only reports an error; the document is still
                            // saved and the scope committed.
                            progress.ReportError("Необходимо указать ИНН и СНИЛС");
                        }
                    
                        // A partial match is overwritten from the file after linking. The full
                        // record is read by identifier, its fields are replaced, and it is written
                        // back through UpdateWorker.
                        if (workerToUpdate.IsNotNull())
                        {
                            var workerFromDictionary = _workersDictionary.GetWorkersInfo(new WorkersDictionaryQueryParam()
                                                                                    {
                                                                                        WorkerIdentifiers = new List<string> { workerToUpdate.Identifier }
                                                                                    }).FirstOrDefault();
                            // The existing record is passed in, so the fill method overwrites its
                            // fields in place and returns the same object.
                            IWorkerInfo workerInfoNew = FillWorkerFromInsuredPerson(fileObj, workerFromDictionary);
                            _workersDictionary.UpdateWorker(workerInfoNew);
                        }

                        _dalFacade.Repositories.DocumentRepository.Save(doc);
                    }

                    // Commit is reached only when every step above succeeded; an exception skips
                    // it and goes to the catch.
                    scope.Commit();
                    j++;
                }
            }
            catch (Exception)
            {
                // Removes this document's additions from the cache so that later documents do not
                // match workers from the failed attempt. The file name is then reported and the
                // run continues without rethrowing.
                foreach (var added in addedWorkers) _workersInCompany.Remove(added);
                progress.ReportError(string.Format("Ошибка обработки реестра {0}", doc.FileName));
            }
        }

        /// <summary>
        /// Handles a version 1.7.6 registry, which can list many people as ROW entries. Each row
        /// with both INN and SNILS is matched against the cache in the same three ways as an
        /// insured-person file. Rows matched by one key only are gathered in toNext, and those
        /// workers are updated after all rows are linked, and only if _chooseWorkerFunc keeps them.
        /// </summary>
        private void Processing1_7_6Registers(IProgressReport progress, int j, int count, IDocument doc)
        {
            var addedWorkers = new List<IShortWorkerInfo>();
            try
            {  
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
                {
                    doc = _dalFacade.Repositories.DocumentRepository.Reload(doc);

                    // Workers found by one key only, in row order, waiting for the caller's
                    // choice.
                    var toNext = new List<IShortWorkerInfo>();
               
                    progress.ReportProgress(string.Format("Обработка реестра {0} из {1}", j, count));

                    doc.Content.Position = 0;

                    var fileObj = SerializationHelper.Load<ROWSET>(doc.Content);

                    // A file with no ROW entries is neither linked nor saved, yet the scope is
                    // committed.
                    if (fileObj.ROW.IsNotNull())
                    {
                        foreach (var rowsetrow in fileObj.ROW)
                        {
                            // Rows lacking INN or SNILS are skipped without a report, unlike in
                            // the insured-person handler, which reports an error.
                            if (rowsetrow.INN_PERSON.IsNotNull() && rowsetrow.SNILS.IsNotNull())
                            {
                                var searchWorker =
                                    _workersInCompany.FirstOrDefault(x => x.Snils != null 
                                                                         && x.Snils.Replace("-", "").Replace(" ", "") == rowsetrow.SNILS
                                                                         && x.Inn != null
                                                                         && x.Inn == rowsetrow.INN_PERSON);
                                if (searchWorker.IsNull())
                                {
                                    var workerToUpdate = _workersInCompany.FirstOrDefault(x => x.Snils != null 
                                                                                               && x.Snils.Replace("-", "").Replace(" ", "") == rowsetrow.SNILS
                                                                                               || x.Inn != null
                                                                                               && x.Inn == rowsetrow.INN_PERSON);
                                    if (workerToUpdate.IsNotNull())
                                    {
                                        toNext.Add(workerToUpdate);
                                        if (!doc.EmploeeDocuments.Any(x => x.WorkerIdentifier == workerToUpdate.Identifier))
                                        {
                                            doc.AddEmploeeDocument(workerToUpdate.Identifier);
                                        }
                                    }
                                    else
                                    {
                                        // For a new worker the fill method starts from an empty
                                        // WorkerInfo.
                                        IWorkerInfo workerInfoNew = new WorkerInfo();
                                        workerInfoNew = FillWorkersFromRegisters1_7_6(rowsetrow, workerInfoNew);
                                        var guidNewWorker = _workersDictionary.AddNewWorker(workerInfoNew, _company);
                                        progress.ReportProgress(string.Format("Добавлен сотрудник: СНИЛС {0}",
                                                   rowsetrow.SNILS));
                                        if (!doc.EmploeeDocuments.Any(x => x.WorkerIdentifier == guidNewWorker.ToString()))
                                        {
                                            doc.AddEmploeeDocument(guidNewWorker.ToString());
                                        }
                                        var newWorker = new ShortWorkerInfo { Snils = rowsetrow.SNILS, Inn = rowsetrow.INN_PERSON, Identifier = guidNewWorker.ToString()};
                                        // Adding to the cache inside the loop lets a later row of
                                        // the same file, with the same SNILS and INN, match this
                                        // new worker exactly.
                                        _workersInCompany.Add(newWorker);
                                        addedWorkers.Add(newWorker);
                                    }
                                }
                                else
                                {
                                    if (!doc.EmploeeDocuments.Any(x => x.WorkerIdentifier == searchWorker.Identifier))
                                    {
                                        doc.AddEmploeeDocument(searchWorker.Identifier);
                                    }
                                }
                            }

                        }

                        // Updates run after the loop so that the caller chooses among all partial
                        // matches at once. The result of _chooseWorkerFunc replaces toNext, and an
                        // empty result means no updates.
                        if (toNext.Any())
                        {
                            toNext = _chooseWorkerFunc(toNext).ToList();


                            foreach (var worker in toNext)
                            {
                                // Finds the source row again: the first row whose SNILS equals the
                                // worker's normalized SNILS, or whose INN equals the worker's INN.
                                // If several rows qualify, the first one in the file supplies the
                                // data.
                                var rowsetrow = fileObj.ROW.FirstOrDefault(x => (worker.Snils != null && (worker.Snils.Replace("-", "").Replace(" ", "") == x.SNILS))
                                                                                || (worker.Inn != null && (worker.Inn == x.INN_PERSON)));
                                // Reads the full record by identifier, because the short cache
                                // entry lacks the fields the fill method writes.
                                var workerFromDictionary = _workersDictionary.GetWorkersInfo(new WorkersDictionaryQueryParam()
                                                                                {
                                                                                WorkerIdentifiers = new List<string> { worker.Identifier }
                                                                                 }).FirstOrDefault();
                                IWorkerInfo workerInfoNew =
                                    FillWorkersFromRegisters1_7_6(rowsetrow, workerFromDictionary);
                                _workersDictionary.UpdateWorker(workerInfoNew);
                            }
                        }

                        // Save runs after the updates, so the links added in the row loop are
                        // stored within this scope.
                        _dalFacade.Repositories.DocumentRepository.Save(doc);
                    }

                    scope.Commit();
                    j++;
                }
            }
            catch (Exception)
            {
                foreach (var added in addedWorkers) _workersInCompany.Remove(added);
                progress.ReportError(string.Format("Ошибка обработки реестра {0}", doc.FileName));
            }
        }

        /// <summary>
        /// Handles a version 1.7.7 registry the same way as 1.7.6, using the 1.7.7 object model. It
        /// also reports each updated worker and adds the exception message to the error text.
        /// </summary>
        private void Processing1_7_7Registers(IProgressReport progress, int j, int count, IDocument doc)
        {
            var addedWorkers = new List<IShortWorkerInfo>();
            try
            {
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
                {
                    doc = _dalFacade.Repositories.DocumentRepository.Reload(doc);

                    var toNext = new List<IShortWorkerInfo>();

                    progress.ReportProgress(string.Format("Обработка реестра {0} из {1}", j, count));

                    doc.Content.Position = 0;

                    // The full type name is needed because the using directives import the 1.7.6
                    // ROWSET.
                    var fileObj = SerializationHelper.Load<LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7.ROWSET>(doc.Content);

                    if (fileObj.ROW.IsNotNull())
                    {
                        foreach (var rowsetrow in fileObj.ROW)
                        {
                            if (rowsetrow.INN_PERSON.IsNotNull() && rowsetrow.SNILS.IsNotNull())
                            {
                                var searchWorker =
                                    _workersInCompany.FirstOrDefault(x => x.Snils != null
                                                                         && x.Snils.Replace("-", "").Replace(" ", "") == rowsetrow.SNILS
                                                                         && x.Inn != null
                                                                         && x.Inn == rowsetrow.INN_PERSON);
                                if (searchWorker.IsNull())
                                {
                                    var workerToUpdate = _workersInCompany.FirstOrDefault(x => x.Snils != null
                                                                                               && x.Snils.Replace("-", "").Replace(" ", "") == rowsetrow.SNILS
                                                                                               || x.Inn != null
                                                                                               && x.Inn == rowsetrow.INN_PERSON);
                                    if (workerToUpdate.IsNotNull())
                                    {
                                        toNext.Add(workerToUpdate);
                                        if (!doc.EmploeeDocuments.Any(x => x.WorkerIdentifier == workerToUpdate.Identifier))
                                        {
                                            doc.AddEmploeeDocument(workerToUpdate.Identifier);
                                        }
                                    }
                                    else
                                    {
                                        IWorkerInfo workerInfoNew = new WorkerInfo();
                                        workerInfoNew = FillWorkersFromRegisters1_7_7(rowsetrow, workerInfoNew);
                                        var guidNewWorker = _workersDictionary.AddNewWorker(workerInfoNew, _company);
                                        progress.ReportProgress(string.Format("Добавлен сотрудник: СНИЛС {0}",
                                                    rowsetrow.SNILS));
                                        if (!doc.EmploeeDocuments.Any(x => x.WorkerIdentifier == guidNewWorker.ToString()))
                                        {
                                            doc.AddEmploeeDocument(guidNewWorker.ToString());
                                        }
                                        var newWorker = new ShortWorkerInfo { Snils = rowsetrow.SNILS, Inn = rowsetrow.INN_PERSON, Identifier = guidNewWorker.ToString()};
                                        _workersInCompany.Add(newWorker);
                                        addedWorkers.Add(newWorker);
                                    }
                                }
                                else
                                {
                                    if (!doc.EmploeeDocuments.Any(x => x.WorkerIdentifier == searchWorker.Identifier))
                                    {
                                        doc.AddEmploeeDocument(searchWorker.Identifier);
                                    }
                                }
                            }
                            
                        }

                        if (toNext.Any())
                        {
                            toNext = _chooseWorkerFunc(toNext).ToList();

                            foreach (var worker in toNext)
                            {
                                var rowsetrow = fileObj.ROW.FirstOrDefault(x => (worker.Snils != null && (worker.Snils.Replace("-", "").Replace(" ", "") == x.SNILS))
                                                                                || (worker.Inn != null && (worker.Inn == x.INN_PERSON)));
                                var workerFromDictionary = _workersDictionary.GetWorkersInfo(new WorkersDictionaryQueryParam()
                                                                                {
                                                                                    WorkerIdentifiers = new List<string> { worker.Identifier }
                                                                                }).FirstOrDefault();
                                IWorkerInfo workerInfoNew = FillWorkersFromRegisters1_7_7(rowsetrow, workerFromDictionary);
                                _workersDictionary.UpdateWorker(workerInfoNew);
                                progress.ReportProgress(string.Format("Обновлён сотрудник: СНИЛС {0}",
                                                    rowsetrow.SNILS));
                            }
                        }

                        _dalFacade.Repositories.DocumentRepository.Save(doc);
                    }

                    scope.Commit();
                    j++;
                }
            }
            catch (Exception ex)
            {
                // Same rollback of cache additions as in the other handlers; ex.Message is
                // included so the cause shows in the report.
                foreach (var added in addedWorkers) _workersInCompany.Remove(added);
                progress.ReportError(string.Format("Ошибка обработки реестра {0}: {1}", doc.FileName, ex.Message));
            }
        }

        /// <summary>
        /// Copies one 1.7.6 row onto the given worker and returns the same object. Fields are
        /// written only when both SURNAME and NAME are non-empty; otherwise the worker comes back
        /// unchanged. Citizenship, document type and country come from the OKCM.xml and
        /// IdentyDocCodePRIBEVIO.xml dictionaries, looked up by key.
        /// </summary>
        private IWorkerInfo FillWorkersFromRegisters1_7_6(ROWSETROW rowsetrow, IWorkerInfo workerInfoNew)
        {
            if (!String.IsNullOrEmpty(rowsetrow.SURNAME) && !String.IsNullOrEmpty(rowsetrow.NAME))
                        {
                            var dic = _dicService.GetDictionaryByName(@"OKCM.xml");
                            workerInfoNew.LastName = rowsetrow.SURNAME;
                            workerInfoNew.FirstName = rowsetrow.NAME;
                            workerInfoNew.Patronymic = rowsetrow.PATRONIMIC;
                            workerInfoNew.INN = rowsetrow.INN_PERSON;
                            // The resident flag is converted to an integer and cast to Status; the
                            // cast takes the number as it is.
                            workerInfoNew.Status = (Status)Convert.ToInt32(rowsetrow.RESIDENT_FLAG);
                            if (!String.IsNullOrEmpty(rowsetrow.RESIDENT_CODE))
                            {
                                workerInfoNew.Citizenship = dic.EntriesCollection.FirstOrDefault(d => d.Key == rowsetrow.RESIDENT_CODE).With(c => c.Label);
                            }
                            if (!String.IsNullOrEmpty(rowsetrow.ID_DT))
                            {
                                // DateTime.Parse uses the current culture and throws on text it
                                // cannot read, which fails the whole document through the
                                // handler's catch.
                                workerInfoNew.IdDoc_ReceiptDate = DateTime.Parse(rowsetrow.ID_DT);
                            }
                            workerInfoNew.IdDoc_GivenOutDepartmentName = rowsetrow.ID_DEPT;
                            workerInfoNew.SNILS = rowsetrow.SNILS;
                            if (!String.IsNullOrEmpty(rowsetrow.BIRTHDAY))
                            {
                                workerInfoNew.Birthday = DateTime.Parse(rowsetrow.BIRTHDAY);
                            }
                            var disc = _dicService.GetDictionaryByName(@"IdentyDocCodePRIBEVIO.xml");
                            // The lookup key is the Name of the XmlEnum attribute on the ID_TYPE
                            // value, the form the value has in the XML, and the label of the
                            // matching entry is stored.
                            workerInfoNew.IdDoc_DocumentType = disc.EntriesCollection.FirstOrDefault(e => e.Key == rowsetrow.ID_TYPE.ToAttributeValue<XmlEnumAttribute, string>(t => t.Name)).With(c => c.Label);
                            if (!String.IsNullOrEmpty(rowsetrow.ID_NO))
                            {
                                // ID_NO is split on single spaces into series parts and a number.
                                // "AB 123456" gives series part 1 "AB" and number "123456". "12 34
                                // 567890" fills both series parts. Five parts, such as "1 2 3 4
                                // 5", give series "1" and "2" and number "3 4 5". Two spaces in a
                                // row produce an empty part, which is counted.
                                var seriesOrTagValues = rowsetrow.ID_NO.Split(' ');
                                switch (seriesOrTagValues.Length)
                                {
                                    case 1:
                                        workerInfoNew.IdDoc_SerialNumber = seriesOrTagValues[0];
                                        break;
                                    case 2:
                                        workerInfoNew.IdDoc_SeriesPart1 = seriesOrTagValues[0];
                                        workerInfoNew.IdDoc_SerialNumber = seriesOrTagValues[1];
                                        break;
                                    case 3:
                                        workerInfoNew.IdDoc_SeriesPart1 = seriesOrTagValues[0];
                                        workerInfoNew.IdDoc_SeriesPart2 = seriesOrTagValues[1];
                                        workerInfoNew.IdDoc_SerialNumber = seriesOrTagValues[2];
                                        break;
                                    default:
                                        workerInfoNew.IdDoc_SeriesPart1 = seriesOrTagValues[0];
                                        workerInfoNew.IdDoc_SeriesPart2 = seriesOrTagValues[1];
                                        workerInfoNew.IdDoc_SerialNumber = string.Join(" ", seriesOrTagValues.Skip(2).ToArray());
                                        break;
                                }
                            }
                            // Address fields are filled only when POST_INDEX is not null. The
                            // country is then the label of the OKCM entry keyed "643", regardless
                            // of the resident code.
                            if (rowsetrow.POST_INDEX != null)
                            {
                                workerInfoNew.RegAdr_Country = dic.EntriesCollection.FirstOrDefault(d => d.Key == "643").With(c => c.Label);
                                workerInfoNew.RegAdr_Postcode = rowsetrow.POST_INDEX;
                                workerInfoNew.RegAdr_Region = rowsetrow.ADDR_A1;
                                workerInfoNew.RegAdr_District = rowsetrow.ADDR_A2;
                                workerInfoNew.RegAdr_City = rowsetrow.ADDR_A3;
                                workerInfoNew.RegAdr_InhabitedLocality = rowsetrow.ADDR_A4;
                                workerInfoNew.RegAdr_Street = rowsetrow.ADDR_A5;
                                workerInfoNew.RegAdr_House = rowsetrow.ADDR_HOUSE;
                                workerInfoNew.RegAdr_Housing = rowsetrow.ADDR_BUILDING;
                                workerInfoNew.RegAdr_Apartment = rowsetrow.ADDR_FLAT;
                            }
                        }
            return workerInfoNew;
        }

        /// <summary>
        /// Copies name, INN, SNILS and birth date from an insured-person file onto the given worker
        /// and returns it. The INN is found as in ProcessingInsuredPerson. Unlike the registry fill
        /// methods, this one does not check the name first.
        /// </summary>
        private IWorkerInfo FillWorkerFromInsuredPerson(InsuredPersonType insuredPerson, IWorkerInfo workerInfoNew)
        {
            var innNode = insuredPerson.Items.FirstOrDefault(e => e is string);

            var inn = innNode as string;
            workerInfoNew.LastName = insuredPerson.fullName.lastName;
            workerInfoNew.FirstName = insuredPerson.fullName.firstName;
            workerInfoNew.Patronymic = insuredPerson.fullName.middleName;
            workerInfoNew.INN = inn;
            workerInfoNew.SNILS = insuredPerson.snils;
            workerInfoNew.Birthday = insuredPerson.birthDate;
            return workerInfoNew;
        }

        /// <summary>
        /// Same mapping as the 1.7.6 fill method, for the 1.7.7 row type; only the order differs,
        /// with SNILS set before the identity document date.
        /// </summary>
        private IWorkerInfo FillWorkersFromRegisters1_7_7(LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7.ROWSETROW rowsetrow, IWorkerInfo workerInfoNew)
        {
            if (!String.IsNullOrEmpty(rowsetrow.SURNAME) && !String.IsNullOrEmpty(rowsetrow.NAME))
            {
                var dic = _dicService.GetDictionaryByName(@"OKCM.xml");
                workerInfoNew.LastName = rowsetrow.SURNAME;
                workerInfoNew.FirstName = rowsetrow.NAME;
                workerInfoNew.Patronymic = rowsetrow.PATRONIMIC;
                workerInfoNew.INN = rowsetrow.INN_PERSON;
                workerInfoNew.Status = (Status)Convert.ToInt32(rowsetrow.RESIDENT_FLAG);
                if (!String.IsNullOrEmpty(rowsetrow.RESIDENT_CODE))
                {
                    workerInfoNew.Citizenship = dic.EntriesCollection.FirstOrDefault(d => d.Key == rowsetrow.RESIDENT_CODE).With(c => c.Label);
                }
                workerInfoNew.SNILS = rowsetrow.SNILS;
                if (!String.IsNullOrEmpty(rowsetrow.ID_DT))
                {
                    workerInfoNew.IdDoc_ReceiptDate = DateTime.Parse(rowsetrow.ID_DT);
                }
                workerInfoNew.IdDoc_GivenOutDepartmentName = rowsetrow.ID_DEPT;
                if (!String.IsNullOrEmpty(rowsetrow.BIRTHDAY))
                {
                    workerInfoNew.Birthday = DateTime.Parse(rowsetrow.BIRTHDAY);
                }
                var disc = _dicService.GetDictionaryByName(@"IdentyDocCodePRIBEVIO.xml");
                workerInfoNew.IdDoc_DocumentType = disc.EntriesCollection.FirstOrDefault(e => e.Key == rowsetrow.ID_TYPE.ToAttributeValue<XmlEnumAttribute, string>(t => t.Name)).With(c => c.Label);
                if (!String.IsNullOrEmpty(rowsetrow.ID_NO))
                {
                    var seriesOrTagValues = rowsetrow.ID_NO.Split(' ');
                    switch (seriesOrTagValues.Length)
                    {
                        case 1:
                            workerInfoNew.IdDoc_SerialNumber = seriesOrTagValues[0];
                            break;
                        case 2:
                            workerInfoNew.IdDoc_SeriesPart1 = seriesOrTagValues[0];
                            workerInfoNew.IdDoc_SerialNumber = seriesOrTagValues[1];
                            break;
                        case 3:
                            workerInfoNew.IdDoc_SeriesPart1 = seriesOrTagValues[0];
                            workerInfoNew.IdDoc_SeriesPart2 = seriesOrTagValues[1];
                            workerInfoNew.IdDoc_SerialNumber = seriesOrTagValues[2];
                            break;
                        default:
                            workerInfoNew.IdDoc_SeriesPart1 = seriesOrTagValues[0];
                            workerInfoNew.IdDoc_SeriesPart2 = seriesOrTagValues[1];
                            workerInfoNew.IdDoc_SerialNumber = string.Join(" ", seriesOrTagValues.Skip(2).ToArray());
                            break;
                    }
                }
                if (rowsetrow.POST_INDEX != null)
                {
                    workerInfoNew.RegAdr_Country = dic.EntriesCollection.FirstOrDefault(d => d.Key == "643").With(c => c.Label);
                    workerInfoNew.RegAdr_Postcode = rowsetrow.POST_INDEX;
                    workerInfoNew.RegAdr_Region = rowsetrow.ADDR_A1;
                    workerInfoNew.RegAdr_District = rowsetrow.ADDR_A2;
                    workerInfoNew.RegAdr_City = rowsetrow.ADDR_A3;
                    workerInfoNew.RegAdr_InhabitedLocality = rowsetrow.ADDR_A4;
                    workerInfoNew.RegAdr_Street = rowsetrow.ADDR_A5;
                    workerInfoNew.RegAdr_House = rowsetrow.ADDR_HOUSE;
                    workerInfoNew.RegAdr_Housing = rowsetrow.ADDR_BUILDING;
                    workerInfoNew.RegAdr_Apartment = rowsetrow.ADDR_FLAT;
                }
            }
            return workerInfoNew;
        }
    }
}
