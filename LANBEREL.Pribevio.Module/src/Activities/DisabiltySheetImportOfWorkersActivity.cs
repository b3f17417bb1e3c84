using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Factories;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.Module.Activities
{
    /// <summary>
    ///     Деятельность по импорту работников для заявления на пособие
    /// </summary>
    public sealed class DisabiltySheetImportOfWorkersActivity : LANBEREL.Repository.Activities.Activity
    {
        #region Fields.

        /// <summary>
        ///     ЭЛН
        /// </summary>
        private IEnumerable<IDisabiltySheet> _disabiltySheets;

        /// <summary>
        ///     UoW сервис
        /// </summary>
        private readonly IPribevioUoWService _uowService;

        /// <summary>
        ///     Словарь сотрудника.
        /// </summary>
        private readonly IWorkersDictionary _workersDictionary;
        
        /// <summary>
        ///     Исходных сотрудников в компании.
        /// </summary>
        private IEnumerable<IShortWorkerInfo> _workersInCompany;

        /// <summary>
        ///     Фабрика для получения информации о листе нетрудоспособности.
        /// </summary>
        private readonly IDisabiltySheetInfoFactory _disabiltySheetInfoFactory;

        /// <summary>
        ///     Функция выбора сотрудника, если найдено несколько сотрудников с одинаковым ИНН и СНИЛС
        /// </summary>
        private readonly Func<IEnumerable<IShortWorkerInfo>, IEnumerable<IShortWorkerInfo>> _chooseWorkerFunc;

        #endregion

        public DisabiltySheetImportOfWorkersActivity(IEnumerable<IDisabiltySheet> disabiltySheets, 
            IPribevioUoWService uowService,
            IWorkersDictionary workersDictionary, IDisabiltySheetInfoFactory disabiltySheetInfoFactory,
            Func<IEnumerable<IShortWorkerInfo>, IEnumerable<IShortWorkerInfo>> chooseWorkerFunc)
        {
            _disabiltySheets = disabiltySheets;
            _uowService = uowService;
            _workersDictionary = workersDictionary;
            _disabiltySheetInfoFactory= disabiltySheetInfoFactory;
            _chooseWorkerFunc = chooseWorkerFunc;
        }

        /// <summary>
        ///     Выполняет текущее дейстивие.
        /// </summary>
        /// <param name="progress"> Отчет о состоянии событий.</param>
        protected override void InnerRun(IProgressReport progress)
        {
	        // With no sheets there is no company to read the INN from, so the run ends before any
	        // directory query.
	        if ( !_disabiltySheets.Any() ) return;

	        // The company is taken from the first sheet only, so all sheets in one run are matched
	        // against that company's workers.
	        _workersInCompany = _workersDictionary.GetWorkersShortInfo(_disabiltySheets.First().Connection.Company.InnString);

			List<IShortWorkerInfo> processedWorkersInCompany = new List<IShortWorkerInfo>();
			List<IDisabiltySheetInfoAdapter> processedWorkersElnInfo = new List<IDisabiltySheetInfoAdapter>();

            foreach (IDisabiltySheet disabiltySheet in _disabiltySheets)
            {
                try
                {
					progress.ReportProgress(string.Format("Обработка ЭЛН № {0}", disabiltySheet.Number));

                    disabiltySheet.Content.Position = 0;
                    // The content stream is rewound first so the factory always reads the sheet
                    // from its start, even if it was read before.
                    IDisabiltySheetInfoAdapter workerInfoFromEln = _disabiltySheetInfoFactory.Create(disabiltySheet);

					// A sheet is processed only when both INN and SNILS are present and no company
					// worker matches on both at once; an exact match on both is skipped entirely,
					// so nothing is added or updated for it.
					if (workerInfoFromEln.INN.IsNotNull() && workerInfoFromEln.SNILS.IsNotNull() && 
						_workersInCompany.FirstOrDefault(x => (x.Snils != null && x.Snils.Replace("-", "").Replace(" ", "") == workerInfoFromEln.SNILS) && (x.Inn != null && x.Inn == workerInfoFromEln.INN)).IsNull())
					{
						// Either identifier alone is enough here; the first worker whose
						// normalized SNILS or whose INN matches is taken. Company SNILS values are
						// compared after removing "-" and spaces, so "123-456-789 01" matches
						// "12345678901".
						IShortWorkerInfo findedWorkerInCompany = _workersInCompany.FirstOrDefault(x => (x.Snils != null && x.Snils.Replace("-", "").Replace(" ", "") == workerInfoFromEln.SNILS) || (x.Inn != null && x.Inn == workerInfoFromEln.INN));

						if ( findedWorkerInCompany.IsNotNull() )
						{
							// Сотрудника есть в компании.
							processedWorkersInCompany.Add(findedWorkerInCompany);
							// Both lists grow together, but they are later paired by identifier,
							// not by index.
							processedWorkersElnInfo.Add(workerInfoFromEln);
						}
						else
						{
							// Сотрудника нет в компании, добавляем сотрудника.
							ImportWorkerFromRegisters(workerInfoFromEln, disabiltySheet.Connection.Company);
							_workersInCompany = _workersDictionary.GetWorkersShortInfo(_disabiltySheets.First().Connection.Company.InnString);
							progress.ReportProgress(string.Format("Добавление сотрудника СНИЛС {0}", workerInfoFromEln.SNILS));
						}
					}
                }
                catch (Exception ex)
                {
                    // A failing sheet is reported and skipped; the remaining sheets are still
                    // processed.
                    progress.ReportError(string.Format("Ошибка обработки ЭЛН № {0}: {1}", disabiltySheet.Number, ex.Message));
                    continue;
                }
            }

			// The chooser is called once for all matched workers, and only the workers it returns
			// are updated.
			if ( processedWorkersInCompany.Any() )
			{
				// Для сотрудников компании сопоставляем ЭЛН
				processedWorkersInCompany = _chooseWorkerFunc(processedWorkersInCompany).ToList();
				// Для загруженных ЭЛН обновляем данные о сотруднике в компании.
				foreach ( var worker in processedWorkersInCompany )
				{
					try
					{
						// Lookup is by identifier, not by position, because the chooser may drop
						// or reorder workers; the first sheet matching either SNILS or INN wins.
						// If none matches, elnInfo is null and the catch below reports the error.
						IDisabiltySheetInfoAdapter elnInfo = processedWorkersElnInfo
							.FirstOrDefault(x => (worker.Snils != null && worker.Snils.Replace("-", "").Replace(" ", "") == x.SNILS) || (worker.Inn != null && worker.Inn == x.INN));

						UpdateWorkerFromRegisters(elnInfo, worker);

						progress.ReportProgress(string.Format("Обновление сотрудника СНИЛС {0}", elnInfo.SNILS));
					}
					catch ( Exception ex )
					{
						// An update failure is reported per worker and does not stop the other
						// updates.
						progress.ReportError(string.Format("Ошибка обновления сотрудника СНИЛС  {0}: {1}", worker.Snils, ex.Message));
						continue;
					}
				}
			}
        }

        /// <summary>
        ///     Создает сотрудника, параметры которого взяты с ЭЛН.
        /// </summary>
        /// <param name="elnWorkerInfo">Входные параметры сотрудника.</param>
        /// <param name="company">Организация.</param>
        private void ImportWorkerFromRegisters(IDisabiltySheetInfoAdapter elnWorkerInfo, ICompany company)
        {
            // Создать сотрудника
            // Необходимо заполнять только те поля, которые точно известны с ЭЛН, остальные данные в подразделениях можно донести только вручную.
            //  - ФИО
            //  - пол
            //  - ИНН
            //  - дата рождения
            // ! Так-же следует учесть, что данных с ЭЛН не достаточно, чтобы идентифицировать сотрудника, 
            // ! по этому следует сопостоавить загрузку и на основании сопоставления создавать / обновлять сотрудника.
            if (!string.IsNullOrEmpty(elnWorkerInfo.LastName) && !string.IsNullOrEmpty(elnWorkerInfo.FirstName))
            {
                IWorkerInfo worker = new WorkerInfo
                {
                    LastName = elnWorkerInfo.LastName,
                    FirstName = elnWorkerInfo.FirstName,
                    Patronymic = elnWorkerInfo.Patronymic,
                    INN = elnWorkerInfo.INN,
                    Birthday = elnWorkerInfo.Birthday,
                    SNILS = elnWorkerInfo.SNILS,
                    Gender = elnWorkerInfo.Gender,
                };

                _workersDictionary.AddNewWorker(worker, company);
            }
        }

        /// <summary>
        ///     Обновляет сотрудника, параметры которого взяты с ЭЛН.
        /// </summary>
        /// <param name="elnWorkerInfo">Входные параметры сотрудника.</param>
        /// <param name="worker">Сотрудник.</param>
        private void UpdateWorkerFromRegisters(IDisabiltySheetInfoAdapter elnWorkerInfo, IShortWorkerInfo worker)
        {
            // Without both surname and first name the worker record is left unchanged, matching
            // the rule used when adding.
            if (!string.IsNullOrEmpty(elnWorkerInfo.LastName) && !string.IsNullOrEmpty(elnWorkerInfo.FirstName))
            {
                IWorkerInfo workerInfo = _workersDictionary.GetWorkersInfo(
                        new WorkersDictionaryQueryParam
                        {
                            WorkerIdentifiers = new List<string> { worker.Identifier },
                        })
						.FirstOrDefault();
                
                // All fields from the sheet overwrite the stored values, including null Patronymic
                // or other empty fields.
                workerInfo.LastName = elnWorkerInfo.LastName;
                workerInfo.FirstName = elnWorkerInfo.FirstName;
                workerInfo.Patronymic = elnWorkerInfo.Patronymic;
                workerInfo.INN = elnWorkerInfo.INN;
                workerInfo.Birthday = elnWorkerInfo.Birthday;
                workerInfo.SNILS = elnWorkerInfo.SNILS;
                workerInfo.Gender = elnWorkerInfo.Gender;

                _workersDictionary.UpdateWorker(workerInfo);
            }
        }
    }
}
