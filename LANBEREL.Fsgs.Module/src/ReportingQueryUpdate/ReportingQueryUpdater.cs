using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System.Text.RegularExpressions;

namespace LANBEREL.Fsgs.Module.ReportingQueryUpdate
{
	/// <summary>
	/// Обновлятель запросов на получения входящих/исходящих для модуля ФСГС
	/// </summary>
	internal class ReportingQueryUpdater : IReportingQueryUpdater
	{
		#region Fields & Constructors & Ctors
		private readonly ILoggerFacade _logger; // Сервис логгирования 
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="logger">Сервис логгирования</param>
		public ReportingQueryUpdater(ILoggerFacade logger)
		{
			_logger = logger;
		} 
		#endregion

		#region Implementation of IReportingQueryUpdater
		/// <summary>
		/// Обновляет запрос для получения отчетной информации
		/// </summary>
		/// <param name="query">Запрос на выборку данных разделов "Входящие" и "Исходящие"</param>
		/// <returns>Обновленный запрос</returns>
		public ReportingInformationQueryParam Update(ReportingInformationQueryParam query)
		{
			// Logs before the null or empty check below, so a null query throws here; Description
			// may be empty, which only prints nothing.
			_logger.Log(string.Format("ФСГС. Обновление запроса {0}...", query.Description), Category.Debug, Priority.Low);
		    // An empty Description leaves the Fsgs type list untouched; a non-empty one always
		    // replaces it, even with an empty list when no document type's friendly name matches.
		    if (!String.IsNullOrEmpty(query.Description))
		    {
				//для модуля ФСГС фильтрация по FriendlyName документа происходит в фасаде ФСГС
				//здесь просто определяем список типов по этому FriendlyName. Если ничего отсутствует, то список исключаться будет
                var types = query.Description.FilterEnumByFriendlyName<DocumentType>().Select(t => (int) t).ToList();
                // Dictionary.Add throws on a duplicate key, so any earlier Fsgs entry is removed
                // first; the same remove-then-add pattern repeats below.
                if (query.Types.ContainsKey(ModuleType.Fsgs))
                {
                    query.Types.Remove(ModuleType.Fsgs);
                }
                query.Types.Add(ModuleType.Fsgs, types);
                //если это регион, то в Description находится код( например, "77-00")
                string regionRegexp = @"^\d{2}-\d{2}$";
                // A code like "77-00" matches exactly two digits, a dash and two digits; "7-00" or
                // "77-000" do not and leave DepartmentCode unchanged.
                if (Regex.IsMatch(query.Description, regionRegexp))
                {
                    query.DepartmentCode = query.Description;
                }
            }
		    // Only HasValue is tested, so false behaves like true here. This runs after the
		    // Description step and overrides its type list with mailing lists only.
		    if (query.IsIncomingMailings.HasValue)
		    {
                if (query.Types.ContainsKey(ModuleType.Fsgs))
                {
                    query.Types.Remove(ModuleType.Fsgs);
                }
                var types = new List<int> { (int)DocumentType.Mailing };
                query.Types.Add(ModuleType.Fsgs, types);
                query.IsIncoming = true;
		    }
		    // Runs last, so when both incoming flags are set the letters type wins and the mailing
		    // list type is dropped.
		    if (query.IsIncomingLetters.HasValue)
		    {
                if (query.Types.ContainsKey(ModuleType.Fsgs))
                {
                    query.Types.Remove(ModuleType.Fsgs);
                }
                var types = new List<int> { (int)DocumentType.Letter };
                query.Types.Add(ModuleType.Fsgs, types);
                query.IsIncoming = true;
		    }
			// Adds the module once; repeated calls on the same query do not duplicate it.
			if (!query.ForModules.Contains(ModuleType.Fsgs))
			{
				query.ForModules.Add(ModuleType.Fsgs);
			}

			_logger.Log("ФСГС. Завершение обновления запроса.", Category.Debug, Priority.Low);
			return query;
		} 
		#endregion
	}
}
