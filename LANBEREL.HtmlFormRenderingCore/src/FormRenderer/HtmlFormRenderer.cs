/*
 * Hosts one HTML form inside a browser view. The constructor builds the page by putting the form's
 * embedded HTML into a shared index page, then hands the view a set of script proxies: parameters,
 * XML content, dictionaries, context, workers, resources, contractors, settings and external
 * actions. Later, GetDocumentContent reads the edited XML back from the view. Before that read it
 * can compute a document name and store it both in the shared parameter catalog and in the view.
 * Change tracking, validation, recalculation and error highlighting are handed to the view.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Entities;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.HtmlFormRenderingCore.Views;
using LANBEREL.Utility.Collections;
using System.IO;
using System;
using System.Reflection;
using System.Threading.Tasks;
using LANBEREL.Utility.Services;

namespace LANBEREL.HtmlFormRenderingCore.FormRenderer
{
    /// <summary>
    /// Most members forward to the single browser view that the constructor creates. The renderer
    /// owns that view and disposes it.
    /// </summary>
    internal sealed class HtmlFormRenderer : IFormRenderer, IControlState, IDisposable, IFLCRepresentable, IStructureNotification, IFormValidation
    {
        private readonly IWebBrowserView _webBrowserView;
        private readonly IFormNameCreator _formNameCreator;
        /// <summary>
        /// This catalog is shared in several ways. The name-params factory reads it, the parameters
        /// and workers proxies receive it, and the documentid entry is written into it.
        /// </summary>
        private readonly IParamsCatalog<object> _formParams;
        private readonly IJsProxyFactory _jsProxyFactory;
        /// <summary>
        /// Null when the form is created for a new document; IsNotEmpty then reports false.
        /// </summary>
        private readonly byte[] _openedXmlContent;
        private readonly ViewMode _viewMode;
        private readonly IFormNameParamsFactory _formNameParamsFactory;
        private readonly IEnumerable<IExternalAction> _externalActions;
        private readonly IResourceService _resourceService;

        public HtmlFormRenderer(IViewFactory viewFactory,
            IFormNameCreator formNameCreator,
            IParamsCatalog<object> formParams,
            IJsProxyFactory jsProxyFactory,
            IFormNameParamsFactory formNameParamsFactory,
            string htmlResourceName,
            byte[] openedXmlContent,
            ViewMode viewMode, IEnumerable<IExternalAction> externalActions, IResourceService resourceService)
        {
            // The view is created here rather than injected, so this renderer is responsible for
            // disposing it.
            _webBrowserView = viewFactory.CreateWebBrowserView();
            _formNameCreator = formNameCreator;
            _formParams = formParams;
            _jsProxyFactory = jsProxyFactory;
            _openedXmlContent = openedXmlContent;
            _viewMode = viewMode;
            _formNameParamsFactory = formNameParamsFactory;
            _externalActions = externalActions;
            _resourceService = resourceService;
            // Init must run last because it reads _viewMode, _formParams, _openedXmlContent and
            // the factories assigned above.
            Init(htmlResourceName);
        }

        public bool FormHasChanged
        {
            get
            {
                return _webBrowserView.HasChanges;
            }
        }

        /// <summary>
        /// True when the form was opened with document content.
        /// </summary>
        public bool IsNotEmpty
        {
            get { return _openedXmlContent != null && _openedXmlContent.Length > 0; }
        }

        public bool IsLoadComplete
        {
            get
            {
                return _webBrowserView.IsLoadComplete();
            }
        }

        public Task<byte[]> GetDocumentContent(bool needUpdateDocumentName = true)
        {
            // The work runs inside a task started with Task.Factory.StartNew. When
            // needUpdateDocumentName is true, the name is computed from the current form state
            // before the XML is read.
            return Task.Factory.StartNew(() =>
            {
                if (needUpdateDocumentName)
                {
                    var docName = GetDocumentName();

                    // Removing the old entry before adding keeps a single documentid value, now
                    // set to the fresh name. A null name is stored as it is.
                    if (_formParams.Contains(FormParams.Shared.documentid))
                    {
                        _formParams.RemoveParameter(FormParams.Shared.documentid);
                    }

                    _formParams.AddParameter(FormParams.Shared.documentid, docName);
                    _webBrowserView.SetDocumentName(docName);
                }
                
                return _webBrowserView.GetXmlContent();
            });
        }

        /// <summary>
        /// Returns null when no name creator was supplied. Otherwise the creator builds the name
        /// from parameters that the name-params factory derives from the shared catalog.
        /// </summary>
        public string GetDocumentName()
        {
            if (_formNameCreator == null)
            {
                return null;
            }

            // A creator that also implements ISetFuncToGetTagValue receives the view's GetTagValue
            // as a callback, so it can read tag values from the live form. The callback is set
            // again on every call.
            if (_formNameCreator is ISetFuncToGetTagValue)
            {
                ((ISetFuncToGetTagValue)_formNameCreator).SetFuncToGetTagValue(_webBrowserView.GetTagValue);
            }

            return _formNameCreator.CreateFormName(_formNameParamsFactory.CreateParams(_formParams));
        }

        public System.Windows.UIElement GetVisualForm()
        {
            return _webBrowserView.GetUIContent();
        }

        public void SetToChangedState()
        {
            _webBrowserView.HasChanges = true;
        }

        public void SetToNotChangedState()
        {
            _webBrowserView.HasChanges = false;
        }

        /// <summary>
        /// Disposes only the view; the injected services are left to whoever owns them.
        /// </summary>
        public void Dispose()
        {
            if (_webBrowserView != null)
            {
                _webBrowserView.Dispose();
            }
        }

        public IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>> DisplayTALMETRAErrors(Stream xsdStream,
            IEnumerable<ITalmetraError> talmetraErrors)
        {
            // Every error is shown in the view. A navigation entry is returned only for errors
            // that are IXsdTalmetraError; other kinds are displayed without one. Each delegate
            // ignores its argument and moves the view to the path built from the error's first
            // TagPathes element. ToList creates the pairs at once, but each path string is built
            // only when its delegate runs.
            _webBrowserView.ShowTalmetraErrors(talmetraErrors);
            return talmetraErrors.OfType<IXsdTalmetraError>()
                .Select(
                    e =>
                        new KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>(e,
                            (act) => _webBrowserView.GoToTag(GetPathForTALMETRAError(e.TagPathes.First())))).ToList();
        }

        private string GetPathForTALMETRAError(ITagPath error)
        {
            var tagPath = error.NextTag;
            var resultString = string.Format("['{0}']", error.Tag);
            // Each segment has its '@' replaced by '_' before its position and deeper segments are
            // appended. Deeper segments get the same replacement in their own call.
            if (resultString.Contains('@'))
            {
                resultString = resultString.Replace("@", "_");
            }
            if (error.IsArrayType)
            {
                resultString += string.Format("[{0}]", error.Position);
            }
            if (tagPath != null)
            {
                resultString += GetPathForTALMETRAError(tagPath);
            }
            return resultString;
        }

        public void CleanTALMETRAErrorsRepresentation()
        {
            // Clears the highlighting by showing an empty error list.
            _webBrowserView.ShowTalmetraErrors(Enumerable.Empty<ITalmetraError>());
        }

        /// <summary>
        /// Raised from the callback that Init passes to the context proxy, carrying the flag that
        /// proxy supplies.
        /// </summary>
        public event ChangeStructureShowingHandler OnChangeStructureShowing;

        public FormValidationInfo ValidateForm()
        {
            return _webBrowserView.ValidateFormFunctions();
        }
        
        public void RecalcFormFunctions(RecalcFormFunctionsMode mode)
        {
            _webBrowserView.RecalcFunctions(mode);
        }

        /// <summary>
        /// In View and CreateNew modes the form name is stored before the page loads, so scripts
        /// can read it through the parameters proxy.
        /// </summary>
        private void Init(string htmlResourceName)
        {
            // The id is added only when it is absent, so a documentid already placed by the caller
            // is kept. In any other mode nothing is added here.
            if (_viewMode == ViewMode.View || _viewMode == ViewMode.CreateNew)
            {
                if (!_formParams.Contains(FormParams.Shared.documentid))
                {
                    _formParams.AddParameter(FormParams.Shared.documentid, GetDocumentName());
                }
            }

            // The shared index page is read from this assembly by its full resource name. The form
            // page is looked up by how its resource name ends.
            using (var indexFileContentStream = _resourceService.GetResourceContentByFullName(Assembly.GetExecutingAssembly(),
                "LANBEREL.HtmlFormRenderingCore.CommonHtmlResources.html.index.html"))
            using (TextReader indexFileContentReader = new StreamReader(indexFileContentStream))
            {
                var indexFileContent = indexFileContentReader.ReadToEnd();

                using (var formHtmlFileStream = _resourceService.GetResourceContentByEndingName(Assembly.GetExecutingAssembly(),
                    htmlResourceName))
                using (TextReader reader = new StreamReader(formHtmlFileStream))
                {
                    var htmlFileContent = reader.ReadToEnd();
                    // The form markup replaces every literal "<ng-view></ng-view>" in the index.
                    // If that exact text is missing, the page loads without form content.
                    indexFileContent = indexFileContent.Replace("<ng-view></ng-view>", htmlFileContent);

                    // The parameters and workers proxies receive the same catalog instance that
                    // GetDocumentContent updates.
                    var parametersJsProxy = _jsProxyFactory.GetParametersProxy(_formParams);
                    var xmlJsProxy = _jsProxyFactory.GetXmlProxy(_openedXmlContent);
                    var dictionaryJsProxy = _jsProxyFactory.GetDictionaryProxy();
                    // The lambda reads OnChangeStructureShowing only when it fires, so handlers
                    // subscribed after construction still receive the flag. With no subscriber,
                    // nothing happens.
                    var contextJsProxy = _jsProxyFactory.GetContextProxy(_viewMode, 
                        (isShowing) => OnChangeStructureShowing?.Invoke(isShowing));
                    var workersJsProxy = _jsProxyFactory.GetWorkersProxy(_formParams);
                    var resourcesJsProxy = _jsProxyFactory.GetResourcesProxy();
                    var contractorsJsProxy = _jsProxyFactory.GetContractorsProxy();
                    var settingsJsProxy = _jsProxyFactory.GetSettingsProxy();
                    var externalActionsJsProxy = _jsProxyFactory.GetExternalActionsProxy(_externalActions);
                    // The address dictionary proxy is passed as a factory, not an instance. The
                    // view supplies its own string callback whenever it requests one.
                    _webBrowserView.Initialize(indexFileContent,
                        xmlJsProxy,
                        parametersJsProxy,
                        dictionaryJsProxy,
                        (act) => _jsProxyFactory.GetAddressDictionaryProxy(act),
                        contextJsProxy,
                        workersJsProxy,
                        resourcesJsProxy,
                        contractorsJsProxy,
                        settingsJsProxy,
                        externalActionsJsProxy);
                }
            }
        }
    }
}
