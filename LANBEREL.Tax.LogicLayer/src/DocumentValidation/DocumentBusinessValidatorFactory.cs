/*
 * Builds the business checks run on a document before sending, one IDocumentBusinessValidator per
 * rule. Every getter wraps a lambda in the private Validator class, which turns a null from the
 * rule into a correct result and any string into an error result with that text. The settings,
 * data-access facade, unit-of-work service and procuration service come from the constructor and
 * are used only when Validate runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.LogicLayer.DocumentValidation
{
	/// <summary>
	/// Бизнес-валидаторы документа перед отправкой.
	/// </summary>
	public class DocumentBusinessValidatorFactory : IDocumentBusinessValidatorFactory
	{
		private readonly ITaxSettingsService _settings;
		private readonly ITaxDalFacade _dalFacade;
		private readonly ITaxUoWService _uowService;
		private readonly IProcurationService _procurationService;

		public DocumentBusinessValidatorFactory(ITaxSettingsService settings, ITaxDalFacade dalFacade, ITaxUoWService uowService, IProcurationService procurationService)
		{
			_settings = settings;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_procurationService = procurationService;
		}

		/// <summary>
		/// Предел размера - настройка "tax:MaxNdsGroupSizeMB" (в мегабайтах).
		/// </summary>
		public IDocumentBusinessValidator GetFileSizeValidator()
		{
			return new Validator(d =>
			{
				int maxSizeMb;
				// The setting is read on every validation. A missing, non-numeric, zero or
				// negative value disables the size check entirely.
				if (!int.TryParse(_settings.GetSetting<string>("tax:MaxNdsGroupSizeMB"), out maxSizeMb) || maxSizeMb <= 0)
					return null;
				var content = d.Document.Content;
				// The limit is computed in long so that large megabyte values do not overflow int.
				// For 5 MB the limit is 5 * 1024 * 1024 = 5242880 bytes, so a 5242881-byte content
				// fails. Null content passes.
				return content != null && content.Length > maxSizeMb * 1024L * 1024L
					? string.Format("Размер файла {0} превышает {1} МБ", d.Document.Name, maxSizeMb)
					: null;
			});
		}

		public IDocumentBusinessValidator GetFIOValidator(IConnection connection)
		{
			// Both a missing sign info and a blank or whitespace-only FIO fail.
			return new Validator(d => d.SignInfo == null || string.IsNullOrWhiteSpace(d.SignInfo.Fio)
				? string.Format("Не указаны ФИО подписанта документа {0}", d.Document.Name)
				: null);
		}

		public IDocumentBusinessValidator GetTaxCodeValidator()
		{
			// Valid codes are 1 through 9999 inclusive. Zero, negatives and 10000 fail.
			return new Validator(d => d.Document.TaxDepartmentCode <= 0 || d.Document.TaxDepartmentCode > 9999
				? string.Format("Неверный код налогового органа в документе {0}", d.Document.Name)
				: null);
		}

		/// <summary>
		/// Дубликат - другой уже отправленный по подключению исходящий документ с тем же именем файла.
		/// </summary>
		public IDocumentBusinessValidator GetDuplicateValidator(IConnection connection)
		{
			return new Validator(d =>
			{
				var document = d.Document;
				// Without an original file name there is nothing to compare, so the check passes.
				if (string.IsNullOrEmpty(document.OriginalName))
					return null;
				var query = new TaxDocumentQueryParam
				{
					OriginalName = document.OriginalName,
					Direction = Direction.Outgoing,
					RelatedConnectionsIdentifiers = new List<string> { connection.Identifier.ToString() }
				};
				bool hasDuplicate;
				using (_uowService.GetReadonlyScope())
				{
					// The document itself is excluded by identifier, and only documents with a
					// send/receive date count. An unsent copy with the same name is therefore not
					// a duplicate.
					hasDuplicate = _dalFacade.Repositories.DocumentRepository.Query(query)
						.Any(x => x.Identifier != document.Identifier && x.SentReceiveDate.HasValue);
				}
				return hasDuplicate
					? string.Format("Документ с именем файла {0} уже отправлен", document.OriginalName)
					: null;
			});
		}

		public IDocumentBusinessValidator GetPeriodValidator()
		{
			// Only declarations are checked; other documents pass even without a tax period.
			return new Validator(d => d.Document.IsDeclaration && (d.Document.Tax == null || d.Document.Tax.Year <= 0)
				? string.Format("Не указан отчётный период документа {0}", d.Document.Name)
				: null);
		}

		/// <summary>
		/// ИНН в доверенности подписанта должен совпадать с ИНН его сертификата.
		/// </summary>
		public IDocumentBusinessValidator GetProcurationValidator(IConnection connection)
		{
			return new Validator(d =>
			{
				var signInfo = d.SignInfo;
				// The check passes unless there is both a certificate and a non-empty procuration.
				if (signInfo == null || signInfo.Certificate == null || signInfo.ProcurationContent == null || signInfo.ProcurationContent.Length == 0)
					return null;
				using (var procuration = new MemoryStream(signInfo.ProcurationContent))
				{
					return _procurationService.IsInnEqual(procuration, signInfo.Certificate)
						? null
						: string.Format("ИНН в доверенности не совпадает с ИНН сертификата подписанта документа {0}", d.Document.Name);
				}
			});
		}

		public IDocumentBusinessValidator GetDuplicateAttachmentsValidator()
		{
			return new Validator(d =>
			{
				var attachments = d.Document.Attachments;
				if (attachments == null)
					return null;
				// Names are compared case-insensitively, so "a.pdf" and "A.PDF" count as a repeat.
				// The message lists each repeated name once.
				var duplicates = attachments.GroupBy(a => a.Name, StringComparer.OrdinalIgnoreCase)
					.Where(g => g.Count() > 1).Select(g => g.Key).ToList();
				return duplicates.Count > 0
					? string.Format("Вложения документа {0} повторяются: {1}", d.Document.Name, string.Join(", ", duplicates))
					: null;
			});
		}

		/// <summary>
		/// Проверка одним правилом: текст ошибки или null.
		/// </summary>
		private sealed class Validator : IDocumentBusinessValidator
		{
			private readonly Func<IDocumentWithSign, string> _rule;

			public Validator(Func<IDocumentWithSign, string> rule)
			{
				_rule = rule;
			}

			public DocumentValidateResult Validate(IDocumentWithSign document)
			{
				var error = _rule(document);
				return error == null ? DocumentValidateResult.CreateCorrectResult() : DocumentValidateResult.CreateErrorResult(error);
			}
		}
	}
}
