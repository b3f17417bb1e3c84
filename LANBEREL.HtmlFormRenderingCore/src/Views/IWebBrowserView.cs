/*
 * Declares the contract for a view that hosts an HTML form and connects it to script proxies. A
 * caller passes the HTML and the proxies through Initialize, then reads XML or UI content and tag
 * values, jumps to tags, shows errors, and runs validation or recalculation of form functions.
 */
namespace LANBEREL.HtmlFormRenderingCore.Views
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    using TalmetraCore.Entities;

    using FormInfrastructure.Entities;
    using FormInfrastructure.Enums;

    using HtmlFormRenderingCore.JsProxy;

    /// <summary>
    /// Extends IDisposable, so whoever holds a view must dispose it.
    /// </summary>
    public interface IWebBrowserView : IDisposable
    {
        bool HasChanges { get; set; }
        bool IsLoadComplete();
        
        // Получение содержимого документа
        byte[] GetXmlContent();
        UIElement GetUIContent();

        // Определение имени документа
        void SetDocumentName(string documentName);

        // Получение значения тэга по его имени
        string GetTagValue(string path);

        void Initialize(string html,
            IXmlJsProxy xmlProxy,
            IParametersJsProxy parametersProxy,
            IDictionaryJsProxy dictionaryProxy,
            Func<Action<string>, IAddressDictionaryJsProxy> addressDictionaryProxyFunc,
            IContextJsProxy contextProxy,
            IWorkersJsProxy workersJsProxy,
            IResourcesJsProxy resourceJsProxy,
            IContractorsJsProxy contractorsJsProxy,
            ISettingsJsProxy settingsJsProxy,
            IExternalActionsJsProxy externalActionsJsProxy);

        void ShowTalmetraErrors(IEnumerable<ITalmetraError> errors);

        void GoToTag(string path);

        FormValidationInfo ValidateFormFunctions();
        /// <summary>
        /// The mode value selects how recalculation runs.
        /// </summary>
        void RecalcFunctions(RecalcFormFunctionsMode mode);
    }
}
