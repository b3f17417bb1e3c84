/*
 * Builds the parameter catalog a form uses when opening a document. Given a connection and a
 * document, it adds the reporting period, the company details, activity areas, licenses and
 * program info into the catalog, in that order. An existing catalog is extended in place, and a
 * null one is replaced by a new one. The company's KPP is not read from the company here; it is
 * obtained by publishing a RequestKppEvent and reading the answer back from the argument.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Collections;
using System.Linq;
using IDocument = LANBEREL.Fsrar.DAL.Entities.IDocument;
using IConnection = LANBEREL.Fsrar.DAL.Entities.IConnection;
using FormParams = LANBEREL.FormInfrastructure.FormParams.FormParams;
using Shared = LANBEREL.FormInfrastructure.FormParams.FormParams.Shared;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Repository.Enums;
using TORDALOR.Crypto;

namespace LANBEREL.Fsrar.Module.Factories
{
    class DocumentParamsCatalogFactory : IDocumentParamsCatalogFactory
    {
        protected readonly IVariableResources _varResources;
        protected readonly IEventAggregator _eventAggregator;

        public DocumentParamsCatalogFactory(IVariableResources varResources,
            IEventAggregator eventAggregator)
        {
            _varResources = varResources;
            _eventAggregator = eventAggregator;
        }

        public IParamsCatalog<object> CreateCatalog(IConnection connection, IParamsCatalog<object> catalog, IDocument document)
        {
            // A passed-in catalog is changed and returned as the same instance; null starts an
            // empty ParamsCatalog.
            var paramsCatalog = catalog ?? new ParamsCatalog<object>();

            AddReportingInfo(document, paramsCatalog);
            AddCompanyInfo(connection, paramsCatalog);
            AddActivityAreas(connection, paramsCatalog);
            AddLicenses(connection, paramsCatalog);

            AddProgrammInfo(paramsCatalog);

            return paramsCatalog;
        }

        private void AddReportingInfo(IDocument document, IParamsCatalog<object> catalog)
        {
            // A document with no ReportInfo gets no form code, period or year parameters.
            if (document.ReportInfo != null)
            {
                catalog
                    .AddParameter(FormParams.Fsrar.formCode, document.ReportInfo.FormCode)
                    .AddParameter(Shared.reportingperiod, document.ReportInfo.Period.GetHashCode().ToString())
                    .AddParameter(Shared.reportingyear, document.ReportInfo.Year.ToString());
            }
        }

        private void AddActivityAreas(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            // Each activity area is copied into a new ActivityAreaInfo holding only its address,
            // KPP and name. ToList makes the list at build time, so a connection with no areas
            // gives an empty list rather than no parameter.
            paramsCatalog
                .AddParameter(FormParams.Fsrar.activityAreas, connection.ActivityAreas
                    .Select(a =>
                        new ActivityAreaInfo()
                        {
                            Address = a.Address,
                            Kpp = a.Kpp,
                            Name = a.Name
                        })
                .Cast<IActivityAreaInfo>()
                .ToList());
        }

        private void AddLicenses(IConnection connection, IParamsCatalog<object> paramsCatalog)
        {
            // Licenses are projected the same way, with the license's SerialNumber stored as
            // Number; an empty license set still adds an empty list.
            paramsCatalog
                .AddParameter(FormParams.Fsrar.licenses, connection.Licenses
                    .Select(l =>
                        new LicenseInfo()
                        {
                            Series = l.Series,
                            Number = l.SerialNumber,
                            IssueDate = l.IssueDate,
                            ExpireDate = l.ExpireDate,
                            TypeCode = l.TypeCode
                        })
                .Cast<ILicenseInfo>()
                .ToList());
        }

        private void AddProgrammInfo(IParamsCatalog<object> paramsCatalog)
        {
            var productVersion = _varResources.ProductVersion;
            // The version is cut to its first 10 characters; for example, "12.345.6789.0" (13
            // characters) becomes "12.345.678".
            productVersion = productVersion.Length > 10 ? productVersion.Substring(0, 10) : productVersion;
            
            paramsCatalog
                .AddParameter(FormParams.Fsrar.programmName, "Фельдъегерь".ToUpper())
                .AddParameter(FormParams.Fsrar.programmVersion, productVersion);
        }
        
        private void AddCompanyInfo(IConnection connection, IParamsCatalog<object> catalog)
        {
            // The full company name is used by default; the two individual taxpayer types replace
            // it with last, first and middle names joined by spaces.
            var organizationName = connection.Company.CompanyFullName;
            if (connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers || connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers)
            {
                // An empty middle name still leaves a trailing space, because string.Format
                // inserts the separators regardless.
                organizationName = string.Format("{0} {1} {2}", connection.Company.LastName, connection.Company.FirstName, connection.Company.MiddleName);
            }
            catalog.AddParameter(Shared.abonentfullname, organizationName);

            // Kpp is read right after Publish, so it holds whatever the subscribers that ran
            // during Publish set, or its initial value if none did.
            var kppEventArg = new RequestKppEventArg(connection.Company);
            _eventAggregator.GetEvent<RequestKppEvent>().Publish(kppEventArg);

            catalog
                .AddParameter(Shared.abonentinn, connection.Company.InnString)
                .AddParameter(Shared.abonentkpp, kppEventArg.Kpp)
                .AddParameter(Shared.abonentlawtype, connection.Company.TaxpayerType == TaxpayerTypeEnum.Organization ?
                    "legal" : "individual");

            // Optional contact fields are added only when present, so a form sees a missing key
            // instead of an empty value.
            if (!string.IsNullOrEmpty(connection.Company.PhoneNumber))
            {
                catalog.AddParameter(Shared.abonentPhoneNumber, connection.Company.PhoneNumber);
            }
            if (!string.IsNullOrEmpty(connection.Company.Email))
            {
                catalog.AddParameter(Shared.abonentEmail, connection.Company.Email);
            }
            if (connection.Company.Address.IsNotNull())
            {
                catalog.AddParameter(Shared.address, connection.Company.Address);
            }
            if (connection.Company.CeoCertificate != null)
            {
                // The CEO name is taken from the subject of the CEO certificate and upper-cased; a
                // missing name part stays null because of the ?. operator.
                var fio = new FioEntity(Helper.GetFioFromNameComponent(connection.Company.CeoCertificate.Subject));
                catalog
                    .AddParameter(Shared.ceoLastName, fio.Фамилия?.ToUpper())
                    .AddParameter(Shared.ceoFirstName, fio.Имя?.ToUpper())
                    .AddParameter(Shared.ceoPatronymic, fio.Отчество?.ToUpper());
            }
            // Individual name parts are added one by one, each only when it is non-empty, so a
            // partial name gives partial parameters.
            if (connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers || connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers)
            {
                if (!string.IsNullOrEmpty(connection.Company.FirstName))
                {
                    catalog.AddParameter(Shared.individualFirstName, connection.Company.FirstName);
                }
                if (!string.IsNullOrEmpty(connection.Company.LastName))
                {
                    catalog.AddParameter(Shared.individualLastName, connection.Company.LastName);
                }
                if (!string.IsNullOrEmpty(connection.Company.MiddleName))
                {
                    catalog.AddParameter(Shared.individualPatronymic, connection.Company.MiddleName);
                }
            }
            // The accountant's name string is split by FioEntity; each part is added even if that
            // part comes out null.
            if (connection.Company.HeadAccountantName.IsNotNullEmptyOrWhiteSpace())
            {
                var fioEntity = new FioEntity(connection.Company.HeadAccountantName);
                catalog.AddParameter(Shared.accountantFirstName, fioEntity.Имя);
                catalog.AddParameter(Shared.accountantLastName, fioEntity.Фамилия);
                catalog.AddParameter(Shared.accountantPatronymic, fioEntity.Отчество);
            }
            // The signer's name comes from CeoName, split the same way as the accountant's.
            if (connection.Company.CeoName.IsNotNullEmptyOrWhiteSpace())
            {
                var fioEntity = new FioEntity(connection.Company.CeoName);
                catalog.AddParameter(Shared.signerFirstName, fioEntity.Имя);
                catalog.AddParameter(Shared.signerLastName, fioEntity.Фамилия);
                catalog.AddParameter(Shared.signerPatronymic, fioEntity.Отчество);
            }

            // The module type is written as its lower-cased enum description.
            catalog.AddParameter(Shared.moduleTypeName,
              ModuleType.Fsrar.ToDescription().ToLower());
        }
    }
}
