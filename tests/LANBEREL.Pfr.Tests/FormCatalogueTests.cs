using System.IO;
using System.Text;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer.DocumentObjectRepresentation;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
    /// <summary>
    /// The form catalogue, form paths and document maps shipped with the pension parts load through their readers.
    /// </summary>
    public class FormCatalogueTests
    {
        [Fact]
        public void ShippedCataloguesLoadEmpty()
        {
            Assert.Empty(new PfrFormInfoRepository().GetAll());
            Assert.Null(new PfrFormDetectService().GetFormName(new MemoryStream(Encoding.UTF8.GetBytes("<ПФР/>"))));
            Assert.Empty(DocumentsMaps.Load().Info);
        }
    }
}
