/*
 * Keeps an in-memory catalogue of form descriptions and reporting information, read from an XML
 * stream that a subclass supplies or produced by delegates passed to the constructor. The
 * constructor first builds name tables from the enum member names, then fills both lists: each
 * list comes from its delegate if one is given, otherwise from a full pass over the stream. A
 * stream pass calls the subclass hooks in order: InitReader once, then the Move hook until it
 * returns false, with the GetSingle hook reading each entity. After construction, GetAll, Query
 * and GetAllReportingInfos only read the cached lists. The Get helpers turn arrays of enum member
 * names into enum values for subclasses to use while parsing.
 */
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Specifications;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace LANBEREL.FormInfrastructure
{
    public abstract class FormInfoRepositoryXml<TFormInfo, TReportingInfo> : IFormInfoRepository<TFormInfo, TReportingInfo> where TFormInfo : class
    {
        /// <summary>
        /// Maps each enum value to its member name. GetTypes searches these tables by value to turn
        /// a name back into the enum.
        /// </summary>
        protected IDictionary<TaxpayerTypeEnum, string> _taxpayerTypeNamesCache;

        protected IDictionary<TaxationSystemEnum, string> _taxSystemNamesCache;

        protected IDictionary<OtherTaxesEnum, string> _otherTaxesNamesCache;

        protected List<TReportingInfo> _reportingInfosCache;

        protected List<TFormInfo> _schemasCache;

        /// <summary>
        /// The getter is read once per stream pass, and with no delegates that means twice during
        /// construction, so each read should yield a stream positioned at its start. It is called
        /// from this base constructor, before the derived constructor body runs.
        /// </summary>
        protected abstract Stream FormInfoXmlStream { get; }

        /// <summary>
        /// Passing nulls makes both lists come from parsing FormInfoXmlStream.
        /// </summary>
        public FormInfoRepositoryXml() : this(null, null)
        {
        }

        public FormInfoRepositoryXml(Func<IEnumerable<TReportingInfo>> getReportingInfosFunc, Func<IEnumerable<TFormInfo>> getFormInfosFunc)
        {
            this._taxpayerTypeNamesCache = new Dictionary<TaxpayerTypeEnum, string>();
            Array values = Enum.GetValues(typeof(TaxpayerTypeEnum));
            foreach (TaxpayerTypeEnum item in values)
            {
                this._taxpayerTypeNamesCache.Add(item, item.ToString());
            }
            this._taxSystemNamesCache = new Dictionary<TaxationSystemEnum, string>();
            values = Enum.GetValues(typeof(TaxationSystemEnum));
            foreach (TaxationSystemEnum item in values)
            {
                this._taxSystemNamesCache.Add(item, item.ToString());
            }
            this._otherTaxesNamesCache = new Dictionary<OtherTaxesEnum, string>();
            values = Enum.GetValues(typeof(OtherTaxesEnum));
            foreach (OtherTaxesEnum item in values)
            {
                this._otherTaxesNamesCache.Add(item, item.ToString());
            }
            // ToList runs the lazy parser to the end at this point, so the stream is fully read
            // and the reader disposed before the constructor returns. Reporting infos are loaded
            // before form infos.
            this._reportingInfosCache = (getReportingInfosFunc == null) ? this.GetReportingInfos().ToList<TReportingInfo>() : getReportingInfosFunc().ToList<TReportingInfo>();
            this._schemasCache = ((getFormInfosFunc == null) ? this.GetFormInfos().ToList<TFormInfo>() : getFormInfosFunc().ToList<TFormInfo>());
        }

        public IEnumerable<TFormInfo> GetAll()
        {
            return this._schemasCache;
        }

        /// <summary>
        /// Filtering is lazy and is repeated on each enumeration, yielding matches in cache order.
        /// A null specification throws only once enumeration starts.
        /// </summary>
        public IEnumerable<TFormInfo> Query(ISpecification<TFormInfo> specification)
        {
            foreach (TFormInfo item in this._schemasCache)
            {
                if (specification.IsSatisfiedBy(item))
                {
                    yield return item;
                }
            }
        }

        public IEnumerable<TReportingInfo> GetAllReportingInfos()
        {
            return this._reportingInfosCache;
        }

        /// <summary>
        /// The Move hook must advance the reader to the next form entity and return false at the
        /// end. GetSingleFormInfo then reads the entity at the current position. The using block
        /// disposes the reader when enumeration finishes or is abandoned.
        /// </summary>
        private IEnumerable<TFormInfo> GetFormInfos()
        {
            using (XmlReader reader = XmlReader.Create(this.FormInfoXmlStream))
            {
                this.InitReader(reader);
                while (this.MoveToEntity(reader))
                {
                    yield return this.GetSingleFormInfo(reader);
                }
            }
        }

        /// <summary>
        /// Reads the same stream as GetFormInfos but with the other pair of hooks, so reporting
        /// entries are found by MoveToInfoEntity.
        /// </summary>
        private IEnumerable<TReportingInfo> GetReportingInfos()
        {
            using (XmlReader reader = XmlReader.Create(this.FormInfoXmlStream))
            {
                this.InitReader(reader);
                while (this.MoveToInfoEntity(reader))
                {
                    yield return this.GetSingleReportingInfo(reader);
                }
            }
        }

        protected virtual void InitReader(XmlReader reader)
        {
            // Skips the declaration, whitespace and comments so that the reader sits on the root
            // element before the first Move hook call.
            reader.MoveToContent();
        }

        /// <summary>
        /// A null array means all taxpayer types. Otherwise each string must equal a member name
        /// exactly, case included, or First throws InvalidOperationException. Duplicate names
        /// produce duplicate entries in the result.
        /// </summary>
        protected virtual List<TaxpayerTypeEnum> GetTypes(string[] taxTypes)
        {
            List<TaxpayerTypeEnum> list = new List<TaxpayerTypeEnum>();
            if (taxTypes != null)
            {
                string[] array = taxTypes;
                for (int i = 0; i < array.Length; i++)
                {
                    string type = array[i];
                    list.Add(this._taxpayerTypeNamesCache.First((KeyValuePair<TaxpayerTypeEnum, string> t) => t.Value == type).Key);
                }
            }
            else
            {
                list.AddRange(this._taxpayerTypeNamesCache.Keys);
            }
            return list;
        }

        /// <summary>
        /// Uses the same rules as GetTypes: null gives every taxation system, and an unknown name
        /// throws.
        /// </summary>
        protected virtual List<TaxationSystemEnum> GetSystems(string[] taxSystems)
        {
            List<TaxationSystemEnum> list = new List<TaxationSystemEnum>();
            if (taxSystems != null)
            {
                string[] array = taxSystems;
                for (int i = 0; i < array.Length; i++)
                {
                    string system = array[i];
                    list.Add(this._taxSystemNamesCache.First((KeyValuePair<TaxationSystemEnum, string> t) => t.Value == system).Key);
                }
                return list;
            }
            list.AddRange(this._taxSystemNamesCache.Keys);
            return list;
        }

        /// <summary>
        /// Unlike the two methods above, a null array gives an empty list rather than every value.
        /// </summary>
        protected virtual IEnumerable<OtherTaxesEnum> GetOtherTaxes(string[] taxesTypes)
        {
            List<OtherTaxesEnum> list = new List<OtherTaxesEnum>();
            if (taxesTypes != null)
            {
                string[] array = taxesTypes;
                for (int i = 0; i < array.Length; i++)
                {
                    string type = array[i];
                    list.Add(this._otherTaxesNamesCache.First((KeyValuePair<OtherTaxesEnum, string> t) => t.Value == type).Key);
                }
            }
            return list;
        }

        protected abstract TFormInfo GetSingleFormInfo(XmlReader reader);

        protected abstract TReportingInfo GetSingleReportingInfo(XmlReader reader);

        protected abstract bool MoveToInfoEntity(XmlReader reader);

        protected abstract bool MoveToEntity(XmlReader reader);
    }
}
