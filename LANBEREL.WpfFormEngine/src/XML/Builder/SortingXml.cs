/*
 * Reorders the child elements of an XML tree by the integer stored in their position attribute, at
 * every level of the tree. Sorting works through the tree one level at a time. At each level it
 * detaches the children, hands them to SortList, and appends them back in sorted order. SortList
 * is a recursive merge sort that splits the list in half, sorts each half, and joins the halves
 * with Merge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Utility;

namespace LANBEREL.WpfFormEngine.XML.Builder
{
    public static class SortingXml
    {
        public static void Sorting(XElement root)
        {
            // A null root is ignored. A root with no children ends the recursion.
            if (root == null) return;
            int eleCount = root.Elements().Count();

            switch (eleCount)
            {
                case 0:

                    break;
                case 1:
                    // A single child needs no reordering, but its own subtree is still sorted.
                    Sorting(root.Elements().First());

                    break;
                default:
                    var tmp = new List<XElement>();

                    // The ToList snapshot is required because el.Remove() changes the live
                    // Elements() sequence while the loop runs. Each child's subtree is sorted
                    // before the child is detached.
                    foreach (XElement el in root.Elements().ToList())
                    {
                        Sorting(el);
                        el.Remove();
                        tmp.Add(el);
                    }

                    tmp = SortList(tmp);

                    // The sorted elements are appended after any non-element nodes, such as text
                    // or comments, because those nodes were never removed.
                    root.Add(tmp);
                    break;
            }
        }

        /// <summary>
        /// Every element compared must carry the position attribute with an integer value. If the
        /// attribute is missing, reading .Value throws. If the value is not an integer, int.Parse
        /// throws.
        /// </summary>
        public static List<XElement> SortList(List<XElement> list)
        {
            int count = list.Count;
            switch (count)
            {
                case 0:

                    break;
                case 1:

                    break;
                // With two elements, they are swapped only when the first position is strictly
                // greater, so equal positions keep their order.
                case 2:
                    var qw = int.Parse(list[0].Attribute(XmlBuilderParams.ATR_POSITION).Value);
                    var we = int.Parse(list[1].Attribute(XmlBuilderParams.ATR_POSITION).Value);
                    if (qw > we)
                    {
                        XElement t;
                        t = list[0];
                        list[0] = list[1];
                        list[1] = t;
                    }
                    break;
                default:
                    // Example: with 5 elements, divide is 2 and other is 3. Indices 0–1 go left
                    // and indices 2–4 go right.
                    var divide = list.Count / 2;
                    var other = list.Count() - divide;
                    XElement[] left = new XElement[divide];
                    list.CopyTo(0, left, 0, divide);

                    XElement[] right = new XElement[other];
                    list.CopyTo(divide, right, 0, other);

                    var leftList = left.ToList();
                    var rightList = right.ToList();
                    var lefts = SortList(leftList);
                    rightList = SortList(rightList);
                    list = Merge(lefts, rightList);
                    break;
            }
            return list;
        }

        /// <summary>
        /// Merge empties both input lists as it builds the result. On equal positions the left
        /// element wins, so the overall sort is stable. Example: left [1,3] and right [2,3] give 1,
        /// 2, 3 from the left, then 3 from the right.
        /// </summary>
        public static List<XElement> Merge(List<XElement> left, List<XElement> right)
        {
            List<XElement> result = new List<XElement>();
            while (left.Count != 0 && right.Count != 0)
            {
                var temp = int.Parse(left[0].Attribute(XmlBuilderParams.ATR_POSITION).Value);
                var rr = int.Parse(right[0].Attribute(XmlBuilderParams.ATR_POSITION).Value);
                if (temp > rr)
                {
                    result.Add(right[0]);
                    right.RemoveAt(0);
                }
                else
                {
                    result.Add(left[0]);
                    left.RemoveAt(0);
                }
            }
            result.AddRange(left);
            result.AddRange(right);
            return result;

        }
    }
}
