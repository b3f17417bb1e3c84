using System;
using System.Linq;
using System.Reflection;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository.Enums;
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
        /// screen as the tax module joins it, over the route and signer parameters that the
        /// module's catalog factory puts into the declaration view's catalog (a company's own CEO,
        /// the route to tax office 7701),
        /// makes the document that the section's editor opens on: a new document of the section's
        /// KND under the declaration, named as a VAT section's file is, with the tax office codes,
        /// the INN and the KPP (the name the section import accepts). The editor's dialog host (a
        /// WPF control, which Mono can't load) is made next. Stood in: the database (the DAL behind
        /// its interfaces), the print facade (WPF: the screen is made without it) and the form
        /// engine's name controller (WPF: Mono can't make it), naming by the registered creator as
        /// it does.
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
            var connection = new ConnectionEntity { Company = Mock.Of<ICompany>(c => c.TaxpayerType == TaxpayerTypeEnum.Organization && c.InnString == "7701234567"), IsCeo = true };
            var declaration = new DocumentEntity(false, null) { Knd = "1151001", RelatedRoute = connection.AddRoute("770101001", "7701") };
            // Mono has no System.DirectoryServices.AccountManagement, which the catalog's common part
            // names (the domain user of the VGTRK mark): its route and signer steps are made here.
            var factory = container.Resolve<IDocumentParamsCatalogFactory>();
            var catalog = new ParamsCatalog<object>();
            factory.GetType().GetMethod("AddTaxAndRouteInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(factory, new object[] { declaration, catalog, connection });
            factory.GetType().GetMethod("AddRepresentativeInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(factory, new object[] { declaration, connection, catalog });
            var sections = container.Resolve<ITaxAddDocumentViewModel>();
            sections.Initialize(declaration, container.Resolve<IFormSchemasFacade>().GetFormInfo("1151001", 5.08m), ViewMode.Edit, new IDocument[0],
                connection, declaration.RelatedRoute, included => { }, catalog);
            var section = sections.DocumentsList.First();

            Assert.Throws<TypeLoadException>(() => section.AddCommand.Execute(section));

            Assert.Equal(section.IncludeInfo.KND, made.Knd);
            Assert.Same(declaration, made.TopDocument);
            Assert.StartsWith("NO_NDS.8_7701_7701_7701234567770101001_", made.Name);
            Assert.True(XmlTaxFileName.IsNdsPart(made.Name), made.Name);
        }
    }
}
