/*
 * Holds per-content-type counts of processed documents for a progress report, renders them as
 * text, and adds counts from other items of the same type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.Entities
{
	/// <summary>
	/// Детальная запись сводки по ФНС: число обработанных документов каждого типа
	/// </summary>
	internal class TaxReportDetailItem : IReportDetailItem
	{
		public TaxReportDetailItem(IDictionary<DocumentContentType, int> statistic)
		{
			// The dictionary is copied, so later changes to the caller's dictionary do not reach
			// this item.
			Statistic = new Dictionary<DocumentContentType, int>(statistic);
		}

		public IDictionary<DocumentContentType, int> Statistic { get; private set; }

		public string Text
		{
			get
			{
				var str = new StringBuilder();
				foreach (var item in Statistic)
				{
					// Zero counts are omitted, but the "ФНС:" header line is always produced, even
					// when every count is zero.
					if (item.Value != 0)
					{
						str.AppendFormat("{0}: {1}{2}", item.Key.FriendlyName(), item.Value, Environment.NewLine);
					}
				}
				return string.Format("ФНС:{0}{1}", Environment.NewLine, str);
			}
		}

		public bool CanMerge(IReportDetailItem detail)
		{
			return detail is TaxReportDetailItem;
		}

		public void Merge(IReportDetailItem detail)
		{
			if (!CanMerge(detail))
				throw new Exception(string.Format("Невозможно объединить детали {0} и {1}", GetType(), detail.GetType()));
			foreach (var item in ((TaxReportDetailItem)detail).Statistic)
			{
				int count;
				// TryGetValue leaves count at 0 for a missing key, so a type present only in the
				// other item is added. For example, {A:2} merged with {A:1, B:3} gives {A:3, B:3}.
				Statistic.TryGetValue(item.Key, out count);
				Statistic[item.Key] = count + item.Value;
			}
		}
	}
}
