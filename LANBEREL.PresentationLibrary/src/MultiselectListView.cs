/*
 * Extends ListView with SelectedItems2, a bindable IList that mirrors the multi-item selection in
 * both directions. Each SelectionChanged pushes a copy of SelectedItems into the property.
 * Assigning the property from outside selects the listed items, or clears the selection when the
 * value is null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;

namespace LANBEREL.PresentationLibrary
{
    public class MultiselectListView : ListView
    {
        public MultiselectListView()
            : base()
        {
            SelectionChanged += (s, e) =>
                {
                    // Assigns a fresh copy of the SelectedItems collection, so every selection
                    // change produces a new bound value.
                    this.SelectedItems2 = new ArrayList(this.SelectedItems);
                };
        }

        public static readonly DependencyProperty SelectedItems2Property = DependencyProperty.Register("SelectedItems2", 
            typeof(IList), typeof(MultiselectListView), new PropertyMetadata((s, e) =>
            {
                MultiselectListView list = s as MultiselectListView;
                if (s == null)
                    return;

                // A null value clears the selection; any enumerable value is applied through
                // ListBox.SetSelectedItems, which replaces the current selection with those items.
                if (e.NewValue == null)
                    list.UnselectAll();

                if (e.NewValue is IEnumerable)
                {
                    IEnumerable items = e.NewValue as IEnumerable;
                    list.SetSelectedItems(items);
                }
            }));

        public IList SelectedItems2
        {
            get
            {
                return (IList)GetValue(SelectedItems2Property);
            }
            set
            {
                SetValue(SelectedItems2Property, value);
            }
        }
    }
}
