/*
 * Builds a tree of navigation links. Each link holds an observable list of children, a reference
 * to its parent, and its own view-mode, enabled, header and position state, and it raises
 * property-change notifications for each of these. Setting IsViewMode or IsEnabled passes the
 * value down to every current child and then calls the abstract UpdateCanExecuteCommands, so
 * subclasses can recompute which commands are available. AddLink and RemoveLink keep the Parent
 * reference and the child list in step, refresh the default WPF collection view and call the
 * OnAdd/OnRemove hooks. After that, every child left in the list recomputes its commands.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF.Common;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    internal abstract class BaseNavigationLink : PropertyChangedObject, INavigationLink
    {
        /// <summary>
        /// A new link starts enabled with an empty child list; view mode starts false and position
        /// starts null.
        /// </summary>
        public BaseNavigationLink()
        {
            _links = new ObservableCollection<INavigationLink>();
            _enabled = true;
        }

        private bool _enabled;

        /// <summary>
        /// The base returns null for all three capability flags, and subclasses that own the
        /// matching command override them with a concrete value.
        /// </summary>
        public virtual bool? CanAdd { get { return null; } }

        public virtual bool? CanDel { get { return null; } }

        public virtual bool? CanSelect { get { return null; } }

        public bool IsViewMode
        {
            get
            {
                return _isViewMode;
            }
            set
            {
                _isViewMode = value;
                RaisePropertyChanged(() => IsViewMode);
                // Only the current children receive the new mode; links added later get it from
                // AddLink instead.
                foreach (var item in Links)
                {
                    item.IsViewMode = IsViewMode;
                }
                UpdateCanExecuteCommands();
            }
        }

        public string Header
        {
            get { return _innerHeader; }
            set
            {
                _innerHeader = value;
                RaisePropertyChanged(() => Header);
            }
        }


        public int? Position
        {
            get
            {
                return _position;
            }
            set
            {
                // Only a real change raises the notification and OnPositionChanged, so assigning
                // the same value again does not recompute commands.
                if (_position != value)
                {
                    _position = value;
                    RaisePropertyChanged(() => Position);
                    OnPositionChanged();
                }
            }
        }

        public System.Windows.Input.ICommand AddCommand { get; protected set; }

        public System.Windows.Input.ICommand DelCommand { get; protected set; }

        public System.Windows.Input.ICommand SelectCommand { get; protected set; }

        public bool IsEnabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                // Unlike Position, every assignment notifies and cascades to the children, even
                // when the value has not changed.
                _enabled = value;
                RaisePropertyChanged(() => IsEnabled);
                OnEnabledChanged();
            }
        }

        protected virtual void OnEnabledChanged()
        {
            foreach (var item in Links)
            {
                item.IsEnabled = IsEnabled;
            }
            UpdateCanExecuteCommands();
        }

        protected virtual void OnPositionChanged()
        {
            UpdateCanExecuteCommands();
        }

        public IEnumerable<INavigationLink> Links
        {
            get
            {
                return _links;
            }
            set
            {
                // The setter refills the existing collection instead of replacing it, so bindings
                // to the collection stay attached; it does not set Parent or view mode on the
                // items the way AddLink does.
                _links.Clear();
                foreach (var item in value)
                {
                    _links.Add(item);
                }
            }
        }

        public void AddLink(INavigationLink link)
        {
            // A link can belong to only one parent, so it must be detached with RemoveLink before
            // it can be added somewhere else.
            if (link.Parent.IsNotNull())
                throw new Exception("Элементу уже назначен родительский");

            link.Parent = this;
            // The child takes over this link's view mode but not its IsEnabled value.
            link.IsViewMode = IsViewMode;
            _links.Add(link);

            try
            {
                // Refreshing the default view makes bound item controls read the collection again;
                // any exception from the refresh is ignored so the add still completes.
                var icv = CollectionViewSource.GetDefaultView(_links);
                if (icv.IsNotNull())
                    icv.Refresh();
            }
            catch
            {
                //грабля от wpf
            }
            // OnAdd runs after the link is already in the collection, so subclasses can look up
            // its index.
            OnAdd(link);
            // Every sibling recomputes its commands, because in subclasses availability depends on
            // position and on the sibling count.
            foreach (var item in _links)
                item.UpdateCanExecuteCommands();
        }

        public void RemoveLink(INavigationLink link)
        {
            // The parent check compares references, so only the link's own parent can remove it.
            if (link.Parent != this)
                throw new Exception("Элемент не является дочерним для текущего");
            _links.Remove(link);
            try
            {
                var icv = CollectionViewSource.GetDefaultView(_links);
                if (icv.IsNotNull())
                    icv.Refresh();
            }
            catch
            {
                //граблиная реализация wpf
            }
            // OnRemove runs after the link has left the collection but while link.Parent still
            // points here.
            OnRemove(link);
            link.Parent = null;
            foreach (var item in _links)
                item.UpdateCanExecuteCommands();
        }

        protected virtual void OnRemove(INavigationLink link)
        {

        }

        protected virtual void OnAdd(INavigationLink link)
        {

        }

        public INavigationLink Parent { get; set; }

        #region INavigationLink Members

        public abstract void UpdateCanExecuteCommands();

        #endregion

        /// <summary>
        /// _links is protected so subclasses can change the collection directly without going
        /// through the Links setter.
        /// </summary>
        protected bool _isViewMode;
        private int? _position;
        protected ObservableCollection<INavigationLink> _links;
        private string _innerHeader;
    }
}
