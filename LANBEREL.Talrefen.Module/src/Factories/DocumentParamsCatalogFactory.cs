/*
 * Fills a form parameter catalog with the reporting period and year, company details, organization
 * codes and program data used to render a TALREFEN document. CreateCatalog reuses a catalog passed
 * in by the caller or creates one, then adds the groups in a fixed order. The KPP value is not
 * read from the company: it is obtained by publishing a request event and reading back what
 * subscribers wrote into the argument.
 */
using System;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Enums;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.LogicLayer.Activities;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Reflection;
using Microsoft.Practices.Prism.Events;
using DAL = LANBEREL.Repository.DAL.Entities;
using Infrastructure = LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Talrefen.Module.Factories
{
	class DocumentParamsCatalogFactory : IDocumentParamsCatalogFactory
	{
		protected readonly IVariableResources _varResources;
		protected readonly IEventAggregator _eventAggregator;

		public DocumentParamsCatalogFactory(IVariableResources varResources, IEventAggregator eventAggregator)
		{
			_varResources = varResources;
			_eventAggregator = eventAggregator;
		}

		public IParamsCatalog<object> CreateCatalog(IConnection connection, IParamsCatalog<object> catalog, IDocument document)
		{
			// A catalog passed in is extended in place and returned, so the caller's own instance
			// receives the parameters.
			var paramsCatalog = catalog ?? new ParamsCatalog<object>();
			AddReportingInfo(document, paramsCatalog);
			AddCompanyInfo(connection, paramsCatalog);
			AddOrgCodes(connection, paramsCatalog);
			AddProgrammInfo(paramsCatalog);
			return paramsCatalog;
		}

		private void AddProgrammInfo(IParamsCatalog<object> paramsCatalog)
		{
			string versionNumber = _varResources.ProductVersion;
			// Versions longer than ten characters are cut to their first ten; for example,
			// "1.2.3.4567.89" becomes "1.2.3.4567".
			versionNumber = (versionNumber.Length > 10) ? versionNumber.Substring(0, 10) : versionNumber;
			paramsCatalog.AddParameter(FormParams.Talrefen.programmName, "Фельдъегерь".ToUpper());
			paramsCatalog.AddParameter(FormParams.Talrefen.programmVersion, versionNumber);
		}

		private void AddCompanyInfo(IConnection connection, IParamsCatalog<object> catalog)
		{
			string courierName = connection.Company.CompanyFullName;
			// For both individual taxpayer types the name is built as last, first and middle name
			// joined by spaces. A null part becomes empty text, so a missing middle name leaves a
			// trailing space.
			if (connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers ||
				connection.Company.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers)
			{
				courierName = string.Format("{0} {1} {2}", connection.Company.LastName, connection.Company.FirstName,
											connection.Company.MiddleName);
			}

			catalog.AddParameter(FormParams.Shared.abonentfullname, courierName);

			// Kpp is read right after Publish returns, so it holds a value only if a subscriber
			// set it during publication.
			var kppRequestArgs = new RequestKppEventArg(connection.Company);
			_eventAggregator.GetEvent<RequestKppEvent>().Publish(kppRequestArgs);

			// Only the Organization type is sent as legal; every other taxpayer type, including
			// both individual ones, is sent as individual.
			catalog.AddParameter(FormParams.Shared.abonentinn, connection.Company.InnString)
				   .AddParameter(FormParams.Shared.abonentkpp, kppRequestArgs.Kpp)
				   .AddParameter(FormParams.Shared.abonentlawtype,
								 (connection.Company.TaxpayerType == TaxpayerTypeEnum.Organization)
									 ? "legal"
									 : "individual")
				   .AddParameter(FormParams.Shared.abonentShortName, connection.Company.CompanyShortName)
				   .AddParameter(FormParams.Shared.abonentfullname, connection.Company.CompanyFullName)
				   .AddParameter(FormNameCreateParams.CompanyInnParameter, connection.Company.InnString)
				   .AddParameter(FormParams.Shared.abonentEmail, connection.Company.Email);

			// The phone number is added only when it is non-empty, while the email is added
			// whatever its value.
			if (!string.IsNullOrEmpty(connection.Company.PhoneNumber))
			{
				catalog.AddParameter(FormParams.Shared.abonentPhoneNumber, connection.Company.PhoneNumber);
			}

			// The module type name is the lower-cased description of the TALREFEN module type.
			catalog.AddParameter(FormParams.Shared.moduleTypeName,
								 ModuleType.Talrefen.ToDescription().ToLower());
		}

		private void AddOrgCodes(IConnection connection, IParamsCatalog<object> paramsCatalog)
		{
			paramsCatalog.AddIfNotEmpty(FormParams.OrgCodes.OGRN, connection.Company.OgrnString);
		}

		private void AddReportingInfo(IDocument document, IParamsCatalog<object> catalog)
		{
			// Documents without report info get neither a period nor a year parameter.
			if (document.ReportInfo != null)
			{
				// Uses the same hash-code-as-text period code that DocumentInfoFactory puts on
				// list entries.
				catalog.AddParameter(FormParams.Shared.reportingperiod, document.ReportInfo.Period.GetHashCode().ToString());
				catalog.AddParameter(FormParams.Shared.reportingyear, document.ReportInfo.Year.ToString());
			}
		}
	}
}
