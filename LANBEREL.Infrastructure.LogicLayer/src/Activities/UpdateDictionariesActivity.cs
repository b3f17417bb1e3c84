/*
 * Updates reference dictionaries under a lock kept through the update lock repository, so that
 * only one dictionary update runs at a time. InnerRun takes a Dictionaries-type lock inside a
 * committed read-write unit-of-work scope, runs the configured update action outside that scope,
 * and releases the lock in a second committed scope. The helpers either compare a remote folder
 * hash with the local folder and replace the folder from a downloaded zip, or rebuild the SONO
 * dictionary from a list of elements and save it. Only UpdateMode.Update downloads anything.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using ICSharpCode.SharpZipLib.Zip;

    using TORDALOR.UpdateServiceProxy.UpdateServiceReference;

    using LANBEREL.DictionaryRepository;
    using LANBEREL.Infrastructure.DAL;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.Utility;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.Activities.Enums;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Repository.ProgressReport;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Helpers;
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Действие обновления справочников
    /// </summary>
    internal sealed partial class UpdateDictionariesActivity : UpdateActivity
    {
        #region Константы

        /// <summary>
        /// This lifetime is passed to GraspLock and is given in seconds: 300 s is 5 minutes.
        /// </summary>
        public const int LockLifetime_Seconds = 300; // 5 минут

        #endregion

        #region Поля

        private readonly IWcfFactory _wcfFactory;

        private readonly IInfrastructureUoWService _uowService;

        private readonly IUpdateLockRepository _updateLockRepository;

        /// <summary>
        /// The work done while the lock is held. It defaults to RunDictionariesUpdate, and the
        /// second constructor can replace it with a supplied action.
        /// </summary>
        private readonly Action<IProgressReport> _updateDictionariesAction;

        private readonly ISerializableDictionaryService _dictionaryService;

        private readonly IDictionaryRepository _dictionaryRepository;
        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        /// <param name="updateMode">Режим обноления</param>
        /// <param name="uowService">Провайдер сессий UnitOfWork</param>
        /// <param name="updateLockRepository">Репозитоторий блокировок обновления</param>
        public UpdateDictionariesActivity(
            UpdateMode updateMode,
            IInfrastructureUoWService uowService,
            IUpdateLockRepository updateLockRepository,
            ISerializableDictionaryService dictionaryService,
            IWcfFactory wcfFactory,
            IDictionaryRepository dictionaryRepository)
            : base(
                UpdateRequestNames.GetComputer.GetStringValueFrom(),
                updateMode,
                UpdateActivityGroupName.Dictionaries,
                UpdateRequestNames.GetComputer)
        {
            this._wcfFactory = wcfFactory;
            this._uowService = uowService;
            this._updateLockRepository = updateLockRepository;
            this._dictionaryService = dictionaryService;
            this._dictionaryRepository = dictionaryRepository;
            this._updateDictionariesAction = this.RunDictionariesUpdate;
        }

        /// <summary>
        /// Конструктор с возможностью задать свой метод обновления справочников(для тестирования)
        /// </summary>
        /// <param name="updateMode">Режим обноления</param>
        /// <param name="uowService">Провайдер сессий UnitOfWork</param>
        /// <param name="updateLockRepository">Репозитоторий блокировок обновления</param>
        public UpdateDictionariesActivity(
            UpdateMode updateMode,
            IInfrastructureUoWService uowService,
            IUpdateLockRepository updateLockRepository,
            ISerializableDictionaryService dictionaryService,
            IWcfFactory wcfFactory,
            Action<IProgressReport> updateDictionariesAction,
            IDictionaryRepository dictionaryRepository)
            : this(updateMode, uowService, updateLockRepository, dictionaryService, wcfFactory, dictionaryRepository)
        {
            // Runs after the chained constructor has set the default, so the supplied action wins.
            this._updateDictionariesAction = updateDictionariesAction;
        }

        #endregion

        #region Методы

        protected override void InnerRun(IProgressReport progress)
        {
            // Stays null unless GraspLock hands back a lock. The finally block releases only a
            // non-null lock.
            IUpdateLock updateLock = null;

            try
            {
                // The lock is written and committed in its own short scope before the long update
                // starts, so other runs can see it for the whole update.
                using (var scope = this._uowService.GetReadWriteScope(false))
                {
                    if (!this._updateLockRepository.GraspLock(
                        LockLifetime_Seconds, UpdateLockType.Dictionaries, out updateLock))
                    {
                        // Another run holds the lock, so this activity halts and returns without
                        // doing any update work.
                        progress.ReportProgress("В данный момент уже выполняется обновление справочников.");
                        this.Halt();
                        return;
                    }

                    scope.Commit();
                }

                // Exceptions from the update action propagate to the caller, but only after the
                // finally block has released the lock.
                this._updateDictionariesAction.Invoke(progress);
            }
            finally
            {
                if (updateLock.IsNotNull())
                {
                    // The release gets a fresh scope because the acquiring scope was already
                    // disposed.
                    using (var scope = this._uowService.GetReadWriteScope(false))
                    {
                        this._updateLockRepository.ReleaseLock(updateLock);
                        scope.Commit();
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes every entry, adds the key/label pairs in list order, and then saves the result
        /// under the fixed name SONO.xml. If the service reports that the file cannot be edited, it
        /// throws after the in-memory dictionary has already been rebuilt.
        /// </summary>
        private void ConfigureAndSaveDictionary(List<SonoDictionaryElement> taxAllDepartmentCodes, IXmlEditableDictionary dictionary)
        {
            dictionary.RemoveAllItems();
            foreach (var element in taxAllDepartmentCodes)
            {
                dictionary.AddEntry(element.key, element.label);
            }

            string fileName = "SONO.xml";
            if (this._dictionaryService.CanEditDictionary(fileName))
            {
                this._dictionaryService.SaveDictionary(fileName, dictionary);
            }
            else
            {
                throw new Exception("Справочник СОНО нельзя сохранить!");
            }
        }
        /// <summary>
        /// Обновляет справочники ОКТМО и ОКАТО
        /// </summary>
        /// <param name="progress">Объект отчёта о ходе процесса</param>
        private void UpdateOKATOorOKTMODictionary(
            IProgressReport progress, string dictionaryName, string pathToDictionary, Func<string> getHashFunc, Func<byte[]> getContentFunc)
        {
            progress.ReportProgress(string.Format(Resources.Infrastructure.Text.Update_Dictionaries_Check, dictionaryName));
            // Starting at true means a null or empty remote hash is treated as "no update",
            // whatever the local folder holds.
            bool isHashEquals = true;

            var remoteOktmoHash = getHashFunc.Invoke();
            if (!string.IsNullOrEmpty(remoteOktmoHash))
            {
                // A missing local folder counts as different whenever a remote hash exists.
                // Otherwise the MD5 of the whole folder from HashHelper must equal the remote
                // string exactly.
                isHashEquals = Directory.Exists(pathToDictionary) && HashHelper.GetMd5ForFolder(pathToDictionary) == remoteOktmoHash;
            }

            if (!isHashEquals)
            {
                // Counted in every mode, so in check-only mode UpdatesCount is the number of
                // outdated dictionaries while nothing is downloaded.
                this.UpdatesCount++;
                progress.ReportProgress(Resources.Infrastructure.Text.Update_Dictionaries_HasUpdates);
                if (this.UpdateMode == UpdateMode.Update)
                {
                    progress.ReportProgress(string.Format(Resources.Infrastructure.Text.Update_Dictionaries_Starting, dictionaryName));
                    var tempFileName = Path.GetTempFileName();

                    var response = getContentFunc.Invoke();
                    if (response != null)
                    {
                        File.WriteAllBytes(tempFileName, response);

                        // Nothing local is touched until content has arrived. An existing folder
                        // is emptied in place rather than deleted, and a missing one is created.
                        if (Directory.Exists(pathToDictionary))
                        {
                            //очищаем его
                            var dir = new DirectoryInfo(pathToDictionary);
                            dir.GetFiles().ToList().ForEach(f => f.Delete());
                            dir.GetDirectories().ToList().ForEach(d => d.Delete(true));
                        }
                        else
                        {
                            Directory.CreateDirectory(pathToDictionary);
                        }

                        var fz = new FastZip();
                        // An empty filter extracts every entry of the downloaded zip into the
                        // dictionary folder.
                        fz.ExtractZip(tempFileName, pathToDictionary, string.Empty);
                        File.Delete(tempFileName);
                    }
                    else
                    {
                        throw new Exception("На сервере не найдено содержимое справочника");
                    }

                    progress.ReportProgress(Resources.Infrastructure.Text.Update_Dictionaries_Finish);
                }
            }
            else
            {
                progress.ReportProgress(Resources.Infrastructure.Text.Update_Dictionaries_None);
            }
        }

        #endregion
    }
}
