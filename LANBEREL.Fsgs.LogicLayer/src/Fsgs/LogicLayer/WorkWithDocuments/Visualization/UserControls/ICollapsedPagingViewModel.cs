/*
 * View model for a collapsed dictionary picker. It holds the selected entry id and the source
 * entries, commands to open the dictionary and clear the selection, the dictionary view element,
 * and a flag for whether that view is open.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Markup;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls
{
    public interface ICollapsedPagingViewModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the selected entry's string id rather than the entry itself, unlike SelectedItem
        /// in the paging view model, which is an IDicElement.
        /// </summary>
        string SelectedItemID { get; set; }
        IEnumerable<IDicElement> Source { get; set; }

        ICommand OpenDictionaryCommand { get; set; }
        ICommand ClearSelectedValueCommand { get; set; }

        FrameworkElement DictionaryView { get; }

        bool IsDictionaryOpen { get; set; }
    }
}
