/*
 * Models a report form template in memory: lists of column definitions and reference dictionaries,
 * dictionaries of terms that can be kept packed until first use, and sections whose value rows,
 * value columns and per-column codes are computed on demand. After deserialization, the
 * UpdateInternalLinks methods fill the owner links from the top down: template to lists, list to
 * items, and dictionary to term list to terms. Parent lookups, master-dictionary lookups and error
 * messages all depend on those links being set first. Dictionaries find their parents and masters
 * through the owning template's dictionary list, using a validity check that walks the parent
 * chain. Each section result is built once under a lock, sorted and cached, then cut to an
 * optional id range by the shared Filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    /// <summary>
    /// класс-коллекция объектов "определение графы"
    /// (используется для оптимизации памяти)
    /// </summary>
    public class WsrtControlList : System.Collections.Generic.IEnumerable<WsrtControl>
    {
        /// <summary>
        /// Excluded from XML; UpdateInternalLinks sets it instead of the document.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public WsrtTemplate OwnerTemplate { get; set; }

        /// <summary>
        /// добавление в коллекцию
        /// </summary>
        /// <param name="obj">объект для добавления</param>
        public void Add(object obj)
        {
            // Items of any other type are dropped without an error, so the list only ever contains
            // WsrtControl objects.
            if ( !( obj is WsrtControl ) ) return;
            _controls.Add( (WsrtControl)obj );
        }

        /// <summary>
        /// возвращает количество элементов в коллекции
        /// </summary>
        public int Count
        {
            get { return _controls.Count; }
        }
                    
        /// <summary>
        /// возвращает элемент коллекции по индексу
        /// </summary>
        /// <param name="index">индекс</param>
        /// <code>WsrtControl c = wsrtSection.Totals[0];</code>
        public WsrtControl this[int index]
        {
            get { return _controls[index]; }
        }

        /// <summary>
        /// Scans the list and returns the first control whose Id equals id, or null when none does.
        /// With duplicate ids, the earlier-added control wins.
        /// </summary>
        public WsrtControl GetById(int id)
        {
            foreach (WsrtControl control in _controls)
                if (control.Id == id)
                    return control;

            return null;
        }

        /// <summary>
        /// возвращает элемент коллекции по id графы
        /// </summary>
        /// <param name="id">id графы</param>
        /// <code>WsrtControl c = wsrtControlList["123"];</code>
        [Obsolete("Use GetByCode instead", false)]
        public WsrtControl this[string id]
        {
            get
            {
                try
                {
                    // Parses with the invariant culture, so "123" becomes 123 under any current
                    // culture. Any failure, such as null, "abc" or a number beyond Int32, is
                    // swallowed by the catch and gives null, the same as a missing id.
                    return GetById(Int32.Parse(id, System.Globalization.CultureInfo.InvariantCulture));
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// возвращает энумератор для перебора элементов коллекции
        /// </summary>
        public System.Collections.Generic.IEnumerator<WsrtControl> GetEnumerator()
        {
            return _controls.GetEnumerator();
        }

        /// <summary>
        /// возвращает энумератор для перебора элементов коллекции
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _controls.GetEnumerator();
        }

        internal void UpdateInternalLinks( WsrtTemplate wsrtTemplate )
        {
            // Stores the owner before passing it to each control, so the list and its items refer
            // to one template.
            OwnerTemplate = wsrtTemplate;

            foreach ( WsrtControl ctrl in this )
                ctrl.UpdateInternalLinks( wsrtTemplate );
        }

        /// <summary>
        /// массив граф
        /// </summary>
        private System.Collections.Generic.List<WsrtControl> _controls = new System.Collections.Generic.List<WsrtControl>( );
    }

    /// <summary>
    /// класс-словарь со справочниками (используется для оптимизации памяти)
    /// </summary>
    /// <remarks>
    /// имеет те же методы, что и класс-коллекция 
    /// (только значение свойства Count тут будет меньше)
    /// </remarks>
    public class WsrtDictionaryList : System.Collections.Generic.IEnumerable<WsrtDictionary>
    {
        /// <summary>
        /// Set only through UpdateInternalLinks; OwnerTemplate exposes it read-only.
        /// </summary>
        private WsrtTemplate _ownerTemplate;

        public WsrtDictionary GetPeriodDictionary()
        {
            // Tries the current period id s_time first and falls back to the older id s_mes, so
            // templates using either id resolve. Returns null when neither exists. Neither lookup
            // runs the parent-chain check.
            return GetById(WsrtDictionary.PeriodDictionaryId) ?? GetById(WsrtDictionary.OldPeriodDictionaryId);
        }

        public WsrtDictionary GetYearDictionary()
        {
            // Same scheme for years: s_year first, then the older s_god, unchecked, null when
            // neither exists.
            return GetById(WsrtDictionary.YearDictionaryId) ?? GetById(WsrtDictionary.OldYearDictionaryId);
        }

        [System.Xml.Serialization.XmlIgnore]
        public WsrtTemplate OwnerTemplate
        {
            get
            {
                return this._ownerTemplate;
            }
        }

        /// <summary>
        /// добавление в коллекцию
        /// </summary>
        /// <param name="obj">объект для добавления</param>
        public void Add( object obj )
        {
            // Objects that are not WsrtDictionary are ignored silently.
            if ( !( obj is WsrtDictionary ) )
                return;
            _dictionaries.Add( (WsrtDictionary)obj );
        }

        /// <summary>
        /// возвращает количество элементов в коллекции
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int Count
        {
            get { return _dictionaries.Count; }
        }

        /// <summary>
        /// возвращает элемент коллекции по индексу
        /// </summary>
        /// <param name="index">индекс</param>
        /// <code>WsrtDictionary dic = wsrtDictionaryList[0];</code>
        [System.Xml.Serialization.XmlIgnore]
        public WsrtDictionary this[int index]
        {
            get { return _dictionaries[index]; }
        }

        /// <summary>
        /// содержит ли справочник с указанным id
        /// </summary>
        /// <param name="id">id справочника</param>
        /// <code>bool contains = wsrtDictionaryList.ContainsId("1");</code>
        public bool ContainsId( string id ) { return GetById( id ) != null; }

        /// <summary>
        /// возвращает элемент коллекции по id справочника
        /// </summary>
        /// <param name="id">id справочника</param>
        /// <code>WsrtDictionary dic = wsrtDictionaryList.GetById("1");</code>
        public WsrtDictionary GetById(string id)
        {
            // Unchecked lookup: the dictionary is returned even if its parent chain does not
            // resolve.
            return this.GetById(id, false);
        }

        /// <summary>
        /// Scans in insertion order. With check set, a dictionary whose id matches but whose Check
        /// fails is passed over and the scan continues, so a later dictionary with the same id can
        /// be returned instead. Check may resolve ParentDictionary, which calls back into this
        /// method with check set for the parent id, so validation recurses up the chain.
        /// </summary>
        public WsrtDictionary GetById(string id, bool check)
        {
            if(_dictionaries != null)
            foreach (var dic in this._dictionaries)
            {
                if (dic.Id == id)
                {
                    if (!check || dic.Check())
                        return dic;
                }
            }

            return null;
        }

        /// <summary>
        /// возвращает элемент коллекции по id справочника
        /// </summary>
        /// <param name="id">id справочника</param>
        /// <code>WsrtDictionary dic = wsrtDictionaryList["1"];</code>
        [System.Xml.Serialization.XmlIgnore]
        [Obsolete("Use GetById instead", false)]
        public WsrtDictionary this[string id]
        {
            get
            {
                // Same as the unchecked GetById(id).
                return this.GetById( id );
            }
        }

        /// <summary>
        /// возвращает энумератор для перебора элементов коллекции
        /// </summary>
        public System.Collections.Generic.IEnumerator<WsrtDictionary> GetEnumerator()
        {
            return this._dictionaries.GetEnumerator();
        }

        /// <summary>
        /// возвращает энумератор для перебора элементов коллекции
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._dictionaries.GetEnumerator();
        }

        internal void UpdateInternalLinks( WsrtTemplate wsrtTemplate )
        {
            // Stores the owner first, then hands the template to every dictionary;
            // ParentDictionary, Split and GetMasters need it for their lookups.
            this._ownerTemplate = wsrtTemplate;
            foreach ( WsrtDictionary dic in this )
                dic.UpdateInternalLinks( wsrtTemplate );
        }

        /// <summary>
        /// массив элементов коллекции
        /// </summary>
        private readonly System.Collections.Generic.List<WsrtDictionary> _dictionaries = new System.Collections.Generic.List<WsrtDictionary>();
    }

    /// <summary>
    /// класс-словарь со справочниками (используется для оптимизации памяти)
    /// </summary>
    /// <remarks>
    /// имеет те же методы, что и класс-коллекция 
    /// (только значение свойства Count тут будет меньше)
    /// </remarks>
    /// <code>
    /// WsrtDictionary dictionary = wsrtReport.Dictionaries.GetById("1");
    /// if (dictionary != null) {...}
    /// </code>
	public class WsrtDictionary : System.Xml.Serialization.IXmlSerializable
    {
        #region nested types

        /// <summary>
        /// Used only by Deserialize. It maps a root element named dic, and XmlSerializer collects
        /// its repeated term children into Terms through the list's Add method.
        /// </summary>
        [System.Xml.Serialization.XmlRoot( "dic" )]
        public struct SerializationHelper
        {
            [System.Xml.Serialization.XmlElement( "term" )]
            public WsrtDictionaryTermList Terms
            {
                get;
                set;
            }
        }

        #endregion
        #region public constants

        /// <summary>Item Periods Dictionary id</summary>
        public const string PeriodDictionaryId = "s_time";
        /// <summary>2012 Item Periods Dictionary id</summary>
        public const string OldPeriodDictionaryId = "s_mes";
        /// <summary>Item Years Dictionary id</summary>
        public const string YearDictionaryId = "s_year";
        /// <summary>2012 Item Years Dictionary id</summary>
        public const string OldYearDictionaryId = "s_god";

        #endregion
        #region public static properties

        /// <summary>
        /// Cache of generated period dictionaries, one per period type. GetDefaultDictionary fills
        /// it lazily and nothing clears it; every access goes through the Sync lock.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<WsrtPeriodType, WsrtDictionary> DefaultDictionaries = new System.Collections.Generic.Dictionary<WsrtPeriodType, WsrtDictionary>( );

        private static readonly Object Sync = new Object();

        /// <summary>
        /// справочник периодов, используемый по умолчанию
        /// </summary>
        public static WsrtDictionary GetDefaultDictionary( WsrtPeriodType periodType )
        {
            // The whole check-build-store sequence runs under the lock, so concurrent callers
            // asking for the same period type get one shared instance.
            lock ( Sync )
            {
                if ( !DefaultDictionaries.ContainsKey( periodType ) )
                {
                    // Marked as loaded with an empty term list, so Terms never tries to unpack and
                    // WriteXml does not refuse it. Only Name is set, to PeriodDictionaryId; Id
                    // stays unset.
                    WsrtDictionary dictionary = new WsrtDictionary { Name = PeriodDictionaryId, _wasLoaded = true, _termList = new WsrtDictionaryTermList() };
                    switch ( periodType )
                    {
                        case WsrtPeriodType.Monthly:
                            // Month names come from the culture that is current on the first call
                            // for this period type. The cached dictionary keeps those names for
                            // later callers in other cultures.
                            System.Globalization.DateTimeFormatInfo dtfi = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                            // The numeric value of the period type is the term count: ids run from
                            // "1" to that count, each with the matching month name.
                            for ( int i = 1; i <= (int)periodType; i++ )
                                dictionary._termList.Add( new WsrtDictionaryTerm( dictionary, i.ToString( ), dtfi.GetMonthName( i ) ) );
                            break;
                        default:
                            // Weekly is fixed at 53 terms; every other type uses its numeric value
                            // as the count. Each caption fills the term number into the type's
                            // format, so Weekly term 7 gets id "7" and caption "7 неделя". The
                            // Annual format has no placeholder, so all its terms share the caption
                            // "за год".
                            int max = periodType == WsrtPeriodType.Weekly ? 53 : (int)periodType;
                            for ( int i = 1; i <= max; i++ )
                                dictionary._termList.Add( new WsrtDictionaryTerm( dictionary, i.ToString(), string.Format( PeriodCaptionFormat[ periodType ], i ) ) );
                            break;
                    }
                    DefaultDictionaries.Add( periodType, dictionary );
                }

                return DefaultDictionaries[ periodType ];
            }
        }

        /// <summary>
        /// Caption formats for the non-monthly period types. GetDefaultDictionary indexes this
        /// table directly, so a type missing here that is not Monthly throws KeyNotFoundException.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<WsrtPeriodType, string> PeriodCaptionFormat =
            new System.Collections.Generic.Dictionary<WsrtPeriodType, string>
            {
                { WsrtPeriodType.Annual, "за год" },
                { WsrtPeriodType.Biannual, "{0} полугодие" },
                { WsrtPeriodType.Quarterly, "{0} квартал" },
                { WsrtPeriodType.Decadely, "{0} декада" },
                { WsrtPeriodType.Weekly, "{0} неделя" }
            };
        #endregion

        #region internal static methods
        internal static string GetMasterDictionaryId( string key )
        {
            // A master dictionary id is the attribute key with the s_ prefix, so key region gives
            // s_region.
            return IdPrefix + key;
        }
        internal static string GetMasterDictionaryAttrib( string dicId )
        {
            // Inverse of GetMasterDictionaryId: s_region gives region, and an id without the
            // prefix comes back unchanged.
            if ( dicId.StartsWith( IdPrefix ) )
                return dicId.Substring( IdPrefix.Length );
            return dicId;
        }
        #endregion
        #region public properties

        /// <summary>
        /// возвращает шаблон, которому принадлежит элемент справочника
        /// </summary>
        /// <code>WsrtTemplate template = wsrtDictionary.OwnerTemplate;</code>
        [System.Xml.Serialization.XmlIgnore]
        public WsrtTemplate OwnerTemplate { get; set; }

        /// <summary>
        /// возвращает родительский справочник
        /// </summary>
        /// <code>WsrtDictionary child = wsrtDictionary.ParentDictionary;</code>
        [System.Xml.Serialization.XmlIgnore]
        public WsrtDictionary ParentDictionary
        {
            get 
            {
                // The parent is re-resolved on read when needed. An empty ParentDictionaryId
                // clears the cache. A missing cache, or one whose Id no longer matches, triggers a
                // checked lookup in the owner template's dictionaries, so OwnerTemplate must be
                // set beforehand. After a successful fresh lookup, this dictionary adds itself to
                // the parent's ChildDictionaries; a cached parent is returned without adding it
                // again.
                if (string.IsNullOrEmpty(ParentDictionaryId))
                {
                    _parentDictionary = null;
                }
                else if (_parentDictionary == null || _parentDictionary.Id != ParentDictionaryId)
                {
                    // ленивая загрузка родителя
                    _parentDictionary = OwnerTemplate.Dictionaries.GetById(ParentDictionaryId, true);
                    if(_parentDictionary != null)
                        _parentDictionary.ChildDictionaries.Add(this);
                }
                return _parentDictionary; 
            }        
        }

        /// <summary>
        /// Filled as child dictionaries resolve their ParentDictionary and register themselves
        /// here.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public WsrtDictionaryList ChildDictionaries { get; set; }

        /// <summary>
        /// возвращает название справочника
        /// </summary>
        /// <code>string name = wsrtDictionary.Name;</code>
        [System.Xml.Serialization.XmlAttribute( "name" )]
        public string Name { get; set; }

        /// <summary>
        /// возвращает id справочника
        /// </summary>
        /// <code>string id = wsrtDictionary.Id;</code>
        [System.Xml.Serialization.XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// возвращает id родительского справочника
        /// </summary>
        /// <code>string idParentDictionary = wsrtDictionary.ParentDictionaryId;</code>
        [System.Xml.Serialization.XmlAttribute("parent")]
        public string ParentDictionaryId { get; set; }

        [System.Xml.Serialization.XmlElement( "term" )]
        public WsrtDictionaryTermList Terms
        {
            get
            {
                // On the first read of a packed dictionary, the stored bytes are unpacked by the
                // configured loader and parsed through Deserialize. The packed copy is then
                // dropped, so later reads and WriteXml use the parsed terms. With no term list and
                // either no packed body or no loader, it throws InvalidOperationException.
                if ( _termList == null )
                {
                    if ( this._lazyBody == null || WsrtConfiguration.DictionaryLoader == null )
                        throw new InvalidOperationException( "пустое тело (_lazyBody) или не установлен распаковщик" );
                    Deserialize( System.Xml.XmlReader.Create( new System.IO.MemoryStream( WsrtConfiguration.DictionaryLoader.Unpack( _lazyBody ) ) ) );
                    _lazyBody = null;
                }
                return _termList;
            }
        }
        #endregion
        #region public methods

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }	    

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Positions the reader on the element before reading its attributes. Missing
            // attributes become empty strings, and all three values are interned so identical ids
            // and names across many dictionaries share one string instance.
            reader.MoveToContent();
            Name = String.Intern(reader.GetAttribute("name") ?? String.Empty);
            Id = String.Intern(reader.GetAttribute("id") ?? String.Empty);
            ParentDictionaryId = String.Intern(reader.GetAttribute("parent") ?? String.Empty);
            // Set before the size test; only the skipped-body branch below clears it.
            _wasLoaded = true;
            // Reads the whole element including its own tag, which also moves the reader past it
            // as IXmlSerializable requires. SerializationHelper later parses that tag as its dic
            // root.
            string body = reader.ReadOuterXml();
            // Bodies are parsed at once when no loader is configured or when they are short. Only
            // bodies longer than SmallDictionarySize characters are handed to the loader.
            if (WsrtConfiguration.DictionaryLoader != null && body.Length > WsrtTemplate.SmallDictionarySize)
            {
                // Dictionaries the loader asks for keep their XML packed in DefaultEncoding and
                // are parsed on the first Terms read. All others get an empty term list and are
                // flagged as not loaded, so WriteXml refuses them rather than writing an empty
                // dictionary.
                if (WsrtConfiguration.DictionaryLoader.MustBeLoaded(Id))
                {
                    this._lazyBody = WsrtConfiguration.DictionaryLoader.Pack(WsrtTemplate.DefaultEncoding.GetBytes(body));
                }
                else
                {
                    _termList = new WsrtDictionaryTermList();
                    _wasLoaded = false;
                }
                return;
            }
            Deserialize(System.Xml.XmlReader.Create(new System.IO.StringReader(body)));
        }

        private void Deserialize( System.Xml.XmlReader reader )
        {
            // XmlSerializer fills the term list through Add while the list has no owner yet, so
            // each term's owner link is left null. UpdateInternalLinks then sets the list's
            // OwnerDictionary and rebinds every term to this dictionary, which Value and
            // ExtraAttributes need.
            this._termList = ( (SerializationHelper)new System.Xml.Serialization.XmlSerializer( typeof( SerializationHelper ) ).Deserialize( reader ) ).Terms;
            this._termList.UpdateInternalLinks( this );
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteAttributeString("name", Name);
            writer.WriteAttributeString("id", Id);
            // The parent attribute is written only when set, which matches ReadXml treating a
            // missing one as empty.
            if (!string.IsNullOrEmpty(ParentDictionaryId))
                writer.WriteAttributeString("parent", ParentDictionaryId);

            if (!_wasLoaded)
                throw new InvalidOperationException("словарь " + Id + " не был загружен");

            // A body that is still packed is copied back as it is: it is unpacked, the reader is
            // positioned on its dic element, and the inner XML is written raw, so the terms are
            // never parsed just to be saved.
            if (_lazyBody != null)
            {
                if (WsrtConfiguration.DictionaryLoader == null)
                    throw new InvalidOperationException("не установлен распаковщик");
                using (
                    System.Xml.XmlReader reader =
                        System.Xml.XmlReader.Create(new System.IO.MemoryStream(WsrtConfiguration.DictionaryLoader.Unpack(_lazyBody))))
                {
                    reader.ReadToFollowing("dic");
                    writer.WriteRaw(reader.ReadInnerXml());
                }
            }
            else
            {
                var serializerNamespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
                // Mapping an empty prefix to the empty namespace stops XmlSerializer from adding
                // xmlns attributes to each term. Each term is written as a term element, following
                // its XmlRoot.
                serializerNamespaces.Add( String.Empty, String.Empty );
                var serializer = new System.Xml.Serialization.XmlSerializer( typeof( WsrtDictionaryTerm ) );
                foreach ( WsrtDictionaryTerm term in Terms )
                    serializer.Serialize( writer, term, serializerNamespaces );
            }
        }

        #endregion
        #region internal methods

        internal void UpdateInternalLinks( WsrtTemplate owner )
        {
            OwnerTemplate = owner;
        }
        internal bool Check()
        {
            // Starts the walk with an empty path. Returns true for a root dictionary, or for one
            // whose parents all resolve up to a root.
            return this.Check(new List<WsrtDictionary>());
        }
        private bool Check(List<WsrtDictionary> parents)
        {
            // parents holds the dictionaries already visited on this walk, and meeting one again
            // fails the check as a cycle. A non-empty ParentDictionaryId whose dictionary cannot
            // be found, or fails its own check, also fails.
            if (parents.Contains(this)) // цикл
                return false;

            if (string.IsNullOrEmpty(ParentDictionaryId)) // корень
                return true;

            parents.Add(this);

            return ParentDictionary != null && ParentDictionary.Check(parents);
        }

        /// <summary>
        /// Groups this dictionary's terms under the terms of its master dictionaries. For each
        /// extra attribute key of a term, the master dictionary s_&lt;key&gt; is found with a
        /// checked lookup, and the attribute value is the id of the master term. A term with
        /// region="5" is therefore added to the list of term 5 in s_region. A term with several
        /// attributes appears under several master terms. Unknown master dictionaries or term ids
        /// are skipped, and OwnerTemplate must be set.
        /// </summary>
        public IDictionary<WsrtDictionaryTerm, WsrtDictionaryTermList> Split()
        {
            SortedList<WsrtDictionaryTerm, WsrtDictionaryTermList> res = new SortedList<WsrtDictionaryTerm, WsrtDictionaryTermList>();
            foreach ( WsrtDictionaryTerm term in Terms )
            {
                if ( term.ExtraAttributes != null && term.ExtraAttributes.Count > 0 )
                {
                    foreach ( string key in term.ExtraAttributes.Keys )
                    {
                        WsrtDictionary masterDic = OwnerTemplate.Dictionaries.GetById( WsrtDictionary.GetMasterDictionaryId( key ), true );
                        if ( masterDic != null )
                        {
                            WsrtDictionaryTerm masterTerm = masterDic.Terms[ term.ExtraAttributes[ key ] ];
                            if ( masterTerm != null )
                            {
                                // Creates the bucket the first time a master term is met.
                                if ( !res.ContainsKey( masterTerm ) || res[ masterTerm ] == null )
                                    res[ masterTerm ] = new WsrtDictionaryTermList();
                                res[ masterTerm ].Add( term );
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Collects the distinct master dictionaries that any term references, in first-seen order.
        /// Each master id is looked up once, however many terms name it, and ids without a valid
        /// dictionary are left out.
        /// </summary>
        public List<WsrtDictionary> GetMasters()
        {
            List<WsrtDictionary> result = new List<WsrtDictionary>();
            List<string> masterIds = new List<string>();
            foreach ( WsrtDictionaryTerm term in Terms )
            {
                foreach ( string mId in term.GetMasters() )
                {
                    if ( !masterIds.Contains( mId ) )
                    {
                        masterIds.Add( mId );
                        WsrtDictionary dic = OwnerTemplate.Dictionaries.GetById( mId, true );
                        if ( dic != null && !result.Contains( dic ) )
                            result.Add( dic );
                    }
                }
            }
            return result;
        }

        public WsrtDictionaryTermList Filter( IEnumerable<WsrtDictionaryTerm> masterTerms )
        {
            // Setting OwnerDictionary in the initializer matters: Add rebinds each added term's
            // owner to the list's owner, so the filtered terms keep this dictionary as their
            // owner. Terms keep their original order.
            WsrtDictionaryTermList list = new WsrtDictionaryTermList { OwnerDictionary = this };
            // Materialized once because Pass walks the master terms again for every term.
            List<WsrtDictionaryTerm> terms = masterTerms.ToList( );
            foreach ( WsrtDictionaryTerm term in Terms )
            {
                if ( term.Pass( terms ) )
                    list.Add( term );
            }
            return list;
        }

        #endregion
        #region private fields

        /// <summary> родительский справочник, из которого берутся значения термов </summary>
        private WsrtDictionary _parentDictionary;

        /// <summary> список термов справочника </summary>
        private WsrtDictionaryTermList _termList;

        /// <summary> упакованное тело (для "ленивой" загрузки) </summary>
        private byte[] _lazyBody;

        /// <summary> Был ли справочник изначально загружен в память </summary>
        private bool _wasLoaded;
        #endregion
        #region private constructors
        private WsrtDictionary()
        {
            // Every instance starts with an empty ChildDictionaries list; GetDefaultDictionary and
            // the public constructor both go through here.
            ChildDictionaries = new WsrtDictionaryList();
        }
        #endregion
        #region public constructors

        public WsrtDictionary(string id, string name)
            : this()
        {
            Name = name;
            Id = id;
            // Starts with an empty term list, so Terms never tries lazy loading for a dictionary
            // built in code.
            this._termList = new WsrtDictionaryTermList();
        }

        /// <summary> префикс для идентификаторов мастер-справочников </summary>
        private const string IdPrefix = "s_";
        #endregion
    }

    /// <summary>
    /// класс-терм (элемент справочника)
    /// (используется для оптимизации памяти)
    /// </summary>
    [System.Xml.Serialization.XmlRoot( "term" )]
    public class WsrtDictionaryTerm
    {
        #region public properties

        /// <summary>
        /// Not serialized directly; IdSurrogate carries it as the id attribute.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public WsrtTermId Id { get; private set; }

        /// <summary> id терма </summary>
        /// <code>string id = wsrtDictionaryTerm.IdSurrogate;</code>
        [System.Xml.Serialization.XmlAttribute( "id" )]
        public string IdSurrogate
        {
            // Converts between the XML string and WsrtTermId on every read and write.
            get { return Id.ToString(); }
            set { this.Id = new WsrtTermId( value ); }
        }

        /// <summary>
        /// XmlAnyAttribute gathers the attributes that no member maps; ExtraAttributes turns them
        /// into a lookup.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttribute]
        public System.Xml.XmlAttribute[] ExtraAttributesArray { get; set; }

        /// <summary>
        /// возвращает массив кэшированных дополнительных атрибутов
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.Dictionary<string, WsrtTermId> ExtraAttributes
        {
            get
            {
                // ленивая инициализация
                if ( _extraAttributes == null && ExtraAttributesArray != null )
                {
                    // Double-checked locking. The dictionary is filled in a local variable and
                    // published to the field only when complete, so other threads never see a
                    // half-filled lookup. Names are interned and values parsed as WsrtTermId, so
                    // region="5" maps region to id 5. The property returns null when the term had
                    // no extra attributes.
                    lock ( this._extraAttributesSync )
                    {
                        if ( _extraAttributes != null )
                            return _extraAttributes;

                        var extraAttributes = new System.Collections.Generic.Dictionary<string, WsrtTermId>();
                        foreach ( System.Xml.XmlAttribute extraAttribute in ExtraAttributesArray )
                        {
                            if ( extraAttribute.Name != "id" ) // id тоже присутствует в массиве атрибутов
                            {
                                // A repeated attribute name throws with a message naming the
                                // attribute, the term id, the dictionary name and the template
                                // name. Building that message needs OwnerDictionary and its
                                // OwnerTemplate to be set.
                                if ( extraAttributes.ContainsKey( extraAttribute.Name ) )
                                    throw new Exception( String.Format( "Для элемента {1} справочника {2} формы {3} указано несколько атрибутов {0}", extraAttribute.Name, this.Id, OwnerDictionary.Name, OwnerDictionary.OwnerTemplate.Name ) );
                                extraAttributes.Add( String.Intern( extraAttribute.Name ), new WsrtTermId( extraAttribute.Value ) );
                            }
                        }
                        _extraAttributes = extraAttributes;
                    }
                }
                return _extraAttributes;
            }
        }

        /// <summary> Текстовое значение терма </summary>
        /// <code>string value = wsrtDictionaryTerm.ValueSurrogate;</code>
        [System.Xml.Serialization.XmlText]
        public string ValueSurrogate
        {
            get { return _value; }
            // Interned on set, since many terms carry the same texts.
            set { _value = System.String.Intern( value ); }
        }

        /// <summary> Текстовое значение терма </summary>
        /// <code>string value = wsrtDictionaryTerm.Value;</code>
        [System.Xml.Serialization.XmlIgnore]
        public string Value
        {
            get
            {
                // An empty own value falls back to the parent dictionary's term with the same Id.
                // Because that term's Value does the same, the lookup climbs the whole parent
                // chain: an empty term 3 in a child returns term 3's text from the parent, or from
                // the grandparent if the parent's is also empty. With no owner, no parent or no
                // matching term, the own value is returned as it is.
                if (String.IsNullOrEmpty(_value) && _owner != null && _owner.ParentDictionary != null)
                {
                    WsrtDictionaryTerm term = this._owner.ParentDictionary.Terms[this.Id];
                    if (term != null)
                        return term.Value;
                }
                return _value;
            }
        }

        /// <summary>
        /// возвращает справочник, которому принадлежит элемент
        /// </summary>
        /// <code>WsrtDictionary dictionary = wsrtDictionaryTerm.OwnerDictionary;</code>
        public WsrtDictionary OwnerDictionary
        {
            get { return _owner; }
        }
        #endregion
        #region internal methods
        internal void UpdateInternalLinks( WsrtDictionaryTermList wsrtDictionaryTermList )
        {
            // Takes the owner from the list, so a list without OwnerDictionary leaves the term
            // without an owner.
            _owner = wsrtDictionaryTermList.OwnerDictionary;
        }

        /// <summary>
        /// Gives one master dictionary id per extra attribute key, so keys region and kind give
        /// s_region and s_kind. The list is empty when the term has no extra attributes.
        /// </summary>
        public List<string> GetMasters()
        {
            List<string> res = new List<string>();
            if ( ExtraAttributes != null && ExtraAttributes.Count > 0 )
            {
                foreach ( string key in ExtraAttributes.Keys )
                {
                    string ds = WsrtDictionary.GetMasterDictionaryId( key );
                    res.Add( ds );
                }
            }
            return res;
        }
        /// <summary>
        /// Reads the cached _extraAttributes field, not the ExtraAttributes property, so a term
        /// whose extra attributes have not been built yet passes. Otherwise, each attribute of the
        /// term must be matched by a master term with the same id from dictionary s_&lt;key&gt;,
        /// and a mismatch fails at once. Take region="5" and kind="2": master terms {s_region 5}
        /// leave kind unmatched and fail, {s_region 5, s_kind 2} pass, and {s_region 4} fails.
        /// Master terms from unrelated dictionaries are ignored.
        /// </summary>
        internal bool Pass( IEnumerable<WsrtDictionaryTerm> masterTerms )
        {
            if ( _extraAttributes == null )
                return true;
            List<string> masters = new List<string>( _extraAttributes.Keys );
            foreach ( WsrtDictionaryTerm dt in masterTerms )
            {
                // Needs each master term's OwnerDictionary to be set.
                string attrib = WsrtDictionary.GetMasterDictionaryAttrib( dt.OwnerDictionary.Id );
                if ( masters.Contains( attrib ) )
                {
                    if ( dt.Id != _extraAttributes[ attrib ] )
                    {
                        return false;
                    }
                    // Once its key is removed, a later master term from the same dictionary no
                    // longer matters, and the final count shows whether every attribute was
                    // matched.
                    masters.Remove( attrib );
                }
            }
            return masters.Count == 0;
        }
        #endregion
        #region private members

        /// <summary> справочник, к которому принадлежит данный терм </summary>
        /// <remarks> используется для оптимизации, чтобы не передавать его постоянно в конструкторе </remarks>
        private WsrtDictionary _owner;

        private System.Collections.Generic.Dictionary<string, WsrtTermId> _extraAttributes;

        private string _value;

        private readonly Object _extraAttributesSync = new Object();
        #endregion
        #region constructors

        internal WsrtDictionaryTerm(WsrtDictionary owner)
        {
            this._owner = owner;
        }

        /// <summary>
        /// Needed by XmlSerializer, which creates terms without an owner; the owner arrives later
        /// through UpdateInternalLinks.
        /// </summary>
        public WsrtDictionaryTerm() { }

        public WsrtDictionaryTerm( WsrtDictionary owner, string id, string value ) : this( owner, new WsrtTermId( id ), value ) { }

        /// <summary>
        /// The owner set here is replaced when the term is added to a list, by that list's
        /// OwnerDictionary.
        /// </summary>
        public WsrtDictionaryTerm(WsrtDictionary owner, WsrtTermId id, string value)
            : this(owner)
        {
            this.Id = id;
            this._value = value;
        }
        #endregion
    }

    /// <summary>
    /// класс-коллекция классов-термов (элементов справочника)
    /// </summary>
    /// <remarks>
    /// имеет те же методы, что и класс-коллекция 
    /// (только значение свойства Count тут будет меньше)
    /// </remarks>
    /// <code>WsrtDictionaryTerm term = wsrtDictionary.Terms["1"];</code>
    public class WsrtDictionaryTermList : System.Collections.Generic.IEnumerable<WsrtDictionaryTerm>
    {
        #region public properties

        [System.Xml.Serialization.XmlIgnore]
        public WsrtTemplate OwnerTemplate
        {
            get
            {
                // Derived through OwnerDictionary, so it throws when the list has no owner.
                return OwnerDictionary.OwnerTemplate;
            }
        }

        /// <summary>
        /// возвращает справочник, которому принадлежит элемент
        /// </summary>
        /// <code>WsrtDictionary dictionary = wsrtDictionaryTermList.OwnerDictionary;</code>
        [System.Xml.Serialization.XmlIgnore]
        public WsrtDictionary OwnerDictionary { get; set; } 

        /// <summary>
        /// возвращает количество элементов в коллекции
        /// </summary>
        /// <code>int itemCount = wsrtDictionary.Terms.Count;</code>
        public int Count
        {
            get { return this._terms.Count; }
        }
        /// <summary>
        /// возвращает элемент коллекции по индексу
        /// </summary>
        /// <param name="index">индекс</param>
        /// <code>WsrtDictionaryTerm term = wsrtDictionary.Terms[0];</code>
        public WsrtDictionaryTerm this[ int index ]
        {
            get { return this._terms[ index ]; }
        }

        /// <summary>
        /// возвращает элемент коллекции по id терма
        /// </summary>
        /// <param name="id">id терма</param>
        /// <code>WsrtDictionaryTerm term = wsrtDictionary.Terms["1"];</code>
        public WsrtDictionaryTerm this[ WsrtTermId id ]
        {
            get
            {
                // Null or unknown ids give null. With duplicate ids, the earliest added term is
                // returned.
                if ( id == null )
                    return null;
                if ( _sortedList.ContainsKey( id ) )
                    return _sortedList[ id ][ 0 ];
                return null;
            }
        }

        public WsrtDictionaryTerm this[ string id ]
        {
            // Wraps the string in a WsrtTermId, so "1" finds the same term as the typed overload.
            get { return this[ new WsrtTermId(id) ]; }
        }

        #endregion
        #region public methods

        public List<WsrtDictionaryTerm> GetAllById( WsrtTermId id )
        {
            // Returns the internal bucket itself, so changes to it change the index. An unknown id
            // gives a new empty list.
            if ( _sortedList.ContainsKey( id ) )
                return _sortedList[ id ];
            return new List<WsrtDictionaryTerm>();
        }

        /// <summary>
        /// возвращает энумератор для перебора элементов коллекции
        /// </summary>
        public System.Collections.Generic.IEnumerator<WsrtDictionaryTerm> GetEnumerator()
        {
            return this._terms.GetEnumerator();
        }

        /// <summary>
        /// возвращает энумератор для перебора элементов коллекции
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._terms.GetEnumerator();
        }

        public void Add(WsrtDictionaryTerm term)
        {
            // Keeps two views in step: _terms in insertion order, and _sortedList buckets keyed by
            // id, where terms with the same id share a bucket. The term's owner is rebound to this
            // list's OwnerDictionary before it is indexed.
            _terms.Add(term);
            term.UpdateInternalLinks(this);
            if ( !_sortedList.ContainsKey( term.Id ) )
                _sortedList.Add( term.Id, new List<WsrtDictionaryTerm>() );

            _sortedList[ term.Id ].Add( term );
        }

        public void Remove( WsrtDictionaryTerm term )
        {
            // Only a term actually held by the list is unindexed. An emptied bucket is removed, so
            // ContainsId and GetIds stop reporting that id.
            if ( _terms.Remove( term ) && _sortedList.ContainsKey( term.Id ) )
            {
                _sortedList[ term.Id ].Remove( term );
                if ( _sortedList[ term.Id ].Count == 0 )
                {
                    _sortedList.Remove( term.Id );
                }
            }
        }

        #endregion

        #region internal methods
        internal void UpdateInternalLinks( WsrtDictionary owner )
        {
            // Sets the owner before rebinding the terms, so each term picks up this dictionary.
            this.OwnerDictionary = owner;
            foreach ( WsrtDictionaryTerm dt in _terms )
                dt.UpdateInternalLinks( this );
        }

        public bool ContainsId(string id)
        {
            return ContainsId(new WsrtTermId(id));
        }
        public bool ContainsId(WsrtTermId id)
        {
            return _sortedList.ContainsKey( id );
        }

        public System.Collections.Generic.IList<WsrtTermId> GetIds()
        {
            // Each id appears once even when several terms share it, in WsrtTermId order.
            // SortedList keys are a live read-only view, so later Add and Remove calls show
            // through.
            return _sortedList.Keys;
        }
        #endregion

        #region private fields

        /// <summary>
        /// массив элементов коллекции
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] private readonly System.Collections.Generic.List<WsrtDictionaryTerm> _terms = new System.Collections.Generic.List<WsrtDictionaryTerm>();
        /// <summary>
        /// массив элементов коллекции, упорядоченных по id
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] private readonly System.Collections.Generic.SortedList<WsrtTermId, System.Collections.Generic.List<WsrtDictionaryTerm>> _sortedList = new System.Collections.Generic.SortedList<WsrtTermId, System.Collections.Generic.List<WsrtDictionaryTerm>>();
        #endregion
    }

    /// <summary>
    /// класс-раздел (секция) для хранения конструкции раздела из шаблона отчётной формы (используется для оптимизации памяти)
    /// </summary>
    /// <remarks>
    /// имеет те же методы, что и класс-коллекция 
    /// (только значение свойства Count тут будет меньше)
    /// </remarks>
    /// <code>WsrtSection section = wsrtReport.Sections.GetById("1");</code>
    [System.Xml.Serialization.XmlRoot( "section" )]
    public class WsrtSection
    {
        #region public properties

        /// <summary>
        /// Set by UpdateInternalLinks, not read from XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public WsrtTemplate OwnerTemplate { get; set; }

        /// <summary>
        /// список, содержащий графы раздела
        /// </summary>
        /// <code>WsrtColumn column = wsrtSection.Columns.GetById("1");</code>
        [System.Xml.Serialization.XmlArray( "columns" )]
        [System.Xml.Serialization.XmlArrayItem( "column" )]
        public WsrtSectionColumnList Columns { get; set; }

        /// <summary>
        /// список, содержащий строки раздела
        /// </summary>
        /// <code>WsrtRow row = wsrtSection.Rows.GetById("1");</code>
        [System.Xml.Serialization.XmlArray("rows")]
        [System.Xml.Serialization.XmlArrayItem("row")]
        public WsrtSectionRowList Rows { get; set; }

        /// <summary>
        /// возвращает код раздела
        /// </summary>
        /// <code>int code = wsrtSection.Code;</code>
        [System.Xml.Serialization.XmlAttribute( "code" )]
        public int Code { get; set; }

        /// <summary>
        /// возвращает название раздела
        /// </summary>
        /// <code>string name = wsrtSection.Name;</code>
        [System.Xml.Serialization.XmlAttribute( "name" )]
        public string Name { get; set; }

        /// <summary>
        /// 2012 Section Nb
        /// </summary>
        [System.Xml.Serialization.XmlAttribute( "nb" )]
        public string _Nb { get; set; }

        /// <summary>
        /// 2012 Section Id
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("id")]
        public string _Id { get; set; }

        /// <summary>
        /// 2012 Section Type
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("type")]
        public string _Type { get; set; }

        #endregion

        #region private members

        /// <summary>
        /// Each cache has its own lock, so building rows, columns and specific codes do not block
        /// one another.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private readonly object _initValueRowsSyncObj = new object();
        [System.Xml.Serialization.XmlIgnore]
        private readonly object _initValueColumnsSyncObj = new object();

        /// <summary>
        /// Maps a specific number to its sorted codes. A key with a null value means the number is
        /// registered but its codes are not built yet.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private readonly System.Collections.Generic.Dictionary< int, List< WsrtTermId > > _specificCodes = new System.Collections.Generic.Dictionary< int, List< WsrtTermId > >();
        [System.Xml.Serialization.XmlIgnore]
        private readonly Object _registerSpecificSyncObj = new Object();

        #endregion

        #region internal methods

        /// <summary>
        /// Columns and Rows must already exist; once the template is stored, they receive this
        /// section as their owner.
        /// </summary>
        internal void UpdateInternalLinks(WsrtTemplate wsrtTemplate)
        {
            this.OwnerTemplate = wsrtTemplate;
            this.Columns.UpdateInternalLinks(this);
            this.Rows.UpdateInternalLinks(this);
        }

        /// <summary>
        /// Sorted, cached ids of the value rows; null until the first GetValueRows call.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private List<WsrtTermId> _valueRows;
        public List<string> GetValueRows(string from, string to)
        {
            // Built once on first use under double-checked locking and cached only once it is
            // filled and sorted; later calls reuse the cached sorted list.
            if (_valueRows == null)
            {
                lock (this._initValueRowsSyncObj)
                {
                    if (_valueRows == null)
                    {
                        List<WsrtTermId> valueRows = new List<WsrtTermId>();
                        foreach (WsrtSectionRow row in Rows)
                        {
                            // Only rows with a type other than ReadOnly and a code are counted.
                            if (row.RowType != WsrtSectionRowType.ReadOnly && row.Code.HasValue)
                            {
                                // The nullable row code becomes its decimal string, so code 15
                                // gives id "15".
                                valueRows.Add(new WsrtTermId(row.Code.ToString()));
                            }
                        }
                        // Sorting lets Filter use BinarySearch.
                        valueRows.Sort();
                        _valueRows = valueRows;
                    }
                }
            }
            // Without bounds, the whole cached list is converted to strings; with any bound, only
            // the range Filter picks is converted.
            List<WsrtTermId> list = _valueRows;
            if (from != null || to != null)
                list = Filter(_valueRows, from, to);
            List<string> res = new List<string>(list.Count);
            foreach (WsrtTermId id in list)
            {
                res.Add(id.ToString());
            }
            return res;
        }

        [System.Xml.Serialization.XmlIgnore]
        private List<WsrtTermId> _valueColumns;
        public List<string> GetValueColumns(string from, string to)
        {
            // Same scheme as GetValueRows, for columns of type Value keyed by column code. Here
            // the cached list is copied before filtering.
            if (_valueColumns == null)
            {
                lock (this._initValueColumnsSyncObj)
                {
                    if (_valueColumns == null)
                    {
                        List<WsrtTermId> valueColumns = new List<WsrtTermId>();
                        foreach (WsrtSectionColumn column in Columns)
                        {
                            if (column.ColumnType == WsrtSectionColumnType.Value)
                            {
                                valueColumns.Add(new WsrtTermId(column.Code));
                            }
                        }
                        valueColumns.Sort();
                        _valueColumns = valueColumns;
                    }
                }
            }
            List<WsrtTermId> list = new List<WsrtTermId>(_valueColumns);
            if (from != null || to != null)
                list = Filter(list, from, to);
            List<string> res = new List<string>(list.Count);
            foreach (WsrtTermId id in list)
            {
                res.Add(id.ToString());
            }
            return res;
        }

        public List<string> GetSpecificCodes(int specificNumber, string from, string to)
        {

            // The first lock registers the number with a null placeholder. The second lock
            // re-reads the entry and builds the codes only if it is still null, so concurrent
            // callers for one number build it once.
            lock (this._registerSpecificSyncObj)
            {
                if (!_specificCodes.ContainsKey(specificNumber))
                    _specificCodes.Add(specificNumber, null);
            }
            List<WsrtTermId> idc;
            if (_specificCodes.TryGetValue(specificNumber, out idc) && idc == null)
            {
                lock (this._registerSpecificSyncObj)
                {
                    _specificCodes.TryGetValue(specificNumber, out idc);
                    if (idc == null)
                    {
                        idc = new List<WsrtTermId>();
                        // The column is found by specific field id "s" plus the number, so 3 gives
                        // s3. Without such a column, an empty list is cached.
                        WsrtSectionColumn col = Columns.GetBySpecificFieldId("s" + specificNumber);
                        if (col != null)
                        {
                            List<WsrtDictionary> dics = new List<WsrtDictionary>();
                            foreach (WsrtSectionRow row in Rows)
                            {
                                WsrtSectionCell cell = row.Cells.GetByCode(col.Code);
                                // A row's own cell in that column supplies the validation
                                // dictionary. The column's default cell applies only when the row
                                // has no cell there, so a cell without a dictionary adds nothing.
                                WsrtDictionary dic = cell != null ? cell.ValidationDictionary : col.DefaultCell != null ? col.DefaultCell.ValidationDictionary : null;
                                if (dic != null && !dics.Contains(dic))
                                    dics.Add(dic);
                            }
                            foreach (WsrtDictionary dic in dics)
                            {
                                // The ids of all distinct dictionaries are concatenated, so an id
                                // found in two dictionaries appears twice.
                                idc.AddRange(dic.Terms.GetIds());
                            }
                        }
                        // Sorted for Filter's binary search.
                        idc.Sort();
                        _specificCodes[specificNumber] = idc;
                    }
                }
            }
            List<WsrtTermId> list = idc;
            if (from != null || to != null)
                list = Filter(idc, from, to);
            List<string> res = new List<string>(list.Count);
            foreach (WsrtTermId id in list)
            {
                res.Add(id.ToString());
            }
            return res;
        }

        /// <summary>
        /// Cuts a sorted id list to the inclusive range [from, to]; a null bound means open on that
        /// side. Exact matches are found by binary search, a missing bound falls back to a linear
        /// scan for the first id not below from and the last id not above to. When no valid range
        /// results and the list is not empty, the given bounds themselves are returned instead of
        /// list items.
        /// </summary>
        private static List<WsrtTermId> Filter(List<WsrtTermId> list, string from, string to)
        {
            WsrtTermId whr = new WsrtTermId(from);
            // BinarySearch returns the exact index, or a negative value when the bound is absent.
            // A null from starts at 0, and a null to ends at the last index, which is -1 for an
            // empty list.
            int wlr = from == null ? 0 : list.BinarySearch(whr);
            WsrtTermId whj = new WsrtTermId(to);
            int wlj = to == null ? list.Count - 1 : list.BinarySearch(whj);
            if (wlr < 0 || wlj < 0)
            {
                if (list.Count > 0)
                {
                    // Fallback scan. With ids 1, 2, 5, from 3 and to 5, from is absent, so the
                    // scan stops at index 2, where 5 is not below 3, and the range is [5].
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (wlr < 0 && list[i].CompareTo(whr) >= 0)
                            wlr = i;
                        // The last index whose id is at or below to is the one whose next id is
                        // above to, so with list 1,2,5 and to = 3 the range ends at 2.
                        if (wlj < 0 && list[i].CompareTo(whj) <= 0 && (i + 1 == list.Count || list[i + 1].CompareTo(whj) > 0))
                            wlj = i;
                        if (wlr >=0 && wlj >= 0)
                            break;
                    }
                }
            }
            List<WsrtTermId> result = new List<WsrtTermId>();
            // When no id lies at or above from, or the range is inverted, the bounds themselves
            // are returned as ids: ids 1, 2, 5 with from 6 give just 6, and from 5 with to 2 gives
            // 5 and 2. An empty list always gives an empty result.
            if (wlr >= 0 && wlj >= wlr)
                result = list.GetRange(wlr, wlj - wlr + 1);
            else if (list.Count > 0)
            {
                if (from != null)
                    result.Add(whr);
                if (to != null)
                    result.Add(whj);
            }
            return result;
        }

        #endregion
    }
}
