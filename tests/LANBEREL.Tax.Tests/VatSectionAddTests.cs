using System;
using System.Linq;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.Interfaces;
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
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tests;
using LANBEREL.Utility.Collections;
using LANBEREL.WpfFormEngine;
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
        /// on: a new document of the section's KND under the declaration, named as a VAT section's
        /// file is (as the section import names one). The editor's dialog host (a WPF control,
        /// which Mono can't load) is made next. Stood in: the database (the DAL behind its
        /// interfaces), the print facade (WPF: the screen is made without it) and the form engine's
        /// name controller (WPF: Mono can't make it), naming by the registered creator as it does.
        /// </summary>
        [Fact]
        public void AddOnASectionWithoutDocument_MakesTheEditorsNewDocumentOfTheSectionUnderTheDeclaration_NamedAsASectionFile()
        {
            var made = new DocumentEntity(false, null);
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.DocumentRepository.CreateNew()).Returns(new DocumentBuilder(made));
            var container = ModuleStart.MainShell().WithInfrastructureSettings()
                .Keep(dal.Object).Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep<IErrorsHandlerService>(new ErrorsHandlerService(new EventAggregator(), Mock.Of<ILoggerFacade>(), null)).Keep<ITaxPrintFacade>(null)
                .Initialize(typeof(TaxModule), "ConfigurerCommonAfter").Container;
            IFormNameCreator creator = null;
            var builder = Mock.Get(container.Resolve<IFormControllerBuilder>());
            builder.Setup(b => b.RegistrateNameCreator(It.IsAny<IFormNameCreator>())).Callback<IFormNameCreator>(c => creator = c).Returns(builder.Object);
            var nameController = new Mock<INameController>();
            nameController.Setup(n => n.GetDocumentId(It.IsAny<IParamsCatalog<object>>()))
                .Returns<IParamsCatalog<object>>(c => creator.CreateFormName(new FormNameParamsFactory().CreateParams(c)));
            builder.Setup(b => b.BuildNameController()).Returns(nameController.Object);
            var declaration = new DocumentEntity(false, null) { Knd = "1151001", RelatedRoute = Mock.Of<ITaxRoute>() };
            var sections = container.Resolve<ITaxAddDocumentViewModel>();
            sections.Initialize(declaration, container.Resolve<IFormSchemasFacade>().GetFormInfo("1151001", 5.08m), ViewMode.Edit, new IDocument[0],
                Mock.Of<IConnection>(), declaration.RelatedRoute, included => { }, new ParamsCatalog<object>()
                    .AddParameter(FormParams.Shared.abonentinn, "7701000000").AddParameter(FormParams.Shared.abonentkpp, "770101001")
                    .AddParameter(FormParams.Tax.relaytaxcode, "7701").AddParameter(FormParams.Tax.targettaxcode, "7701"));
            var section = sections.DocumentsList.First();

            Assert.Throws<TypeLoadException>(() => section.AddCommand.Execute(section));

            Assert.Equal(section.IncludeInfo.KND, made.Knd);
            Assert.Same(declaration, made.TopDocument);
            Assert.True(XmlTaxFileName.IsNdsPart(made.Name), made.Name);
        }
    }
}
