/*
 * Wraps a tab, a section or a tab control as a navigation link and reads IsDynamic and MinOccurs
 * from the wrapped ISectionInfo. For a tab it creates a select command that selects the tab and
 * keeps the trimmed tab caption as the base header; dynamic items also get a delete command that
 * asks the parent to remove this link. UpdateCanExecuteCommands decides whether delete and select
 * are available from view mode, enabled state, Position and the minimum occurrence count.
 * OnPositionChanged numbers the header as "caption (n)". The tab-control constructor does not call
 * InitCommands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    internal class NavigationLink : BaseNavigationLink, INavigationLinkWithSource
    {
        public NavigationLink(ExTab tab)
        {
            _info = tab;

            _selectCommand = new DelegateCommand
                (   () => { tab.IsSelected = true; },
                    () => _canSelect);

            SelectCommand = _selectCommand;

            // The unnumbered caption is kept in _header, so numbered headers are always built from
            // it and never from a Header that already carries a number.
            _header = Header = tab.Header != null ? ((string)tab.Header).TrimEnd() : null;
            // This must run after _selectCommand is set, because CanSelect is computed from it.
            InitCommands();
        }

        public NavigationLink(ExSection section)
        {
            _info = section;
            // Sections get no select command, so CanSelect stays false for them.
            InitCommands();
        }

        public NavigationLink(BaseTabControl tabControl)
        {
            _info = tabControl;
        }

        private const string HEADER_POSITION = "{0} ({1})";
        private ISectionInfo _info;
        private DelegateCommand _selectCommand;
        private DelegateCommand _delCommand;
        private string _header;
        private bool _canSelect;
        private bool _canDel;

        /// <summary>
        /// Получить FrameworkElement
        /// </summary>
        public FrameworkElement ControlFromLinkBuilded
        {
            get { return _info as FrameworkElement; }
        }

        public override bool? CanDel { get { return _canDel; } }

        public override bool? CanSelect { get { return _canSelect; } }

        public override void UpdateCanExecuteCommands()
        {
            // For example, with MinOccurs 1, Position 2 allows deletion, while Position 1 does not
            // because 1 < 1 is false.
            bool _canAdd = !IsViewMode && _info.IsDynamic && IsEnabled && Position.HasValue && _info.MinOccurs < Position.Value;

            if (!_canAdd && !IsViewMode && _info.IsDynamic && IsEnabled)
            {
                var par = Parent;
                if (par != null && par is DynamicLink && Header != null && Header.IndexOf("(") >= 0)
                {
                    var itms = par.Links;
                    // Counts sibling copies by the caption text before "(", so only a numbered
                    // header is counted here.
                    var clearLinkName = Header.Remove(Header.IndexOf("("));
                    // For example, the header "Item (2)" gives "Item ", and every sibling whose
                    // header contains that text is counted.
                    int count = itms.Count(l => l.Header.Contains(clearLinkName));
                    // For example, three matching siblings with MinOccurs 2 allow deletion.
                    _canDel = count > _info.MinOccurs;
                }
                else
                {
                    _canDel = _canAdd;
                }
            }
            else
                _canDel = _canAdd;

            // Selection needs a select command, which only tab links have, and a position above
            // zero.
            _canSelect = _selectCommand != null && IsEnabled && Position != null && Position > 0;

            // _delCommand exists only for dynamic items, because InitCommands creates it only for
            // them.
            if (_info.IsDynamic)
                _delCommand.RaiseCanExecuteChanged();
            
            if (_selectCommand != null)
                _selectCommand.RaiseCanExecuteChanged();

            RaisePropertyChanged(() => CanDel);
            RaisePropertyChanged(() => CanSelect);
        }

        protected override void OnPositionChanged()
        {
            base.OnPositionChanged();
            // For example, the caption "Page" at Position 2 becomes "Page (2)"; items that are not
            // dynamic, or whose position is 0 or null, keep the plain caption.
            Header = _info.IsDynamic && Position > 0 ?
                string.Format(HEADER_POSITION, _header, Position) :
                _header;
        }

        private void InitCommands()
        {
            if (_info.IsDynamic)
            {
                _delCommand = new DelegateCommand(OnRemove, () => _canDel);
                DelCommand = _delCommand;
            }
            UpdateCanExecuteCommands();
        }

        private void OnRemove()
        {
            // Parent must be set here; its RemoveLink calls the parent's OnRemove and then clears
            // this link's Parent.
            Parent.RemoveLink(this);
        }
    }
}
