using System.IO;
using System.Threading.Tasks;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Repository.ProgressReport;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    /// <summary>The documents page's export of the documents of the matched exchanges into a folder.</summary>
    public class EdoDocumentsUnloadTests
    {
        [Fact]
        public void Unload_EndsWhenFewerDocumentsMatchThanWereCounted()
        {
            var flow = new EdoIncomingFlowTests();
            // Documents counted at the start were removed before their page was read.
            flow._dal.Setup(f => f.Repositories.DocumentRepository.QueryCount(It.IsAny<EdoDocumentQueryParam>())).Returns(30);
            flow._dal.Setup(f => f.Repositories.DocumentRepository.Query(It.IsAny<EdoDocumentQueryParam>())).Returns(new IDocument[0]);
            var unload = flow._container.Resolve<IEdoActivitiesSet>().GetUnloadTransactionsActivity(new EdoDocumentQueryParam(), Path.GetTempPath());

            Assert.True(Task.Run(() => unload.Run(new Mock<IProgressReport>().Object)).Wait(10000));
        }
    }
}
