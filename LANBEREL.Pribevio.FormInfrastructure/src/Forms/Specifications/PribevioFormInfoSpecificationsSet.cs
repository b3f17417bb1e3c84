/*
 * Builds filters that select form descriptions by the date they are in force, or by form type and
 * version. Each public member returns a new specification object. Its IsSatisfiedBy compares
 * fields of a candidate, so callers can apply it or combine it with others.
 */
using System;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms.Specifications
{
    /// <summary>
    /// Спецификации для выбора форм ФСС.
    /// </summary>
    public class PribevioFormInfoSpecificationsSet : IPribevioFormInfoSpecificationsSet
    {
        /// <summary>
        /// A new specification is built with the current day each time the property is read. An
        /// object kept past midnight still tests against the earlier day.
        /// </summary>
        public ISpecification<IPribevioFormInfo> ActualForms
        {
            get { return new InForceOnDate(DateTime.Today); }
        }

        public ISpecification<IPribevioFormInfo> ByTypeAndVersion(FormType formType, string version)
        {
            return new ByTypeAndVersionSpecification(formType, version);
        }

        /// <summary>
        /// No rounding to a quarter is done. This matches forms in force on exactly this day, the
        /// same test as ActualForms.
        /// </summary>
        public ISpecification<IPribevioFormInfo> ByYearAndQuart(DateTime date)
        {
            return new InForceOnDate(date);
        }

        /// <summary>
        /// Форма действует с даты Start включительно до даты End включительно (End null - без срока).
        /// </summary>
        private sealed class InForceOnDate : CompositeSpecification<IPribevioFormInfo>
        {
            private readonly DateTime _date;

            public InForceOnDate(DateTime date)
            {
                // Only the day part is kept, and Start and End are truncated as well. A form
                // ending 31.03 at 09:00 still matches at 18:00 on 31.03, and a form starting 01.04
                // at 14:00 matches on 01.04.
                _date = date.Date;
            }

            public override bool IsSatisfiedBy(IPribevioFormInfo candidate)
            {
                return candidate.Start.Date <= _date && (!candidate.End.HasValue || candidate.End.Value.Date >= _date);
            }
        }

        private sealed class ByTypeAndVersionSpecification : CompositeSpecification<IPribevioFormInfo>
        {
            private readonly FormType _formType;
            private readonly string _version;

            public ByTypeAndVersionSpecification(FormType formType, string version)
            {
                _formType = formType;
                _version = version;
            }

            public override bool IsSatisfiedBy(IPribevioFormInfo candidate)
            {
                // String == is ordinal and case-sensitive. A null version matches only candidates
                // whose Version is also null.
                return candidate.PribevioFormType == _formType && candidate.Version == _version;
            }
        }
    }
}
