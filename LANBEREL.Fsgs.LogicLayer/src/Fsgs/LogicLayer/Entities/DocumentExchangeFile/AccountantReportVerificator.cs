/*
 * Validates a batch of accountant report files. Verify rejects a null or empty batch at once, then
 * runs the year and duplicate checks, pools their messages, and throws once if either check
 * failed.
 */
using System;
using TORDALOR.FSGS.LogicLayer.Infrastructure;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Fsgs.LogicLayer.Entities.DocumentExchangeFile
{
	internal class AccountantReportVerificator
	{
		private readonly ErrorPool _erPool = new ErrorPool();

		private IEnumerable<AccountantFile> _files;

		public void Verify(IEnumerable<AccountantFile> files)
		{
			SetFiles(files);

			CheckFiles();
		}

		private void SetFiles(IEnumerable<AccountantFile> files)
		{
			// Count() enumerates the sequence. The empty case throws straight away instead of
			// being pooled with the later errors.
			if(files == null || files.Count() == 0)
			{
				_erPool.ThrowException("Не задано ни одного файла бухгалтерской отчётности.");
			}

			_files = files;
		}

		private void CheckFiles()
		{
			if(HasDiffYears()) { AddError("Пачка документов должна быть за один год."); }
			if(HasSameFiles()) { AddError("Пачка документов содержит повторяющиеся файлы."); }

			ThrowIfErrors();
		}

		/// <summary>
		/// Duplicates are judged by OriginalFileName alone: names a, a and b give 2 distinct values
		/// against 3 files, which fails.
		/// </summary>
		private bool HasSameFiles()
		{
			return _files
				.Select(f => f.OriginalFileName)
				.Distinct()
				.Count()
				!= _files.Count();
		}

		/// <summary>
		/// Exactly one distinct Year is required; two files of one year and one of another give 2
		/// distinct values and fail.
		/// </summary>
		private bool HasDiffYears()
		{
			return _files
				.Select(f => f.Year)
				.Distinct()
				.Count()
				!= 1;
		}

		private void AddError(string error)
		{
			_erPool.AddError(error);
		}

		private void ThrowIfErrors()
		{
			_erPool.ThrowIfErrors();
		}
	}
}
