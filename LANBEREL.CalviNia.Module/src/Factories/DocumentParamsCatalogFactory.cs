/*
 * Fills a form parameters catalog for a document. CreateCatalog takes the given catalog, or a new
 * one, and adds the reporting period and year from the document. It then adds values from the
 * connection's company: the display name, INN, KPP, law type, an optional phone, and the module
 * type name. The KPP is not read from the company. Instead, a RequestKppEvent is published through
 * the event aggregator, and the value its handlers leave on the argument is used.
 */
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.Utility.Collections;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Repository.Enums;

namespace LANBEREL.CalviNia.Module.Factories
{
    internal class DocumentParamsCatalogFactory : IDocumentParamsCatalogFactory
    {
        #region Constructors
        public DocumentParamsCatalogFactory(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Used in this class only to publish the KPP request.
        /// </summary>
        protected readonly IEventAggregator _eventAggregator;

        #endregion

        #region Implementation of IDocumentParamsCatalogFactory
        /// <summary>
        /// The connection, its Company and the document are all dereferenced without checks, so
        /// each must be non-null.
        /// </summary>
        public IParamsCatalog<object> CreateCatalog(IConnection connection, IParamsCatalog<object> catalog, IDocument document)
        {
            // Passing an existing catalog adds these parameters to what it already holds, while
            // null starts an empty one. In either case the same instance is returned.
            var docCatalog = catalog ?? new ParamsCatalog<object>();

            AddReportingInfo(document, docCatalog);
            AddCompanyInfo(connection, docCatalog);

            return docCatalog;
        }
        #endregion

        #region Methods

        private void AddCompanyInfo(
            IConnection connection,
            IParamsCatalog<object> catalog)
        {
            // The full company name is the default; it is replaced below for both individual
            // taxpayer types.
            var companyNameCurrent = connection.Company.CompanyFullName;

            // For individual entrepreneurs the name is built from the person's parts, e.g. "Last First
            // Middle"; a null part leaves an extra space.
            if (connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers ||
                connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers)
            {
                companyNameCurrent = string.Format("{0} {1} {2}",
                                                              connection.Company.LastName,
                                                              connection.Company.FirstName,
                                                              connection.Company.MiddleName);
            }

            catalog.AddParameter(FormParams.Shared.abonentfullname, companyNameCurrent);

            // Kpp is read right after Publish, so only a handler that sets it during the publish
            // call affects the value added.
            var kppEvent = new RequestKppEventArg(connection.Company);
            _eventAggregator.GetEvent<RequestKppEvent>().Publish(kppEvent);
            // The law type is "legal" only for Organization; every other taxpayer type, including
            // both individual kinds, becomes "individual".
            catalog.AddParameter(FormParams.Shared.abonentinn, connection.Company.InnString)
                   .AddParameter(FormParams.Shared.abonentkpp, kppEvent.Kpp)
                   .AddParameter(FormParams.Shared.abonentlawtype,
                                 connection.Company.TaxpayerType == TaxpayerTypeEnum.Organization
                                     ? "legal"
                                     : "individual");
            // A null or empty phone adds no phone parameter at all, rather than an empty one.
            if (!string.IsNullOrEmpty(connection.Company.PhoneNumber)) catalog.AddParameter(FormParams.Shared.abonentPhoneNumber, connection.Company.PhoneNumber);
            // The module type name is the lowercased description text of ModuleType.CalviNia.
            catalog.AddParameter(FormParams.Shared.moduleTypeName, ModuleType.CalviNia.ToDescription().ToLower());
        }

        /// <summary>
        /// When ReportInfo is null, neither the period nor the year is added.
        /// </summary>
        private void AddReportingInfo(IDocument document, IParamsCatalog<object> catalog)
        {
            // The period goes out as the text of its GetHashCode value, and the year as its
            // ToString text.
            if (document.ReportInfo != null)
                catalog.AddParameter(FormParams.Shared.reportingperiod, document.ReportInfo.Period.GetHashCode().ToString())
                       .AddParameter(FormParams.Shared.reportingyear, document.ReportInfo.Year.ToString());
        }
        #endregion
    }
}
