/*
 * Wraps deserialized dictionary XML in the dictionary interfaces: MetaFormDics exposes every dic,
 * each MetaFormDic exposes its terms through MetaFormDicElements, and each term is a
 * MetaFormDicElement. The wrappers read straight through to the XML objects. They build their
 * child lists lazily on first access and cache them afterwards. Each dictionary keeps the whole
 * container so it can find its parent by id.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    /// <summary>
    /// Orders elements by Id with string.CompareTo, which compares using the current culture.
    /// </summary>
    internal class DicElementComparer: IComparer<IDicElement>
    {
        public int Compare(IDicElement x, IDicElement y)
        {
            return x.Id.CompareTo(y.Id);
        }
    }

    public class MetaFormDic: IMetaFormDictionary
    {
        private MetaFormDicXML _metaFormDicXML;
        private IDicElements _dicElements;

        private MetaFormDicsXML _dics;
        public MetaFormDic(MetaFormDicXML metaFormDicXML, MetaFormDicsXML dics)
        {
            _metaFormDicXML = metaFormDicXML;

            _dics = dics;
        }

        public string Name
        {
            get { return _metaFormDicXML.Name; }
        }

        public string Id
        {
            get { return _metaFormDicXML.Id; }
        }

        /// <summary>
        /// Builds fresh wrappers over every dic on each call and returns the first whose Id equals
        /// this Parent, or null. The result is not the instance held in MetaFormDics. A null Parent
        /// matches the first dic whose Id is also null.
        /// </summary>
        public IMetaFormDictionary Parent
        {
            get
            {
                return _dics.Dic.Select(dc => new MetaFormDic(dc, _dics)).Cast<IMetaFormDictionary>().FirstOrDefault(d => d.Id == _metaFormDicXML.Parent);
            }
        }

        public IDicElements Elements
        {
            get
            {
                // Built once and cached, so later changes to the term array are not seen.
                if (_dicElements == null)
                {
                    _dicElements = new MetaFormDicElements(_metaFormDicXML.Term);
                }
                return _dicElements;
            }
        }
    }

    public class MetaFormDicElement: IDicElement
    {
        private MetaFormTermXML _metaFormTermXML;

        public MetaFormDicElement(MetaFormTermXML metaFormTermXML)
        {
            _metaFormTermXML = metaFormTermXML;
        }

        public string Id
        {
            get { return _metaFormTermXML.Id; }
        }

        /// <summary>
        /// Null when the term has no extra attributes.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> MoreAttributes
        {
            get { return _metaFormTermXML.MoreAttributes; }
        }

        public string Value
        {
            get { return _metaFormTermXML.Value; }
        }
    }

    public class MetaFormDicElements: IDicElements
    {
        private MetaFormTermXML[] _metaFormTermXML;
        
        private List<IDicElement> _elementCollection;
        public MetaFormDicElements(MetaFormTermXML[] metaFormTermXML)
        {
            _metaFormTermXML = metaFormTermXML;
        }

        public List<IDicElement> ElementCollection
        {
            get
            {
                if (_elementCollection == null)
                {
                    // When the helper reports no terms, an empty list is used, so enumeration and
                    // lookups work without a term array.
                    if (!_metaFormTermXML.IsNullEmpty())
                    {
                        _elementCollection = _metaFormTermXML.Select(t => new MetaFormDicElement(t)).Cast<IDicElement>().ToList();
                    }
                    else
                    {
                        _elementCollection = new List<IDicElement>();
                    }
                }
                return _elementCollection;
            }
        }

        /// <summary>
        /// Returns the first element with the given id, or null. When extra attributes are passed,
        /// each of the element's own attributes must appear among them with an equal key and value.
        /// Passed attributes that the element lacks are ignored. For example, a term with {kind=a}
        /// matches (id, kind=a, year=b) but not (id, kind=c).
        /// </summary>
        public IDicElement this[string id, params KeyValuePair<string,string>[] aditionalAttributes]
        {
            get
            {
                if (!aditionalAttributes.IsNullEmpty())
                {
                    // MoreAttributes returns null for a term without extra attributes, so such a
                    // term has none to check and matches.
                    return ElementCollection.FirstOrDefault(e => e.Id == id && (e.MoreAttributes == null || e.MoreAttributes.All(a => aditionalAttributes.Contains(a))));
                }
                return ElementCollection.FirstOrDefault(e => e.Id == id);
            }
        }

        public IEnumerator<IDicElement> GetEnumerator()
        {
            return ElementCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class MetaFormDics: IMetaFormDics
    {
        private MetaFormDicsXML _metaFormDicsXML;

        private List<IMetaFormDictionary> _dicCollection;

        public MetaFormDics(MetaFormDicsXML metaFormDicsXML)
        {
            _metaFormDicsXML = metaFormDicsXML;
        }

        public List<IMetaFormDictionary> DicCollection
        {
            get
            {
                if (_dicCollection == null)
                {
                    // Each dic gets the full container so that its Parent lookup can search its
                    // siblings.
                    _dicCollection = _metaFormDicsXML.Dic.Select(d => new MetaFormDic(d, _metaFormDicsXML)).Cast<IMetaFormDictionary>().ToList();
                }
                return _dicCollection;
            }
        }

        public IMetaFormDictionary this[string dicId]
        {
            // Duplicate ids resolve to the first dic in document order; an unknown id gives null.
            get { return DicCollection.FirstOrDefault(d => d.Id == dicId); }
        }

        public IEnumerator<IMetaFormDictionary> GetEnumerator()
        {
            return DicCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
