/*
 * A progress-report detail that counts successful transactions per TransactionType together with a
 * number of processing errors, and renders both as text. Items start from the Error value (one
 * error) or from Success (one transaction). They are then folded together with Merge, so a batch
 * total is one item into which many single-count items have been merged.
 */
using System.Collections.Generic;
using System.Text;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Entities
{
	internal class PribevioReportDetailItem : IReportDetailItem
	{
		protected PribevioReportDetailItem()
		{
			Statistic = new Dictionary<TransactionType, int>();
		}

		public static PribevioReportDetailItem Error
		{
			// Each read returns a new instance, so merging into the result never changes a shared
			// object.
			get { return new PribevioReportDetailItem { ErrorsCount = 1 }; }
		}

		public static PribevioReportDetailItem Success(TransactionType transaction)
		{
			// The collection initializer adds to the dictionary the constructor created; it does
			// not replace that dictionary.
			return new PribevioReportDetailItem { Statistic = { { transaction, 1 } } };
		}

		public IDictionary<TransactionType, int> Statistic { get; }

		public int ErrorsCount { get; set; }

		#region Implementation of IReportDetailItem

		public string Text
		{
			get
			{
				StringBuilder txBuilder = new StringBuilder();
				foreach (TransactionType type in Statistic.Keys)
				{
					// Types whose count is zero are left out of the text.
					if (Statistic[type] != 0)
					{
						txBuilder.AppendFormat("{0}: {1}{2}", type.ToStringValue(), Statistic[type], System.Environment.NewLine);
					}
				}
				if (ErrorsCount > 0)
				{
					txBuilder.AppendFormat("Ошибка обработки: {0}{1}", ErrorsCount, System.Environment.NewLine);
				}
				// Example: Statistic {A: 2} and ErrorsCount 1 give a header line, then "A: 2",
				// then the error line, with each line ending in a newline.
				return string.Format("ФСС:{0}{1}", System.Environment.NewLine, txBuilder.ToString());
			}
		}

		public bool CanMerge(IReportDetailItem detail)
		{
			return detail is PribevioReportDetailItem;
		}

		public void Merge(IReportDetailItem detail)
		{
			// Any detail of another type throws, so callers should test CanMerge first.
			if (!CanMerge(detail)) throw new System.Exception(string.Format("Невозможно объединить детали {0} и {1}", GetType(), detail.GetType()));

			PribevioReportDetailItem pribevioDetail = (PribevioReportDetailItem)detail;
			ErrorsCount += pribevioDetail.ErrorsCount;
			foreach (var transaction in pribevioDetail.Statistic)
			{
				// Keys not yet present are added with their count, and existing keys are summed; a
				// count of 2 merged with 3 gives 5.
				if (!Statistic.ContainsKey(transaction.Key)) Statistic.Add(transaction.Key, transaction.Value);
				else Statistic[transaction.Key] += transaction.Value;
			}
		}

		#endregion
	}
}
