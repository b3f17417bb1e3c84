using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using TORDALOR.UpdateServiceProxy;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using TORDALOR.Utility.Common.Archiving;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.DTO;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	/// <summary>
	/// Действие загрузки новых форм.
	/// </summary>
	public class UpdateFormsActivity : UpdateActivity
	{
    #region Feilds

    /// <summary>
    /// Lock lifetime in seconds: 60 * 5 = 300, matching the connection-params lock but held under a
    /// separate lock type.
    /// </summary>
    public const int FsgsTemplatesLockLifetime_Seconds = 60 * 5;

    #endregion

    /// <summary>
    /// Архиватор.
    /// </summary>
    private IArchiver _archiver;

    /// <summary>
    /// Объект показа процесса выполнения.
    /// </summary>
    private IProgressReport _progress;

		/// <summary>
		/// Класс для сравнения заархивированных форм.
		/// </summary>
		private UpdateExtensionInfoEqualityComparer _updatesComparer;

		/// <summary>
		/// Репозиторий метаформ.
		/// </summary>
		private IMetaFormRepository _repService;

    private IFsgsSettingsService _settingsService;

		/// <summary>
		/// Фабрика wcf-клиентов.
		/// </summary>
		private IWcfFactory _wcfFactory;

    /// <summary>
    /// Сервис инфраструктурного доменного контекста.
    /// </summary>
    private IInfrastructureUoWService _uowInfrastructureService;

    private IUpdateLockRepository _updateLockRepository;

    private readonly IFsgsUoWService _uowService;
    private readonly IFsgsDalFacade _dalFacade;

    public UpdateFormsActivity(UpdateMode mode, IMetaFormRepository repService, IFsgsSettingsService settingsService,
			IArchiver archiver, IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService,
      IUpdateLockRepository updateLockRepository, IFsgsUoWService uowService, IFsgsDalFacade dalFacade)
      : base(UpdateRequestNames.UpdateFsgsForms.GetStringValueFrom(), mode, UpdateActivityGroupName.FsgsUpdateForms,
			UpdateRequestNames.UpdateFsgsForms)
		{
			_archiver = archiver;
			_repService = repService;
      _settingsService = settingsService;
			_wcfFactory = wcfFactory;
			_uowInfrastructureService = uowInfrastructureService;
      _updateLockRepository = updateLockRepository;
		  _uowService = uowService;
		  _dalFacade = dalFacade;

		  _updatesComparer = new UpdateExtensionInfoEqualityComparer();
		}

		/// <summary>
		/// Добавляет новые формы полученные из выполнения задачи Progress.
		/// При ошибке выполнения закрывает прогресс бар и сообщает об ошибке.
		/// </summary>
		/// <param name="progress">прогресс бар</param>
		protected override void InnerRun(IProgressReport progress)
		{
      IUpdateLock updateLock = null;
      try
      {
        using (var scope = _uowInfrastructureService.GetReadWriteScope())
        {
          if (_updateLockRepository.GraspLock(FsgsTemplatesLockLifetime_Seconds, UpdateLockType.FsgsTemplates, out updateLock))
          {
            // The lock is committed right away so other clients see it before the long download
            // starts.
            scope.Commit();
          }
          else
          {
            // Another run holds the FsgsTemplates lock, so this run halts without touching the
            // forms.
            progress.ReportProgress("В данный момент уже выполняется обновление форм ФСГС.");
            Halt();
            return;
          }
        }

        using (_uowService.GetReadonlyScope())
        {
          var param = new FsgsConnectionQueryParam { IsAvailable = true, ForArchiveCompany = false };

          // With no available non-archive connections there is nothing to download forms for. The
          // finally block still releases the lock.
          if (_dalFacade.Repositories.ConnectionRepository.QueryCount(param) == 0)
          {
            return;
          }
        }

        // Progress() and Error() go through _progress, so it must be set before DownloadNewForms
        // runs.
        _progress = progress;

        // Reset per run. DownloadNewForms adds to it only in OnlyNotifyNeedUpdates mode.
        UpdatesCount = 0;

        try
        {
          DownloadNewForms(progress);
        }
        catch (Exception e)
        {
          // Download failures are reported and halt the activity instead of propagating, so the
          // lock release in finally always runs.
          progress.ReportError(e);
          Halt();
        }
      }
		  finally
		  {
        if (updateLock != null)
        {
          using (var scope = _uowInfrastructureService.GetReadWriteScope())
          {
            _updateLockRepository.ReleaseLock(updateLock);
            scope.Commit();
          }
        }
		  }
		}

		/// <summary>
		/// Загружает новые формы.
		/// <param name="progress">Объект прогресса.</param>
		/// 
		/// <remarks>
		/// Бизнес-метод.
		///  Если UpdateMode.OnlyNotifyNeedUpdates, то только сообщаем о наличии новых форм.
		///  UpdateMode.CreateInstance - сразу загружаем.
		/// </remarks>
		/// </summary>
		private void DownloadNewForms(IProgressReport progress)
		{
			UpdateExtensionInfo[] remoteForms = null;

			Progress(Text.FsgsUpdateForms);

			// Reloading first makes the comparison below run against the current local set of
			// forms.
			_repService.Reload();

			using (var client = _wcfFactory.CreateUpdateServiceProxy())
			{
				client.Proxy.Open();

				// получаем заархивированные формы
				remoteForms = client.Proxy.GetUpdateExtensions(UpdateExtensionId.Templates);

				IList<UpdateExtensionInfo> newForms = new List<UpdateExtensionInfo>();

				for (int i = 0; i < remoteForms.Length; ++i)
				{
					var remoteForm = remoteForms[i];

					// Matching is by file name, ignoring case. A form with no local match, or one
					// that differs by name, size or content per the comparer, is queued as new.
					var updateMForm = _repService.GetMetaFormSummaries().FirstOrDefault(
						s => String.Equals(s.FileName, remoteForm.FileName, StringComparison.OrdinalIgnoreCase));

					// проверяем, можно ли обновить
					if (updateMForm == null
						|| !_updatesComparer.Equals(
							UpdateExtensionInfo.Create(updateMForm.FileName, updateMForm.Size, updateMForm.MetaFormContent),
							remoteForm))
					{
						newForms.Add(remoteForm);
					}

					// A forced collection every fifth item (i = 0, 5, 10, ...) limits memory held
					// by form content during the comparison.
					if (i % 5 == 0)
					{
						System.GC.Collect();
					}
				}

				// если нет обновлений
				if (newForms.Count() == 0 && UpdatesCount == 0)
				{
					Progress(Text.NoUpdates);
				}
				else
				{
					Progress(string.Format(Text.UpdatesFound, newForms.Count()));
				}
				
				if (UpdateMode == UpdateMode.CheckOnly)
				{
					// In notify-only mode the new forms are counted but not downloaded.
					UpdatesCount += newForms.Count();
					return;
				}

				AddNewForms(client, newForms);

				Progress(Text.UpdateCompleted);
			}
		}

	  /// <summary>
		/// Загружает новые формы и добавляет в репозиторий.
		/// </summary>
		/// <param name="updateClient">Клиент сервиса обновлений.</param>
		/// <param name="newForms">Список новых форм.</param>
		private void AddNewForms(IWCFProxyHelper<UpdateServiceClient, IUpdateService> updateClient,
			 IList<UpdateExtensionInfo> newForms)
		{
			var numFormsLoaded = 0;

			for (int i = 0; i < newForms.Count(); ++i)
			{
				var form = newForms[i];

				// Checked before each download so a halt stops the loop before the next file is
				// fetched.
				if (IsHalted)
				{
					return;
				}

				// сообщаем о том, какой файл загружается
				Progress(string.Format(Text.FileDownload, form.FileName, i + 1, newForms.Count));
				
				// The temp file is deleted when this stream closes, so each downloaded archive is
				// removed after it is unpacked.
				using (var outputStream = new FileStream(CopyUpdateZipContentLocal(updateClient, form), FileMode.Open,
				FileAccess.ReadWrite, FileShare.Read, 4096, FileOptions.DeleteOnClose))
				{
					foreach (var unzippedItem in _archiver.UnpackToMemory(outputStream))
					{
						_repService.AddNew(unzippedItem.Value, unzippedItem.Key);

						// Each unpacked stream is disposed after it is added, so AddNew must
						// finish using it before returning.
						unzippedItem.Value.Dispose();
					}
				}

				++numFormsLoaded;

				// процент выполнения
				OnDisplayPercent(new PercentRecalcEventArgs(this,
					Convert.ToInt32((numFormsLoaded / (double)newForms.Count()) * 100)));

				if (IsHalted)
				{
					return;
				}

				if (i % 5 == 0)
				{
					System.GC.Collect();
				}

			}
		}


    /// <summary>
    /// Загрузка полного содержимого обновления.
    /// </summary>
    /// <param name="updateClient">Прокси-клиент сервиса обновлений.</param>
    /// <param name="form">Информация о файле обновления.</param>
    /// <returns>Полный путь к локальному файлу.</returns>
    private static String CopyUpdateZipContentLocal(IWCFProxyHelper<UpdateServiceClient, IUpdateService> updateClient, UpdateExtensionInfo form)
    {
      // GetTempFileName creates an empty file, which is then opened with FileMode.Open and filled.
      string tempFile = Path.GetTempFileName();

      using (var inputStream = new FileStream(tempFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read, 4096))
      {
        // The archive is pulled in chunks. ContentReader supplies the offset for each request to
        // the service.
        new ContentReader().ReadContent(inputStream, offset => updateClient.Proxy.GetUpdateExtentsionZipContent(UpdateExtensionId.Templates, form, offset));
      }

      return tempFile;
    }

		/// <summary>
		/// Метод который прогрессирует выполнение действия и выводит текст в областьб вобщем, информирует пользователя.
		/// </summary>
		/// <param name="report">Текст который надо вывести.</param>
		private void Progress(String report)
		{
			_progress.ReportProgress(report);
		}

		/// <summary>
		/// Метод который выводит ошибку.
		/// </summary>
		/// <param name="ex">Ошибка.</param>
		private void Error(Exception ex)
		{
			_progress.ReportError(ex);
		}
	}
}
