/*
 * An adapter for one node of a navigation tree. Each link holds a header, a nullable position,
 * child links and a parent, plus add, delete and select commands. The availability of each command
 * is reported by a nullable flag, so a third state besides true and false can be expressed.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LANBEREL.WpfFormEngine.Services.Rename;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Обозначает адаптер к навигационной ссылку.
    /// Содержит информация, которая необходима для управлениями блоком.
    /// </summary>
    public interface INavigationLink : System.ComponentModel.INotifyPropertyChanged
    {
        string Header { get; set; }

        int? Position { get; set; }

        ICommand AddCommand { get; }
        
        ICommand DelCommand { get; }

        ICommand SelectCommand { get; }

        bool? CanAdd { get; }

        bool? CanDel { get; }

        bool? CanSelect { get; }

        bool IsEnabled { get; set; }

        /// <summary>
        /// Links can be replaced as a whole, while AddLink and RemoveLink change one child at a
        /// time.
        /// </summary>
        IEnumerable<INavigationLink> Links { get; set; }

        void AddLink(INavigationLink link);

        void RemoveLink(INavigationLink link);

        INavigationLink Parent { get; set; }

        void UpdateCanExecuteCommands();

        bool IsViewMode { get; set; }

    }
}
