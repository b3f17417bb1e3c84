/*
 * Reads one reporting form's XML configuration, identified by the KND and FormVersion values it is
 * built with, and turns its elements into objects the tax logic uses. Source paths become
 * SourceReportingData, and each top-level Group becomes an ObjectiveRuleGroup whose selection rule
 * comes from either a GetWay child or a From/To pair. PeriodsCodes supplies the allowed period
 * codes. Element names are prefixed with the namespace given at construction, while attribute
 * names are read without it. IsUsePeriod and AvailablePeriodCodes are computed on first read and
 * kept in private fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Extensions;
using System.Xml.Linq;
using System.Collections;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Comparers;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.Services
{
	internal sealed class ReportingDocumentConfig : IReportingDocumentConfig
	{
        /// <summary>
        /// Root element of the form's configuration. Every query starts here, and no method changes
        /// it.
        /// </summary>
        private XElement _documentConfig;
        private XNamespace _ns;
        /// <summary>
        /// Cache for IsUsePeriod. Null means it has not been computed yet, since GetIsUsePeriod
        /// always returns a concrete bool.
        /// </summary>
        private bool? _isUsePeriod;
        /// <summary>
        /// Cache for AvailablePeriodCodes. It stays null when the config has no PeriodsCodes
        /// element, so in that case the lookup is repeated on every read.
        /// </summary>
        private IEnumerable<string> _availablePeriodCodes;
		/// <summary>
		/// Used when the configuration XML has no namespace, so element names are looked up
		/// unqualified.
		/// </summary>
		public ReportingDocumentConfig(XElement documentConfig, String knd, String formVersion)
        :this(documentConfig, XNamespace.None, knd, formVersion)
        {
        }
        public ReportingDocumentConfig(XElement documentConfig, XNamespace ns, String knd, String formVersion)
        {
            _documentConfig = documentConfig;
            _ns = ns;
            KND = knd;
            FormVersion = formVersion;
        }

        public String KND 
        { 
            get; 
            private set; 
        }

        public String FormVersion 
        { 
            get;
            private set;
        }

        public bool? IsUsePeriod 
        { 
            get
            { 
                if (!_isUsePeriod.HasValue)
                {
                    _isUsePeriod = GetIsUsePeriod();
                }
                return _isUsePeriod;
            } 
        }

        public IEnumerable<string> AvailablePeriodCodes
        {
            get
            {
                if (_availablePeriodCodes == null)
                {
                    _availablePeriodCodes = GetAvailablePeriodCodes();
                }
                return _availablePeriodCodes;
            }
        }

        /// <summary>
        /// Collects direct Source/Path entries with GroupBy left null, then the paths inside
        /// Source-level Group elements, each tagged with its group's By value. Groups that share a
        /// By value are merged under one key, so two Group elements with By="A" yield paths that
        /// all carry GroupBy "A". A missing ID attribute, or a non-numeric or out-of-range value
        /// for Int16.Parse, throws. ToArray makes the result independent of later enumeration.
        /// </summary>
        public IEnumerable<ISourceReportingData> GetSourceReportingDatas()
        {
            var src = _documentConfig.Element(_ns + "Source");
            IEnumerable<SourceReportingData> result = Enumerable.Empty<SourceReportingData>();
            if (src.Elements(_ns + "Path").Any())
            {
                result = result.Concat(
                                        src.Elements(_ns + "Path")
                                        .Select(e => new SourceReportingData(Int16.Parse(e.Attribute("ID").Value), e.Value)));
            }
            if (src.Elements(_ns + "Group").Any())
            {
                result = result.Concat(src.Elements(_ns + "Group")
                    .GroupBy(x => x.Attribute("By").Value)
                    .Select(x => x.Elements(_ns + "Path")
                                  .Select(e => new SourceReportingData(Int16.Parse(e.Attribute("ID").Value), e.Value, x.Key)))
                    .Union());
            }
            return result.ToArray();
        }

        /// <summary>
        /// Builds one ObjectiveRuleGroup per top-level Group element. A GetWay child takes
        /// priority: its And element values, followed by its Function attribute values with
        /// duplicates removed, name the selection functions. Otherwise both From and To must be
        /// present. A group with neither throws, with a message naming KND and FormVersion. One
        /// ReportingPeriodInfoService instance is shared by every rule built in this call.
        /// </summary>
        public IEnumerable<IObjectiveRuleGroup> GetObjectiveRuleGroups()
        {
            var reportingPeriodInfoSrv = new ReportingPeriodInfoService();
            return _documentConfig.Elements(_ns + "Group").Select(x =>
            {
                ISelectionRule selectionRule = null;

                if (x.Element(_ns + "GetWay") != null)
                {
                    selectionRule = new RulePeriodicity(
                        x.Element(_ns + "GetWay").Elements(_ns + "And")
                        .Select(f => f.Value)
                        .Concat(
                            x.Element(_ns + "GetWay").Attributes("Function")
                            .Select(f => f.Value)).Distinct(),
                        reportingPeriodInfoSrv);
                }
                else if (x.Element(_ns + "From") != null
                        && x.Element(_ns + "To") != null)
                {
                    var fromPeriod = x.Element(_ns + "From").Value;
                    var toPeriod = x.Element(_ns + "To").Value;
                    
                    selectionRule = new RuleFromTo(fromPeriod, toPeriod
                        , reportingPeriodInfoSrv);
                }

                if (selectionRule == null)
                {
                    throw new ArgumentNullException(String.Format("Правило выборки для текущей группы документа кнд {0} версии {1} не было задано в конфигурации",KND, FormVersion));
                }

                // These paths carry a SourceID attribute rather than ID. Direct paths get no group
                // key, while paths in nested Group elements get their group's By value.
                IEnumerable<ObjectiveReportingData> reportingDatas = Enumerable.Empty<ObjectiveReportingData>();
                if (x.Elements(_ns + "Path") != null)
                {
                    reportingDatas = reportingDatas.Concat(
                                                x.Elements(_ns + "Path")
                                                .Select(e =>
                                                    new ObjectiveReportingData(Int16.Parse(e.Attribute("SourceID").Value), e.Value)));
                }
                if (x.Elements(_ns + "Group") != null)
                {
                    reportingDatas = reportingDatas.Concat(
                        x.Elements(_ns + "Group")
                        .GroupBy(
                            g => g.Attribute("By").Value,
                            g => g.Elements(_ns + "Path"))
                        
                        .Select(g =>
                            g.Select(paths =>
                                paths.Select(e =>
                                    new ObjectiveReportingData(Int16.Parse(e.Attribute("SourceID").Value), e.Value, g.Key)))
                        )
                        .Union().Union());
                }
                
                return new ObjectiveRuleGroup(
                    selectionRule, reportingDatas.Cast<IObjectiveReportingData>().ToArray());
            }
            ).ToArray();
        }

        /// <summary>
        /// Compares each direct Source/Path ID attribute as text with id.ToString(), so an
        /// attribute written as "07" does not match id 7. Paths inside Source groups are not
        /// searched. When IDs repeat, the first match wins, and null is returned when nothing
        /// matches.
        /// </summary>
        public string GetSourcePathByID(short id)
        {
            var path = _documentConfig.Element(_ns + "Source").Elements(_ns + "Path")
                        .Where(p => p.Attribute("ID").Value == id.ToString()).FirstOrDefault();
            if (path == null)
            {
                return null;
            }

            return path.Value;
        }

        /// <summary>
        /// Splits the PeriodsCodes text on commas without trimming, so "21, 22" gives "21" and "
        /// 22".
        /// </summary>
        private IEnumerable<string> GetAvailablePeriodCodes()
        {
            if (_documentConfig.Element(_ns + "PeriodsCodes") != null)
            {
                return _documentConfig.Element(_ns + "PeriodsCodes").Value.Split(',');
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// True when any GetWay group names a selection function whose PeriodicityTypeAttribute
        /// value is PeriodicityType.Period, or when any group has both From and To. Function names
        /// are gathered the same way as in GetObjectiveRuleGroups, and names that do not parse
        /// count as SelectionFunctionsEnum.Unknown. The GroupBy only serves to reach each group's
        /// name list through its Key.
        /// </summary>
        private bool GetIsUsePeriod()
        {
            var isUsePeriod = _documentConfig.Elements(_ns + "Group").Where(x => x.Element(_ns + "GetWay") != null)
                                    .GroupBy(x => x.Element(_ns + "GetWay").Elements(_ns + "And").Select(f => f.Value)
                                            .Concat(x.Element(_ns + "GetWay").Attributes("Function").Select(f => f.Value)).Distinct())
                                    
                                    .Any(x => x.Key.Any(t => PeriodicityTypeAttribute.GetValueFor<SelectionFunctionsEnum>(t.GetXmlEnumValueOrDefault(SelectionFunctionsEnum.Unknown)) == PeriodicityType.Period));
            var isUseRangeOfPeriods = _documentConfig.Elements(_ns + "Group").Where(x => x.Element(_ns + "From") != null
                                                && x.Element(_ns + "To") != null)
                                        .Count() > 0;
            return isUsePeriod || isUseRangeOfPeriods;
        }
	}
}
