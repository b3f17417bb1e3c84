/*
 * Connection entity that holds a company, its tax routes, certificates, email and procuration
 * content. Once RepresentedBy is set, the order GUID, accountant certificate, CEO certificate,
 * signer role and email are read from that linked connection, and their setters do nothing.
 * RepresentedBy can only be assigned after Company, because its setter checks the company's own
 * RepresentedBy. Setting the accountant certificate or its thumbprint also updates the other, so
 * the pair stays consistent.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.DAL.Entities
{
	public abstract class AbstractConnection : ConnectionWithSync, IConnection
	{
		protected ICompany _company;
		protected List<ITaxRoute> _routes;
		private SignerRole _sysDocsSignBy;
		protected string _order693Guid;
		protected X509Certificate2 _accountantCertificate;
		protected string _accountantCertificateThumbprint;
		protected string _email;
		protected IConnection _representedBy;

        protected readonly IContentProxy _contentProxy;

        /// <summary>
        /// Starts with no routes, both sync states set to None and the CEO as the system-document
        /// signer. The fill action goes to the content proxy that backs ProcurationContent.
        /// </summary>
        public AbstractConnection(Action<Stream> fillContentAction)
		{
            _routes = new List<ITaxRoute>();
			SyncInfo = new ConnectionSyncInfo { ExchangesSyncState = SyncStates.None, ParametersSyncState = SyncStates.None };
			_sysDocsSignBy = SignerRole.Ceo;
		    _contentProxy = new ContentProxy(fillContentAction);
        }

		public string Password { get; set; }
		public string Login { get; set; }

		public bool IsIndividual
		{
			// A 12-character InnString counts as an individual, and any other length, such as 10,
			// does not. Company must be set before this is read.
			get { return _company.InnString.Length == 12; }
		}

		public ICompany Company
		{
			get
			{
				return _company;
			}
			set
			{
				_company = value;
			}
		}

		public string OneWindowTaxCode { get; set; }

		public IEnumerable<ITaxRoute> Routes
		{
			get
			{
				return _routes;
			}
		}

		public void AddRoute(ITaxRoute route)
		{
			_routes.Add(route);
		}

		public ITaxRoute AddRoute(string kpp, string taxCode)
		{
			// Each new route gets a fresh Guid, which RemoveRoute later matches on.
			var route = new TaxRouteEntity { Identifier = Guid.NewGuid(), KppString = kpp, TaxCode = taxCode };
			_routes.Add(route);
			return route;
		}

		public void RemoveRoute(ITaxRoute route)
		{
			// Matches on Identifier rather than on the reference, so another instance with the
			// same Identifier removes the stored route. With no match, nothing changes.
			var destRoute = _routes.FirstOrDefault(r => r.Identifier == route.Identifier);
			if (destRoute.IsNotNull())
			{
				_routes.Remove(destRoute);
			}
		}

		public void ClearRoutes()
		{
			_routes.Clear();
		}

		public string Order693Guid
		{
			get
			{
				// A represented connection reports the linked connection's value and ignores
				// writes.
				if (_representedBy == null)
				{
					return _order693Guid;
				}
				return _representedBy.Order693Guid;
			}
			set
			{
				if (_representedBy == null)
				{
					_order693Guid = value;
				}
			}
		}

		public string OperatorId
		{
			get
			{
				// Keeps at most the first three characters: "abc-123" gives "abc", "ab" stays
				// "ab", and null gives an empty string.
				var oper = Order693Guid ?? string.Empty;
				if (oper.Length > 3)
				{
					oper = oper.Substring(0, 3);
				}
				return oper;
			}
		}

		public X509Certificate2 AccountantCertificate
		{
			get
			{
				if (_representedBy == null)
				{
					return _accountantCertificate;
				}
				return _representedBy.AccountantCertificate;
			}
			set
			{
				if (_representedBy == null)
				{
					_accountantCertificate = value;
					// Refreshes the cached thumbprint from the newly set certificate.
					_accountantCertificateThumbprint = _accountantCertificate.With(c => c.Thumbprint);
				}
			}
		}

		public string AccountantCertificateThumbprint
		{
			get
			{
				if (_representedBy == null)
				{
					return _accountantCertificateThumbprint;
				}
				return _representedBy.AccountantCertificateThumbprint;
			}
			set
			{
				if (_representedBy == null)
				{
					_accountantCertificateThumbprint = value;
					// The reverse path: the certificate is looked up by thumbprint in the Private
					// store type.
					_accountantCertificate = _accountantCertificateThumbprint.FindCertificate(StoreType.Private.ToStringValue());
				}
			}
		}

		public X509Certificate2 CeoCertificate
		{
			get
			{
				if (_representedBy == null)
				{
					// An unrepresented connection takes the CEO certificate from its company
					// rather than from a field of its own.
					return _company.CeoCertificate;
				}
				return _representedBy.CeoCertificate;
			}
		}

		public string CeoCertificateThumbprint
		{
			get
			{
				if (_representedBy == null)
				{
					return _company.CeoCertificateThumbprint;
				}
				return _representedBy.CeoCertificateThumbprint;
			}
		}

		public X509Certificate2 SysDocsSignerCertificate
		{
			get
			{
				// Accountant selects the accountant certificate, and every other role falls back
				// to the CEO certificate. Both go through the delegating getters.
				if (SysDocsSignBy == SignerRole.Accountant)
				{
					return AccountantCertificate;
				}
				return CeoCertificate;
			}
		}

		public SignerRole SysDocsSignBy
		{
			get
			{
				if (_representedBy == null)
				{
					// The field is private and only set in the constructor, so an unrepresented
					// connection reports Ceo.
					return _sysDocsSignBy;
				}
				return _representedBy.SysDocsSignBy;
			}
		}

		public string Email
		{
			get
			{
				if (_representedBy == null)
				{
					return _email;
				}
				return _representedBy.Email;
			}
			set
			{
				if (_representedBy == null)
				{
					_email = value;
				}
			}
		}

		public string LegalName
		{
			get
			{
				// Organizations use the full name. Everyone else gets the last name plus
				// upper-cased initials: "Smith", "anna", "lee" gives "Smith A.L.", and without a
				// middle name "Smith A.". FirstName must be non-empty.
				if (_company.TaxpayerType == TaxpayerTypeEnum.Organization)
				{
					return _company.CompanyFullName;
				}
				else
				{
					if (!string.IsNullOrEmpty(_company.MiddleName))
					{
						return string.Format("{0} {1}.{2}.", _company.LastName, _company.FirstName.ToUpper()[0],
											 _company.MiddleName.ToUpper()[0]);
					}
					return string.Format("{0} {1}.", _company.LastName, _company.FirstName.ToUpper()[0]);
				}
			}
		}

		public bool IsCeo { get; set; }

		public bool ChangeProcurationAcordingRoute { get; set; }

		public bool ChangeProcurationRepresentativeAcordingRoute { get; set; }

		public Stream ProcurationContent { get { return _contentProxy.Stream; } }

		public void ClearProcuration()
		{
			// Rewinds and truncates the proxy's stream, leaving it empty for later writes.
			ProcurationContent.Position = 0;
			ProcurationContent.SetLength(0);
		}

        /// <summary>
        /// Reports whether the proxy has loaded content; subclasses may override this.
        /// </summary>
        public virtual bool IsProcurationChanged { get { return _contentProxy.IsContentLoaded; } }

        public bool UseProcurationForAllRoutes { get; set; }
		public bool CanExchangeMail { get; set; }
		public long LastSyncTransactionNumber { get; set; }

		public IConnection RepresentedBy
		{
			get
			{
				return _representedBy;
			}
			set
			{
				// The company must already have a represented-by company, and the new connection's
				// company must be that same company by Identifier. After this, the delegating
				// properties read from the new connection.
				if (_company.RepresentedBy == null)
				{
					throw new ArgumentNullException("RepresentedBy", "ФНС. Невозможно назначить связанное УП подключение для компании, не сдающей отчетность через УП.");
				}
				if (value.Company.Identifier != _company.RepresentedBy.Identifier)
				{
					throw new ArgumentException("ФНС. Связанное УП подключение принадлежит компании, не являющейся УП для текущей компании.");
				}
				_representedBy = value;
			}
		}

		public bool CanCustomSign { get; set; }
		public bool ConnectionRegistered { get; set; }
		public string AdditionalRegistrationMessage { get; set; }
	}
}
