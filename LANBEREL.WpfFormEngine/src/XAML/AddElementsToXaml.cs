/*
 * Records where an element sits inside a grid parent, then places a replacement child at that spot
 * with the same row, column and span attachments. GetPosition is called first on the element being
 * replaced. The Position it returns is passed by ref to AddToPosition together with the grid and
 * the new child. Because the struct is passed by ref, whatever the first add creates (a
 * RowDefinitions block) or removes (the original content) sends later adds with the same Position
 * down other branches. A parent that is not one of the two grid names yields an empty Position,
 * which AddToPosition ignores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.XAML
{
    internal static class AddElementsToXaml
    {
        /// <summary>
        /// Структура описывает положение указанного элемента 
        /// в Grid
        /// </summary>
        public struct Position
        {
            /// <summary>
            /// Name of the grid parent. It stays null when there is no grid parent, and then
            /// AddToPosition does nothing.
            /// </summary>
            public XName parent;
            /// <summary>
            /// The element the position was read from. The first add that finds it still attached
            /// removes it from the tree.
            /// </summary>
            public XElement content;
            /// <summary>
            /// Row attachment of the content. When the content has none it is a new detached
            /// attribute with value 0, so it is never null after PositionInGrid.
            /// </summary>
            public XAttribute parentRow;
            public XAttribute parentColumn;
            /// <summary>
            /// The span attributes stay null when the content has none, and then they are not
            /// copied to the child.
            /// </summary>
            public XAttribute parentRowSpan;
            public XAttribute parentColumnSpan;
            /// <summary>
            /// The grid's RowDefinitions element, or null when the grid has none.
            /// </summary>
            public XElement parentRowDefinitions;
            /// <summary>
            /// Row definition at the content's row index. It is the template for an inserted row,
            /// and it is null when the index is past the end.
            /// </summary>
            public XElement parentRowDefinition;
        }

        /// <summary>
        /// Определяет положение указанного элемента XAML контекста 
        /// в родительском элементе
        /// </summary>
        /// <param name="xaml"></param>
        /// <returns></returns>
        public static Position GetPosition(XElement xaml)
        {
            Position position = new Position();

            XElement parent = xaml.Parent;

            if (parent == null)
                return position;

            // Only the two grid names are handled; any other parent gets the default Position.
            if (parent.Name == XamlNamespace.XAML_GRID || parent.Name == XamlNamespace.XAML_EX_GRID)
                return position = PositionInGrid(xaml);
                                
            return position;
        }

        public static void AddToPosition(XElement parent, XElement child, ref Position pos)
        {
            if (pos.parent == XamlNamespace.XAML_GRID || pos.parent == XamlNamespace.XAML_EX_GRID)
                AddToPositionGrid(parent, child, ref pos);
        }

        private static void AddToPositionGrid(XElement parent, XElement child, ref Position pos)
        {
            // First add into a grid without RowDefinitions. A block holding one standard row is
            // put first among the grid's children, and a separate standard row becomes the
            // template for later adds through the ref Position.
            if (pos.parentRowDefinitions == null)
            {
                pos.parentRowDefinitions = GetStandRowDefinitions();
                pos.parentRowDefinition = GetStandRowDefinition();

                parent.AddFirst(pos.parentRowDefinitions);
                // Only row and column are copied in this branch; spans are not.
                XamlParsing.AddValueToAttributeWithName(child, pos.parentRow.Value, pos.parentRow.Name.ToString());
                XamlParsing.AddValueToAttributeWithName(child, pos.parentColumn.Value, pos.parentColumn.Name.ToString());

                if (pos.content.Parent != null)
                    pos.content.Remove();
                parent.Add(child);
                return;
            }

            // The content is still attached, so the child takes over its cell and no row is added.
            if (pos.content.Parent != null)
            {
                pos.content.Remove();

                XamlParsing.AddValueToAttributeWithName(child, pos.parentRow.Value, pos.parentRow.Name.ToString());
                XamlParsing.AddValueToAttributeWithName(child, pos.parentColumn.Value, pos.parentColumn.Name.ToString());

                if (pos.parentRowSpan != null)
                    XamlParsing.AddValueToAttributeWithName(child, pos.parentRowSpan.Value, pos.parentRowSpan.Name.ToString());
                if (pos.parentColumnSpan != null)
                    XamlParsing.AddValueToAttributeWithName(child, pos.parentColumnSpan.Value, pos.parentColumnSpan.Name.ToString());

                parent.Add(child);
            }                
            else
            {
                // The content was already removed by an earlier add, so a copy of the template row
                // is inserted to give the child a row.
                XElement rowDef = new XElement(pos.parentRowDefinition);
                // int.Parse throws FormatException if the row value is not an integer.
                int row = int.Parse(pos.parentRow.Value);
                // The new definition goes after the one at index row-1 and so lands at index row.
                // For example, row "2" puts it after the second definition. For row 0 the index is
                // -1, ElementAtOrDefault gives null and the definition is appended at the end, as
                // it also is when row-1 is past the end.
                XElement prevRow = pos.parentRowDefinitions.Elements().ElementAtOrDefault(row - 1);

                if (prevRow != null) 
                    prevRow.AddAfterSelf(rowDef);
                else 
                    pos.parentRowDefinitions.Add(rowDef);

                XamlParsing.AddValueToAttributeWithName(child, pos.parentRow.Value, pos.parentRow.Name.ToString());
                XamlParsing.AddValueToAttributeWithName(child, pos.parentColumn.Value, pos.parentColumn.Name.ToString());
                
                if (pos.parentRowSpan != null)
                    XamlParsing.AddValueToAttributeWithName(child, pos.parentRowSpan.Value, pos.parentRowSpan.Name.ToString());
                if (pos.parentColumnSpan != null)
                    XamlParsing.AddValueToAttributeWithName(child, pos.parentColumnSpan.Value, pos.parentColumnSpan.Name.ToString());

                parent.Add(child);
            }
        }

        private static Position PositionInGrid(XElement xaml)
        {
            Position position = new Position();

            position.parent = xaml.Parent.Name;
            position.content = xaml;

            position.parentRow = xaml.Attribute(XamlNamespace.XAML_GRID_PROPERTY + XamlNamespace.XAML_POS_ROW);
            // A missing row or column attachment defaults to 0, so later parsing and copying never
            // meet null.
            if (position.parentRow == null)
                position.parentRow = new XAttribute(XamlNamespace.XAML_GRID_PROPERTY + XamlNamespace.XAML_POS_ROW, 0);
            position.parentColumn = xaml.Attribute(XamlNamespace.XAML_GRID_PROPERTY + XamlNamespace.XAML_POS_COLUMN);
            if (position.parentColumn == null)
                position.parentColumn = new XAttribute(XamlNamespace.XAML_GRID_PROPERTY + XamlNamespace.XAML_POS_COLUMN, 0);

            position.parentRowSpan = xaml.Attribute(XamlNamespace.XAML_GRID_PROPERTY + XamlNamespace.XAML_POS_ROWSPAN);
            position.parentColumnSpan = xaml.Attribute(XamlNamespace.XAML_GRID_PROPERTY + XamlNamespace.XAML_POS_COLUMNSPAN);          

            position.parentRowDefinitions = GerRowDefenitions(xaml);
            if (position.parentRowDefinitions != null)
            {
                IEnumerable<XElement> rowDefinitions = position.parentRowDefinitions.Elements();
                // The row value is used as an index into the definitions. ElementAtOrDefault gives
                // null when that row has no definition.
                position.parentRowDefinition = rowDefinitions.ElementAtOrDefault(int.Parse(position.parentRow.Value));
            }

            return position;
        }

        private static XElement GerRowDefenitions(XElement xaml)
        {
            XElement parent = xaml.Parent;
            XName rowDefinations = XamlNamespace.XAML_NAMESPACE_PRESENTATION + XamlNamespace.XAML_GRID_PROPERTY + XamlNamespace.XAML_POS_ROWDEFINITIONS;
            // The RowDefinitions property element is looked up as a direct child of the grid, in
            // the presentation namespace.
            return parent.Element(rowDefinations);
        }

        private static XElement GetStandRowDefinitions()
        {
            XElement rowDefenitions = new XElement(XamlNamespace.XAML_NAMESPACE_PRESENTATION + XamlNamespace.XAML_GRID_PROPERTY + XamlNamespace.XAML_POS_ROWDEFINITIONS);
            XElement rowDefenition = GetStandRowDefinition();
            rowDefenitions.Add(rowDefenition);
            return rowDefenitions;
        }

        private static XElement GetStandRowDefinition()
        {
            XElement rowDefenitions = new XElement(XamlNamespace.XAML_NAMESPACE_PRESENTATION + XamlNamespace.XAML_POS_ROWDEFINITION);
            // Each standard row gets Height set to XAML_SIZE_ALL.
            XAttribute attHeight = new XAttribute(XamlNamespace.XAML_ATR_HEIGHT, XamlNamespace.XAML_SIZE_ALL);
            rowDefenitions.Add(attHeight);
            return rowDefenitions;
        }
    }
}
