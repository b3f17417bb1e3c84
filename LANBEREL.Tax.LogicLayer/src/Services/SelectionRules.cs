/*
 * Defines the criteria that decide whether a stored document matches a current reporting period,
 * and the two rule types that build them from the form configuration. Each criterion's Compare
 * takes a document and a CriteriaArgs holding the current period code and year. Period-based
 * criteria resolve both the current code and the document's Order693PeriodCode through
 * ReportingPeriodInfoService into an interval type and an index. RuleFromTo turns a pair of month
 * or quarter names into one FromToPeriodCriterion. RulePeriodicity turns a list of function names
 * into criteria chained with And.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Comparers;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.Tax.LogicLayer.Services
{
    #region Выборки
    /// <summary>
    /// The period being reported: a code that ReportingPeriodInfoService resolves, and the year
    /// that the year-based criteria compare with the document's Tax.Year.
    /// </summary>
    public sealed class CriteriaArgs
    {
        public CriteriaArgs(String period, Int32 year)
        {
            Period = period;
            Year = year;
        }
        public String Period { get; private set; }
        public Int32 Year { get; private set; }
    }

    public sealed class AvailablePeriodCodesCriterion : CompositeComparator<IDocument, CriteriaArgs>
    {
        private IEnumerable<string> _availableCodes;
        public AvailablePeriodCodesCriterion(IEnumerable<string> availableCodes)
        {
            _availableCodes = availableCodes;
        }
        public override bool Compare(DAL.Entities.IDocument entity, CriteriaArgs args)
        {
            // A null code list means no restriction, so every period passes. Otherwise the current
            // code must appear in the list exactly as written. The document itself is not
            // examined.
            return _availableCodes == null || _availableCodes.Contains(args.Period);
        }
    }

    /// <summary>
    /// Matches a range within one year. Both the current period and the document's period must be
    /// of the configured interval type, the document must be from the current year, its index must
    /// equal the range start, and the current index must equal the range end. With a month range
    /// from 1 to 3, a document for month 1 matches only when the current period is month 3 of that
    /// same year.
    /// </summary>
    internal sealed class FromToPeriodCriterion : CompositeComparator<IDocument, CriteriaArgs>
    {
        private int _fromPeriod;
        private int _toPeriod;
        private ReportingDeliveryInterval _periodType;
        /// <summary>
        /// Resolves a period code into its interval type and its index within the year.
        /// </summary>
        private ReportingPeriodInfoService _reportingPeriodInfoSrv;

        public FromToPeriodCriterion(int fromPeriod, int toPeriod, ReportingDeliveryInterval periodType
            , ReportingPeriodInfoService reportingPeriodInfoSrv)
        {
            _fromPeriod = fromPeriod;
            _toPeriod = toPeriod;
            _periodType = periodType;
            _reportingPeriodInfoSrv = reportingPeriodInfoSrv;
        }
        public override bool Compare(IDocument entity, CriteriaArgs args)
        {
            var currInfo = _reportingPeriodInfoSrv.GetDeliveryIntervalInfo(args.Period);
            var docInfo = _reportingPeriodInfoSrv.GetDeliveryIntervalInfo(entity.Tax.Order693PeriodCode);

            // A month range never matches quarterly periods, and a quarter range never matches
            // monthly ones.
            if (currInfo.DeliveryInterval != _periodType || docInfo.DeliveryInterval != _periodType)
            {
                return false;
            }
			// Если год документа совпадает с годом текущего периода
			if (entity.Tax.Year == args.Year)
            {
				// Если индекс отчетного периода документа равен индексу периода начала диапазона
				if (docInfo.Index.Value == _fromPeriod)
				{
					// Проверяем, что индекс текущего периода равен индексу периода окончания диапазона
					return currInfo.Index.Value == _toPeriod;
				}
            }
            return false;
        }
    }
    
    internal sealed class MounthEarlierCriterion : CompositeComparator<IDocument, CriteriaArgs>
    {
        private ReportingPeriodInfoService _reportingPeriodInfoSrv;
        
        public MounthEarlierCriterion(
            ReportingPeriodInfoService reportingPeriodInfoSrv)
        {
            _reportingPeriodInfoSrv = reportingPeriodInfoSrv;
        }
        
        /// <summary>
        /// Accepts only the document for the month just before the current one, and both codes must
        /// resolve to monthly intervals. For current month 5 the document must be month 4 of the
        /// same year. For current month 1 the computed index is 0, so the document must be month 12
        /// of the previous year.
        /// </summary>
        public override bool Compare(IDocument entity, CriteriaArgs args)
        {
            var currInfo = _reportingPeriodInfoSrv.GetDeliveryIntervalInfo(args.Period);
            var docInfo = _reportingPeriodInfoSrv.GetDeliveryIntervalInfo(entity.Tax.Order693PeriodCode);

            if (currInfo != null && docInfo != null
                && currInfo.DeliveryInterval == ReportingDeliveryInterval.Month
                && docInfo.DeliveryInterval == ReportingDeliveryInterval.Month)
            {
                int earlierMounthIndex = currInfo.Index.Value - 1;    
                
                if (earlierMounthIndex == 0)
                {
                    if (entity.Tax.Year != args.Year - 1)
                        return false;
                    earlierMounthIndex = 12;
                }
                else if (entity.Tax.Year != args.Year)
                    return false;
                return docInfo.Index.Value == earlierMounthIndex;
            }
            return false;
        }
    }

    internal sealed class QuarterEarlierCriterion : CompositeComparator<IDocument, CriteriaArgs>
    {
        private ReportingPeriodInfoService _reportingPeriodInfoSrv;

        public QuarterEarlierCriterion(ReportingPeriodInfoService reportingPeriodInfoSrv)
        {
            _reportingPeriodInfoSrv = reportingPeriodInfoSrv;
        }

        /// <summary>
        /// Same scheme as the month criterion, but for quarterly intervals. Current quarter 3
        /// requires quarter 2 of the same year, and current quarter 1 wraps to quarter 4 of the
        /// previous year.
        /// </summary>
        public override bool Compare(IDocument entity, CriteriaArgs args)
        {
            var currInfo = _reportingPeriodInfoSrv.GetDeliveryIntervalInfo(args.Period);
            var docInfo = _reportingPeriodInfoSrv.GetDeliveryIntervalInfo(entity.Tax.Order693PeriodCode);
            
            if (currInfo != null && docInfo != null 
                && currInfo.DeliveryInterval == ReportingDeliveryInterval.Quarter
                && docInfo.DeliveryInterval == ReportingDeliveryInterval.Quarter)
            {

                int earlierQuarter = currInfo.Index.Value - 1;

                if (earlierQuarter == 0)
                {
                    if (entity.Tax.Year != args.Year - 1)
                        return false;
                    earlierQuarter = 4;
                }
                else if (entity.Tax.Year != args.Year)
                    return false;

                return docInfo.Index.Value == earlierQuarter;
            }
            return false;
        }
    }
    
    internal sealed class SamePeriodCriterion : CompositeComparator<IDocument, CriteriaArgs>
    {
        private ReportingPeriodInfoService _reportingPeriodInfoSrv;

        public SamePeriodCriterion(ReportingPeriodInfoService reportingPeriodInfoSrv)
        {
            _reportingPeriodInfoSrv = reportingPeriodInfoSrv;
        }
        /// <summary>
        /// Matches when both periods have the same interval type and index. Years are not compared,
        /// so on its own this accepts the same month or quarter of any year.
        /// </summary>
        public override bool Compare(IDocument entity, CriteriaArgs args)
        {
            var currInfo = _reportingPeriodInfoSrv.GetDeliveryIntervalInfo(args.Period);
            var docInfo = _reportingPeriodInfoSrv.GetDeliveryIntervalInfo(entity.Tax.Order693PeriodCode);

            if (currInfo.DeliveryInterval == docInfo.DeliveryInterval)
            {
                return currInfo.Index.Value == docInfo.Index.Value;
            }
            return false;
        }
    }
    
    internal sealed class SameYearCriterion : CompositeComparator<IDocument, CriteriaArgs>
    {
        public override bool Compare(DAL.Entities.IDocument entity, CriteriaArgs args)
        {
            return entity.Tax.Year == args.Year;
        }
    }

    public sealed class SourceCreterion : CompositeComparator<IDocument, CriteriaArgs>
    {
        private long _sourceID;
        public SourceCreterion(long sourceID)
        {
            _sourceID = sourceID;
        }
        /// <summary>
        /// True when any of the document's reporting data entries carries the given SourceID; args
        /// are not used.
        /// </summary>
        public override bool Compare(IDocument entity, CriteriaArgs args)
        {
            return entity.ReportingDatas.Any(x => x.SourceID == _sourceID);
        }
    }

    internal sealed class TwoYearEarlierCriterion : CompositeComparator<IDocument, CriteriaArgs>
    {
        public override bool Compare(DAL.Entities.IDocument entity, CriteriaArgs args)
        {
            // Only years are compared: with current year Y, the document's year must be Y - 2.
            // Periods are ignored.
            return entity.Tax.Year == args.Year - 2;
        }
    }

    internal sealed class YearEarlierCriterion : CompositeComparator<IDocument, CriteriaArgs>
    {
        public override bool Compare(DAL.Entities.IDocument entity, CriteriaArgs args)
        {
            return entity.Tax.Year == args.Year - 1;
        }
    }

    #endregion

    #region Rule
    internal sealed class RuleFromTo : ISelectionRule
    {
        private string _fromPeriod;
        private string _toPeriod;
        private ReportingPeriodInfoService _reportingPeriodInfoSrv;

        public RuleFromTo(string fromPeriod, string toPeriod, ReportingPeriodInfoService reportingPeriodInfoSrv)
        {
            _fromPeriod = fromPeriod;
            _toPeriod = toPeriod;
            _reportingPeriodInfoSrv = reportingPeriodInfoSrv;
        }

        /// <summary>
        /// Reads the From value as a month name first, and only when it is not one, as a quarter
        /// name. The To value is then read with the same kind of lookup, so a To value that is not
        /// a name of that kind gives 0. When From is neither a month nor a quarter name, the result
        /// is null.
        /// </summary>
        public IEntityComparator<IDocument, CriteriaArgs, bool> GetCriterion()
        {
            IEntityComparator<IDocument, CriteriaArgs, bool> criterion = null;
            var mounthValue = GetMounthValue(_fromPeriod);
            if (mounthValue != 0)
            {
                var toMounthValue = GetMounthValue(_toPeriod);
                criterion = new FromToPeriodCriterion(mounthValue, toMounthValue, ReportingDeliveryInterval.Month, _reportingPeriodInfoSrv);
            }
            else
            {
                var quarterValue = GetQuarterValue(_fromPeriod);
                if (quarterValue != 0)
                {
                    var toQuarterValue = GetQuarterValue(_toPeriod);
                    criterion = new FromToPeriodCriterion(quarterValue, toQuarterValue, ReportingDeliveryInterval.Quarter, _reportingPeriodInfoSrv);
                }
            }
            return criterion;
        }

        /// <summary>
        /// Maps the twelve Russian month names, matched exactly, to 1 through 12. Any other text,
        /// including different case or surrounding spaces, returns 0, which GetCriterion treats as
        /// not a month.
        /// </summary>
        private int GetMounthValue(string mounth)
        {
            switch (mounth)
            {
                case "Январь":
                    return 1;
                case "Февраль":
                    return 2;
                case "Март":
                    return 3;
                case "Апрель":
                    return 4;
                case "Май":
                    return 5;
                case "Июнь":
                    return 6;
                case "Июль":
                    return 7;
                case "Август":
                    return 8;
                case "Сентябрь":
                    return 9;
                case "Октябрь":
                    return 10;
                case "Ноябрь":
                    return 11;
                case "Декабрь":
                    return 12;
                default:
                    return 0;
            }
        }

        private int GetQuarterValue(string quarter)
        {
            switch (quarter)
            {
                case "I квартал":
                    return 1;
                case "II квартал":
                    return 2;
                case "III квартал":
                    return 3;
                case "IV квартал":
                    return 4;
                default:
                    return 0;
            }
        }
    }

    internal sealed class RulePeriodicity : ISelectionRule
    {
        /// <summary>
        /// Function names in configuration order, with duplicates already removed by
        /// ReportingDocumentConfig. The first name starts the And chain.
        /// </summary>
        private IEnumerable<string> _getFuncCriteria;
        private ReportingPeriodInfoService _reportingPeriodInfoSrv;

        public RulePeriodicity(IEnumerable<string> getFuncCriteria, ReportingPeriodInfoService reportingPeriodInfoSrv)
        {
            _getFuncCriteria = getFuncCriteria;
            _reportingPeriodInfoSrv = reportingPeriodInfoSrv;
        }
        
        public IEntityComparator<IDocument, CriteriaArgs, bool> GetCriterion()
        {
            return CreateSearchCriteria(_getFuncCriteria);
        }


        /// <summary>
        /// Starts from the first name's criterion and chains each following one with And, so every
        /// named function has to hold. For SamePeriod followed by SameYear, a document matches only
        /// the same period of the current year. An empty list makes First throw
        /// InvalidOperationException.
        /// </summary>
        private IEntityComparator<IDocument, CriteriaArgs, bool> CreateSearchCriteria(IEnumerable<string> getWays)
        {
            var searchCriterion = CreateSearchCriterion(getWays.First());
            
            foreach (var getWay in getWays.Skip(1))
            {
                searchCriterion = searchCriterion.And(CreateSearchCriterion(getWay));
            }

            return searchCriterion;
        }

        
        private IEntityComparator<IDocument, CriteriaArgs, bool> CreateSearchCriterion(string getWay)
        {
            // The name goes through its XML enum mapping, with Unknown as the fallback.
            var selectionFunctionType = getWay.GetXmlEnumValueOrDefault(SelectionFunctionsEnum.Unknown);

            switch (selectionFunctionType)
            {
                case SelectionFunctionsEnum.SamePeriod:
                    return new SamePeriodCriterion(_reportingPeriodInfoSrv);
                    
                case SelectionFunctionsEnum.MounthEarlier:
                    return new MounthEarlierCriterion(_reportingPeriodInfoSrv);

                case SelectionFunctionsEnum.QuarterEarlier:
                    return new QuarterEarlierCriterion(_reportingPeriodInfoSrv);

                case SelectionFunctionsEnum.SameYear:
                    return new SameYearCriterion();

                case SelectionFunctionsEnum.YearEarlier:
                    return new YearEarlierCriterion();

                case SelectionFunctionsEnum.TwoYearEarlier:
                    return new TwoYearEarlierCriterion();

                // Unrecognised names produce null instead of throwing.
                case SelectionFunctionsEnum.Unknown:
                default:
                    return null;
            }
        }
    }
    #endregion

	/// <summary>
	/// A path entry from the Source section. GroupBy is null for direct Source paths and holds the
	/// group's By value for grouped ones.
	/// </summary>
	internal sealed class SourceReportingData : ISourceReportingData
	{
		public SourceReportingData(Int16 id, String path, String groupBy = null)
		{
			ID = id;
			Path = path;
			GroupBy = groupBy;
		}
		public Int16 ID { get; private set; }
		public String Path { get; private set; }
		public String GroupBy { get; private set; }
	}
	
}
