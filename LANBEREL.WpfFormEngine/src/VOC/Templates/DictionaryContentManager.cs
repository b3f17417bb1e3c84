/*
 * Turns one dictionary XML element into a flat list of item controls and switches their visibility
 * as a block. LoadItems first replaces an external-entry element with the XML loaded from the path
 * in its inner-entries-path attribute. It then adds a group template for each group child,
 * followed by a default or multi-level template for each entry or external-entry child, so groups
 * come before entries whatever the document order. Only direct children become items; deeper
 * entries stay inside the Content element stored on the group and multi-level templates. ShowItems
 * and HideItems push one shared visibility to all items, but only when it changes.
 */
using LANBEREL.Utility.Reflection;
using LANBEREL.WpfFormEngine.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    public class DictionaryContentManager : IDictionaryContentManager<XElement>
    {
        /// <summary>
        /// Stays null until the first LoadItems call; IncludedItems exposes that null, and callers
        /// use it to tell that nothing has been loaded yet.
        /// </summary>
        private List<IDictionaryValue> _items;
        /// <summary>
        /// Visibility last pushed to the items. It starts as Visible, so ShowItems does nothing on
        /// a freshly loaded manager.
        /// </summary>
        private Visibility _Visibility;

        #region Constructor

        public DictionaryContentManager()
        {
            _Visibility = Visibility.Visible;
        }

        #endregion

        #region Public method

        public void LoadItems(XElement content, int level = 0)
        {
            // Repeated calls append to the existing list rather than replacing it.
            if (_items == null) _items = new List<IDictionaryValue>();
            CreateItems(content, level);
        }

        #endregion

        #region Private method

        /// <summary>
        /// Level is passed unchanged to every entry template built here; group templates get no
        /// level.
        /// </summary>
        private void CreateItems(XElement content, int level = 0)
        {
            if (content.Name == DictionaryHelper.DICTIONARY_EXTERNALENTRY)
            {
                content = LoadFullExternalContent(content);
            }

            var groups = GetDictionaryGroup(content);
            _items.AddRange(groups.OfType<IDictionaryValue>());

            var items = content.Elements().Where(e => e.Name == DictionaryHelper.DICTIONARY_ENTRY || e.Name == DictionaryHelper.DICTIONARY_EXTERNALENTRY).ToList();

            foreach (var item in items)
            {
                // An entry becomes multi-level when it is an external entry or has entry or
                // external-entry children. For example, an entry with one nested entry is
                // multi-level, while an entry holding only a label and a note becomes a default
                // template.
                if (!GetIsMultyLevelState(item))
                {
                    var _tplItem = CreateDefaultTemplate(item, level);
                    _items.Add(_tplItem);
                }
                else
                {
                    var _tplItem = CreateMultyLevelTemplate(item, level);
                    _items.Add(_tplItem);
                }
            }
        }

        private XElement LoadFullExternalContent(XElement content)
        {
            // The external entry must carry the inner-entries-path attribute; otherwise reading
            // Value throws NullReferenceException.
            return LoadResourcesService.GetXElementFromStream(DictionaryHelper.GetDictionarySlice(content.Attribute(DictionaryHelper.DICTIONARY_ATTRIBUTE_INNERENTRIESPATH).Value));
        }

        private bool GetIsMultyLevelState(XElement item)
        {
            if (item.Name == DictionaryHelper.DICTIONARY_EXTERNALENTRY)
                return true;

            if (item.Elements().Where(e => e.Name == DictionaryHelper.DICTIONARY_ENTRY || e.Name == DictionaryHelper.DICTIONARY_EXTERNALENTRY).Count() > 0)
                return true;

            return false;
        }

        private List<IDictionaryItem<GroupDicEnum>> GetDictionaryGroup(XElement doc)
        {
            var group = new List<IDictionaryItem<GroupDicEnum>>();
            foreach (var item in doc.Elements(DictionaryHelper.DICTIONARY_GROUP))
            {
                var _tplItem = CreateGroupTemplate(item);
                group.Add(_tplItem);
            }

            return group;
        }

        /// <summary>
        /// A group element must have a key attribute and a label child, and the note is optional.
        /// The whole element is stored as Content so the group can build its own children later.
        /// </summary>
        private IDictionaryItem<GroupDicEnum> CreateGroupTemplate(XElement value)
        {
            IDictionaryItem<GroupDicEnum> _group = new DictionaryGroupTemplate();

            XAttribute _key = value.Attribute(DictionaryHelper.DICTIONARY_ATTRIBUTE_KEY);
            _group.SetValue(GroupDicEnum.Section, _key.Value);

            XElement _label = value.Element(DictionaryHelper.DICTIONARY_LABEL);
            _group.SetValue(GroupDicEnum.Specification, _label.Value);

            XElement _note = value.Element(DictionaryHelper.DICTIONARY_NOTE);
            if (_note != null) _group.SetValue(GroupDicEnum.Note, _note.Value);

            _group.SetValue(GroupDicEnum.Content, value);

            return _group;
        }

        /// <summary>
        /// Only the key attribute is required here; the label and note are copied when present.
        /// </summary>
        private IDictionaryItem<DefaultDicEnum> CreateDefaultTemplate(XElement value, int level)
        {
            IDictionaryItem<DefaultDicEnum> _result = new DictionaryDefaultTemplate();

            XAttribute _key = value.Attribute(DictionaryHelper.DICTIONARY_ATTRIBUTE_KEY);
            _result.SetValue(DefaultDicEnum.Key, _key.Value);

            XElement _label = value.Element(DictionaryHelper.DICTIONARY_LABEL);
            if (_label != null) _result.SetValue(DefaultDicEnum.Specification, _label.Value);

            XElement _note = value.Element(DictionaryHelper.DICTIONARY_NOTE);
            if (_note != null) _result.SetValue(DefaultDicEnum.Note, _note.Value);

            (_result as DictionaryDefaultTemplate).Level = level;

            return _result;
        }

        /// <summary>
        /// Every field is optional. The whole element is stored as Content so its nested entries
        /// can be expanded later.
        /// </summary>
        private IDictionaryItem<MultiLevelDicEnum> CreateMultyLevelTemplate(XElement value, int level)
        {
            IDictionaryItem<MultiLevelDicEnum> _result = new DictionaryMultylevalTemplate();

            XAttribute _key = value.Attribute(DictionaryHelper.DICTIONARY_ATTRIBUTE_KEY);
            if (_key != null) _result.SetValue(MultiLevelDicEnum.Key, _key.Value);

            XElement _label = value.Element(DictionaryHelper.DICTIONARY_LABEL);
            if (_label != null) _result.SetValue(MultiLevelDicEnum.Specification, _label.Value);

            XElement _note = value.Element(DictionaryHelper.DICTIONARY_NOTE);
            if (_note != null) _result.SetValue(MultiLevelDicEnum.Note, _note.Value);

            (_result as DictionaryMultylevalTemplate).Level = level;

            _result.SetValue(MultiLevelDicEnum.Content, value);

            return _result;
        }

        #endregion

        #region Properties

        public IEnumerable<IDictionaryValue> IncludedItems
        {
            get { return _items; }
        }

        #endregion

        #region Show, Hide Items

        public void ShowItems()
        {
            if (_Visibility != Visibility.Visible)
            {
                _Visibility = Visibility.Visible;
                foreach (var item in _items)
                {
                    item.SetVisibility(_Visibility);
                }
            }
        }

        /// <summary>
        /// Iterates _items, so LoadItems must have run first. A hide after a hide, or a show after
        /// a show, returns without touching the items.
        /// </summary>
        public void HideItems()
        {
            if (_Visibility != Visibility.Collapsed)
            {
                _Visibility = Visibility.Collapsed;
                foreach (var item in _items)
                {
                    item.SetVisibility(_Visibility);
                }
            }
        }

        #endregion
    }
}
