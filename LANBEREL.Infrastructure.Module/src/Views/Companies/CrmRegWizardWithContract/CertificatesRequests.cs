/*
 * Holds the certificate requests prepared for one contract, with one Request per requisite, and
 * writes them as XML either to a fixed UTF-8 file or to a string. A Request pairs a
 * CertificatesRequisites.Requisite with the key carrier type, serial, PKCS data and container
 * chosen for it. An instance can start empty, be loaded from the file, or be seeded from a
 * CertificatesRequisites, which supplies the contract. Save and SaveToString refuse to write while
 * IsEmpty is true. Load rejects a file whose content deserializes as empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using LANBEREL.Utility;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
	[Serializable]
	public class CertificatesRequests
	{
		#region импорт из CertificatesRequisites для отчета на бумаге
        [Serializable]
		public struct Request
        {
			public CertificatesRequisites.Requisite Requisite;
			public KeyCarrierType CertificateDevice;
			public string Serial;
			public string PKCS;
			public string Container; // контейнер, в котором хранится ЛОС, плюс информация о типе и сериале ключевого носителя

			public Request(CertificatesRequisites.Requisite Requisite,
						   KeyCarrierType CertificateDevice,
						   string Serial,
						   string PKCS,
						   string container)
			{
				this.Requisite = Requisite;
				this.CertificateDevice = CertificateDevice;
				this.Serial = Serial;
				this.PKCS = PKCS;
				this.Container = container;
			}
		}
		#endregion
		public string Contract { get; set; }
		/// <summary>
		/// Read once, when the type is initialized, from a value under the Windows uninstall
		/// registry key. The empty-string default is used when the value is absent, and the cast
		/// gives null when the key itself is missing.
		/// </summary>
		private static readonly string m_LissiLicense = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\LISSI-CSP_is1", "Inno Setup: User Info: Serial", "") as string;
		public string LissiLicense //серийный номер Lissi-CSP
		{
			get { return m_LissiLicense; }
			// Any assignment is discarded, including one made by the XML deserializer, so the
			// getter always returns the registry value.
			set { }
		}

		[XmlArray("Requests")]
		private List<Request> m_Requests; //<для каждого реквизита своя запись>
		public List<Request> Requests { get { return m_Requests; } }
		/// <summary>
		/// True when there is no contract or no request; for example, contract "A-1" with zero
		/// requests still counts as empty.
		/// </summary>
		public bool IsEmpty { get { return string.IsNullOrEmpty(Contract) || m_Requests == null || m_Requests.Count < 1; } }
		public string PrintedInfoCardSignature { get; set; }
		public string PrintedCertRequestsSignature { get; set; }

		[NonSerialized]
		public static readonly string FileName = Helper.FullPath("CertificatesRequests.xml");

		public CertificatesRequests()
		{
			Contract = "";
			m_Requests = new List<Request>();
		}
		public CertificatesRequests(bool LoadFromFile)
		{
			if (LoadFromFile)
				Load();
			else
			{
				Contract = "";
				m_Requests = new List<Request>();
			}
		}

		#region копия конструктора CertificatesRequisites
		public CertificatesRequests(CertificatesRequisites CertificatesRequisites)
		{
			if (CertificatesRequisites == null)
				throw new ArgumentNullException("CertificatesRequisites");
			if (CertificatesRequisites.IsEmpty)
				throw new ArgumentException("CertificatesRequisites.IsEmpty");
			Contract = CertificatesRequisites.Contract;
			// After the null and IsEmpty checks, the list starts empty with its capacity set to
			// the number of requisites; no requests are created here.
			m_Requests = new List<Request>(CertificatesRequisites.Requisites.Count);
		}
		#endregion

		public void Load()
		{
			if (!File.Exists(FileName))
				throw new ArgumentException("Не найден файл запросов.");
			using (StreamReader reader = new StreamReader(FileName, UnicodeEncoding.UTF8))
			{
				CertificatesRequests reader_CertificatesRequests = (new XmlSerializer(typeof(CertificatesRequests))).Deserialize(reader) as CertificatesRequests;
				// Only Contract and the request list are taken from the deserialized copy; the two
				// signature properties of this instance keep their current values.
				if (reader_CertificatesRequests.IsEmpty)
					throw new Exception("Ошибка чтения файла запросов.");
				Contract = reader_CertificatesRequests.Contract;
				m_Requests = reader_CertificatesRequests.m_Requests;
			}
		}
		public void Save()
		{
			if (IsEmpty)
				throw new Exception("IsEmpty");
			using (XmlTextWriter writer = new XmlTextWriter(FileName, UnicodeEncoding.UTF8))
				(new XmlSerializer(typeof(CertificatesRequests))).Serialize(writer, this);
		}
		public string SaveToString()
		{
			if (IsEmpty)
				throw new Exception("IsEmpty");
			StringBuilder sb = new StringBuilder();
			// The serializer writes through a StringWriter into the StringBuilder, so the XML
			// stays in memory and no file is touched.
			using (StringWriter writer = new StringWriter(sb))
			using (XmlTextWriter xwriter = new XmlTextWriter(writer))
				(new XmlSerializer(typeof(CertificatesRequests))).Serialize(xwriter, this);
			return sb.ToString();
		}
	}
}
