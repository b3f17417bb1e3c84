using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using Draveno.Cyrovel.Velbevo.DalmeVia;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    /// <summary>
    /// Section list in template
    /// </summary>
    [Serializable]
    public class WsrtSectionList : IEnumerable<WsrtSection>
    {
        #region Fields

        private readonly List<WsrtSection> _items = new List<WsrtSection>();

        #endregion

        #region Properties

        /// <summary>
        /// template container
        /// </summary>
        public WsrtTemplate OwnerTemplate { get; set; }

        /// <summary>
        /// Count of sections
        /// </summary>
        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Get section by index
        /// </summary>
        /// <param name="index">Section index (starts from 0)</param>
        public WsrtSection this[int index]
        {
            get { return _items[index]; }
        }

        #endregion

        #region Methods

        #region IEnumerable<WsrtSection> Members

        public IEnumerator<WsrtSection> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Items that are not WsrtSection are ignored so that XML deserialization can add through
        /// object.
        /// </summary>
        public void Add(object obj)
        {
            WsrtSection item = obj as WsrtSection;
            if (item == null) return;

            _items.Add(item);
        }

        /// <summary>
        /// Check the presence of a section with the specified code
        /// </summary>
        /// <param name="code">Section code</param>
        public bool ContainsCode(int code)
        {
            foreach (WsrtSection section in _items)
                if (section.Code == code)
                    return true;
            return false;
        }

        /// <summary>
        /// Get section by code or null of not found
        /// </summary>
        /// <param name="code">Section code</param>
        public WsrtSection GetByCode(int code)
        {
            foreach (WsrtSection section in _items)
                if (section.Code == code)
                    return section;
            return null;
        }

        /// <summary>
        /// Entry point for linking after load; passes the template down to every section.
        /// </summary>
        internal void UpdateInternalLinks(WsrtTemplate wsrtTemplate)
        {
            OwnerTemplate = wsrtTemplate;
            foreach (var item in this)
                item.UpdateInternalLinks(wsrtTemplate);
        }

        #endregion

    }

}
