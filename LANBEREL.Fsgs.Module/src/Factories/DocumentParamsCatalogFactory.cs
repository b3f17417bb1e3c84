/*
 * Builds the title-page parameter catalog for a report from a connection and its company.
 * CreateCatalog makes an empty catalog, and AddTitleInfo fills it in place. The filled values are
 * the registration codes, contacts, two timestamps, a joined address line, the company name and
 * the leader's name. The leader's name is first requested from other modules over the event
 * aggregator. If no subscriber supplies it, the name is taken from the CEO certificate subject.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Events;
using TORDALOR.Crypto;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.Module.Factories
{
	public class DocumentParamsCatalogFactory : IDocumentParamsCatalogFactory
	{
		/// <summary>
		/// Used only to publish the request for the company's represented person.
		/// </summary>
		protected readonly IEventAggregator _eventAggregator;

		public DocumentParamsCatalogFactory( IEventAggregator eventAggregator )
		{
			_eventAggregator = eventAggregator;
		}

		/// <summary>
		/// When the connection is null, the returned catalog is empty.
		/// </summary>
		public IParamsCatalog<ReportTitleAttributes> CreateCatalog( DAL.Entities.IConnection connection )
		{
			IParamsCatalog<ReportTitleAttributes> catalog = new ParamsCatalog<ReportTitleAttributes>();

			AddTitleInfo( connection, catalog );

			return catalog;
		}

		private void AddTitleInfo( DAL.Entities.IConnection connection, IParamsCatalog<ReportTitleAttributes> catalog)
		{
			// Every parameter is added inside this check, so a null connection adds nothing at
			// all.
			if (connection.IsNotNull())
			{
				catalog.AddParameter(ReportTitleAttributes.Okpo, connection.Okpo);
				catalog.AddParameter(ReportTitleAttributes.PhoneNumber, connection.Company.PhoneNumber);
				catalog.AddParameter(ReportTitleAttributes.Email, connection.Company.Email);

				catalog.AddParameter(ReportTitleAttributes.Inn, connection.Company.InnString);

				// Both dates are read from the local clock when the catalog is built, not stored
				// with the company.
				catalog.AddParameter(ReportTitleAttributes.DocCreationDate, DateTime.Now);
				catalog.AddParameter(ReportTitleAttributes.FillingDate, DateTime.Now);

				catalog.AddParameter(ReportTitleAttributes.Ogrn, connection.Company.OgrnString);
			
				IAddress addr = connection.Company.Address;
				// Stays empty when the company has no address, so OrgAddress is still added, with
				// an empty value.
				string strAddr = "";
				if (addr.IsNotNull())
				{
					// Parts are added in postal order, and null parts are skipped. For example,
					// postcode 101000, region code 77, city X, house 5 and office 12 join into
					// "101000, регион 77, X, д. 5, кв. 12".
					System.Collections.Generic.List<string> addrList = new System.Collections.Generic.List<string>();

					if (addr.Postcode.IsNotNull())
						addrList.Add(addr.Postcode);
					if (addr.RegionCode.IsNotNull())
						addrList.Add(string.Format("регион {0}", addr.RegionCode));
					if (addr.Region.IsNotNull())
						addrList.Add(addr.Region);
					if (addr.City.IsNotNull())
						addrList.Add(addr.City);
					if (addr.Locality.IsNotNull())
						addrList.Add(addr.Locality);
					if (addr.Street.IsNotNull())
						addrList.Add(addr.Street);
					if (addr.House.IsNotNull())
					{
						// A value containing a space is taken as already labelled and is added as
						// it is. A single token such as "5" gets the "д. " prefix.
						if (addr.House.Split(' ').Length > 1)
							addrList.Add(addr.House);
						else
							addrList.Add(string.Format("д. {0}", addr.House));
						
					}
					if (addr.Housing.IsNotNull())
					{
						// Same rule as for the house: multi-word values are added as they are, and
						// single tokens get the "к. " prefix.
						if (addr.Housing.Split(' ').Length > 1)
							addrList.Add(addr.Housing);
						else
							addrList.Add(string.Format("к. {0}", addr.Housing));
						
					}
					if (addr.Office.IsNotNull())
						addrList.Add(string.Format("кв. {0}", addr.Office));

					strAddr = string.Join(", ", addrList.ToArray());
				}

				catalog.AddParameter(ReportTitleAttributes.OrgAddress, strAddr);
				catalog.AddParameter(ReportTitleAttributes.CompanyName, connection.Company.CompanyFullName);

                // RepresentedFio is read straight after Publish, so it is only set if a subscriber
                // fills it during the publish call.
                var requestEvt = new RequestProcurationRepresentedEventArg(connection.Company);
                _eventAggregator.GetEvent<RequestProcurationRepresentedEvent>().Publish(requestEvt);
			    var director = requestEvt.RepresentedFio;

                // Fallback: the name components are parsed from the X.509 subject of the company's
                // CEO certificate.
                if (director == null && connection.Company.CeoCertificate != null)
                {
                    director = new FioEntity(Helper.GetFioFromNameComponent(connection.Company.CeoCertificate.Subject));
			    }

                // When neither source gives a name, LeaderFio is not added to the catalog.
                if (director != null)
			    {
					catalog.AddParameter(ReportTitleAttributes.LeaderFio, director.ToString());
                }
			}
		}
	}
}
