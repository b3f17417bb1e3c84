/*
 * View model wrapping one INavigationLink for display, exposing its commands and flags plus
 * position flags for the link's place among its siblings and within its group. Position flags,
 * AddCommand and CanAdd are computed once in the constructor, so later changes to the link tree do
 * not reach them. Label, IsEnabled, DelCommand and the other pass-through properties read the link
 * on every get. A group is the nearest ancestor that passes IsGroupLink.
 */
using System.Linq;
using System.Windows.Input;
using LANBEREL.Utility.MVVM;
using LANBEREL.WpfFormEngine.FormBuild;

namespace LANBEREL.WpfFormEngine.Presentation.Utilities
{
    internal class NavigationLinkInfo: BaseViewModel
    {
        /// <summary>
        /// AddCommand and CanAdd are taken from the parent link; a root link gets null and false,
        /// and a null CanAdd on the parent also becomes false.
        /// </summary>
        public NavigationLinkInfo(INavigationLink link)
        {
            _link = link;
            _addCommand = _link.Parent == null
                              ? null
                              : _link.Parent.AddCommand;
            _canAdd = _link.Parent == null
                          ? false
                          : (_link.Parent.CanAdd ?? false);
            _groupParent = GetGroupParent(_link);
            _isParentExits = _groupParent != null;
            // Links are compared by reference; a root link counts as both first and last.
            _isFirst = _link.Parent == null
                           ? true
                           : _link.Parent.Links.First() == _link;
            _isLast = _link.Parent == null
                          ? true
                          : _link.Parent.Links.Last() == _link;
            _isFirstFromGroup = GetIsFirstFromGroup(_link, _groupParent);
            _isLastFromGroup = GetIsLastFromGroup(_link, _groupParent);
            // For example, if parent P has Links [G, H] and group G's first descendant chain
            // reaches A, then A gets true; a link first within H gets false. Without a group this
            // equals IsFirstFromGroup, which is then true.
            _isFirstFromFirstGroup = _isFirstFromGroup && (_groupParent == null
                                                || _groupParent.Parent == null
                                                || _groupParent.Parent.Links.First() == _groupParent);
            _isLastFromLastGroup = _isLastFromGroup && (_groupParent == null
                                               || _groupParent.Parent == null
                                               || _groupParent.Parent.Links.Last() == _groupParent);
        }

        public bool IsViewMode
        {
            get { return _link.IsViewMode; }
        }

        public string Label
        {
            get { return _link.Header; }
        }

        public bool IsEnabled
        {
            get { return _link.IsEnabled; }
        }

        public ICommand AddCommand
        {
            get { return _addCommand; }
            private set
            {
                _addCommand = value;
                RaisePropertyChanged(() => AddCommand);
            }
        }
        
        public bool CanAdd
        {
            get { return _canAdd; }
            private set
            {
                _canAdd = value;
                RaisePropertyChanged(() => CanAdd);
            }
        }

        public ICommand DelCommand
        {
            get { return _link.DelCommand; }
        }

        public bool CanDel
        {
            get { return _link.CanDel ?? false; }
        }

        public ICommand SelectCommand
        {
            get { return _link.SelectCommand; }
        }

        public bool CanSelect
        {
            get { return _link.CanSelect ?? false; }
        }

        public INavigationLink GroupParent
        {
            get { return _groupParent; }
            private set
            {
                _groupParent = value;
                RaisePropertyChanged(() => GroupParent);
            }
        }

        public bool IsParentExits
        {
            get { return _isParentExits; }
            private set
            {
                _isParentExits = value;
                RaisePropertyChanged(() => IsParentExits);
            }
        }

        public bool IsFirst
        {
            get { return _isFirst; }
            private set
            {
                _isFirst = value;
                RaisePropertyChanged(() => IsFirst);
            }
        }

        public bool IsLast
        {
            get { return _isLast; }
            private set
            {
                _isLast = value;
                RaisePropertyChanged(() => IsLast);
            }
        }

        public bool IsFirstFromGroup
        {
            get { return _isFirstFromGroup; }
            private set
            {
                _isFirstFromGroup = value;
                RaisePropertyChanged(() => IsFirstFromGroup);
            }
        }

        public bool IsLastFromGroup
        {
            get { return _isLastFromGroup; }
            private set
            {
                _isLastFromGroup = value;
                RaisePropertyChanged(() => IsLastFromGroup);
            }
        }

        public bool IsFirstFromFirstGroup
        {
            get { return _isFirstFromFirstGroup; }
            private set
            {
                _isFirstFromFirstGroup = value;
                RaisePropertyChanged(() => IsFirstFromFirstGroup);
            }
        }

        public bool IsLastFromLastGroup
        {
            get { return _isLastFromLastGroup; }
            private set
            {
                _isLastFromLastGroup = value;
                RaisePropertyChanged(() => IsLastFromLastGroup);
            }
        }
        
        /// <summary>
        /// The search starts from the parent, so a link is never its own group parent; null means
        /// no ancestor qualifies.
        /// </summary>
        private static INavigationLink GetGroupParent(INavigationLink link)
        {
            while (link.Parent != null)
            {
                link = link.Parent;

                if (IsGroupLink(link))
                    return link;
            }

            return null;
        }

        /// <summary>
        /// A disabled link in view mode is never visual; otherwise the link is visual when it
        /// offers an add command through its parent, a delete command or a select command.
        /// </summary>
        private static bool IsVisualLink(INavigationLink link)
        {
            if (link.IsViewMode && !link.IsEnabled)
                return false;

            return (link.Parent != null && link.Parent.AddCommand != null)
                   || link.DelCommand != null
                   || link.SelectCommand != null;
        }

        /// <summary>
        /// Follows the chain of first children down from the group until a leaf. For
        /// G→[A→[A1,A2],B], A and A1 are first, while A2 and B are not. Without a group the link
        /// counts as first.
        /// </summary>
        private static bool GetIsFirstFromGroup(INavigationLink link, INavigationLink groupParent)
        {
            if (groupParent == null)
                return true;

            while (groupParent.Links.Any())
            {
                groupParent = groupParent.Links.First();
                if (groupParent == link)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Mirror of GetIsFirstFromGroup along last children: for G→[A→[A1,A2],B], only B and its
        /// chain of last descendants count as last.
        /// </summary>
        private static bool GetIsLastFromGroup(INavigationLink link, INavigationLink groupParent)
        {
            if (groupParent == null)
                return true;

            while (groupParent.Links.Any())
            {
                groupParent = groupParent.Links.Last();
                if (groupParent == link)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A group link has a delete command, no select command, and a parent offering an add
        /// command; a root link can never be a group.
        /// </summary>
        private static bool IsGroupLink(INavigationLink link)
        {
            return link.SelectCommand == null
                   && link.DelCommand != null
                   && link.Parent != null
                   && link.Parent.AddCommand != null;
        }

        /// <summary>
        /// Values computed once in the constructor back the properties of matching names; only
        /// _link is read after construction.
        /// </summary>
        private readonly INavigationLink _link;

        private ICommand _addCommand;
        private bool _canAdd;
        private INavigationLink _groupParent;
        private bool _isFirst;
        private bool _isFirstFromFirstGroup;
        private bool _isFirstFromGroup;
        private bool _isLast;
        private bool _isLastFromGroup;
        private bool _isLastFromLastGroup;
        private bool _isParentExits;
    }
}
