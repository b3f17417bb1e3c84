using System;
using System.Linq;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tests;
using LANBEREL.Utility.Collections;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class VatSectionAddTests
    {
        /// <summary>
        /// «Добавить» on a VAT declaration's section that has no document yet, in the sections
        /// screen as the tax module joins it, makes the document that the section's editor opens
        /// on: a new document of the section's KND under the declaration. The editor's dialog host
        /// (a WPF control, which Mono can't load) is made next. Hosts stood in: the database (the
        /// DAL behind its interfaces) and the print facade (WPF: the screen is made without it).
        /// </summary>
        [Fact]
        public void AddOnASectionWithoutDocument_MakesTheEditorsNewDocumentOfTheSectionUnderTheDeclaration()
        {
            var made = new DocumentEntity(false, null);
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.DocumentRepository.CreateNew()).Returns(new DocumentBuilder(made));
            var container = ModuleStart.MainShell().WithInfrastructureSettings()
                .Keep(dal.Object).Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep<IErrorsHandlerService>(new ErrorsHandlerService(new EventAggregator(), Mock.Of<ILoggerFacade>(), null)).Keep<ITaxPrintFacade>(null)
                .Initialize(typeof(TaxModule), "ConfigurerCommonAfter").Container;
            var declaration = new DocumentEntity(false, null) { Knd = "1151001", RelatedRoute = Mock.Of<ITaxRoute>() };
            var sections = container.Resolve<ITaxAddDocumentViewModel>();
            sections.Initialize(declaration, container.Resolve<IFormSchemasFacade>().GetFormInfo("1151001", 5.08m), ViewMode.Edit, new IDocument[0],
                Mock.Of<IConnection>(), declaration.RelatedRoute, included => { }, Mock.Of<IParamsCatalog<object>>());
            var section = sections.DocumentsList.First();

            Assert.Throws<TypeLoadException>(() => section.AddCommand.Execute(section));

            Assert.Equal(section.IncludeInfo.KND, made.Knd);
            Assert.Same(declaration, made.TopDocument);
        }
    }
}
