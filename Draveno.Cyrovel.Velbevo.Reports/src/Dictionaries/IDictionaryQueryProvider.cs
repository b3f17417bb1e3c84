/*
 * Contract for reading a template dictionary's terms as TermData, either by an optional substring
 * filter or by exact id.
 */
using System.Collections.Generic;
using Draveno.Cyrovel.Velbevo.Reports.Templates;
using Draveno.Cyrovel.Velbevo.Reports.Templates.Exchange;

namespace Draveno.Cyrovel.Velbevo.Reports.Dictionaries
{
    public interface IDictionaryQueryProvider
    {
        IEnumerable<TermData> Query(WsrtTemplate template, string dictionaryId, string filter = null);

        IEnumerable<TermData> FindById(WsrtTemplate template, string dictionaryId, string value);
    }
}
