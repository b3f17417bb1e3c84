/*
 * Counts the results of processing ФСГС transactions for a progress report. Each processed item
 * becomes either an Error detail or a Success detail for its transaction type. Details are merged
 * into one running total, and Text renders the total as lines of counts per transaction type plus
 * an error count.
 */
namespace LANBEREL.Pribevio.LogicLayer.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using LANBEREL.Fsgs.DAL.Enums;
  using LANBEREL.Repository.ProgressReport;
  using LANBEREL.Utility.Extensions.EnumExtensions;

  internal class FsgsReportDetailItem : IReportDetailItem
  {
    /// <summary>
    /// Детали с ошибкой.
    /// </summary>
    public static FsgsReportDetailItem Error
    {
      // Each access builds a new instance, so merging into one result leaves other results
      // unchanged.
      get { return new FsgsReportDetailItem {ErrorsCount = 1}; }
    }

    /// <summary>
    /// Детали с успешной транзакцией.
    /// </summary>
    public static FsgsReportDetailItem Success(TransactionType transaction)
    {
      // The initializer adds to the dictionary made by the constructor, because Statistic cannot
      // be replaced from outside.
      return new FsgsReportDetailItem {Statistic = {{transaction, 1}}};
    }

    /// <summary>
    /// Создает класс отчета.
    /// </summary>
    protected FsgsReportDetailItem()
    {
      Statistic = new Dictionary<TransactionType, Int32>();
    }

    public IDictionary<TransactionType, int> Statistic { get; private set; }

    public int ErrorsCount { get; set; }

    /// <summary>
    /// Types with a zero count are left out, and the error line appears only when errors exist. For
    /// example, Success(A) merged with Error gives the header, then a line for A with 1, then an
    /// error line with 1.
    /// </summary>
    public string Text
    {
      get
      {
        var text = new StringBuilder();

        foreach (var success in Statistic)
        {
          if (success.Value != 0)
          {
            text.AppendFormat("{0}: {1}{2}", success.Key.ToStringValue(), success.Value, Environment.NewLine);
          }
        }

        if (ErrorsCount > 0)
        {
          text.AppendFormat("Ошибка обработки: {0}{1}", ErrorsCount, Environment.NewLine);
        }

        return String.Format("ФСГС:{0}{1}", Environment.NewLine, text);
      }
    }

		public bool CanMerge(IReportDetailItem detail)
    {
      return detail is FsgsReportDetailItem;
    }

		/// <summary>
		/// Only this item changes. The counts of the argument are added per key, so {A:1} merged
		/// with {A:2, B:1} becomes {A:3, B:1}.
		/// </summary>
		public void Merge(IReportDetailItem detail)
    {
      if (CanMerge(detail) == false)
      {
        throw new Exception(String.Format("Невозможно объединить детали {0} и {1}", GetType(), detail.GetType()));
      }

      var report = (FsgsReportDetailItem)detail;
      ErrorsCount += report.ErrorsCount;

      foreach (var stat in report.Statistic)
      {
        if (Statistic.ContainsKey(stat.Key) == false)
        {
          Statistic.Add(stat.Key, stat.Value);
        }
        else
        {
          Statistic[stat.Key] += stat.Value;
        }
      }
    }
  }
}
