/*
 * Builds WPF forms off the calling thread and returns tasks whose IFormAsyncResult carries either
 * the form or the caught exception, so the task itself does not fault. The template and data
 * overloads run in two stages. First, a long-running task builds the XAML XDocument, prepares it
 * with an IXmlLoader, serializes it and compiles it through AsyncFormCompiler. Then a continuation
 * applies form parameters on the UI thread, fills worker info and stores the form in the inherited
 * cache. Schemas, parameters and cached content are left in base-class fields, which
 * GetDocumentContent and UpdateDocumentId read later, so those methods rely on an earlier
 * CreateForm on the same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO.Converters;
using LANBEREL.Utility.WPF;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.FormBuild;
using LANBEREL.WpfFormEngine.Resources;
using LANBEREL.WpfFormEngine.Services;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.XML;
using LANBEREL.WpfFormEngine.XML.Builder;

namespace LANBEREL.WpfFormEngine
{
    public class AsyncFormController : BaseFormController<Task<IFormAsyncResult>>, IAsyncFormControllerInternal
    {
        public AsyncFormController(IFormBuilder formBuilder, IFormModel formModel, IXmlLoaderFactory xmlLoaderFactory, IFormNameParamsFactory formNameParamsFactory) : 
            base(formBuilder, formModel, xmlLoaderFactory, formNameParamsFactory)
        {
        }
        /// <summary>
        /// Raised from the worker thread when a generated form exceeds MaxFormSize. The handler
        /// must set IsContinue and signal Waiter, because the task blocks on WaitOne until it does.
        /// </summary>
        public event EventHandler<ValidationCallbackArgs> ValidationEvent;

        /// <summary>
        /// Returns the form cached for the style. Only the Original style is built when nothing is
        /// cached, so any other uncached style gives a successful result whose Result is null.
        /// </summary>
        public override Task<IFormAsyncResult> CreateForm(byte[] doc, DisplayStyle style)
        {
            return Task.Factory.StartNew<IFormAsyncResult>( () => 
            {
                try
                {
                    UIElement uiElement = _formCaher.GetFormFromCache(style);
                    if (uiElement.IsNull() && style == DisplayStyle.Original)
                    {
                        // CreateView runs on the UI thread because the elements it creates belong
                        // to that dispatcher. Invoke blocks, so uiElement is assigned before the
                        // result is built.
                        UIThreadDispatcher.Instance.Invoke(() => uiElement = _formModel.CreateView(doc));

                    }
                    return new AsyncFormResult(uiElement);
                }
                catch (Exception ex)
                {
                    return new AsyncFormResult(ex);
                }

            }, TaskCreationOptions.LongRunning);
        }

        public override Task<IFormAsyncResult> CreateForm(IEnumerable<IXsdSchema> xsdShemas, string nameXaml, IParamsCatalog<object> formParams)
        {
            // Thrown before the task starts, so a blank name surfaces at the call rather than
            // inside the returned result.
            if (nameXaml.IsNullEmptyOrWhiteSpace()) { throw new Exception("Просмотр документа не поддерживается. Для документа не существует визуальной формы."); }

            return Task.Factory.StartNew(() =>
            {
                try
                {
                    // Stores schemas, name and parameters on the instance for later
                    // GetDocumentContent and UpdateDocumentId calls.
                    RegistrateParams(xsdShemas, nameXaml, formParams);

                    if (!formParams.Contains(FormParams.Shared.documentid))
                    {
                        // The id is added as a Func so it is computed only when read.
                        // GetDocumentId returns null while no name creator is set.
                        formParams.AddParameter(FormParams.Shared.documentid, new Func<object>(GetDocumentId));
                    }
                    
                    var document = _formModel.GetXAMLDocument(nameXaml);

                    // Service mode prepares the empty template with renaming and loads no data
                    // into it.
                    _xmlLoaderFactory
                        .CreateXmlLoader(_xsdDocuments, ViewMode.Service)
                        .PrepareWithRename(document);

                    // The stream is disposed only after WaiComplited returns, because XamlReader
                    // keeps reading it asynchronously.
                    using (var stream = new XElementToStreamConverter().Convert(document.Root))
                    {
                      
                        var formCompiler = new AsyncFormCompiler(stream, _formBuilder);
                        formCompiler.WaiComplited();
                        
                        return formCompiler as IFormAsyncResult;
                    }
                }
                catch (Exception ex)
                {
                    return new AsyncFormResult(ex);
                }
            }, TaskCreationOptions.LongRunning).ContinueWith(t => 
            {
                // A cancelled antecedent yields a null value instead of a result object.
                if (t.IsCanceled)
                {
                    return null;
                }

                try
                {
                    var result = t.Result; 
                    // A failed compile result is passed through unchanged, which skips parameter
                    // setting and caching.
                    if (!t.Result.IsSuccess) { return t.Result; }

                    var form = t.Result.Result;


                    // Parameters are pushed into the form's controls on the UI thread that owns
                    // the compiled element.
                    UIThreadDispatcher.Instance.Invoke(() => FormParamsSetter.Instance.SetFormParams(form, formParams));

                    if (formParams.Contains(FormParams.Shared.dictionaryWorkers))
                    {
                        SetWorkersInfo(formParams.GetParameter(FormParams.Shared.dictionaryWorkers) as IList<IShortWorkerInfo>, form, ViewMode.Service);
                    }

                    // Content is cached as null, so the first GetDocumentContent call regenerates
                    // it from the form.
                    SetCacheParams(form, DisplayStyle.Transformed, null, ViewMode.Service);

                    return result;
                }
                catch (Exception ex)
                {
                    return new AsyncFormResult(ex);
                }
            }, TaskContinuationOptions.LongRunning);

        }

        /// <summary>
        /// Merges the XML document into the named template, or reuses a cached Transformed form.
        /// </summary>
        public override Task<IFormAsyncResult> CreateForm(IEnumerable<IXsdSchema> xsdShemas, string nameXaml, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml)
        {
            if (nameXaml.IsNullEmptyOrWhiteSpace()) { throw new Exception("Просмотр документа не поддерживается. Для документа не существует визуальной формы."); }

            return Task.Factory.StartNew(()  =>
            {
                try
                {
                    // Raw XML over MaxFormSize throws here and, like every exception in this
                    // stage, becomes a failed result.
                    CheckXml(xml);
                    // On a cache hit the build is skipped and RegistrateParams is not called, so
                    // earlier schemas and parameters stay registered.
                    UIElement form = _formCaher.GetFormFromCache(DisplayStyle.Transformed);

                    if (form.IsNull())
                    {
                        RegistrateParams(xsdShemas, nameXaml, formParams);
                        XDocument document = _formModel.GetXAMLDocument(nameXaml);
                        XDocument data = _formModel.GetDocument(xml);
                        // The data is transformed against the template before the loader prepares
                        // the template and loads the data into it.
                        data = _formModel.TransformXml(document, data);

                        IXmlLoader loader = _xmlLoaderFactory.CreateXmlLoader(_xsdDocuments, mode);
                        loader.Prepare(document);
                        loader.Load(document, data);
                        

                        using (var stream = new XElementToStreamConverter().Convert(document.Root))
                        {

                            // This is a second size check, on the serialized form. With a
                            // subscriber the user decides whether to continue; without one the
                            // load fails.
                            if (stream.Length > VariableResourcesAccessor.MaxFormSize)
                            {
                                if (ValidationEvent != null)
                                {
                                    var eventArgs = new ValidationCallbackArgs();

                                    ValidationEvent(this, eventArgs);
                                    eventArgs.Waiter.WaitOne();
                                    if (!eventArgs.IsContinue)
                                    {
                                        // The catch below intercepts this, so a refusal gives a
                                        // failed result holding OperationCanceledException, not a
                                        // cancelled task.
                                        throw new OperationCanceledException("Загрузка формы отменена пользователем");
                                    }
                                }
                                else
                                {
                                    throw new Exception("Размер содержимого документа превышает максимально допустимый для отображения!");
                                }                                
                            }
                            
                            var formCompiler = new AsyncFormCompiler(stream, _formBuilder);
                            formCompiler.WaiComplited();

                            return formCompiler as IFormAsyncResult; 
                        }
                    }

                    // A cached form still passes through the continuation, which reapplies the
                    // view mode, parameters and cache settings.
                    return new AsyncFormResult(form);
                }
                catch (Exception ex)
                {
                    return new AsyncFormResult(ex);
                }
            }, TaskCreationOptions.LongRunning).ContinueWith(t => 
            { 
                if (t.IsCanceled)
                {
                    return null;
                }

                try
                {
                    if (!t.Result.IsSuccess) { return t.Result; }

                    var form = t.Result.Result;
                    // View mode and parameters are written on the UI thread because the form
                    // belongs to it.
                    UIThreadDispatcher.Instance.Invoke(() => {
                        form.SetValue(BaseTabControl.ViewModeProperty, mode);
                        FormParamsSetter.Instance.SetFormParams(form, formParams, mode);
                    });

                    if (formParams.Contains(FormParams.Shared.dictionaryWorkers))
                    {
                        SetWorkersInfo(formParams.GetParameter(FormParams.Shared.dictionaryWorkers) as IList<IShortWorkerInfo>, form, mode);
                    }

                    // The original XML bytes become the cached content, so GetDocumentContent
                    // returns them unchanged until the cache is reset.
                    SetCacheParams(form, DisplayStyle.Transformed, xml, mode);
                    return t.Result; 
                }
                catch (Exception ex)
                {
                    return new AsyncFormResult(ex);
                }
            });   
        }


        public override Task<IFormAsyncResult> CreateForm(string nameXaml, IParamsCatalog<object> formParams, byte[] xml)
        {
            // Null schemas keep any previously registered set. Undefined mode makes SetWorkersInfo
            // skip worker filling.
            return CreateForm(null, nameXaml, formParams, ViewMode.Undefined, xml);
        }

        /// <summary>
        /// Serializes the form's XAML, turns it into a data document with XMLBuilder against the
        /// registered schemas, and caches the bytes. On the form's own thread the XAML is captured
        /// before the task starts, even when cached content is then returned, so the task never
        /// calls back into that dispatcher. On any other thread the capture is deferred into the
        /// task and marshalled with Dispatcher.Invoke.
        /// </summary>
        public Task<Byte[]> GetDocumentContent(UIElement form, bool needUpdateDocumentId = true)
        {
            Func<byte[]> contentAccessor;
            if (form.Dispatcher.CheckAccess())
            {
                byte[] content;

                // The document id is refreshed in the form before serialization, but only when
                // parameters were registered and the caller asks for it.
                if (_formParams.IsNotNull() && needUpdateDocumentId)
                {
                    UpdateDocumentId(form);
                }

                var stream = XamlHelper.GetStreamFromObject(form);
                using (stream)
                {
                    content = stream.ReadAllBytes();
                }

                contentAccessor = () => content;
            }
            else
            {
                contentAccessor = () => {
                    byte[] content = null;
                    form.Dispatcher.Invoke(() =>
                    {
                        if (_formParams.IsNotNull() && needUpdateDocumentId)
                        {
                            UpdateDocumentId(form);
                        }

                        var stream = XamlHelper.GetStreamFromObject(form);
                        using (stream)
                        {
                            content = stream.ReadAllBytes();
                        }
                    });
                    return content;
                };
            }

            return Task.Factory.StartNew( () =>
            {
                // Cached content, such as the XML passed to the data overload, is returned without
                // rebuilding.
                var formContent = _formCaher.CacheContent;
                if (formContent.IsNull())
                {
                    var converter = new XDocumentToStreamConverter(false);

                    var stream = new MemoryStream(contentAccessor());
                    using (stream)
                    {

                        var document = new XDocument(converter.ConvertBack(stream));

                        // XMLBuilder turns the serialized form back into a data document using the
                        // registered XSD schemas.
                        var doc = XMLBuilder.Build(_xsdDocuments, document);

                        using (var streamCont = converter.Convert(doc))
                        {
                            formContent = streamCont.ReadAllBytes();
                        }

                        // Stored so that later calls from either controller path reuse these bytes
                        // until SetCacheParams replaces them.
                        _formCaher.CacheContent = formContent;
                        
                        return formContent;
                    }

                }
                return formContent;
            }, TaskCreationOptions.LongRunning);
         }

        /// <summary>
        /// Computes the id now and replaces any existing documentid entry, including the lazy Func
        /// added by CreateForm, with the resulting string. It then writes the id into the form, and
        /// callers run it on the form's dispatcher thread.
        /// </summary>
        private void UpdateDocumentId(UIElement form)
        {
            string value = GetDocumentId();
            if (_formParams.Contains(FormParams.Shared.documentid))
            {
                _formParams.RemoveParameter(FormParams.Shared.documentid);
            }
            _formParams.AddParameter(FormParams.Shared.documentid, value);

            FormParamsSetter.Instance.SetFormParam(FormParams.Shared.documentid, form, _formParams);
        }
    }
}
