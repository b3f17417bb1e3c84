using System;
using System.Collections.Generic;
using System.Text;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Pfr.DAL.Enums;

namespace LANBEREL.Pfr.LogicLayer.Entities
{
	/// <summary>
	/// Детальная запись сводки по ПФР
	/// </summary>
	internal class PfrReportDetailItem :  IReportDetailItem
	{
		/// <summary>
		/// Counts how many times each transaction type occurs; for example A, A, B gives A=2, B=1.
		/// An empty sequence leaves Statistic empty.
		/// </summary>
		public PfrReportDetailItem(IEnumerable<TransactionType> transactions, int errorsCount)
		{
			ErrorsCount = errorsCount;
			Statistic = new Dictionary<TransactionType, int>();
			foreach (TransactionType transaction in transactions)
			{
				if (Statistic.ContainsKey(transaction))
				{
					Statistic[transaction]++;
				}
				else
				{
					Statistic.Add(transaction, 1);
				}
			}
		}

		/// <summary>
		/// Число ошибок при обработке файла (не при создании перехода и т.п.)
		/// </summary>
		public int ErrorsCount { get; set; }

		/// <summary>
		/// Статистика по каждому типу перехода
		/// </summary>
		public IDictionary<TransactionType, int> Statistic { get; private set; }


		#region Реализация IReportDetailItem

		public string Text
		{
			get
			{
				var str = new StringBuilder();
				foreach (var transaction in Statistic)
				{
					// Entries with zero are skipped, so only types that actually occurred are
					// listed.
					if (transaction.Value != 0)
					{
						str.AppendFormat("{0}: {1}{2}", 
							transaction.Key.FriendlyName(), transaction.Value, Environment.NewLine);
					}
				}
				// Processing errors are added on their own line after the per-type counts.
				if (ErrorsCount > 0)
				{
					str.AppendFormat("Ошибка обработки: {0}{1}", ErrorsCount, Environment.NewLine);
				}
				// The header line is always present, even when nothing else is written.
				return string.Format("ПФР:{0}{1}", Environment.NewLine, str);
			}
		}

		/// <summary>
		/// Возможно ли объединить сейчас эти две записи
		/// </summary>
		/// <param name="detail"></param>
		public bool CanMerge(IReportDetailItem detail)
		{
			return detail is PfrReportDetailItem;
		}

		/// <summary>
		/// Объединить с другой записью
		/// </summary>
		/// <param name="detail"></param>
		public void Merge(IReportDetailItem detail)
		{
			// Any other IReportDetailItem type makes this throw rather than being ignored.
			if (!CanMerge(detail))
				throw new Exception(string.Format("Невозможно объединить детали {0} и {1}", GetType(), detail.GetType()));
			var item = (PfrReportDetailItem)detail;
			ErrorsCount += item.ErrorsCount;
			foreach (var transaction in item.Statistic)
			{
				if (!Statistic.ContainsKey(transaction.Key))
				{
					// Types unseen so far are added as-is, so the merged Statistic covers the keys
					// of both items and their counts add up.
					Statistic.Add(transaction.Key, transaction.Value);	
				}
				else
				{
					Statistic[transaction.Key] += transaction.Value;
				}
			}
		}

		#endregion
	}
}
