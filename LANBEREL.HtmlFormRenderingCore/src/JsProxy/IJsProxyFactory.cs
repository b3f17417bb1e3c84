/*
 * Builds every object the form page can call into from script. Proxies tied to one form receive
 * its data when they are created: the parameter catalog, the XML bytes, the view mode with a
 * structure-showing callback, or the external actions. The address dictionary proxy instead
 * receives a string callback.
 */
using System;
using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Collections;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface IJsProxyFactory
    {
        IParametersJsProxy GetParametersProxy(IParamsCatalog<object> catalog);

        IXmlJsProxy GetXmlProxy(byte[] xmlContent);

        IDictionaryJsProxy GetDictionaryProxy();

        IAddressDictionaryJsProxy GetAddressDictionaryProxy(Action<string> executeJsCallback);
        
        IContextJsProxy GetContextProxy(ViewMode viewMode, Action<bool> onShowingStructureAction);

        IWorkersJsProxy GetWorkersProxy(IParamsCatalog<object> catalog);

        IResourcesJsProxy GetResourcesProxy();

        IContractorsJsProxy GetContractorsProxy();

        ISettingsJsProxy GetSettingsProxy();

        IExternalActionsJsProxy GetExternalActionsProxy(IEnumerable<IExternalAction> externalActions);
    }
}
