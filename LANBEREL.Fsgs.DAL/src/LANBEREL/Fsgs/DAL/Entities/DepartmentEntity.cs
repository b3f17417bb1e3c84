/*
 * Department entities that carry a list of certificate wrappers. The abstract base holds the list,
 * the clear flag and the add, clear and thumbprint methods, while the two subclasses decide how
 * Certificates is read and when certificates count as changed. The plain entity exposes the list
 * as is and always reports a change. The proxy starts from stored thumbprints and looks the
 * certificates up on a read that finds the list empty.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using System.Security.Cryptography.X509Certificates;
using System.Linq;

namespace LANBEREL.Fsgs.DAL.Entities
{
	abstract class AbstractDepartmentEntity : BaseEntity, IDepartment
	{
        public AbstractDepartmentEntity()
            : base()
        {
            // Created here so the add and clear methods and the subclass getters can use the list
            // without null checks.
            this._certificates = new List<IDepartmentCertificate>();
        }

		#region department_edit
		public abstract System.Collections.Generic.IEnumerable<IDepartmentCertificate> Certificates { get; }
		public abstract bool IsCertificatesChanged { get; }
		#endregion

		#region IDepartment Members

		public string Name
		{
			get;
			set;
		}

		public string RegNumber
		{
			get;
			set;
		}

		public string Email
		{
			get;
			set;
		}

		public short? TimeZone
		{
			get;
			set;
		}

		public PackageVersion PackageVersion
		{
			get;
			set;
		}

		public int? WorkMode 
		{ 
			get;
			set; 
		}



		#endregion

		#region object override

		public override string ToString()
		{
			return String.Format("{0} ({1}, {2})", Name, RegNumber, Email);
		}

		#endregion

		#region Certificate's methods
		protected List<IDepartmentCertificate> _certificates;
		/// <summary>
		/// Set only by ClearCertificates and never reset; it stops the proxy from looking
		/// certificates up again and makes it report a change even with an empty list.
		/// </summary>
		protected bool _certificatesCleared;

		public void AddCertificate(X509Certificate2 certificate)
		{
			var certEntity = new DepartmentCertficateEntity()
			{
				Certificate = certificate	
			};
			_certificates.Add(certEntity);
		}

		/// <summary>
		/// Replaces the current contents instead of appending, but does not set the clear flag, so
		/// on a proxy an empty sequence leaves the list open to a new thumbprint lookup on the next
		/// read.
		/// </summary>
		public void AddCertificates(IEnumerable<X509Certificate2> certificates)
		{
			_certificates.Clear(); 
			certificates.ToList().ForEach(c=>
			{
				_certificates.Add( new DepartmentCertficateEntity { Certificate = c } );
			});
		}

		public void ClearCertificates()
		{
			_certificates.Clear();
			_certificatesCleared = true;
		}
		#endregion

		/// <summary>
		/// Reads Certificates, which on a proxy may trigger the lookup, and prefers certificates
		/// valid right now. With one expired and one current certificate it returns just the
		/// current thumbprint; with both expired it returns both. A wrapper without a certificate
		/// has null dates, both comparisons yield false, and it never counts as valid.
		/// </summary>
		public IEnumerable<string> GetCertThumbprints()
		{
			var validCerts = Certificates.Where( c => c.NotAfter >= DateTime.Now && c.NotBefore <= DateTime.Now ).ToList();
			if (validCerts.Count == 0)
			{
				return Certificates.Select( c => c.Certificate.Thumbprint ).ToList();
			}

			return Certificates.Where( c => c.NotAfter >= DateTime.Now && c.NotBefore <= DateTime.Now )
					.Select( c => c.Certificate.Thumbprint ).ToList();
		}
	}

	class DepartmentCertficateEntity : IDepartmentCertificate
	{
		protected X509Certificate2 _certificate;
		public X509Certificate2 Certificate
		{
			get
			{
				return _certificate;
			}
			set
			{
				_certificate = value;
			}
		}

		public String CN
		{
			get
			{
                if (!_certificate.IsNotNull())
                    return String.Empty;
				return _certificate.GetCNFromSubject();
			}
		}

		public DateTime? NotAfter
		{
			get
			{
				return _certificate.IsNotNull() ? (DateTime?)_certificate.NotAfter : null;
			}
		}

		public DateTime? NotBefore
		{
			get
			{
                return _certificate.IsNotNull() ? (DateTime?)_certificate.NotBefore : null;
			}
		}
	}


	class DepartmentEntity : AbstractDepartmentEntity
	{
        public DepartmentEntity()
		{
		}

		#region AbstractDepartmentEntity implementation
		public override IEnumerable<IDepartmentCertificate> Certificates
		{
			get { return _certificates; }
		}

		public override bool IsCertificatesChanged
		{
			// Unconditionally true, unlike the proxy, whose answer depends on the list and the
			// clear flag.
			get { return true; }
		}
		#endregion
		
	}

	class ProxyDepartmentEntity : AbstractDepartmentEntity
	{
		protected List<string> _certificatesThumbprints;

        public ProxyDepartmentEntity(List<string> certificatesThumbprints)
		{
			// Keeps the caller's list itself, not a copy.
			this._certificatesThumbprints = certificatesThumbprints;
		}

		#region AbstractDepartmentEntity implementation
		public override IEnumerable<IDepartmentCertificate> Certificates
		{
			get 
			{
				// Resolves only while the list is empty and was never cleared, so it runs again on
				// each read if no thumbprint matched any certificate.
				if (!_certificatesCleared && !_certificates.Any() && _certificatesThumbprints.Any())
				{
					_certificates = new List<IDepartmentCertificate>();
					foreach (var cert in _certificatesThumbprints)
					{
						// Thumbprints for which no certificate is found are skipped, so the list
						// can end up shorter than the thumbprint list, or empty.
						var systemCertificate = cert.FindAnyCertificate();
						if ( systemCertificate != null )
							AddCertificate( systemCertificate );
					}
				}
				return _certificates; 
			}
		}

		/// <summary>
		/// True once certificates exist, whether resolved or added, or once the list was cleared.
		/// </summary>
		public override bool IsCertificatesChanged
		{
			get { return _certificatesCleared || _certificates.Any(); }
		}
		#endregion
	}

}
