/*
 * Adapts a dictionary for tree display: its label becomes the header, and each top-level child is
 * exposed as a HierarhicalDictionaryNode that reports errors through the supplied action.
 */
using System;
using System.Collections.Generic;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Module.Services
{
    public class HierarhicalDictionaryAdapter
    {
        private IEnumerable<IDictionaryBaseEntry> _nodes;
        protected Action<string> _showErrorAction;

        public HierarhicalDictionaryAdapter(IXmlDictionary dictionary, Action<string> showErrorAction)
        {
            DictionaryHeader = dictionary.Label;
            _nodes = dictionary.Childs;
            _showErrorAction = showErrorAction;
        }

        public IEnumerable<IDictionaryNode> Nodes
        {
            get
            {
                // Nodes is an iterator, so every enumeration creates new node objects. Top-level
                // nodes get a parent-busy action that does nothing.
                foreach (var node in _nodes)
                {
                    yield return new HierarhicalDictionaryNode(node, (a) => { }, this._showErrorAction);
                }
            }
        }

        public String DictionaryHeader
        {
            get;
            set;
        }
    }
}
