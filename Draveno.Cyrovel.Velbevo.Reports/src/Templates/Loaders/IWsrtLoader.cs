/*
 * Contract for template loaders: check a string, stream or reader source, return errors through
 * the out parameter, then load.
 */
using System.IO;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates.Loaders
{
    internal interface IWsrtLoader
    {
        bool CanLoad(string template, out string validationErrors);

        bool CanLoad(Stream template, out string validationErrors);

        bool CanLoad(TextReader template, out string validationErrors);

        WsrtTemplate Load(object template);
    }
}
