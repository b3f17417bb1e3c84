/*
 * Node of a tag tree that holds a control error together with its position and tag; its children
 * and parent are plain settable links.
 */
using System.Collections.Generic;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.WpfFormEngine.TALMETRA
{
    /// <summary>
    /// Узел дерева тегов с ошибками контроля.
    /// </summary>
    public class TalmetraTagNode : ITalmetraTagNode
    {
        public TalmetraTagNode()
        {
            // Children start as an empty list. Adding a child does not set that child's
            // ParentNode.
            ChildNodes = new List<TalmetraTagNode>();
        }

        public IList<TalmetraTagNode> ChildNodes { get; set; }
        public TalmetraTagNode ParentNode { get; set; }
        public ITalmetraError Error { get; set; }
        public int Position { get; set; }
        public string Tag { get; set; }
    }
}
