// Web service client of the external migration service (EMInfrastructureClientService.asmx): the members that its callers use.
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LANBEREL.EMInfrastructureServiceProxy.EMInfrastructureServiceReference
{
    /// <summary>
    /// Only CreateCompany is exposed. Url must be assigned before the call, and the call blocks
    /// until the service answers or Invoke throws.
    /// </summary>
    [WebServiceBinding(Name = "EMInfrastructureClientServiceSoap", Namespace = "http://tempuri.org/")]
    public class EMInfrastructureClientService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/CreateCompany", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public void CreateCompany(CompanyDto company)
        {
            // The whole CompanyDto is the single request element. Because the operation returns
            // nothing, success shows only as the absence of an exception.
            Invoke("CreateCompany", new object[] { company });
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class CompanyDto
    {
        /// <summary>
        /// XmlSerializer sends this array as base64 text, and a null array is left out of the
        /// request.
        /// </summary>
        public byte[] CeoCertificateRawData { get; set; }
        public string CompanyFullName { get; set; }
        public string CompanyShortName { get; set; }
        public string FirstName { get; set; }
        public string Identifier { get; set; }
        public string InnString { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string OgrnString { get; set; }
        /// <summary>
        /// Both enums are sent by member name, so their names must stay as the service defines
        /// them. Mode_1 and LegalPerson come first in their lists, so a new CompanyDto holds them
        /// until set.
        /// </summary>
        public RepresentativeModeEnum RepresentativeMode { get; set; }
        public TaxpayerTypeEnum TaxpayerType { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public enum RepresentativeModeEnum
    {
        Mode_1,
        Mode_2,
        Mode_3,
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public enum TaxpayerTypeEnum
    {
        LegalPerson,
        PhysicalPerson,
        IndividualEntrepreneur,
        Foiv,
    }
}
