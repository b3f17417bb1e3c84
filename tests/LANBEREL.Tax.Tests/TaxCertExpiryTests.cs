/*
 * Runs the tax module's certificate-expiry event handler for two companies and checks that each
 * connection's entry holds its own company's director certificate. The handler is made by
 * reflection from its full type name in the module's assembly, with a unit-of-work service mock
 * and the DAL mock as its constructor arguments. Its Handle call fills the request's expiry data
 * in place, and the test reads that data afterwards.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.Module;
using LANBEREL.Tests;
using LANBEREL.Utility.Prism;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxCertExpiryTests
    {
        /// <summary>
        /// The certificate expiry data asked for two companies, each with its connection: every
        /// connection's entry holds its own company's director certificate only. Host stood in: the
        /// database (the DAL behind its interfaces).
        /// </summary>
        [Fact]
        public void CertExpiryInfo_GivesEachConnectionItsOwnCompanysCertificate()
        {
            var companies = new[] { "CN=Иванов", "CN=Петров" }
                .Select(s => Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid() && c.CeoCertificate == TestCertificates.Rsa(s))).ToList();
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<ConnectionQueryParam>()))
                .Returns(companies.Select(c => Mock.Of<IConnection>(n => n.Company == c && n.Routes == new ITaxRoute[0])).ToList());
            var handler = (IPracticesEventHandler<UpdateCertExpireInfoEventArg>)Activator.CreateInstance(
                typeof(TaxModule).Assembly.GetType("LANBEREL.Tax.Module.EventHandlers.UpdateCertExpireInfoEventHandler"),
                new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object, dal.Object);
            var request = new UpdateCertExpireInfoEventArg(new CertExpiryXml(), companies);

            handler.Handle(request);

            // Assert.Equal compares the sequences element by element, so the handler must keep the
            // query's order and give each entry exactly its company's one thumbprint.
            Assert.Equal(companies.Select(c => new[] { c.CeoCertificate.Thumbprint }),
                request.ExpiryInfo.Tax.Select(a => a.Certs.Select(x => x.Thumbprint).ToArray()));
        }
    }
}
