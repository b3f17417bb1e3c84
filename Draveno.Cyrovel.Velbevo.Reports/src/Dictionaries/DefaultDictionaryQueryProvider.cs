/*
 * Finds a dictionary in a template by id and turns its terms into TermData pairs of id text and
 * value. Query returns all terms, or only those whose value or id text contains a filter. FindById
 * returns only terms whose id equals a parsed id. Query is an iterator, so the template is not
 * read until the result is enumerated. FindById reads it at call time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Draveno.Cyrovel.Velbevo.Reports.Templates;
using Draveno.Cyrovel.Velbevo.Reports.Templates.Exchange;

namespace Draveno.Cyrovel.Velbevo.Reports.Dictionaries
{
    public class DefaultDictionaryQueryProvider : IDictionaryQueryProvider
    {
        public IEnumerable<TermData> Query(WsrtTemplate template, string dictionaryId, string filter = null)
        {
            WsrtDictionaryList dictionaries = template.Dictionaries;
            if (dictionaries != null)
            {
                WsrtDictionary item = dictionaries.GetById(dictionaryId);
                if (item != null)
                {
                    // A null or empty filter returns every term in stored order.
                    if (string.IsNullOrEmpty(filter))
                    {
                        foreach (WsrtDictionaryTerm current in item.Terms)
                        {
                            yield return new TermData(current.Id.ToString(), current.Value);
                        }
                    }
                    else
                    {
                        // string.Contains is ordinal and case-sensitive. For example, filter "12"
                        // matches id 120 or value "A12" but not "a12".
                        foreach (WsrtDictionaryTerm current2 in from a in item.Terms
                                                                where a.Value.Contains(filter) || a.Id.ToString().Contains(filter)
                                                                select a)
                        {
                            yield return new TermData(current2.Id.ToString(), current2.Value);
                        }
                    }
                }
            }
            yield break;
        }

        public IEnumerable<TermData> FindById(WsrtTemplate template, string dictionaryId, string value)
        {
            // Ids are compared through WsrtTermId.Equals, not as text.
            WsrtTermId id = new WsrtTermId(value);
            WsrtDictionaryList dictionaries = template.Dictionaries;
            if (dictionaries == null)
                return new TermData[0];

            WsrtDictionary dictionary = dictionaries.GetById(dictionaryId);
            if (dictionary == null)
                return new TermData[0];
            
            // The result may hold several terms if ids repeat, and it is evaluated lazily.
            return from a in dictionary.Terms where a.Id.Equals(id) select new TermData(a.Id.ToString(), a.Value);
        }
    }
}
