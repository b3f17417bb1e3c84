using System;
using System.IO;
using CefSharp;
using LANBEREL.DictionaryRepository;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.HtmlFormRenderingCore;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.HtmlFormRenderingCore.ResourceResolve;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LANBEREL.HtmlFormRenderingCore.Tests
{
    /// <summary>
    /// The objects a form page's script calls. Without the browser engine the tests call them as
    /// the engine would, on the services the part's module registers.
    /// </summary>
    public class JsProxyTests
    {
        private sealed class Request : IRequest
        {
            public string Url { get; set; }
        }

        private readonly UnityContainer _container = new UnityContainer();

        private readonly IJsProxyFactory _factory;

        public JsProxyTests()
        {
            var eventAggregator = new EventAggregator();
            _container.RegisterInstance<IEventAggregator>(eventAggregator);
            _container.RegisterType<IResourceService, ResourceService>();
            _container.RegisterInstance<ISerializableDictionaryService>(
                new SerializableDictionaryService(new DictionariesRepository(Path.GetTempPath())));
            new HtmlFormRenderingCoreModule(_container, eventAggregator, null).Initialize();
            // Address, workers, settings and importers are not called here.
            _factory = _container.Resolve<IJsProxyFactory>(
                new ParameterOverride("fiasRepository", null),
                new ParameterOverride("workersDictionary", null),
                new ParameterOverride("settingsService", null),
                new ParameterOverride("partExcelImporter1110304", null),
                new ParameterOverride("partExcelImporter1125315", null));
        }

        [Fact]
        public void ParametersProxy_AnswersScriptFromFormCatalog()
        {
            var catalog = new ParamsCatalog<object>()
                .AddParameter(FormParams.Shared.abonentinn, "7707083893")
                .AddParameter(FormParams.Shared.documentid, "NO_NDS_7707_7707_7707083893770701001_20240101_A1");

            var proxy = _factory.GetParametersProxy(catalog);

            Assert.Equal("7707083893", proxy.GetParameter("INN"));
            Assert.Equal("NO_NDS_7707_7707_7707083893770701001_20240101_A1", proxy.GetParameter("FILE_NAME"));
        }

        [Fact]
        public void ParametersProxy_Rules()
        {
            var proxy = _factory.GetParametersProxy(new ParamsCatalog<object>().AddParameter(FormParams.Other.guid, "not a guid"));

            // Missing flags: the ticket flag reads "False", the month reads "".
            Assert.Equal("False", proxy.GetParameter("isTicket"));
            Assert.Equal("", proxy.GetParameter("pfr_month"));
            // An unknown name and a document guid that is no Guid are refused.
            Assert.Contains("NO_SUCH", Assert.ThrowsAny<Exception>(() => proxy.GetParameter("NO_SUCH")).Message);
            Assert.Throws<InvalidCastException>(() => proxy.GetParameter("DOCUMENT_GUID"));
            Assert.ThrowsAny<Exception>(() => _factory.GetParametersProxy(null).GetParameter("INN"));
        }

        [Fact]
        public void DictionaryProxy_WalksAndFiltersDictionary()
        {
            var proxy = _factory.GetDictionaryProxy();

            var data = JObject.Parse(proxy.GetDictionaryData("OKCM", null, null, "643, 112"));

            Assert.Equal("Общероссийский классификатор стран мира", (string)data["Title"]);
            var elements = (JArray)data["Elements"];
            Assert.Equal(2, elements.Count);
            Assert.Equal("643", (string)elements[0]["Key"]);
            Assert.Equal("RU", (string)elements[0]["Abbreviation"]);
            Assert.Equal("643", (string)elements[0]["PathToElement"]);
            // A key path through an entry that is not there is refused with the key.
            Assert.Contains("999", Assert.ThrowsAny<Exception>(() => proxy.GetDictionaryData("OKCM", "999", null, null)).Message);
        }

        [Fact]
        public void ContextAndExternalActions_Rules()
        {
            bool? shown = null;
            var context = _factory.GetContextProxy(ViewMode.GenerateNew, isShowing => shown = isShowing);

            Assert.Equal("create", context.GetMode());
            Assert.Equal("edit", _factory.GetContextProxy(ViewMode.Edit, null).GetMode());
            context.SetShowingStructure(true);
            Assert.True(shown);
            // No actions at all, or none of that name: the page gets the refusal text.
            Assert.Equal("Действие epgu не задано!", Assert.ThrowsAny<Exception>(() => _factory.GetExternalActionsProxy(null).Run("epgu", "")).Message);
        }

        /// <summary>
        /// A check result read back with an empty error list has no error, and goes to the page
        /// script as such.
        /// </summary>
        [Fact]
        public void TalmetraResult_WithAnEmptyErrorList_HasNoError()
        {
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<TALMETRAResultDto>("{\"Errors\":{}}");

            Assert.Contains("\"HasError\":false", Newtonsoft.Json.JsonConvert.SerializeObject(result));
        }

        [Fact]
        public void MissingResource_IsNotFound()
        {
            var stream = new MemoryStream() as Stream;
            string mimeType = null;

            var handled = _container.Resolve<ISchemeHandlerFactory>().Create()
                .ProcessRequest(new Request { Url = "resources://forms/missing.js" }, ref mimeType, ref stream);

            Assert.True(handled);
            Assert.Null(stream);
            Assert.Null(_container.Resolve<IResourceResolverFactory>().GetResolver("missing.png").GetResourceContent("missing.png"));
            Assert.Throws<ArgumentNullException>(() => _factory.GetResourcesProxy().GetResourceContent("missing.js"));
        }
    }
}
