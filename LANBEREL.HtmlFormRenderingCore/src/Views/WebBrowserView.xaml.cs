/*
 * Wraps the CefSharp WPF browser, named WebView, that shows an HTML form and talks to the page's
 * script functions. Calls that need the browser before it is initialized go through
 * ExecuteActionOnInit, which queues them in _actionsOnInit; OnBrowserPropertyChanged replays the
 * queue once IsBrowserInitialized changes. Reads go through GetValueFromScript, which blocks until
 * loading finishes, evaluates a script and checks the type of the result. Initialize binds the JS
 * proxy objects before loading the HTML, so the page scripts can reach them. Dispose releases the
 * disposable bound proxies first and the browser last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using CefSharp;
using CefSharp.Wpf;
using Newtonsoft.Json;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.FormInfrastructure.Entities;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.PresentationLibrary;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.HtmlFormRenderingCore.Views
{
    internal partial class WebBrowserView : IWebBrowserView
    {
        /// <summary>
        /// ExecuteActionOnInit adds actions here while the browser is not initialized.
        /// OnBrowserPropertyChanged replays them in insertion order.
        /// </summary>
        private readonly ICollection<Action> _actionsOnInit;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public WebBrowserView(IMenuHandler menuHandler)
        {
            _actionsOnInit = new List<Action>();

            InitializeComponent();

            // Native context menus are handled by the injected CefSharp handler. The WPF
            // ContextMenu below supplies the Cut, Copy and Paste items.
            WebView.MenuHandler = menuHandler;

            // Добавляем меню для ввода текста
            WebView.ContextMenu = new ContextMenu();

            // Each menu item raises a standard ApplicationCommand. The bindings route those
            // commands to handlers that call the browser's own clipboard methods.
            var commandBindings = new List<CommandBinding>();

            WebView.ContextMenu.Items.Add(new MenuItem
            {
                Header = "Вырезать",
                Command = ApplicationCommands.Cut
            });
            commandBindings.Add(new CommandBinding(
                ApplicationCommands.Cut,
                CutCommandHandler,
                CanExecuteHandler));

            WebView.ContextMenu.Items.Add(new MenuItem
            {
                Header = "Копировать",
                Command = ApplicationCommands.Copy
            });
            commandBindings.Add(new CommandBinding(
                ApplicationCommands.Copy,
                CopyCommandHandler,
                CanExecuteHandler));

            WebView.ContextMenu.Items.Add(new MenuItem
            {
                Header = "Вставить",
                Command = ApplicationCommands.Paste
            });
            commandBindings.Add(new CommandBinding(
                ApplicationCommands.Paste,
                PasteCommandHandler,
                CanExecuteHandler));

            // Привязка команд
            WebView.CommandBindings.AddRange(commandBindings);

            // Событие срабатывает при загрузке браузера
            WebView.PropertyChanged += OnBrowserPropertyChanged;
        }

        private void CopyCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            WebView.Copy();
        }

        private void PasteCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            WebView.Paste();
        }

        private void CutCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            WebView.Cut();
        }

        /// <summary>
        /// The commands are always enabled. Selection and clipboard contents are not checked here.
        /// </summary>
        private void CanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Свойство, показывающее были ли сделаны изменения в форме с предыдущего сохранения
        /// </summary>
        public bool HasChanges
        {
            // Blocks until the page has loaded. It throws if getState() returns null or a value
            // that is not a bool.
            get { return GetValueFromScript<bool>("getState()"); }
            set
            {
                ExecuteActionOnInit(() =>
                {
                    // value.ToString() yields "True" or "False", and the script receives it as a
                    // quoted string, not as a JS boolean. The call is queued until the browser is
                    // initialized.
                    WebView.ExecuteScript($"setState('{value.ToString()}')");
                });
            }
        }

        /// <summary>
        /// Содержимое вьюшки, содержащий WebBrowser
        /// </summary>
        public UIElement GetUIContent()
        {
            return this;
        }

        /// <summary>
        /// Возвращает XML
        /// </summary>
        public byte[] GetXmlContent()
        {
            // Blocks until the page has loaded. If the text contains "windows-1251" anywhere, for
            // example in the XML declaration, the bytes are encoded with code page 1251. Otherwise
            // they are UTF-8 without a BOM.
            string xml = GetValueFromScript<string>("getAllXml();");

            if (xml.Contains("windows-1251"))
            {
                return System.Text.Encoding.GetEncoding(1251).GetBytes(xml);
            }

            return new System.Text.UTF8Encoding(false).GetBytes(xml);
        }

        /// <summary>
        /// Готова ли вьюшка к работе
        /// </summary>
        public bool IsLoadComplete()
        {
            // Both checks are required. The value is false before initialization and also while
            // any page load is in progress.
            return WebView.IsBrowserInitialized && !WebView.IsLoading;
        }

        /// <summary>
        /// Инициализирует вьюшку формы
        /// </summary>
        public void Initialize(
            string html, IXmlJsProxy xmlProxy, IParametersJsProxy parametersProxy, IDictionaryJsProxy dictionaryProxy,
            Func<Action<string>, IAddressDictionaryJsProxy> addressDictionaryProxyFunc, IContextJsProxy contextProxy,
            IWorkersJsProxy workersJsProxy, IResourcesJsProxy resourceJsProxy, IContractorsJsProxy contractorsJsProxy,
            ISettingsJsProxy settingsJsProxy, IExternalActionsJsProxy externalActionsJsProxy)
        {
            // The address proxy receives a callback that runs script in this browser, which lets
            // it push results back to the page.
            IAddressDictionaryJsProxy addressProxy =
                addressDictionaryProxyFunc.Invoke(script => { WebView.ExecuteScript(script); });

            // Binding and LoadHtml are in one queued action, so every proxy is registered before
            // the page is loaded. The string names are the global identifiers the page scripts
            // use.
            ExecuteActionOnInit(() =>
            {
                WebView.RegisterJsObject("xmlProxy", xmlProxy);
                WebView.RegisterJsObject("parametersProxy", parametersProxy);
                WebView.RegisterJsObject("dictionaryProxy", dictionaryProxy);
                WebView.RegisterJsObject("addressDictionaryProxy", addressProxy);
                WebView.RegisterJsObject("contextProxy", contextProxy);
                WebView.RegisterJsObject("workersJsProxy", workersJsProxy);
                WebView.RegisterJsObject("resourceJsProxy", resourceJsProxy);
                WebView.RegisterJsObject("contractorsJsProxy", contractorsJsProxy);
                WebView.RegisterJsObject("settingsJsProxy", settingsJsProxy);
                WebView.RegisterJsObject("externalActionsJsProxy", externalActionsJsProxy);

                WebView.LoadHtml(html);
            });
        }

        /// <summary>
        /// Установить текущее наименование документа
        /// </summary>
        public void SetDocumentName(string documentName)
        {
            ExecuteActionOnInit(() =>
            {
                // JSON serialization turns the name into an escaped JS string literal. For
                // example, Report "A" becomes setDocumentName("Report \"A\""), and null becomes
                // null.
                WebView.EvaluateScript(string.Format("setDocumentName({0})", JsonConvert.SerializeObject(documentName)));
            });
        }

        /// <summary>
        /// Получает значение тэга
        /// </summary>
        public string GetTagValue(string path)
        {
            // Unlike GetValueFromScript, this returns null immediately instead of waiting for the
            // load to finish.
            if (!IsLoadComplete())
            {
                return null;
            }

            return GetValueFromScript<string>(
                string.Format(string.Format("getTagValue({0})", JsonConvert.SerializeObject(path))));
        }

        /// <summary>
        /// Высвобождает все неуправляемые ресурсы
        /// </summary>
        public void Dispose()
        {
            // The values are copied to a list before the loop, so disposing proxies cannot disturb
            // the enumeration. The browser is disposed after its bound objects.
            IDictionary<string, object> boundObjects = WebView.GetBoundObjects();

            if (boundObjects != null)
            {
                foreach (var boundObject in boundObjects.Select(o => o.Value).ToList())
                {
                    if (boundObject is IDisposable)
                    {
                        ((IDisposable) boundObject).Dispose();
                    }
                }
            }

            WebView.Dispose();
        }

        /// <summary>
        /// Подсвечивает ошибки контролей
        /// </summary>
        public void ShowTalmetraErrors(IEnumerable<ITalmetraError> errors)
        {
            // HasError in the DTO is computed from Errors, so it is true only when errors yields
            // at least one item.
            TALMETRAResultDto errorResult = new TALMETRAResultDto()
            {
                Errors = new ArrayOfTALMETRAErrorDto()
                {
                    TALMETRAErrorDto = errors.Select(e => MapToTalmetraErrorDto(e)).ToArray() // Маппинг из ITalmetraError в TALMETRAErrorDto
                }
            };

            // This runs immediately: it is neither queued nor does it wait for loading, unlike the
            // other calls in this class.
            WebView.EvaluateScript(string.Format("showTalmetraErrors({0})", JsonConvert.SerializeObject(errorResult)));
        }

        /// <summary>
        /// Перейти к полю по указанному пути поля 
        /// </summary>
        public void GoToTag(string path)
        {
            // B иерархии xml корень xml
            path = "xml" + path;
            // The caller's path is appended directly to "xml". For example, "/Doc/Field" becomes
            // "xml/Doc/Field".
            WebView.EvaluateScript(string.Format("goToPageModel({0})", JsonConvert.SerializeObject(path)));
        }

        /// <summary>
        /// Проверяет функции
        /// </summary>
        public FormValidationInfo ValidateFormFunctions()
        {
            // The script result is round-tripped through JSON to turn CefSharp's returned object
            // into FormValidationInfo. The JSON keys must match that type's property names.
            string json = JsonConvert.SerializeObject(WebView.EvaluateScript("checkBeforeSend()"));
            var funcsToValidate = new FormValidationInfo();

            return JsonConvert.DeserializeObject<FormValidationInfo>(json);
        }
        /// <summary>
        /// Пересчитать ячейки 
        /// </summary>
        public void RecalcFunctions(RecalcFormFunctionsMode mode)
        {
            // All passes true to the script and OnlyIfOn passes false. Any other mode throws.
            switch (mode)
            {
                case RecalcFormFunctionsMode.All:
                    WebView.EvaluateScript("recalcСells(true)");
                    break;
                case RecalcFormFunctionsMode.OnlyIfOn:
                    WebView.EvaluateScript("recalcСells(false)");
                    break;
                default:
                    throw new Exception(string.Format("Неизвестный режим проверки {0}", mode));
            }
        }

        /// <summary>
        /// Создает на основе интерфейса класс, который можно передать в скрипт
        /// </summary>
        private TALMETRAErrorDto MapToTalmetraErrorDto(ITalmetraError error)
        {
            // The description, source and translation flag are always copied. ErrorType,
            // LineNumber and TagPathes are set only for IXsdTalmetraError; for other errors they
            // keep their defaults, and TagPathes stays null.
            TALMETRAErrorDto route = new TALMETRAErrorDto()
            {
                Description = error.Description,
                TalmetraErrorSource = error.TalmetraErrorSource,
                Translated = error.Translated,
            };

            if (error is IXsdTalmetraError)
            {
                IXsdTalmetraError talmetraError = (IXsdTalmetraError) error;
                route.ErrorType = talmetraError.ErrorType;
                route.LineNumber = talmetraError.LineNumber;
                route.TagPathes = FillTagPatches(talmetraError.TagPathes);
            }

            return route; 
        }

        /// <summary>
        /// Создает на основе колекции тегов класс, который можно передать в скрипт
        /// </summary>
        private ArrayOfTagPathDto FillTagPatches(IEnumerable<ITagPath> tagPathes)
        {
            List<TagPathDto> tagPathList = new List<TagPathDto>();
            ArrayOfTagPathDto route = new ArrayOfTagPathDto();

            // A null tagPathes throws here.
            foreach (ITagPath path in tagPathes)
            {
                
                TagPathDto tagPath = new TagPathDto()
                {
                    Annotation = path.Annotation,
                    Depth = path.Depth,
                    IsArrayType = path.IsArrayType,
                    IsAttribute = path.IsAttribute,
                    IsEndOfPath = path.IsEndOfPath,
                    IsRequired = path.IsRequired,
                    Position = path.Position,
                    Tag = path.Tag
                };

                if (path.NextTag.IsNotNull())
                {
                    // The NextTag chain is converted recursively through a one-element list. For
                    // example, the chain A→B→C produces three nested DTOs, and the recursion depth
                    // equals the chain length.
                    tagPath.NextTag = FillTagPatches(new List<ITagPath>() {path.NextTag}).TagPathDto.ElementAt<TagPathDto>(0);
                }

                tagPathList.Add(tagPath);
            }

            route.TagPathDto = tagPathList.ToArray();

            return route;
        }

        /// <summary>
        /// Подписка на событие загрузки браузера
        /// </summary>
        private void OnBrowserPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;

            // Если браузер загружен в память
            if (propertyName == "IsBrowserInitialized")
            {
                // The actions run in the order they were queued. Because Initialize queues proxy
                // binding and LoadHtml together, script calls queued after Initialize run after
                // the page load has been requested.
                foreach (var action in _actionsOnInit)
                {
                    action.Invoke();
                }
                // Костыль: настраиваем всплывающее окно браузера через рефлексию
                Dispatcher.Invoke(() =>
                {
                    // This depends on the browser control having a private instance field named
                    // _popup. StaysOpen = false closes the popup when the user clicks outside it.
                    // The change is made through Dispatcher.Invoke because Popup is a UI element.
                    Popup popup = (Popup) WebView.GetType()
                        .GetField("_popup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(WebView);
                    popup.StaysOpen = false;
                    popup.AllowsTransparency = true;
                });
            }
        }

        /// <summary>
        /// Выполняет действие на событие окончания загрузки страницы браузера
        /// </summary>
        private void ExecuteActionOnInit(Action action)
        {
            // When the browser is already initialized, the action runs at once on the calling
            // thread.
            if (WebView.IsBrowserInitialized)
            {
                action.Invoke();
                return;
            }

            _actionsOnInit.Add(action);
        }

        /// <summary>
        /// Возвращает данные из скрипта
        /// </summary>
        /// <typeparam name="T">Ожидаемый тип возвращаемого значения</typeparam>
        /// <param name="script">Скрипт</param>
        private T GetValueFromScript<T>(string script)
        {
            if (!IsLoadComplete())
            {
                WaitingForLoading();
            }

            object result = WebView.EvaluateScript(script);

            // A null result counts as failure, so every script used here must return a value.
            if (result == null)
            {
                throw new Exception(string.Format("Скрипт {0} не вернул значение", script));
            }

            // The boxed result must already be of type T. For example, a JS number returned for T
            // = bool throws instead of being converted.
            if (!(result is T))
            {
                throw new Exception(string.Format("Скрипт {0} вернул значение неправильного типа {1}", script,
                    result.GetType()));
            }

            return (T) result;
        }

        /// <summary>
        /// Ждем загрузки браузера
        /// </summary>
        private void WaitingForLoading()
        {
            // Polls every 50 ms until loading is done. On the UI thread, pending dispatcher
            // operations are processed between polls. There is no timeout.
            while (!IsLoadComplete())
            {
                // CheckAccess is true only on the UI thread. Invoking an empty action at
                // Background priority returns after the dispatcher has run the queued work of
                // higher priority, so UI-thread updates keep running while this loop waits.
                if (Dispatcher.CheckAccess())
                {
                    Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
                }

                Thread.Sleep(50);
            }
        }
    }
}
