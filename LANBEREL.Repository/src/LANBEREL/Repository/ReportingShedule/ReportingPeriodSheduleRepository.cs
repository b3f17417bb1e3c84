/*
 * Loads period schedules once, in the constructor, by deserializing an XML resource embedded in
 * the assembly named by _storeName, then answers lookups by period code. Derived classes only
 * supply the assembly and resource names.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace LANBEREL.Repository.ReportingShedule
{
    public abstract class ReportingPeriodSheduleRepository : IReportingPeriodSheduleRepository
    {
        protected IEnumerable<IReportingPeriodShedule> _periods;

        public ReportingPeriodSheduleRepository()
        {
            // Runs before the derived constructor body, so the two abstract names must not depend
            // on derived fields set there.
            _periods = GetAllPeriods();
        }
        
        public IReportingPeriodShedule GetPeriodShedule(IReportingPeriod period)
        {
            return GetPeriodShedule(period.PeriodCode);
        }

        public IReportingPeriodShedule GetPeriodShedule(string periodCode)
        {
            // Returns the first schedule whose Code matches, or null when none does.
            return _periods.FirstOrDefault(p => p.Code == periodCode);
        }

        private IEnumerable<IReportingPeriodShedule> GetAllPeriods()
        {
            var serializerInstance = new System.Xml.Serialization.XmlSerializer(typeof(ReportingPeriodSerializer));
            using (var periodsStream = GetPeriodsStream())
            {
                var deserializeItem = (ReportingPeriodSerializer)serializerInstance.Deserialize(periodsStream);
                return deserializeItem.All;
            }
        }

        private Stream GetPeriodsStream()
        {
            var execAssembly = Assembly.Load(_storeName);
            return execAssembly.GetManifestResourceStream(_datesXmlName);
        }

        protected abstract string _storeName { get; }
        protected abstract string _datesXmlName { get; }
    }
}
