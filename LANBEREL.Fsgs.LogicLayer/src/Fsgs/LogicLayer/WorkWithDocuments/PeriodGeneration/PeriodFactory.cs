/*
 * Builds the period dictionary entries for one IDP. It scans every Periods enum field by
 * reflection and keeps those tagged with a single FsgsIDPAttribute carrying that IDP. Each kept
 * value is then mapped to a PeriodsDictionary whose Id and Value come from the enum's string-value
 * and description extensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.PeriodGeneration
{
    public class PeriodFactory : IPeriodFactory
    {
        public PeriodFactory()
        {           
        }

        public IEnumerable<IDicElement> CreatePeriodsDictionary(IDP idp)
        {
            var periods = new List<IDicElement>();

            foreach (var period in GetPeriods(idp))
            {
                periods.Add(MapPeriod(period));
            }
            
            return periods;
        }

        private IEnumerable<Periods> GetPeriods(IDP idp)
        {
            var values = new Dictionary<Periods, IDP>();
            foreach (var value in Enum.GetValues(typeof(Periods)))
            {
                // Fields with no FsgsIDPAttribute, or with more than one, fail the count check
                // below and are skipped.
                var IDPs = (value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(FsgsIDPAttribute), false));
                if (IDPs.Count() == 1 && ((FsgsIDPAttribute)IDPs[0]).IDP == idp)
                {
                    values.Add((Periods)value, ((FsgsIDPAttribute)IDPs[0]).IDP);
                }        
            }
            // Every kept entry carries the same IDP, so this stable ordering leaves the entries in
            // the order the dictionary yields them.
            return values.OrderBy(e => e.Value).Select(a => a.Key).ToList();
        }

        private IDicElement MapPeriod(Periods period)
        {
            // MoreAttributes is left null.
            return new PeriodsDictionary { Id=period.ToStringValue(), Value = period.ToDescription() };
        }
    }

    public class PeriodsDictionary : IDicElement
    {
        public string Id { get; set; }
        public IEnumerable<KeyValuePair<string, string>> MoreAttributes { get; set; }

        public string Value { get; set; }
    }
}
