/*
 * Finds form descriptions and opens their XSD schemas. FormSchemasFacade hands schema lookups to
 * IXsdRepository, using the form's SchemaResource, and hands form lookups to
 * IPribevioFormInfoFacade. PribevioFormInfoFacade queries IPribevioFormInfoRepository with
 * specifications from the injected set and picks one result from each query. Pribevio4Helper takes
 * a version number from a processing instruction in an XML document.
 */
using LANBEREL.Pribevio.FormInfrastructure.Forms.Specifications;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using LANBEREL.FormInfrastructure.Data;
    using LANBEREL.Pribevio.FormInfrastructure.SearchParams;
    using Repository.Enums;
    using LANBEREL.Utility.Specifications;
    using System.Xml.Linq;
    using LANBEREL.Utility.Extensions;

    public class FormSchemasFacade : IFormSchemasFacade
    {
        private IPribevioFormInfoFacade _infoFacade;
        private IXsdRepository _xsdLoader;
        private readonly ISearchParamService _searchParamService;

        public FormSchemasFacade(IXsdRepository loader, IPribevioFormInfoFacade infoFacade, ISearchParamService searchParamService)
        {
            this._infoFacade = infoFacade;
            this._xsdLoader = loader;
            this._searchParamService = searchParamService;
        }

        public Stream GetXSD(IPribevioFormInfo info)
        {
            // Opens the single stream stored under the form's Schema attribute.
            return _xsdLoader.GetSchemaStream(info.SchemaResource);
        }

        public IEnumerable<Stream> GetAllXsd(IPribevioFormInfo info)
        {
            // Returns every stream the repository gives for that same resource, rather than just
            // one.
            return _xsdLoader.GetSchemaStreams(info.SchemaResource);
        }

        public IPribevioFormInfo GetFormByTypeAndVersion(FormType formType, string version)
        {
            return _infoFacade.GetFormByTypeAndVersion(formType, version);
        }

        public IPribevioFormInfo GetActualForm(FormType formType)
        {
            return _infoFacade.GetActualForm(formType);
        }
    }

    public class PribevioFormInfoFacade : IPribevioFormInfoFacade
    {
        private IPribevioFormInfoRepository _infoRepository;
        private IPribevioFormInfoSpecificationsSet _specificationsSet;

        public PribevioFormInfoFacade(IPribevioFormInfoRepository infoRepository, IPribevioFormInfoSpecificationsSet specificationsSet)
        {
            this._infoRepository = infoRepository;
            this._specificationsSet = specificationsSet;
        }

        public IPribevioFormInfo GetActualForm(Repository.Enums.FormType formType)
        {
            ISpecification<IPribevioFormInfo> spec = this._specificationsSet.ActualForms;

            // Single throws unless exactly one actual form has a reporting info of this type.
            // Matching uses ReportingInfo.FormType, so a schema whose SetReportingInfo was never
            // called is skipped.
            return _infoRepository.Query(spec).Single(f => f.ReportingInfo != null && f.ReportingInfo.FormType == formType);
        }

        public IPribevioFormInfo GetFormByTypeAndVersion(FormType formType, string version)
        {
            ISpecification<IPribevioFormInfo> spec =this._specificationsSet.ByTypeAndVersion(formType, version);
            // Returns null when nothing matches; when several forms match, the first in repository
            // order wins.
            return _infoRepository.Query(spec).FirstOrDefault();
        }

        public IPribevioFormInfo GetFormByYearAndQuart(System.DateTime date, FormType formType)
        {
            IPribevioFormInfo retValue = null;
            // GetActualForm throws when there is not exactly one actual form of the type, so this
            // method throws as well, before the date is checked.
            var actual = this.GetActualForm(formType);
            // The actual form is used when the date falls on or after the day of the form's
            // Start. For a Start of 2020-04-01, a date in 2020-04 or later picks the actual form,
            // while an earlier date falls through to the specification.
            if (date.Date >= actual.Start.Date)
            {
                retValue = actual;
            }
            else
            {
                // The fallback takes a form of formType in force on the date, or null if none is.
                ISpecification<IPribevioFormInfo> spec = this._specificationsSet.ByYearAndQuart(date);
                // The filter uses PribevioFormType, the schema's own attribute, whereas
                // GetActualForm matches the reporting info's FormType.
                retValue = _infoRepository.Query(spec).FirstOrDefault(f => f.PribevioFormType == formType);
                
            }

            return retValue;
        }
    }

    public class Pribevio4Helper
    {
        public struct PribevioVersion
        {
            public string SearchPattern;
            /// <summary>
            /// The named group whose capture GetSubstringByPattern returns together with
            /// SearchPattern.
            /// </summary>
            public string VersionGroupName;

            public PribevioVersion(string pattern, string verGroup)
            {
                this.SearchPattern = pattern;
                this.VersionGroupName = verGroup;
            }
        }

        /// <summary>
        /// The group "version" captures digits, a dot and digits, each run 1 to 6 long, that follow
        /// the text `&lt;?F4FORM version="`. For example, an instruction `&lt;?F4FORM
        /// version="1.23"?&gt;` yields "1.23".
        /// </summary>
        public static PribevioVersion FormVersionSearch = new PribevioVersion(@"(?<version>(?<=\<\?F4FORM version="")+\d{1,6}\.\d{1,6})","version");

        public static string GetPribevio4Version(XDocument document)
        {
            // The value comes from the first processing instruction in document order, whatever
            // its target. A document with no processing instruction gives null.
            return document.DescendantNodes().Where(e => e is XProcessingInstruction).ToList().Select(e => e.ToString().GetSubstringByPattern(FormVersionSearch.SearchPattern, FormVersionSearch.VersionGroupName)).FirstOrDefault();
        }

    }
}
