/*
 * A tree node for Talmetra tags with a parent, children, an attached error, a tag string and an
 * integer position.
 */
using System.Collections.Generic;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.WpfFormEngine.TALMETRA
{
    public interface ITalmetraTagNode
    {
        IList<TalmetraTagNode> ChildNodes { get; set; }
        TalmetraTagNode ParentNode { set; get;}
        ITalmetraError Error { get; set; }
        int Position { get; set;}
        string Tag { get; set; }
    }
}
