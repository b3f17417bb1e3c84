/*
 * Handler signature for template manager initialization, taking one argument object.
 */
namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    public delegate void WsrtTemplateManagerInitializationEventHandler(WsrtTemplateManagerInitializationEventArg e);
}
