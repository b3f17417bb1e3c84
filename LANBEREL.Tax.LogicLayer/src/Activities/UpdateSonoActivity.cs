/*
 * Refreshes the SONO dictionary file from the update service. InnerRun takes the dictionaries
 * update lock in its own committed unit of work, opens the WCF proxy and fetches the full list of
 * department codes. It then either builds a new XML file (no file yet, or the existing one fails
 * to load) or compares the stored dictionary with the list and rewrites it when they differ. In
 * CheckOnly mode both paths only add to UpdatesCount. A lock that was obtained is released in the
 * finally block through a second unit of work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using TORDALOR.Utility.Misc;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Properties;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public sealed class UpdateSonoActivity : UpdateActivity
    {
        private readonly IWcfFactory _wcfFactory;
        private readonly IInfrastructureUoWService _uowService;
        private readonly IUpdateLockRepository _updateLockRepository;
        private readonly ISerializableDictionaryService _dictionaryService;
        private readonly IDictionaryRepository _dictionaryRepository;

        /// <summary>
        /// 5 * 60 = 300 seconds, passed to GraspLock as the lifetime of the dictionaries lock.
        /// </summary>
        public const int LockLifetime_Seconds = 5 * 60;

        public UpdateSonoActivity(UpdateMode updateMode, IInfrastructureUoWService uowService,
            IUpdateLockRepository updateLockRepository, ISerializableDictionaryService dictionaryService,
            IWcfFactory wcfFactory, IDictionaryRepository dictionaryRepository)
            : base(UpdateRequestNames.SonoDictionary.GetStringValueFrom(), updateMode,
                UpdateActivityGroupName.Dictionaries, UpdateRequestNames.SonoDictionary)
        {
            _wcfFactory = wcfFactory;
            _uowService = uowService;
            _updateLockRepository = updateLockRepository;
            _dictionaryService = dictionaryService;
            _dictionaryRepository = dictionaryRepository;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Declared outside the try so the finally block can see it; only a non-null lock is
            // released there.
            IUpdateLock updateLock = null;
            try
            {
                // The lock is committed in its own scope before any network work, so it is stored
                // while the update runs rather than held in an open transaction.
                using (var uow1 = _uowService.GetReadWriteScope())
                {
                    if (!_updateLockRepository.GraspLock(LockLifetime_Seconds,
                        UpdateLockType.Dictionaries, out updateLock))
                    {
                        progress.ReportProgress("В данный момент уже выполняется обновление справочников.");
                        // Returning here still runs the finally block.
                        Halt();
                        return;
                    }

                    uow1.Commit();
                }

                using (var service = _wcfFactory.CreateUpdateServiceProxy())
                {
                    progress.ReportProgress(string.Format(Text.ConnectingUpdatesServer,
                        service.Proxy.Endpoint.Address));

                    service.Proxy.Open();
                    // Dictionary files live in a "Dictionaries" subfolder of the configured
                    // database root.
                    var dictionaryDir = Path.Combine(Settings.Default.DbRootDir, "Dictionaries");
                    progress.ReportProgress("ФНС. Обновление справочника СОНО...");


                    // The server list is materialised once so both processing paths can use it,
                    // including the ordered comparison with SequenceEqual.
                    var taxAllDepartmentCodes = service.Proxy.GetTaxAllDepartmentCodes().ToList();
                    if (taxAllDepartmentCodes == null || taxAllDepartmentCodes.Count <= 0)
                    {
                        progress.ReportError(new ApplicationException("Не были получены обновления кодов СОНО!"));

                        // An empty list leaves the file untouched; the finally block still
                        // releases the lock.
                        return;
                    }


                    var sonoFileName = Path.Combine(dictionaryDir, "SONO.xml");
                    // Without a file there is nothing to compare against, so a fresh dictionary is
                    // built from the server list, or only counted in check mode.
                    if (!File.Exists(sonoFileName))
                    {
                        if (!Directory.Exists(dictionaryDir))
                            Directory.CreateDirectory(dictionaryDir);

                        ProcessNewSonoDictionary(progress, taxAllDepartmentCodes, sonoFileName);
                    }
                    else
                    {
                        // A DictionaryLoadException means the stored file could not be used.
                        // Outside CheckOnly it is deleted and rebuilt from the server list; in
                        // CheckOnly the file is kept and the rebuild path only counts one update.
                        try
                        {
                            ProcessExistSonoDictionary(progress, taxAllDepartmentCodes, sonoFileName);
                        }
                        catch (DictionaryLoadException)
                        {
                            if (UpdateMode != UpdateMode.CheckOnly && File.Exists(sonoFileName))
                                File.Delete(sonoFileName);
                            ProcessNewSonoDictionary(progress, taxAllDepartmentCodes, sonoFileName);
                        }
                    }
                }
            }
            finally
            {
                if (updateLock.IsNotNull())
                {
                    using (var uow2 = _uowService.GetReadWriteScope())
                    {
                        _updateLockRepository.ReleaseLock(updateLock);
                        uow2.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Clears every existing item and re-adds the server entries in server order, then saves by
        /// dictionary name through the dictionary service. Unlike the new-file path, a dictionary
        /// the service will not edit raises an exception here.
        /// </summary>
        private void ConfigureAndSaveDictionary(List<SonoDictionaryElement> taxAllDepartmentCodes,
            IXmlEditableDictionary dictionary)
        {
            dictionary.RemoveAllItems();            
            foreach (var dictElement in taxAllDepartmentCodes)
            {
                dictionary.AddEntry(dictElement.key, dictElement.label);
            }

            if (_dictionaryService.CanEditDictionary(@"SONO.xml"))
                _dictionaryService.SaveDictionary(@"SONO.xml", dictionary);
            else
                throw new Exception("Справочник СОНО нельзя сохранить!");
        }

        /// <summary>
        /// The comparison is ordered and item by item. For example, stored [A, B] against server
        /// [B, A] counts as a change and triggers a full rewrite, as does any difference in count.
        /// A DictionaryLoadException raised here is handled by InnerRun.
        /// </summary>
        private void ProcessExistSonoDictionary(IProgressReport progress, List<SonoDictionaryElement> taxAllDepartmentCodes, string sonoFileName)
        {
            var dictionary = _dictionaryService.GetDictionaryForEdit(@"SONO.xml");
            if (!dictionary.Items.Select(e => new SonoDictionaryElement { key = e.Key, label = e.Label })
                .SequenceEqual(taxAllDepartmentCodes, new SonoDictionaryElementCompare()))
            {
                progress.ReportProgress("Найдена новая версия справочника.");
                if (UpdateMode == UpdateMode.CheckOnly)
                {
                    // One update is counted however many entries differ.
                    UpdatesCount = UpdatesCount + 1;
                    return;
                }
                ConfigureAndSaveDictionary(taxAllDepartmentCodes, dictionary);
                progress.ReportProgress("Справочник СОНО успешно обновлён.");
            }
            else
            {
                progress.ReportProgress("Обновление справочника не требуется.");
            }
        }

        /// <summary>
        /// Builds a DictionaryType from the server list, serialises it and writes the file directly
        /// to sonoFileName. When the service does not allow editing, nothing is written and no
        /// error is reported.
        /// </summary>
        private void ProcessNewSonoDictionary(IProgressReport progress, List<SonoDictionaryElement> taxAllDepartmentCodes, string sonoFileName)
        {
            // In check mode a missing or unreadable dictionary only adds one to UpdatesCount; no
            // file is written.
            if (UpdateMode == UpdateMode.CheckOnly)
            {
                UpdatesCount = UpdatesCount + 1;
                return;
            }
            var newDictionary = CreateNewSonoDictionary(progress, @"SONO.xml");
            FillNewSonoDic(newDictionary, taxAllDepartmentCodes);

            Stream xmlStream = DictionaryToStream(newDictionary);


            if (_dictionaryService.CanEditDictionary(@"SONO.xml"))
            {
                SaveSonoDictionary(xmlStream, sonoFileName);
                progress.ReportProgress("Справочник СОНО создан.");
            }
        }

        private void FillNewSonoDic(DictionaryType newDictionary, List<SonoDictionaryElement> taxAllDepartmentCodes)
        {
            // The array is sized exactly to the list and filled in list order; three codes fill
            // Items[0] to Items[2].
            newDictionary.Items = new EntryTypeBase[taxAllDepartmentCodes.Count];
            int index = 0;
            foreach (var taxDepartment in taxAllDepartmentCodes)
            {
                EntryType newEntry = new EntryType();
                newEntry.Key = taxDepartment.key;
                newEntry.Label = taxDepartment.label;

                newDictionary.Items[index] = newEntry;
                index++;
            }
        }

        private DictionaryType CreateNewSonoDictionary(IProgressReport progress, string dictionaryName)
        {
            var result = new DictionaryType();

            result.Label = @"Система Обозначений Налоговых Органов (СОНО)";
            return result;
        }

        private Stream DictionaryToStream(DictionaryType dictionary)
        {
            // The stream is rewound to position 0 after serialising so the later copy starts from
            // the first byte; otherwise the copy would begin at the end and write nothing.
            var xmlSerializer = new XmlSerializer(typeof (DictionaryType));
            Stream resultStream = StreamLocator.GetTempStream();
            xmlSerializer.Serialize(resultStream, dictionary);
            resultStream.Position = 0;
            return resultStream;
        }

        private void SaveSonoDictionary(Stream xmlStream, string sonoFileName)
        {
            // File.Create replaces any existing file, so the new file holds only the serialised
            // XML.
            using (var sonoStream = File.Create(sonoFileName))
            {
                sonoStream.SetLength(0);
                xmlStream.StreamCopyTo(sonoStream);
            }
        }
    }
}
